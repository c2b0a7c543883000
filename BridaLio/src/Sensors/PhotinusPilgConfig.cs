/*
 * Exposes a 14-byte device configuration block as typed properties that read and write straight
 * into one shared byte array at fixed offsets. The array comes either zeroed from the public
 * constructor or from a read response that starts at register 48, and GetUpdateCommand sends the
 * same array back to register 48. The raw properties hold the stored byte or 16-bit values. The UI
 * properties turn these into tenths as floats or into enums, and forward writes to the raw
 * properties, so one UI write can raise two change events. Clone copies the buffer so that edits
 * to the copy leave the source untouched.
 */
using BridaLio.TeltaDor.Commands;
using BridaLio.Utils;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace BridaLio.Sensors
{
    public class PhotinusPilgConfig : INotifyPropertyChanged
    {
        /// <summary>
        /// Byte positions inside rawData. The missing offsets (0x02, 0x05, 0x07, 0x0B, 0x0D) are
        /// the second bytes of the 16-bit fields, and the last one, 0x0D, makes up the 14-byte
        /// length.
        /// </summary>
        internal enum OFFSET : byte
        {
            AUTOMATICDIMMING = 0x00,
            AUTOMATICDIMMINGVOLTAGELIMIT = 0x01,
            DIMMINGPERCENTAGE = 0x03,
            CHARGINGPEAK = 0x04,
            CHARGINGRESTARTS = 0x06,
            BELOWZEROCHARGING = 0x08,
            BATTERYTYPE = 0x09,
            TURNOFFLIGHT = 0x0A,
            RESTARTLIGHT = 0x0C,
        }

        /// <summary>
        /// The BatteryType setter accepts only these values, and a zeroed buffer reads as None.
        /// </summary>
        public enum BatteryTypes : byte
        {
            None = 0x0,
            LI = 0x0A,
            LIQ = 0x0B,
            GEL = 0x0C,
            AGM = 0x0D
        }
        /// <summary>
        /// The BelowZeroCharging setter accepts only 0, 1 and 2.
        /// </summary>
        public enum BelowZeroChargingState : byte
        {
            Normal = 0,
            No = 1,
            Limited = 2
        }

        /// <summary>
        /// The one store for every property. The internal constructor keeps the caller's array
        /// reference, so that array and this object see each other's changes.
        /// </summary>
        private byte[] rawData;

        public bool AutomaticDimming
        {
            get
            {
                // Any nonzero byte reads as true, even though the setter only ever writes 0xFF.
                return rawData[(byte)OFFSET.AUTOMATICDIMMING] > 0;
            }
            set
            {
                // The test goes through the getter, so setting true over a stored 0x01 writes
                // nothing and raises no event.
                if (AutomaticDimming != value)
                {
                    if (value) rawData[(byte)OFFSET.AUTOMATICDIMMING] = 0xFF;
                    else rawData[(byte)OFFSET.AUTOMATICDIMMING] = 0x00;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(AutomaticDimming)));
                }
            }
        }
        public UInt16 AutomaticDimmingVoltageLimit
        {
            get
            {
                return BitConverterLE.ToUInt16(rawData, (byte)OFFSET.AUTOMATICDIMMINGVOLTAGELIMIT);
            }
            set
            {
                // Copies two bytes at offset 1, filling offset 2 as well. Unlike the byte
                // properties, this setter writes and notifies even when the value is unchanged.
                Array.Copy(BitConverterLE.GetBytes(value), 0, rawData, (byte)OFFSET.AUTOMATICDIMMINGVOLTAGELIMIT, 2);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(AutomaticDimmingVoltageLimit)));
            }
        }
        public byte DimmingPercentage
        {
            get
            {
                // Clamps on read only, so a stored 0 reads as 1 and a stored 35 reads as 20, while
                // the array keeps the raw byte.
                if (rawData[(byte)OFFSET.DIMMINGPERCENTAGE] > 20) return 20;
                else if (rawData[(byte)OFFSET.DIMMINGPERCENTAGE] < 1) return 1;
                return rawData[(byte)OFFSET.DIMMINGPERCENTAGE];
            }
            set
            {
                // Values outside 1..20 are dropped silently, and no event fires.
                if (DimmingPercentage != value && value >= 1 && value <= 20)
                {
                    rawData[(byte)OFFSET.DIMMINGPERCENTAGE] = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DimmingPercentage)));
                }
            }
        }
        public UInt16 ChargingPeak
        {
            get
            {
                return BitConverterLE.ToUInt16(rawData, (byte)OFFSET.CHARGINGPEAK);
            }
            set
            {
                Array.Copy(BitConverterLE.GetBytes(value), 0, rawData, (byte)OFFSET.CHARGINGPEAK, 2);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ChargingPeak)));
            }
        }
        public UInt16 ChargingRestarts
        {
            get
            {
                return BitConverterLE.ToUInt16(rawData, (byte)OFFSET.CHARGINGRESTARTS);
            }
            set
            {
                Array.Copy(BitConverterLE.GetBytes(value), 0, rawData, (byte)OFFSET.CHARGINGRESTARTS, 2);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ChargingRestarts)));
            }
        }
        public byte BelowZeroCharging
        {
            get
            {
                return rawData[(byte)OFFSET.BELOWZEROCHARGING];
            }
            set
            {
                // The byte is checked against the enum's defined values. An undefined value is
                // ignored, and the getter returns whatever byte is stored.
                if (BelowZeroCharging != value && Enum.IsDefined(typeof(BelowZeroChargingState), value))
                {
                    rawData[(byte)OFFSET.BELOWZEROCHARGING] = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(BelowZeroCharging)));
                }
            }
        }
        public byte BatteryType
        {
            get
            {
                return rawData[(byte)OFFSET.BATTERYTYPE];
            }
            set
            {
                if (BatteryType != value && Enum.IsDefined(typeof(BatteryTypes), value))
                {
                    rawData[(byte)OFFSET.BATTERYTYPE] = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(BatteryType)));
                }
            }
        }
        public UInt16 TurnOffLightVoltage
        {
            get
            {
                return BitConverterLE.ToUInt16(rawData, (byte)OFFSET.TURNOFFLIGHT);
            }
            set
            {
                Array.Copy(BitConverterLE.GetBytes(value), 0, rawData, (byte)OFFSET.TURNOFFLIGHT, 2);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(TurnOffLightVoltage)));
            }
        }
        public UInt16 RestartLightVoltage
        {
            get
            {
                return BitConverterLE.ToUInt16(rawData, (byte)OFFSET.RESTARTLIGHT);
            }
            set
            {
                Array.Copy(BitConverterLE.GetBytes(value), 0, rawData, (byte)OFFSET.RESTARTLIGHT, 2);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(RestartLightVoltage)));
            }
        }
        /// <summary>
        /// Left out of XML, so serialization carries only the raw properties. The UI value is the
        /// stored number in tenths; a stored 126 shows as 12.6.
        /// </summary>
        [XmlIgnore]
        public float UIAutomaticDimmingVoltageLimit
        {
            get
            {
                return AutomaticDimmingVoltageLimit/10.0f;
            }
            set
            {
                // Scales by ten and rounds, so 12.64 becomes 126.4 and then 126.
                AutomaticDimmingVoltageLimit = (ushort)Math.Round(value * 10.0f);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(UIAutomaticDimmingVoltageLimit)));
            }
        }
        [XmlIgnore]
        public float UIChargingPeak
        {
            get
            {
                return ChargingPeak / 10.0f;
            }
            set
            {
                ChargingPeak = (ushort)Math.Round(value* 10.0f);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(UIChargingPeak)));
            }
        }
        [XmlIgnore]
        public float UIChargingRestarts
        {
            get
            {
                return ChargingRestarts / 10.0f;
            }
            set
            {
                ChargingRestarts = (ushort)Math.Round(value * 10.0f);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(UIChargingRestarts)));
            }
        }
        [XmlIgnore]
        public BelowZeroChargingState UIBelowZeroCharging
        {
            get
            {
                // A plain cast with no check, so a stored byte outside the enum gives an enum
                // value with no name.
                return (BelowZeroChargingState)BelowZeroCharging;
            }
            set
            {
                // Convert.ToByte yields the enum's underlying number. If BelowZeroCharging rejects
                // it, the raw byte stays the same, but the UI event below still fires.
                BelowZeroCharging = Convert.ToByte(value);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(UIBelowZeroCharging)));
            }
        }
        [XmlIgnore]
        public BatteryTypes UIBatteryType
        {
            get
            {
                return (BatteryTypes)BatteryType;
            }
            set
            {
                // Same route as UIBelowZeroCharging: the raw setter checks the value, while the UI
                // event fires either way.
                BatteryType = Convert.ToByte(value);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(UIBatteryType)));
            }
        }
        [XmlIgnore]
        public float UITurnOffLightVoltage
        {
            get
            {
                return TurnOffLightVoltage / 10.0f;
            }
            set
            {
                TurnOffLightVoltage = (ushort)Math.Round(value * 10.0f);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(UITurnOffLightVoltage)));
            }
        }
        [XmlIgnore]
        public float UIRestartLightVoltage
        {
            get
            {
                return RestartLightVoltage / 10.0f;
            }
            set
            {
                RestartLightVoltage = (ushort)Math.Round(value * 10.0f);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(UIRestartLightVoltage)));
            }
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// The length is not checked here. CreateFromCommand makes sure there are at least 14 bytes
        /// before it calls this.
        /// </summary>
        internal PhotinusPilgConfig(byte[] rawData)
        {
            this.rawData = rawData;
        }
        /// <summary>
        /// A zeroed block reads as: dimming off, percentage 1 by the clamp, battery None,
        /// below-zero charging Normal, and all 16-bit fields 0.
        /// </summary>
        public PhotinusPilgConfig()
        {
            this.rawData = new byte[14];
        }

        /// <summary>
        /// Writes the whole buffer from register 48, the same start that CreateFromCommand
        /// requires, so a read and a write cover one register range.
        /// </summary>
        internal WriteExternalDeviceCommandRequest GetUpdateCommand()
        {
            return new WriteExternalDeviceCommandRequest() {
                StartRegister = 48,
                Data = this.rawData
            };
        }

        /// <summary>
        /// The new instance owns its own array and starts with no PropertyChanged subscribers.
        /// </summary>
        public PhotinusPilgConfig Clone()
        {
            byte[] data = new byte[rawData.Length];
            Buffer.BlockCopy(rawData, 0, data, 0, data.Length);
            return new PhotinusPilgConfig(data);
        }

        internal static PhotinusPilgConfig? CreateFromCommand(ReadExternalDeviceCommandResponse cmd)
        {
            // Any other start register or a short reply gives null. A reply longer than 14 bytes
            // is kept whole, and the instance uses the response's own array.
            if (cmd.StartRegister == 48 && cmd.Reply.Length >= 14)
            {
                return new PhotinusPilgConfig(cmd.Reply);
            }
            return null;
        }
    }
}
