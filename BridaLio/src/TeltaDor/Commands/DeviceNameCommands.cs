/*
 * Get and set device-name commands. The set request inherits the response's UTF-8 text payload.
 */
using System;
using System.Text;
using Logging;

namespace BridaLio.TeltaDor.Commands
{
    [Command(CommandTypes.Request, 0x01, 0x04, typeof(GetDeviceNameResponse), "GetName")]
    public class GetDeviceNameRequest : Command
    {
    }

    [Command(CommandTypes.Response, 0x01, 0x04, typeof(GetDeviceNameRequest), "GetName")]
    public class GetDeviceNameResponse : Command
    {
        public int MaxLength { get; set; } = 32;

        public string DeviceName { get; set; }

        public override byte[] GetData()
        {
            // Truncation happens in two steps and writes back into DeviceName: first to MaxLength
            // characters, then characters are dropped until the UTF-8 encoding fits in MaxLength
            // bytes. E.g. 32 two-byte characters encode to 64 bytes, so the loop stops at 16.
            if (DeviceName.Length > MaxLength)
            {
                Log.Warning("Device name had to be truncated to max. {0} chars. \"{1}\"", MaxLength, DeviceName);
                DeviceName = DeviceName.Substring(0, MaxLength);
            }

            var len = DeviceName.Length;
            while (Encoding.UTF8.GetByteCount(DeviceName.Substring(0, len)) > MaxLength)
            {
                len--;
            }

            if (DeviceName.Length > len)
            {
                Log.Warning("Device name had to be truncated as it is more than {0} bytes in UTF-8 encoding. \"{1}\"", MaxLength, DeviceName);
                DeviceName = DeviceName.Substring(0, len);
            }

            return Encoding.UTF8.GetBytes(DeviceName);
        }

        protected override void DeserializeData(byte[] data)
        {
            // Accepts 0 to 63 bytes; null or empty data gives an empty name.
            AssertDataSizeRange(data, 0, 63);

            if (data == null || data.Length == 0)
            {
                DeviceName = "";
                return;
            }

            DeviceName = Encoding.UTF8.GetString(data);

            // Control characters fail the parse before trimming, so leading or trailing tabs or
            // newlines are rejected rather than trimmed.
            AssertValidString(DeviceName);

            DeviceName = DeviceName.Trim();
        }
    }

    [Command(CommandTypes.Request, 0x01, 0x84, typeof(SetDeviceNameResponse), "SetName", isFlashWriteCommand:true)]
    public class SetDeviceNameRequest : GetDeviceNameResponse
    {
    }

    [Command(CommandTypes.Response, 0x01, 0x84, typeof(SetDeviceNameRequest), "SetName")]
    public class SetDeviceNameResponse : Command
    {
    }
}
