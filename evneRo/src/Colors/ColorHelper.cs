/*
 * Static colour helpers: they turn a Color into hex text, turn a palette index into a short label,
 * build a fixed name-to-RGBWAFColor table once in the static constructor, and convert warmth
 * indices and Kelvin temperatures into displayable RGB. KelvinToColor is what the warmth selector
 * uses to turn each WarmthColor into a swatch.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BridaLio.OperationMode;

namespace evneRo.Colors
{
	public class ColorHelper
	{
		public static string ColorToText(Color color)
		{
			// Alpha is dropped, so R=255, G=128, B=0 gives "#FF8000".
			return string.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
		}
		private static readonly Dictionary<string, RGBWAFColor> s_defaultColors;

		/// <summary>
		/// Returns the shared dictionary itself, so any change made through it is seen by every
		/// caller.
		/// </summary>
		public static Dictionary<string, RGBWAFColor> DefaultColors
		{
			get { return s_defaultColors; }
		}

		public static string GetShortText(int index)
		{
			// Indices 128 and up get the custom prefix, and the low seven bits become a 1-based
			// number: 5 gives the default prefix plus "6", and 130 gives the custom prefix plus
			// "3".
			return (index >= 128 ? Strings.CustomColorPrefixChar : Strings.DefaultColorPrefixChar) + ((index & 0x7f) + 1).ToString();
		}

		static ColorHelper()
		{
			s_defaultColors = new Dictionary<string, RGBWAFColor>
			{
				[Strings.Red] = new RGBWAFColor(RGB.Red, WAF.Off),
				[Strings.Orange] = new RGBWAFColor(RGB.Orange, WAF.Off),
				[Strings.Yellow] = new RGBWAFColor(RGB.Yellow, WAF.Off),
				[Strings.YellowGreen] = new RGBWAFColor(RGB.YellowGreen, WAF.Off),
				[Strings.Green] = new RGBWAFColor((RGB)0x00FF00u, WAF.Off),
				[Strings.GreenBlue] = new RGBWAFColor((RGB)0x00FF80u, WAF.Off),
				[Strings.Turquoise] = new RGBWAFColor((RGB)0x00FFFFu, WAF.Off),
				[Strings.BlueGreen] = new RGBWAFColor((RGB)0x0080FFu, WAF.Off),
				[Strings.Blue] = new RGBWAFColor((RGB)0x0000FFu, WAF.Off),
				[Strings.Purple] = new RGBWAFColor((RGB)0x8000FFu, WAF.Off),
				[Strings.Pink] = new RGBWAFColor((RGB)0xFF00FFu, WAF.Off),
				[Strings.Magenta] = new RGBWAFColor((RGB)0xFF0080u, WAF.Off),
				[Strings.Grey] = new RGBWAFColor((RGB)0x808080u, WAF.Off),
				[Strings.White] = new RGBWAFColor(RGB.Off, WAF.ColdWhite),
				[Strings.AllColorsOn] = new RGBWAFColor(RGB.White, WAF.ColdWhite),
			};
		}

        public static ushort ColorWarmthIndexToKelvin(byte index)
        {
            // Steps of 100 K, so index 65 gives 6500. The largest byte, 255, gives 25500, which
            // still fits in a ushort.
            return (ushort)(index * 100);
        }

        public static Color KelvinToColor(WarmthColor color)
        {
            return KelvinToColor(color.Kelvin);
        }

        public static Color KelvinToColor(ushort kelvin)
        {
            // Helper function to clamp values
            double Clamp(double value, double min, double max)
            {
                if (value < min) return min;
                if (value > max) return max;
                return value;
            }

            // Clamp the input between 1000K and 40000K
            double temp = Clamp(kelvin, 1000, 40000) / 100.0;

            double red, green, blue;

            // Calculate red
            if (temp <= 66)
            {
                red = 255;
            }
            else
            {
                red = temp - 60;
                red = 329.698727446 * Math.Pow(red, -0.1332047592);
                red = Clamp(red, 0, 255);
            }

            // Calculate green
            if (temp <= 66)
            {
                green = temp;
                green = 99.4708025861 * Math.Log(green) - 161.1195681661;
                green = Clamp(green, 0, 255);
            }
            else
            {
                green = temp - 60;
                green = 288.1221695283 * Math.Pow(green, -0.0755148492);
                green = Clamp(green, 0, 255);
            }

            // Calculate blue
            if (temp >= 66)
            {
                blue = 255;
            }
            else if (temp <= 19)
            {
                // At or below 1900 K there is no blue at all.
                blue = 0;
            }
            else
            {
                blue = temp - 10;
                blue = 138.5177312231 * Math.Log(blue) - 305.0447927307;
                blue = Clamp(blue, 0, 255);
            }

            // Worked example for 6500 K: red is 255, green is 99.47·ln 65 − 161.12 ≈ 254, and blue
            // is 138.52·ln 55 − 305.04 ≈ 250, giving (255, 254, 250). The int casts truncate the
            // fractions.
            return Color.FromArgb((int)red, (int)green, (int)blue);
        }

    }
}
