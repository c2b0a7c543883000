/*
 * Encodes and decodes the 0x01/0x0A exchange that reads a device's status message log. The request
 * carries an optional two-byte page number. The response carries a run of 8-byte records: six date
 * and time bytes (day, month, year since 2000, hour, minute, second), then a 16-bit little-endian
 * status code.
 */
using System;
using BridaLio.Utils;
using Logging;

namespace BridaLio.TeltaDor.Commands
{
    [Command(CommandTypes.Request, 0x01, 0x0A, typeof(GetDeviceStatusMessageLogResponse), "GetDeviceStatusMessageLog")]
    public class GetDeviceStatusMessageLogRequest : Command
    {
        /// <summary>
        /// Null means no page is sent, giving an empty payload, and DeserializeData maps an empty
        /// payload back to null.
        /// </summary>
        public ushort? Page;

        public override byte[] GetData()
        {
            return Page == null ? new byte[0] : BitConverterLE.GetBytes((UInt16)Page);
        }

        protected override void DeserializeData(byte[] data)
        {
            if (data.Length == 0)
            {
                Page = null;
                return;
            }
            else if (data.Length >= 2)
            {
                Page = BitConverterLE.ToUInt16(data, 0);
                return;
            }

            // Only a one-byte payload reaches here; bytes past the first two are ignored by the
            // branch above.
            throw new Exception("Invalid data: Page");
        }
    }

    [Command(CommandTypes.Response, 0x01, 0x0A, typeof(GetDeviceStatusMessageLogRequest), "GetDeviceStatusMessageLog")]
    public class GetDeviceStatusMessageLogResponse : Command
    {
        public DeviceStatusMessageLogItem[] LogItems;

        public override byte[] GetData()
        {
            if (LogItems == null || LogItems.Length == 0)
                return new byte[0];

            var data = new byte[LogItems.Length * 8];

            for (int i = 0; i < LogItems.Length; i++)
            {
                var offset = i * 8;
                var item = LogItems[i];

                data[offset + 0] = (byte)item.EventTime.Day;
                data[offset + 1] = (byte)item.EventTime.Month;
                // Years are stored as an offset from 2000, so 2024 is sent as 24.
                data[offset + 2] = (byte)(item.EventTime.Year - 2000);
                data[offset + 3] = (byte)item.EventTime.Hour;
                data[offset + 4] = (byte)item.EventTime.Minute;
                data[offset + 5] = (byte)item.EventTime.Second;

                var statusCodeBytes = BitConverterLE.GetBytes((UInt16)item.StatusCode);
                data[offset + 6] = statusCodeBytes[0];
                data[offset + 7] = statusCodeBytes[1];
            }

            return data;
        }

        protected override void DeserializeData(byte[] data)
        {
            // The bounds allow 0 to 96 bytes, which is 12 records of 8.
            AssertDataSizeRange(data, 0, 96);

            // Integer division drops a trailing partial record, so the expected size differs from
            // the real one unless the length is a multiple of 8: 20 bytes gives count 2 and an
            // expected 16.
            int count = data.Length / 8;
            AssertDataSize(data, new int[] { count * 8 });

            LogItems = new DeviceStatusMessageLogItem[count];

            if (count == 0)
                return;

            for (int i = 0; i < count; i++)
            {
                var offset = i * 8;
                var item = new DeviceStatusMessageLogItem();

                try
                {
                    item.EventTime = new DateTime(year: data[offset + 2] + 2000, month: data[offset + 1], day: data[offset + 0],
                                                        hour: data[offset + 3], minute: data[offset + 4], second: data[offset + 5]);
                }
                catch (Exception)
                {
                    // An impossible date such as month 0 or 30 February makes the DateTime
                    // constructor throw, so the record is kept with DateTime.MinValue and a
                    // warning instead of failing the whole response.
                    item.EventTime = DateTime.MinValue;

                    Log.Warning("GetDeviceStatusMessageLog: Invalid date received ({0}.{1}.{2})", new object[] { data[offset + 0], data[offset + 1], data[offset + 2] + 2000 });
                }

                item.StatusCode = (DeviceStatusMessageLogItem.DeviceStatusCodes)BitConverterLE.ToUInt16(data, offset + 6);

                // Records are stored in reverse wire order: with count 3, the first record read
                // lands at index 2 and the last at index 0.
                LogItems[(count - i) - 1] = item;
            }
        }
    }
}
