/*
 * Lists an RGBWAFColorSelector's colours as byte values for an EditableDisplayColor. Default
 * colours take their plain index, and custom ones take the index with the high bit set. Colour and
 * validity come from the selector's GetColorFromIndex, and names come from the default colours'
 * keys or the custom format. Selector changes are forwarded as ColorsChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace evneRo.Colors.RGBWAF
{
    /// <summary>
    /// The default and custom colours of an <see cref="RGBWAFColorSelector"/> for an
    /// <see cref="EditableDisplayColor"/>; a value is a selector colour index.
    /// </summary>
    public class RGBWAFColorDropDown : IColorDropDown
    {
        private RGBWAFColorSelector selector;

        public event EventHandler ColorsChanged;

        public RGBWAFColorSelector Selector
        {
            get => selector;
            set
            {
                if (selector != null) selector.ColorsChanged -= Selector_ColorsChanged;
                selector = value;
                if (selector != null) selector.ColorsChanged += Selector_ColorsChanged;
                ColorsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public byte DefaultValue => 0;

        /// <summary>
        /// With three default and two custom colours, the values are 0, 1, 2, 0x80 and 0x81.
        /// </summary>
        public IEnumerable<byte> Values =>
            Enumerable.Range(0, selector?.DefaultColors?.Count ?? 0).Select(i => (byte)i)
                .Concat(Enumerable.Range(0, selector?.CustomColors?.Count() ?? 0).Select(i => (byte)(i | 0x80)));

        /// <summary>
        /// A value the selector cannot resolve becomes 0, and so does any value when there is no
        /// selector.
        /// </summary>
        public byte ValidateValue(byte value) => selector?.GetColorFromIndex(value) != null ? value : DefaultValue;

        public Color GetDisplayingColor(byte value)
        {
            RGBWAFColor? color = selector?.GetColorFromIndex(value);
            return color.HasValue ? RGBWAFColorSelector.ToDisplayColor(color.Value) : Color.Empty;
        }

        public string GetDisplayingText(byte value)
        {
            // The low seven bits are the index within the group, so 0x81 is custom colour index 1,
            // shown as number 2.
            int i = value & 0x7F;
            if (value >= 0x80)
            {
                return string.Format(Strings.CustomColorFormat, i + 1);
            }
            // A default index is named by the key at that position of DefaultColors; an index out
            // of range falls back to the short text.
            return selector?.DefaultColors != null && i < selector.DefaultColors.Count ? selector.DefaultColors.Keys.ElementAt(i) : ColorHelper.GetShortText(value);
        }

        private void Selector_ColorsChanged(object sender, EventArgs e) => ColorsChanged?.Invoke(this, EventArgs.Empty);
    }
}
