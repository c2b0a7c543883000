/*
 * Get and set commands for the time hardware configuration, a single flag byte whose bit 0 says
 * whether a backup battery is fitted. The set request inherits the response's encoding.
 */
namespace BridaLio.TeltaDor.Commands
{
    [Command(CommandTypes.Request, 0x04, 0x05, typeof(GetTimeHardwareConfigResponse), "GetTimeHwConfig", isFlashWriteCommand:true)]
    public class GetTimeHardwareConfigRequest : Command
    {
    }

    [Command(CommandTypes.Response, 0x04, 0x05, typeof(GetTimeHardwareConfigRequest), "GetTimeHwConfig")]
    public class GetTimeHardwareConfigResponse : Command
    {
        const byte BACKUPBATTERYASSEMBLED_MASK = 0x01;

        public bool? IsBackupBatteryAssembled { get; set; }

        public override byte[] GetData()
        {
            byte[] data = new byte[] { 0x00 };

            // Null counts as false, so null and false both send 0x00. The clearing branch leaves
            // the zero byte unchanged.
            if (IsBackupBatteryAssembled.GetValueOrDefault())
            {
                data[0] |= BACKUPBATTERYASSEMBLED_MASK;
            }
            else
            {
                data[0] &= unchecked((byte)(~BACKUPBATTERYASSEMBLED_MASK));
            }
            return data;
        }

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSize(data, 1);

            // Other bits are ignored, and after parsing the value is never null.
            IsBackupBatteryAssembled = ((data[0] & BACKUPBATTERYASSEMBLED_MASK) > 0);
        }
    }

    [Command(CommandTypes.Request, 0x04, 0x85, typeof(SetTimeHardwareConfigResponse), "SetTimeHwConfig", isFlashWriteCommand: true)]
    public class SetTimeHardwareConfigRequest : GetTimeHardwareConfigResponse
    {
    }

    [Command(CommandTypes.Response, 0x04, 0x85, typeof(SetTimeHardwareConfigRequest), "SetTimeHwConfig")]
    public class SetTimeHardwareConfigResponse : Command
    {
    }
}
