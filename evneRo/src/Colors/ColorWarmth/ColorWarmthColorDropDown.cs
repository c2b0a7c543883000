/*
 * Presents a ColorWarmthSelector's colours to an EditableDisplayColor. Values run from 0 to the
 * colour count minus one, and each is shown as its kelvin converted to a colour, labelled with its
 * number and kelvin. Selector changes are forwarded as ColorsChanged so the button can refresh.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace evneRo.Colors.ColorWarmth
{
    /// <summary>
    /// The colour temperatures of a <see cref="ColorWarmthSelector"/> for an
    /// <see cref="EditableDisplayColor"/>; a value is an index into the selector's colours.
    /// </summary>
    public class ColorWarmthColorDropDown : IColorDropDown
    {
        private ColorWarmthSelector selector;

        public event EventHandler ColorsChanged;

        public ColorWarmthSelector Selector
        {
            get => selector;
            set
            {
                // Unhooking the old selector first keeps exactly one handler on the current one.
                // The event fires even when the same selector is set again.
                if (selector != null) selector.ColorsChanged -= Selector_ColorsChanged;
                selector = value;
                if (selector != null) selector.ColorsChanged += Selector_ColorsChanged;
                ColorsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private int Count => selector?.Colors?.Count() ?? 0;

        public byte DefaultValue => 0;

        public IEnumerable<byte> Values => Enumerable.Range(0, Count).Select(i => (byte)i);

        /// <summary>
        /// Any value at or beyond the count falls back to 0, and so does every value when there is
        /// no selector.
        /// </summary>
        public byte ValidateValue(byte value) => value < Count ? value : DefaultValue;

        public Color GetDisplayingColor(byte value) => value < Count ? ColorHelper.KelvinToColor(selector.GetColorFromIndex(value)) : Color.Empty;

        /// <summary>
        /// Shown numbers start at 1: value 2 at 4200 K reads as the custom format filled with 3,
        /// followed by (4200 K).
        /// </summary>
        public string GetDisplayingText(byte value) =>
            value < Count ? string.Format("{0} ({1} K)", string.Format(Strings.CustomColorFormat, value + 1), selector.GetColorFromIndex(value).Kelvin) : string.Empty;

        private void Selector_ColorsChanged(object sender, EventArgs e) => ColorsChanged?.Invoke(this, EventArgs.Empty);
    }
}
