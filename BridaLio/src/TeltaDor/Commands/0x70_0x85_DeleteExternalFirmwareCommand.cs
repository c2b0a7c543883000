/*
 * Asks the device to delete externally stored firmware, either all of it (payload 0) or one image
 * (payload 1, then its id); the response reports a count byte.
 */
namespace BridaLio.TeltaDor.Commands
{
    [Command(CommandTypes.Request, 0x70, 0x85, typeof(DeleteExternalFirmwareResponse), "DeleteExternalFirmware", true)]
    public class DeleteExternalFirmwareRequest : Command
    {
        public bool DeleteAll { get; set; }
        public byte? FirmwareId { get; set; }
        public override byte[] GetData()
        {
            if (DeleteAll)
            {
                return new byte[] { 0 /* Delete All */};
            }
            else
            {
                // FirmwareId must be set here, or Value throws InvalidOperationException.
                return new byte[] { 1 /* Delete Specific */, FirmwareId.Value };
            }
        }
    }

    [Command(CommandTypes.Response, 0x70, 0x85, typeof(DeleteExternalFirmwareRequest), "DeleteExternalFirmware")]
    public class DeleteExternalFirmwareResponse : Command
    {
        public byte Count { get; set; }

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSizeMin(data, 1);

            Count = data[0];
        }
    }
}
