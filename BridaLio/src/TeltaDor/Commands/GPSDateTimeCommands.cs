/*
 * Get command pair for the GPS-derived date and time, where six zero bytes mean there is no time
 * lock.
 */
using System;

namespace BridaLio.TeltaDor.Commands
{
    [Command(CommandTypes.Request, 0x03, 0x02, typeof(GetGPSDateTimeResponse), "GetGPSDateTime")]
    public class GetGPSDateTimeRequest : Command
    {
    }

    [Command(CommandTypes.Response, 0x03, 0x02, typeof(GetGPSDateTimeRequest), "GetGPSDateTime")]
    public class GetGPSDateTimeResponse : Command
    {
        public DateTime DateTime { get; set; }

        /// <summary>
        /// DateTime.MinValue marks no lock. Assigning true changes nothing; only false resets the
        /// time.
        /// </summary>
        public bool HasLock
        {
            get
            {
                return DateTime != DateTime.MinValue;
            }
            set
            {
                if (value == false)
                    DateTime = DateTime.MinValue;
            }
        }

        public override byte[] GetData()
        {
            byte[] data = new byte[6];

            // Without a lock all six bytes are zero. With a lock the layout runs from the
            // two-digit year to the seconds, as in GetDateTimeResponse.
            if (HasLock)
            {
                data[0] = (byte)(DateTime.Year % 100);
                data[1] = (byte)DateTime.Month;
                data[2] = (byte)DateTime.Day;
                data[3] = (byte)DateTime.Hour;
                data[4] = (byte)DateTime.Minute;
                data[5] = (byte)DateTime.Second;
            }
            else
            {
                data[0] = 0x00;
                data[1] = 0x00;
                data[2] = 0x00;
                data[3] = 0x00;
                data[4] = 0x00;
                data[5] = 0x00;
            }

            return data;
        }

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSize(data, 6);

            // Six zeros are mapped back to no lock before DateTime construction, which would
            // reject month 0.
            if (data[0] == 0x00 && data[1] == 0x00 && data[2] == 0x00 &&
                data[3] == 0x00 && data[4] == 0x00 && data[5] == 0x00)
            {
                HasLock = false;
                return;
            }

            // The time is parsed as UTC. Invalid fields throw, and SetData marks the command
            // invalid, with no fallback date.
            this.DateTime = new DateTime(data[0] + 2000, data[1], data[2],
                                         data[3], data[4], data[5], DateTimeKind.Utc);
        }
    }
}
