/*
 * Polls radar firmware update status with a request that adds no fields and a response holding one
 * FirmwareUpdateStatus byte, taken from the first byte of the payload.
 */
namespace BridaLio.TeltaDor.Commands
{
    [Command(CommandTypes.Request, 0x70, 0x04, typeof(RadarFWStatusResponse), "RadarFWStatus", true)]
    public class RadarFWStatusRequest : FirmwareUpdateCommand
    { }

    [Command(CommandTypes.Response, 0x70, 0x04, typeof(RadarFWStatusRequest), "RadarFWStatus")]
    public class RadarFWStatusResponse : FirmwareUpdateCommand
    {
        public FirmwareUpdateStatus Status { get; set; }

        public override byte[] GetData() => new byte[] { (byte)Status };

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSizeMin(data, 1);
            Status = (FirmwareUpdateStatus)data[0];
        }
    }
}
