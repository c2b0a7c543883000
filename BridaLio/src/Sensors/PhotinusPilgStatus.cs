/*
 * Wraps the raw bytes of a volatile-block reply and decodes each value on every property read,
 * using fixed offsets listed in OFFSET. CreateFromCommand returns an instance only for replies
 * from the volatile start register that are at least 27 bytes long, which covers the highest
 * offset, 26. The constructor keeps a reference to the reply array itself rather than a copy. The
 * properties therefore reflect whatever that array contains at the moment they are read.
 */
using BridaLio.TeltaDor.Commands;
using BridaLio.Utils;
using System;

namespace BridaLio.Sensors
{
    public class PhotinusPilgStatus
    {
        private byte[] rawData;

        /// <summary>
        /// Reads a little-endian UInt16 and divides it by 10, the scaling shared by every two-byte
        /// property here, so bytes 0x7B, 0x00 give 123 and thus 12.3.
        /// </summary>
        public float BatteryVoltage
        {
            get
            {
                return ((float)BitConverterLE.ToUInt16(rawData, (byte)OFFSET.BATTERYVOLTAGE)) / 10f;
            }
        }

        public float ChargingCurrent
        {
            get
            {
                return ((float)BitConverterLE.ToUInt16(rawData, (byte)OFFSET.CHARGINGCURRENT)) / 10f;
            }
        }

        public float ChargingVoltage
        {
            get
            {
                return ((float)BitConverterLE.ToUInt16(rawData, (byte)OFFSET.CHARGINGVOLTAGE)) / 10f;
            }
        }

        public float PvCurrent
        {
            get
            {
                return ((float)BitConverterLE.ToUInt16(rawData, (byte)OFFSET.PVCURRENT)) / 10f;
            }
        }

        public float PvVoltage
        {
            get
            {
                return ((float)BitConverterLE.ToUInt16(rawData, (byte)OFFSET.PVVOLTAGE)) / 10f;
            }
        }

        public float Energy
        {
            get
            {
                return ((float)BitConverterLE.ToUInt16(rawData, (byte)OFFSET.ENERGY)) / 10f;
            }
        }

        /// <summary>
        /// Single raw bytes are returned without scaling, so these counts range from 0 to 255.
        /// </summary>
        public byte TimesOverDischarged
        {
            get
            {
                return rawData[(byte)OFFSET.TIMESOVERDISCHARGED];
            }
        }

        public byte TimesFullyCharged
        {
            get
            {
                return rawData[(byte)OFFSET.TIMESFULLYCHARGED];
            }
        }

        public float HighestVoltage1DayAgo
        {
            get
            {
                return ((float)BitConverterLE.ToUInt16(rawData, (byte)OFFSET.HIGHESTVOLTAGE1DAYAGO)) / 10f;
            }
        }

        public float LowestVoltage1DayAgo
        {
            get
            {
                return ((float)BitConverterLE.ToUInt16(rawData, (byte)OFFSET.LOWESTVOLTAGE1DAYAGO)) / 10f;
            }
        }

        public float HighestVoltage2DaysAgo
        {
            get
            {
                return ((float)BitConverterLE.ToUInt16(rawData, (byte)OFFSET.HIGHESTVOLTAGE2DAYSAGO)) / 10f;
            }
        }

        public float LowestVoltage2DaysAgo
        {
            get
            {
                return ((float)BitConverterLE.ToUInt16(rawData, (byte)OFFSET.LOWESTVOLTAGE2DAYSAGO)) / 10f;
            }
        }

        public float HighestVoltage3DaysAgo
        {
            get
            {
                return ((float)BitConverterLE.ToUInt16(rawData, (byte)OFFSET.HIGHESTVOLTAGE3DAYSAGO)) / 10f;
            }
        }

        public float LowestVoltage3DaysAgo
        {
            get
            {
                return ((float)BitConverterLE.ToUInt16(rawData, (byte)OFFSET.LOWESTVOLTAGE3DAYSAGO)) / 10f;
            }
        }

        /// <summary>
        /// Returns null when the error byte is zero, and otherwise returns that byte as a hex
        /// string with a 0x prefix, so 0x1A gives "0x1A".
        /// </summary>
        public string Error
        {
            get
            {
                const byte length = 1;
                return rawData[(byte)OFFSET.ERROR] == 0 ? null : ("0x" + BitConverter.ToString(rawData, (int)OFFSET.ERROR, length));
            }
        }

        internal PhotinusPilgStatus(byte[] rawData)
        {
            this.rawData = rawData;
        }

        /// <summary>
        /// The reply must come from the volatile start register and hold at least LENGTH.VOLATILE
        /// bytes. Otherwise null is returned, which makes ProcessReceivedCommand report the reply
        /// as not handled.
        /// </summary>
        internal static PhotinusPilgStatus CreateFromCommand(ReadExternalDeviceCommandResponse cmd)
        {
            if (cmd.StartRegister == (byte)PhotinusPilg.CMD.VOLATILE && cmd.Reply.Length >= (byte)PhotinusPilg.LENGTH.VOLATILE)
            {
                return new PhotinusPilgStatus(cmd.Reply);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Byte offsets in the volatile reply. A two-byte field uses its offset and the next byte,
        /// so ERROR at 26 is the last byte needed; note that PV voltage comes before PV current in
        /// this layout.
        /// </summary>
        internal enum OFFSET : byte
        {
            BATTERYVOLTAGE = 0,
            CHARGINGCURRENT = 2,
            CHARGINGVOLTAGE = 4,
            PVVOLTAGE = 6,
            PVCURRENT = 8,
            ENERGY = 10,
            TIMESOVERDISCHARGED = 12,
            TIMESFULLYCHARGED = 13,
            HIGHESTVOLTAGE1DAYAGO = 14,
            LOWESTVOLTAGE1DAYAGO = 16,
            HIGHESTVOLTAGE2DAYSAGO = 18,
            LOWESTVOLTAGE2DAYSAGO = 20,
            HIGHESTVOLTAGE3DAYSAGO = 22,
            LOWESTVOLTAGE3DAYSAGO = 24,
            ERROR = 26,
        }
    }
}
