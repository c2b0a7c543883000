/*
 * Get command pair returning the raw local environment brightness as one byte.
 */
using BridaLio.Utils;

namespace BridaLio.TeltaDor.Commands
{
    [Command(CommandTypes.Request, 0x06, 0x09, typeof(GetRawLocalEnvBrightnessResponse), "GetRawLocalEnvBrightness")]
    public class GetRawLocalEnvBrightnessRequest : Command
    {
    }

    [Command(CommandTypes.Response, 0x06, 0x09, typeof(GetRawLocalEnvBrightnessRequest), "GetRawLocalEnvBrightness")]
    public class GetRawLocalEnvBrightnessResponse : Command
    {
        public byte EnvironmentBrightness { get; set; }

        public override byte[] GetData()
        {
            return new byte[] { EnvironmentBrightness };
        }

        protected override void DeserializeData(byte[] data)
        {
            // Requires exactly one byte; any other length, including none, is stored as a parse
            // error rather than turned into a failure reply.
            AssertDataSize(data, 1);
            this.EnvironmentBrightness = data[0];
        }
    }
}
