/*
 * Polls firmware update status. The request adds no fields of its own, and the response carries
 * one FirmwareUpdateStatus byte, with any extra bytes ignored.
 */
namespace BridaLio.TeltaDor.Commands
{
    [Command(CommandTypes.Request, 0x70, 0x03, typeof(FWStatusResponse), "FWStatus", true)]
    public class FWStatusRequest : FirmwareUpdateCommand
    { }

    [Command(CommandTypes.Response, 0x70, 0x03, typeof(FWStatusRequest), "FWStatus")]
    public class FWStatusResponse : FirmwareUpdateCommand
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
