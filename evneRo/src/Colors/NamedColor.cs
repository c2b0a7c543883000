using System.Drawing;

namespace evneRo.Colors
{
    /// <summary>
    /// A colour with the name a list shows for it.
    /// </summary>
    public class NamedColor
    {
        public string Name { get; }
        public Color Color { get; }

        public NamedColor(string name, Color color)
        {
            Name = name;
            Color = color;
        }

        public override string ToString() => Name;
    }
}
