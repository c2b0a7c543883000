/*
 * Transfers the maximum LED temperature as a single byte. The Set request inherits that layout
 * from the Get response.
 */
namespace BridaLio.TeltaDor.Commands
{
    [CommandAttribute(CommandTypes.Request, 0x02, 0x0B, typeof(GetMaxLedTemperatureResponse), "GetMaxLedTemperature")]
    public class GetMaxLedTemperatureRequest : Command
    {
    }

    [CommandAttribute(CommandTypes.Response, 0x02, 0x0B, typeof(GetMaxLedTemperatureRequest), "GetMaxLedTemperature")]
    public class GetMaxLedTemperatureResponse : Command
    {
        public byte MaxLedTemperature { get; set; }

        public override byte[] GetData()
        {
            return new byte[]
            {
                MaxLedTemperature
            };
        }

        protected override void DeserializeData(byte[] data)
        {
            // Only the first byte is used; any further bytes are ignored.
            AssertDataSizeMin(data, 1);
            MaxLedTemperature = data[0];
        }
    }

    [CommandAttribute(CommandTypes.Request, 0x02, 0x8B, typeof(SetMaxLedTemperatureResponse), "SetMaxLedTemperature", true)]
    public class SetMaxLedTemperatureRequest : GetMaxLedTemperatureResponse
    {
    }

    [CommandAttribute(CommandTypes.Response, 0x02, 0x8B, typeof(SetMaxLedTemperatureRequest), "SetMaxLedTemperature")]
    public class SetMaxLedTemperatureResponse : Command
    {
    }
}
