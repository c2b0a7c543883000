/*
 * Computes a 16-bit CRC one byte at a time through UpdateCrc, over a whole byte array or over a
 * stream from its current position to its end. The overloads without an initial value start from
 * 0xFFFF.
 */
using System.IO;

namespace BridaLio.FirmwareUpdate
{
	/// <summary>
	/// CRC16 (polynomial 0xA001) calculation for firmware images
	/// </summary>
	public static class Crc16
	{
		private static ushort UpdateCrc(byte c, ushort crc)
		{
			crc ^= c;
			for (int bit = 0; bit < 8; bit++)
			{
				// The low bit is tested before shifting; when it is 1, the shifted value is XORed
				// with 0xA001.
				if ((crc & 1) > 0)
				{
					crc >>= 1;
					crc ^= 0xA001;
				}
				else
				{
					crc >>= 1;
				}
			}
			return crc;
		}

		public static ushort ComputeChecksum(byte[] bytes)
		{
			return ComputeChecksum(bytes, 0xFFFF);
		}

		public static ushort ComputeChecksum(byte[] bytes, ushort initValue)
		{
			var crc = initValue;
			for (int i = 0; i < bytes.Length; i++)
				crc = UpdateCrc(bytes[i], crc);
			return crc;
		}

		public static ushort ComputeChecksum(Stream stream)
		{
			return ComputeChecksum(stream, 0xFFFF);
		}

		public static ushort ComputeChecksum(Stream stream, ushort initValue)
		{
			var crc = initValue;
			int value;
			// ReadByte returns -1 at end of stream, which ends the loop.
			while ((value = stream.ReadByte()) >= 0)
				crc = UpdateCrc((byte)value, crc);
			return crc;
		}
	}
}
