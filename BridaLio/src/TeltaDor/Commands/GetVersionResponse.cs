/*
 * Decodes the GetVersion reply: software and hardware versions as major/minor byte pairs, plus a
 * sub-version and firmware identification when at least eight bytes arrive.
 */
using System;

namespace BridaLio.TeltaDor.Commands
{
	[Command(CommandTypes.Response, 0x01, 0x01, typeof(GetVersionRequest), "GetVersion")]
	public class GetVersionResponse : Command
	{
		public Version SWVersion { get; set; }
		public Version HWVersion { get; set; }
		public ushort? SubVersion { get; set; }
		public FirmwareIdentification? FirmwareId { get; set; }

		public override byte[] GetData()
		{
			// Writes only the four version bytes; SubVersion and FirmwareId are not written.
			return new byte[] { (byte)(SWVersion.Major), (byte)(SWVersion.Minor), (byte)(HWVersion.Major), (byte)(HWVersion.Minor) };
		}

		protected override void DeserializeData(byte[] data)
		{
			AssertDataSizeMin(data, 4);

			SWVersion = new Version(data[0], data[1]);
			HWVersion = new Version(data[2], data[3]);

			// Shorter replies leave both nullable fields null. BitConverter uses machine byte
			// order, little-endian on common platforms, so bytes 34 12 at index 4 give 0x1234.
			if (data.Length >= 8)
			{
				SubVersion = BitConverter.ToUInt16(data, 4);
				FirmwareId = (FirmwareIdentification)BitConverter.ToUInt16(data, 6);
			}
		}
	}
}
