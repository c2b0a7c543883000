using System;
using System.Text;

namespace BridaLio.Utils
{
    /// <summary>
    /// Reflected CRC-32 with polynomial 0xEDB88320, initial value 0xFFFFFFFF and a final inversion.
    /// </summary>
    public static class Crc32
    {
        private static object initLock = new object();
        private static uint[] table = null;

        /// <summary>
        /// Several threads may build the table at once. Each fills its own local array and
        /// publishes it with a single assignment, so readers never see a half-filled table.
        /// </summary>
        private static void Initialize()
        {
            if (table != null)
                return;

            uint polynomial = 0xEDB88320;
            uint[] localTable = new uint[256];
            uint ret = 0;
            // Entry i is the CRC of the single byte i after eight shift-and-xor steps.
            for (uint i = 0; i < localTable.Length; ++i)
            {
                ret = i;
                for (int j = 8; j > 0; --j)
                {
                    if ((ret & 1) > 0)
                        ret = (ret >> 1) ^ polynomial;
                    else
                        ret >>= 1;
                }
                localTable[i] = ret;
            }
            table = localTable;
        }

        /// <summary>
        /// Compute all CRC32 checksum for all bytes of an array
        /// </summary>
        /// <param name="bytes">array of bytes with data</param>
        /// <returns>checksum</returns>
        public static uint ComputeChecksum(byte[] bytes, int length = -1)
        {
            if (table == null)
                Initialize();

            // A negative or oversized length means the whole array. Null bytes throw.
            if (length < 0 || length > bytes.Length)
                length = bytes.Length;

            uint crc = 0xffffffff;
            for (int i = 0; i < length; ++i)
            {
                // The low byte of the running CRC, xored with the data byte, selects the table
                // entry.
                byte index = (byte)(((crc) & 0xff) ^ bytes[i]);
                crc = (uint)((crc >> 8) ^ table[index]);
            }
            return ~crc;
        }

        /// <summary>
        /// Compute all CRC32 checksum for all bytes of an array as little endian bytes
        /// </summary>
        /// <param name="bytes">array of bytes with data</param>
        /// <returns>checksum bytes (little endian)</returns>
        public static byte[] ComputeChecksumBytes(byte[] bytes, int length = -1)
        {
            // Produces four bytes, low byte first.
            return BitConverterLE.GetBytes(ComputeChecksum(bytes, length));
        }

        /// <summary>
        /// Compute and append a CRC32 checksum bytes to an array
        /// </summary>
        /// <param name="data">array of bytes to append checksum</param>
        /// <returns>array with appended checksum bytes</returns>
        public static byte[] AppendCRC32Bytes(this byte[] data)
        {
            // The result is always data.Length + 4 bytes. The CRC covers only the data.
            byte[] crcBytes = ComputeChecksumBytes(data);
            byte[] outputList = new byte[data.Length + crcBytes.Length];

            Buffer.BlockCopy(data, 0, outputList, 0, data.Length);
            Buffer.BlockCopy(crcBytes, 0, outputList, data.Length, crcBytes.Length);

            return outputList;
        }

        /// <summary>
        /// Compute and prepend a CRC32 checksum bytes to an array
        /// </summary>
        /// <param name="data">array of bytes to prepend checksum</param>
        /// <returns>array with prepended checksum bytes</returns>
        public static byte[] PrependCRC32Bytes(this byte[] data)
        {
            // The CRC comes first here, so CheckAppendedCRC32 cannot verify this layout.
            byte[] crcBytes = ComputeChecksumBytes(data);
            byte[] outputList = new byte[data.Length + crcBytes.Length];

            Buffer.BlockCopy(crcBytes, 0, outputList, 0, crcBytes.Length);            
            Buffer.BlockCopy(data, 0, outputList, crcBytes.Length, data.Length);

            return outputList;
        }

        /// <summary>
        /// Checks an array of bytes for a CRC checksum at the end of it's content.
        /// </summary>
        /// <param name="inData">array of bytes with data and appended crc32 checksum</param>
        /// <returns>True if checksum is correct</returns>
        public static bool CheckAppendedCRC32(this byte[] inData)
        {
            // At least one data byte is required. Four bytes alone, a bare checksum, are rejected.
            if (inData.Length < 5)
                return false;

            // The trailing four bytes hold the CRC as little endian and are not part of the
            // checksummed data.
            uint crc = ComputeChecksum(inData, inData.Length - 4);
            uint readCrc = BitConverterLE.ToUInt32(inData, inData.Length - 4);
            return crc == readCrc;
        }

        /// <summary>
        /// Checks an array of bytes for a CRC checksum at the end of it's content.
        /// </summary>
        /// <param name="inData">array of bytes with data and appended crc32 checksum</param>
        /// <param name="data">[output] data part of input array without checksum bytes</param>
        /// <returns>True if checksum is correct</returns>
        public static bool CheckAppendedCRC32(this byte[] inData, out byte[] data)
        {
            if (CheckAppendedCRC32(inData))
            {
                // Gets a copy of the data without the checksum. On failure it is null.
                data = new byte[inData.Length - 4];
                Buffer.BlockCopy(inData, 0, data, 0, data.Length);
                return true;
            }
            else
            {
                data = null;
            }

            return false;
        }
    }
}
