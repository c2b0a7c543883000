/*
 * Handles LED brightness reads and writes: the get request can ask for several channels, and the
 * set request reuses the get response's byte array layout unchanged through inheritance.
 */
using System.Linq;

namespace BridaLio.TeltaDor.Commands
{
    [Command(CommandTypes.Request, 0x02, 0x01, typeof(GetLedBrightnessResponse), "GetLedB")]
    public class GetLedBrightnessRequest : Command
    {
        public bool MultiChannel { get; set; } = false;
        public override byte[] GetData()
        {
            // A single 1 byte selects multi-channel mode; otherwise the payload is empty.
            return MultiChannel ? new byte[] { 1 } : new byte[] { };
        }
    }

    [Command(CommandTypes.Response, 0x02, 0x01, typeof(GetLedBrightnessRequest), "GetLedB")]
    public class GetLedBrightnessResponse : Command
    {
        public byte[] Brightnesses { get; set; }

        public override byte[] GetData()
        {
            return Brightnesses;
        }

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSizeMin(data, 1);
            // At least one byte is required and at most the first four are kept, so a 6-byte
            // payload yields 4 brightness values.
            Brightnesses = data.Take(4).ToArray();
        }
    }

    [Command(CommandTypes.Request, 0x02, 0x81, typeof(SetLedBrightnessResponse), "SetLedB")]
    public class SetLedBrightnessRequest : GetLedBrightnessResponse
    { }

    [Command(CommandTypes.Response, 0x02, 0x81, typeof(SetLedBrightnessRequest), "SetLedB")]
    public class SetLedBrightnessResponse : Command
    { }
}
