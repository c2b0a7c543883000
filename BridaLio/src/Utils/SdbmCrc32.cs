using System;
using System.Text;

namespace BridaLio.Utils
{
    /// <summary>
    /// An SDBM hash, not a real CRC. Each step computes hash * 65599 + byte, and uint arithmetic
    /// wraps.
    /// </summary>
    public static class SdbmCrc32
    {
        private static uint SdbmHash(byte[] Buffer, int offset, int len, uint hash)
        {
            for (int i = offset; i < (len + offset); i++)
            {
                // Shifting by 6 and 16 and subtracting hash gives hash * (64 + 65536 - 1).
                hash = Buffer[i] + (hash << 6) + (hash << 16) - hash;
            }

            return hash;
        }

        /// <summary>
        /// Compute all CRC32 checksum for all bytes of an array
        /// </summary>
        /// <param name="bytes">array of bytes with data</param>
        /// <returns>checksum</returns>
        public static uint ComputeChecksum(byte[] bytes, int length = -1)
        {
            uint crc = 0;
            if (length < 0 || length > bytes.Length)
                length = bytes.Length;
            // Starts from 0, so an empty input gives 0.
            return SdbmHash(bytes, 0, length, crc);
        }

        /// <summary>
        /// Compute all CRC32 checksum for all bytes of an array as big endian bytes
        /// </summary>
        /// <param name="bytes">array of bytes with data</param>
        /// <returns>checksum bytes (big endian)</returns>
        public static byte[] ComputeChecksumBytes(byte[] bytes, int length = -1)
        {
            // Unlike Crc32, these bytes are big endian.
            return BitConverterBE.GetBytes(ComputeChecksum(bytes, length));
        }
    } 
}
