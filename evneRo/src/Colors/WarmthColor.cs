/*
 * A serializable colour held only as a Kelvin value, with conversions to and from a
 * ColorDefinition through its AFColors array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BridaLio.OperationMode;

namespace evneRo.Colors
{
    [Serializable]
    public struct WarmthColor
    {
        public ushort Kelvin { get; set; }

        public WarmthColor(ushort kelvin) => Kelvin = kelvin;

        public static IEnumerable<WarmthColor> FromColorDefinitions(BridaLio.OperationMode.ColorDefinition colorDefinition)
        {
            // A null definition or a null AFColors array gives an empty sequence rather than null.
            return colorDefinition?.AFColors?.Select(k => new WarmthColor(k)) ?? Enumerable.Empty<WarmthColor>();
        }

        public static BridaLio.OperationMode.ColorDefinition ToColorDefinitions(List<WarmthColor> colors)
        {
            // RGBWColors is left as an empty array, and only AFColors carries the Kelvin values.
            return new ColorDefinition()
            {
                RGBWColors = new uint[] { },
                AFColors = colors.Select(c => c.Kelvin).ToArray()
            };
        }
    }
}
