/*
 * Converts colors between a struct with RGB and WAF parts and a ColorDefinition that keeps
 * parallel arrays: uint RGBW words and ushort AF words. Each RGBW word is split into the RGB part
 * and the W byte, and the W byte is joined with its AF word to form the WAF part. The conversion
 * back packs each color into a (uint, ushort) pair and gathers the pairs into the two arrays.
 */
using BridaLio.OperationMode;
using System;
using System.Collections.Generic;
using System.Linq;

namespace evneRo.Colors
{
    public struct RGBWAFColor
    {
        public RGB RGB { get; set; }
        public WAF WAF { get; set; }

        public RGBWAFColor(RGB rgb = default, WAF waf = default)
        {
            RGB = rgb;
            WAF = waf;
        }

        /// <summary>
        /// Two colors are equal when the uint values of both parts match.
        /// </summary>
        public static bool operator ==(RGBWAFColor left, RGBWAFColor right) => (uint)left.RGB == (uint)right.RGB && (uint)left.WAF == (uint)right.WAF;
        public static bool operator !=(RGBWAFColor left, RGBWAFColor right) => (uint)left.RGB != (uint)right.RGB || (uint)left.WAF != (uint)right.WAF;

        public override bool Equals(object obj)
        {
            if (obj is RGBWAFColor color)
            {
                return this == color;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return RGB.GetHashCode() ^ WAF.GetHashCode();
        }

        public static RGBWAFColor FromColorDefinition(uint rgbw, ushort af)
        {
            // For example, rgbw 0x11223344 with af 0x5566 gives RGB 0x112233 and WAF 0x445566.
            var rgb = (RGB)(rgbw >> 8);
            var waf = (WAF)(rgbw & 0xFF);
            waf = (WAF)((uint)waf << 16);
            waf = (WAF)((uint)waf | af);
            return new RGBWAFColor(rgb, waf);
        }

        public static IEnumerable<RGBWAFColor> FromColorDefinitions(ColorDefinition colors)
        {
            // A null definition or null RGBWColors yields an empty sequence.
            return colors?.RGBWColors?.Select((rgbw, i) =>
            {
                // AF defaults to 0 for RGBW entries past the end of AFColors.
                ushort af = 0;
                if (colors.AFColors.Length > i)
                    af = colors.AFColors[i];
                return FromColorDefinition(rgbw, af);
            }) ?? Enumerable.Empty<RGBWAFColor>();
        }

        public static Tuple<uint, ushort> ToColorDefinition(RGBWAFColor color)
        {
            // The RGB value goes in the upper bits and the W byte in the low byte.
            uint rgbw = (uint)color.RGB << 8 | color.WAF.W;
            ushort af = (ushort)(color.WAF.A << 8);
            af |= color.WAF.F;
            return new Tuple<uint, ushort>(rgbw, af);
        }

        public static ColorDefinition ToColorDefinitions(IEnumerable<RGBWAFColor> colors)
        {
            // A null input returns null, not an empty definition.
            if (colors == null)
                return null;

            var c = colors.Select(ToColorDefinition);
            return new ColorDefinition()
            {
                RGBWColors = c.Select(t => t.Item1).ToArray(),
                AFColors = c.Select(t => t.Item2).ToArray()
            };
        }
    }
}
