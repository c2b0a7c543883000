/*
 * Get command pair for environment brightness in lux, carried as a 16-bit unsigned value.
 */
using BridaLio.Utils;
using System.Text;

namespace BridaLio.TeltaDor.Commands
{
    [Command(CommandTypes.Request, 0x06, 0x0B, typeof(GetEnvBrightnessAbsResponse), "GetEnvBrightnessAbs")]
    public class GetEnvBrightnessAbsRequest : Command
    {
    }

    [Command(CommandTypes.Response, 0x06, 0x0B, typeof(GetEnvBrightnessAbsRequest), "GetEnvBrightnessAbs")]
    public class GetEnvBrightnessAbsResponse : Command
    {
        public ushort EnvironmentBrightnessLux { get; set; }

        public override byte[] GetData()
        {
            // Two bytes produced by BitConverterLE, which the parser reads back with the same
            // helper at offset 0.
            return BitConverterLE.GetBytes(this.EnvironmentBrightnessLux);
        }

        protected override void DeserializeData(byte[] data)
        {
            // Bytes after the first two are ignored; empty data takes the failure-reply path.
            AssertDataSizeMin(data, 2);
            this.EnvironmentBrightnessLux = BitConverterLE.ToUInt16(data, 0);
        }
    }
}
