/*
 * Defines two three-byte colour values, RGB and WAF, that convert to and from a packed 24-bit
 * uint. Both compare, hash and print through that packed form. RGB also converts to and from
 * System.Drawing.Color, dropping alpha on the way in.
 */
using System.Drawing;

namespace evneRo.Colors
{
    /// <summary>
    /// The red, green and blue channels of a light colour. As a uint it packs to 0xRRGGBB.
    /// </summary>
    public struct RGB
    {
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }

        public RGB(byte r, byte g, byte b)
        {
            R = r;
            G = g;
            B = b;
        }

        public static RGB Red => new RGB(0xFF, 0x00, 0x00);
        public static RGB Orange => new RGB(0xFF, 0x80, 0x00);
        public static RGB Yellow => new RGB(0xFF, 0xFF, 0x00);
        public static RGB YellowGreen => new RGB(0x80, 0xFF, 0x00);
        public static RGB White => new RGB(0xFF, 0xFF, 0xFF);
        public static RGB Off => new RGB(0x00, 0x00, 0x00);

        /// <summary>
        /// Orange packs to 0xFF8000 and prints as #FF8000.
        /// </summary>
        public static explicit operator uint(RGB rgb) => (uint)rgb.R << 16 | (uint)rgb.G << 8 | rgb.B;
        /// <summary>
        /// Only the low 24 bits are used and the top byte of the uint is dropped, e.g. 0x12FF8000
        /// unpacks as FF, 80, 00.
        /// </summary>
        public static explicit operator RGB(uint value) => new RGB((byte)(value >> 16), (byte)(value >> 8), (byte)value);
        public static explicit operator RGB(Color color) => new RGB(color.R, color.G, color.B);
        /// <summary>
        /// The resulting Color is fully opaque.
        /// </summary>
        public static implicit operator Color(RGB rgb) => Color.FromArgb(rgb.R, rgb.G, rgb.B);

        /// <summary>
        /// Equality compares the packed values, so it matches channel-by-channel equality and
        /// agrees with the hash code.
        /// </summary>
        public static bool operator ==(RGB left, RGB right) => (uint)left == (uint)right;
        public static bool operator !=(RGB left, RGB right) => (uint)left != (uint)right;
        public override bool Equals(object obj) => obj is RGB other && this == other;
        public override int GetHashCode() => ((uint)this).GetHashCode();
        public override string ToString() => string.Format("#{0:X6}", (uint)this);
    }

    /// <summary>
    /// The white, amber and free (extra) channels of a light colour. As a uint it packs to
    /// 0xWWAAFF.
    /// </summary>
    public struct WAF
    {
        public byte W { get; set; }
        public byte A { get; set; }
        public byte F { get; set; }

        public WAF(byte w, byte a, byte f)
        {
            W = w;
            A = a;
            F = f;
        }

        public static WAF Off => new WAF(0x00, 0x00, 0x00);
        public static WAF ColdWhite => new WAF(0xFF, 0x00, 0x00);

        /// <summary>
        /// The layout is the same as RGB's, with W in the high byte, so ColdWhite packs to
        /// 0xFF0000.
        /// </summary>
        public static explicit operator uint(WAF waf) => (uint)waf.W << 16 | (uint)waf.A << 8 | waf.F;
        public static explicit operator WAF(uint value) => new WAF((byte)(value >> 16), (byte)(value >> 8), (byte)value);

        public static bool operator ==(WAF left, WAF right) => (uint)left == (uint)right;
        public static bool operator !=(WAF left, WAF right) => (uint)left != (uint)right;
        public override bool Equals(object obj) => obj is WAF other && this == other;
        public override int GetHashCode() => ((uint)this).GetHashCode();
        public override string ToString() => string.Format("#{0:X6}", (uint)this);
    }
}
