/*
 * Get and set date-time commands. The set request inherits the response's six-byte layout, so both
 * encode and parse the same way.
 */
using BridaLio.TimeZone;
using System;

namespace BridaLio.TeltaDor.Commands
{
    [Command(CommandTypes.Request, 0x04, 0x01, typeof(GetDateTimeResponse), "GetDateTime")]
    public class GetDateTimeRequest : Command
    {
    }

    [Command(CommandTypes.Response, 0x04, 0x01, typeof(GetDateTimeRequest), "GetDateTime")]
    public class GetDateTimeResponse : Command
    {
        public DateTime DateTime { get; set; }

        public override byte[] GetData()
        {
            // One byte each for the two-digit year, month, day, hour, minute and second; e.g.
            // 2024-03-05 14:07:09 gives 24, 3, 5, 14, 7, 9, and the century is dropped.
            return new byte[]{
                    (byte)(this.DateTime.Year % 100),
                    (byte)this.DateTime.Month,
                    (byte)this.DateTime.Day,
                    (byte)this.DateTime.Hour,
                    (byte)this.DateTime.Minute,
                    (byte)this.DateTime.Second
                };
        }

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSize(data, 6);
            try
            {
                // The year is rebuilt as 2000 plus the byte. Field values DateTime rejects, such
                // as month 13, give a fixed noon on 2000-01-01 instead of an error; a wrong length
                // still fails in AssertDataSize.
                this.DateTime = new DateTime(data[0] + 2000, data[1], data[2],
                                 data[3], data[4], data[5]);
            }
            catch (ArgumentOutOfRangeException)
            {
                this.DateTime = new DateTime(2000, 1, 1, 12, 0, 0);
            }
        }
    }

    [Command(CommandTypes.Request, 0x04, 0x81, typeof(SetDateTimeResponse), "SetDateTime", isFlashWriteCommand: true)]
    public class SetDateTimeRequest : GetDateTimeResponse
    {
    }

    [Command(CommandTypes.Response, 0x04, 0x81, typeof(SetDateTimeRequest), "SetDateTime")]
    public class SetDateTimeResponse : Command
    {
    }
}
