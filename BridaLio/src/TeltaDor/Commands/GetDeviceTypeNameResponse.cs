/*
 * Holds a device type name and converts it to and from UTF-8, limiting the outgoing bytes to
 * MaxLength, which is 32 by default. GetData shortens the name first by character count and then
 * by UTF-8 byte count. Each shortening logs a warning and stores the shortened name back into
 * DeviceTypeName.
 */
using System.Text;
namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// Get the Device Type Name (Max 64 Bytes in UTF-8 Encoding)
    /// Implemented by <see cref="GetDeviceTypeNameResponse"/>.
    /// </summary>
    [CommandAttribute(CommandTypes.Request, 0x02, 0x26, typeof(GetDeviceTypeNameResponse), "GetDeviceTypeName")]
    public class GetDeviceTypeNameRequest : Command
    {
    }

    /// <summary>
    /// Get the Device Type Name (Max 64 Bytes in UTF-8 Encoding)
    /// Implemented by <see cref="GetDeviceTypeNameRequest"/>
    /// </summary>
    [CommandAttribute(CommandTypes.Response, 0x02, 0x26, typeof(GetDeviceTypeNameRequest), "GetDeviceTypeName")]
    public class GetDeviceTypeNameResponse : Command
    {
        public int MaxLength { get; set; } = 32;
        public string DeviceTypeName { get; set; }

        public override byte[] GetData()
        {
            // Cutting the character count first also limits how many steps the byte-count loop
            // below has to take.
            if (DeviceTypeName.Length > MaxLength)
            {
                Logging.Log.Warning("Device name had to be truncated to max. {0} chars. \"{1}\"", MaxLength, DeviceTypeName);
                DeviceTypeName = DeviceTypeName.Substring(0, MaxLength);
            }
            Encoding encoding = Encoding.UTF8;
            int j = DeviceTypeName.Length;
            // Drops one character at a time until the prefix fits. A name of 20 two-byte
            // characters is 40 bytes, so j ends at 16, giving 32 bytes.
            for (; encoding.GetByteCount(DeviceTypeName.Substring(0, j)) > MaxLength; j--) { }
            if (DeviceTypeName.Length > j)
            {
                Logging.Log.Warning("Device name had to be truncated as it is more than {0} bytes in UTF-8 encoding. \"{1}\"", MaxLength, DeviceTypeName);
                DeviceTypeName = DeviceTypeName.Substring(0, j);
            }
            return encoding.GetBytes(DeviceTypeName);
        }
        protected override void DeserializeData(byte[] data)
        {
            // The payload is checked against the 0 to 64 range before decoding, and surrounding
            // whitespace is trimmed from the decoded name.
            AssertDataSizeRange(data, 0, 64);
            if (data == null || data.Length == 0)
            {
                this.DeviceTypeName = "";
                return;
            }
            Encoding encoding = Encoding.UTF8;
            DeviceTypeName = encoding.GetString(data).Trim();
        }
    }
}
