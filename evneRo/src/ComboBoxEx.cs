using System.Windows.Forms;

namespace evneRo
{
    /// <summary>
    /// ComboBox drawn through a back buffer; owner-drawn items (DrawItem/MeasureItem) do not
    /// flicker while the list is repainted.
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        public ComboBoxEx()
        {
            DoubleBuffered = true;
        }
    }
}
