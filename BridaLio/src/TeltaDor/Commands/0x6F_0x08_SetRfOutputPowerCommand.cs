/*
 * Reads and writes the RF output power as one enum byte. SetRfOutputPowerRequest reuses the get
 * response's layout by inheritance, while the get request and the set response add no fields.
 */
namespace BridaLio.TeltaDor.Commands
{
    [Command(CommandTypes.Request, 0x6F, 0x08, typeof(GetRfOutputPowerResponse), "GetRFOutputPower")]
    public class GetRfOutputPowerRequest : Command
    { }

    [Command(CommandTypes.Response, 0x6F, 0x08, typeof(GetRfOutputPowerRequest), "GetRFOutputPower")]
    public class GetRfOutputPowerResponse : Command
    {
        public WirelessOutputPower OutputPower { get; set; }

        public override byte[] GetData() => new byte[] { (byte)OutputPower };

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSizeMin(data, 1);

            // Only the first byte is read, and a value with no matching enum member is kept as its
            // raw number.
            OutputPower = (WirelessOutputPower)data[0];
        }
    }

    [Command(CommandTypes.Request, 0x6F, 0x88, typeof(SetRfOutputPowerResponse), "SetRFOutputPower", true)]
    public class SetRfOutputPowerRequest : GetRfOutputPowerResponse
    { }

    [Command(CommandTypes.Response, 0x6F, 0x88, typeof(SetRfOutputPowerRequest), "SetRFOutputPower")]
    public class SetRfOutputPowerResponse : Command
    { }
}
