/*
 * Defines the GetBootloaderVersion request and response pair; both attributes carry the same codes
 * and name each other's type, and the response holds a two-byte version.
 */
using System;

namespace BridaLio.TeltaDor.Commands
{
	[Command(CommandTypes.Request, 0x01, 0x02, typeof(GetBootLoaderVersionResponse), "GetBootloaderVersion")]
    public class GetBootloaderVersionRequest : Command
    {
    }
	[Command(CommandTypes.Response, 0x01, 0x02, typeof(GetBootloaderVersionRequest), "GetBootloaderVersion")]
    public class GetBootLoaderVersionResponse : Command
    {
        public Version BootloaderVersion { get; set; }

        public override byte[] GetData()
        {
            // Writes major then minor, each cast to a byte, e.g. 1.4 gives 01 04; build and
            // revision are dropped.
            return new byte[] { (byte)(BootloaderVersion.Major), (byte)(BootloaderVersion.Minor) };
        }

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSizeMin(data, 2);
			
			// Only the first two bytes are used, and any extra bytes are ignored.
			BootloaderVersion = new Version(data[0], data[1]);
        }
    }
}
