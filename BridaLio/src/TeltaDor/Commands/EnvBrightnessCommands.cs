/*
 * Relative environment brightness: a get pair returning one byte, and a set request carrying a
 * brightness byte plus an enable flag.
 */
using BridaLio.Utils;

namespace BridaLio.TeltaDor.Commands
{
    [Command(CommandTypes.Request, 0x06, 0x02, typeof(GetEnvBrightnessResponse), "GetEnvBrightness")]
    public class GetEnvBrightnessRequest : Command
    {
    }

    [Command(CommandTypes.Response, 0x06, 0x02, typeof(GetEnvBrightnessRequest), "GetEnvBrightness")]
    public class GetEnvBrightnessResponse : Command
    {
        public byte EnvironmentBrightness { get; set; }

        public override byte[] GetData()
        {
            return new byte[] { EnvironmentBrightness };
        }

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSize(data, 1);
            this.EnvironmentBrightness = data[0];
        }
    }


    [Command(CommandTypes.Request, 0x06, 0x82, typeof(SetEnvBrightnessResponse), "SetEnvBrightness")]
    public class SetEnvBrightnessRequest : Command
    {
        public bool Enabled { get; set; }

        public byte EnvironmentBrightness { get; set; }

        public override byte[] GetData()
        {
            // Brightness comes first and the flag second, matching the parser below.
            return new byte[] { this.EnvironmentBrightness, (byte)(this.Enabled ? 0x01 : 0x00) };
        }

        protected override void DeserializeData(byte[] data)
        {
            // Bytes beyond the first two are ignored; an empty payload takes the failure-reply
            // path of AssertDataSizeMin.
            AssertDataSizeMin(data, 2);
            this.EnvironmentBrightness = data[0];
            // Only bit 0 counts, so 0x03 reads as enabled and 0x02 as disabled.
            this.Enabled = (data[1] & 0x01) > 0;
        }
    }

    [Command(CommandTypes.Response, 0x06, 0x82, typeof(SetEnvBrightnessRequest), "SetEnvBrightness")]
    public class SetEnvBrightnessResponse : Command
    {
    }
}
