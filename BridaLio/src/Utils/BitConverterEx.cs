/*
 * Converts numbers to and from byte arrays in a fixed byte order. BitConverter works in the
 * machine's order, and the bytes are reversed only when that order differs from the wanted one.
 * Reads copy the wanted range into a fresh array through Slice, reverse that copy if needed and
 * pass it to BitConverter at index 0, so the caller's array is never changed. Floats are handled
 * the same way, by their raw bytes.
 */
using System;

namespace BridaLio.Utils
{
    /// <summary>
    /// BitConverter with a fixed little-endian byte order, whatever the machine's order.
    /// </summary>
    public static class BitConverterLE
    {
        /// <summary>
        /// Reverses only on a big-endian machine. Example: 0x1234 gives { 0x34, 0x12 }.
        /// </summary>
        public static byte[] GetBytes(ushort value) => BitConverterBE.Swap(BitConverter.GetBytes(value), !BitConverter.IsLittleEndian);
        public static byte[] GetBytes(short value) => BitConverterBE.Swap(BitConverter.GetBytes(value), !BitConverter.IsLittleEndian);
        public static byte[] GetBytes(uint value) => BitConverterBE.Swap(BitConverter.GetBytes(value), !BitConverter.IsLittleEndian);
        public static byte[] GetBytes(int value) => BitConverterBE.Swap(BitConverter.GetBytes(value), !BitConverter.IsLittleEndian);
        public static byte[] GetBytes(ulong value) => BitConverterBE.Swap(BitConverter.GetBytes(value), !BitConverter.IsLittleEndian);
        public static byte[] GetBytes(long value) => BitConverterBE.Swap(BitConverter.GetBytes(value), !BitConverter.IsLittleEndian);
        public static byte[] GetBytes(float value) => BitConverterBE.Swap(BitConverter.GetBytes(value), !BitConverter.IsLittleEndian);

        /// <summary>
        /// startIndex defaults to 0, and its range is checked by Slice against the 2-byte width.
        /// </summary>
        public static ushort ToUInt16(byte[] value, int startIndex = 0) => BitConverter.ToUInt16(BitConverterBE.Slice(value, startIndex, 2, !BitConverter.IsLittleEndian), 0);
        public static short ToInt16(byte[] value, int startIndex = 0) => BitConverter.ToInt16(BitConverterBE.Slice(value, startIndex, 2, !BitConverter.IsLittleEndian), 0);
        public static uint ToUInt32(byte[] value, int startIndex = 0) => BitConverter.ToUInt32(BitConverterBE.Slice(value, startIndex, 4, !BitConverter.IsLittleEndian), 0);
        public static int ToInt32(byte[] value, int startIndex = 0) => BitConverter.ToInt32(BitConverterBE.Slice(value, startIndex, 4, !BitConverter.IsLittleEndian), 0);
        public static ulong ToUInt64(byte[] value, int startIndex = 0) => BitConverter.ToUInt64(BitConverterBE.Slice(value, startIndex, 8, !BitConverter.IsLittleEndian), 0);
        public static long ToInt64(byte[] value, int startIndex = 0) => BitConverter.ToInt64(BitConverterBE.Slice(value, startIndex, 8, !BitConverter.IsLittleEndian), 0);
        public static float ToSingle(byte[] value, int startIndex = 0) => BitConverter.ToSingle(BitConverterBE.Slice(value, startIndex, 4, !BitConverter.IsLittleEndian), 0);
    }

    /// <summary>
    /// BitConverter with a fixed big-endian byte order, whatever the machine's order.
    /// </summary>
    public static class BitConverterBE
    {
        /// <summary>
        /// Reverses only on a little-endian machine. Example: 0x1234 gives { 0x12, 0x34 }.
        /// </summary>
        public static byte[] GetBytes(ushort value) => Swap(BitConverter.GetBytes(value), BitConverter.IsLittleEndian);
        public static byte[] GetBytes(short value) => Swap(BitConverter.GetBytes(value), BitConverter.IsLittleEndian);
        public static byte[] GetBytes(uint value) => Swap(BitConverter.GetBytes(value), BitConverter.IsLittleEndian);
        public static byte[] GetBytes(int value) => Swap(BitConverter.GetBytes(value), BitConverter.IsLittleEndian);
        public static byte[] GetBytes(ulong value) => Swap(BitConverter.GetBytes(value), BitConverter.IsLittleEndian);
        public static byte[] GetBytes(long value) => Swap(BitConverter.GetBytes(value), BitConverter.IsLittleEndian);
        public static byte[] GetBytes(float value) => Swap(BitConverter.GetBytes(value), BitConverter.IsLittleEndian);

        /// <summary>
        /// Example: { 0x00, 0x01 } gives 1 here, but 256 with BitConverterLE.
        /// </summary>
        public static ushort ToUInt16(byte[] value, int startIndex = 0) => BitConverter.ToUInt16(Slice(value, startIndex, 2, BitConverter.IsLittleEndian), 0);
        public static short ToInt16(byte[] value, int startIndex = 0) => BitConverter.ToInt16(Slice(value, startIndex, 2, BitConverter.IsLittleEndian), 0);
        public static uint ToUInt32(byte[] value, int startIndex = 0) => BitConverter.ToUInt32(Slice(value, startIndex, 4, BitConverter.IsLittleEndian), 0);
        public static int ToInt32(byte[] value, int startIndex = 0) => BitConverter.ToInt32(Slice(value, startIndex, 4, BitConverter.IsLittleEndian), 0);
        public static ulong ToUInt64(byte[] value, int startIndex = 0) => BitConverter.ToUInt64(Slice(value, startIndex, 8, BitConverter.IsLittleEndian), 0);
        public static long ToInt64(byte[] value, int startIndex = 0) => BitConverter.ToInt64(Slice(value, startIndex, 8, BitConverter.IsLittleEndian), 0);
        public static float ToSingle(byte[] value, int startIndex = 0) => BitConverter.ToSingle(Slice(value, startIndex, 4, BitConverter.IsLittleEndian), 0);

        /// <summary>
        /// Reverses in place and returns the same array. Every caller passes a fresh array from
        /// BitConverter.GetBytes or Slice, so nothing shared is reversed.
        /// </summary>
        internal static byte[] Swap(byte[] bytes, bool reverse)
        {
            if (reverse)
                Array.Reverse(bytes);
            return bytes;
        }

        internal static byte[] Slice(byte[] value, int startIndex, int count, bool reverse)
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            // The read must lie inside the array. Example: a 4-byte read from a 5-byte array works
            // at startIndex 0 or 1 and throws at 2.
            if (startIndex < 0 || startIndex + count > value.Length)
                throw new ArgumentOutOfRangeException(nameof(startIndex));
            byte[] part = new byte[count];
            // Copying into part keeps the later reverse off the caller's array.
            Array.Copy(value, startIndex, part, 0, count);
            return Swap(part, reverse);
        }
    }
}
