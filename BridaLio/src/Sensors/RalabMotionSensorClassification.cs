using BridaLio.TeltaDor.Commands;
using BridaLio.Utils;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace BridaLio.Sensors
{
    /// <summary>
    /// Mirrors the 15 classification registers starting at register 112 in one byte array:
    /// per-class length and energy limits, a bicycle speed limit and an amplitude limit. All
    /// properties read and write that array directly.
    /// </summary>
    public class RalabMotionSensorClassification : INotifyPropertyChanged
    {
        /// <summary>
        /// This constant represents the starting register index for the RALAB settings
        /// </summary>
        internal const byte CLASSIFICATION_START_REGISTER = 112;

        /// <summary>
        /// This constant represents the number of registers to be read from the start of the RALAB settings
        /// </summary>
        internal const byte CLASSIFICATION_REGISTER_COUNT = 15;

        /// <summary>
        /// This enum represents the offsets of the registers following the start of the RALAB settings
        /// </summary>
        internal enum OFFSETS
        {
            /// <summary>
            /// Each offset is a byte index into rawData, and the register number is
            /// CLASSIFICATION_START_REGISTER plus the offset, so CAR_LENGTHLIMIT is register 115.
            /// The last offset, 0x0E, is the 15th byte, matching CLASSIFICATION_REGISTER_COUNT.
            /// </summary>
            BICYCLE_MAXIMUMSPEED = 0x00,
            BICYCLE_LENGTHLIMIT = 0x01,
            MOTORBIKE_LENGTHLIMIT = 0x02,
            CAR_LENGTHLIMIT = 0x03,
            TRUCK_LENGTHLIMIT = 0x04,
            MAXIMUMTARGETLENGTH = 0x05,
            /// <summary>
            /// Each energy limit takes two bytes (6–7, 8–9, 10–11 and 12–13), which is why these
            /// offsets step by 2.
            /// </summary>
            TRUCK_ENERGYLIMIT = 0x06,
            CAR_ENERGYLIMIT = 0x08,
            MOTORBIKE_ENERGYLIMIT = 0x0A,
            BICYCLE_ENERGYLIMIT = 0x0C,
            LENGTHAMPLITUDELIMIT = 0x0E,
        }

        /// <summary>
        /// Sensor config data
        /// </summary>
        private byte[] rawData;

        /// <summary>
        /// Occurs when the value of a property changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #region Parameters

        /// <summary>
        /// This is the 'BicycleMaximumSpeed' payload parameter
        /// </summary>
        public byte BicycleMaximumSpeed
        {
            get
            {
                return this.rawData[(int)OFFSETS.BICYCLE_MAXIMUMSPEED];
            }

            set
            {
                this.rawData[(int)OFFSETS.BICYCLE_MAXIMUMSPEED] = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(BicycleMaximumSpeed)));
                }
            }
        }

        /// <summary>
        /// This is the 'MaximumTargetLength' payload parameter
        /// </summary>
        public byte MaximumTargetLength
        {
            get
            {
                return this.rawData[(int)OFFSETS.MAXIMUMTARGETLENGTH];
            }

            set
            {
                this.rawData[(int)OFFSETS.MAXIMUMTARGETLENGTH] = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(MaximumTargetLength)));
                }
            }
        }

        /// <summary>
        /// This is the 'LengthAmplitudeLimit' payload parameter
        /// </summary>
        public byte LengthAmplitudeLimit
        {
            get
            {
                return this.rawData[(int)OFFSETS.LENGTHAMPLITUDELIMIT];
            }

            set
            {
                this.rawData[(int)OFFSETS.LENGTHAMPLITUDELIMIT] = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(LengthAmplitudeLimit)));
                }
            }
        }

        /// <summary>
        /// This is the 'BicycleLengthLimit' payload parameter
        /// </summary>
        public byte BicycleLengthLimit
        {
            get
            {
                return this.rawData[(int)OFFSETS.BICYCLE_LENGTHLIMIT];
            }

            set
            {
                this.rawData[(int)OFFSETS.BICYCLE_LENGTHLIMIT] = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(BicycleLengthLimit)));
                }
            }
        }

        /// <summary>
        /// This is the 'MotorbikeLengthLimit' payload parameter
        /// </summary>
        public byte MotorbikeLengthLimit
        {
            get
            {
                return this.rawData[(int)OFFSETS.MOTORBIKE_LENGTHLIMIT];
            }

            set
            {
                this.rawData[(int)OFFSETS.MOTORBIKE_LENGTHLIMIT] = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(MotorbikeLengthLimit)));
                }
            }
        }

        /// <summary>
        /// This is the 'CarLengthLimit' payload parameter
        /// </summary>
        public byte CarLengthLimit
        {
            get
            {
                return this.rawData[(int)OFFSETS.CAR_LENGTHLIMIT];
            }

            set
            {
                this.rawData[(int)OFFSETS.CAR_LENGTHLIMIT] = value;                
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(CarLengthLimit)));
                }
            }
        }

        /// <summary>
        /// This is the 'TruckLengthLimit' payload parameter
        /// </summary>
        public byte TruckLengthLimit
        {
            get
            {
                return this.rawData[(int)OFFSETS.TRUCK_LENGTHLIMIT];
            }

            set
            {
                this.rawData[(int)OFFSETS.TRUCK_LENGTHLIMIT] = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(TruckLengthLimit)));
                }
            }
        }

        /// <summary>
        /// This is the 'TruckEnergyLimit' payload parameter
        /// </summary>
        public ushort TruckEnergyLimit
        {
            get
            {
                // The 16-bit value spans offsets 6 and 7 and is converted with BitConverterLE.
                // Setting it copies exactly two bytes, leaving the neighbouring limits untouched.
                return BitConverterLE.ToUInt16(this.rawData, (int)OFFSETS.TRUCK_ENERGYLIMIT);
            }

            set
            {
                Array.Copy(BitConverterLE.GetBytes(value), 0, this.rawData, (int)OFFSETS.TRUCK_ENERGYLIMIT, sizeof(UInt16));                
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(TruckEnergyLimit)));
                }
            }
        }

        /// <summary>
        /// This is the 'CarEnergyLimit' payload parameter
        /// </summary>
        public ushort CarEnergyLimit
        {
            get
            {
                return BitConverterLE.ToUInt16(this.rawData, (int)OFFSETS.CAR_ENERGYLIMIT);
            }

            set
            {
                Array.Copy(BitConverterLE.GetBytes(value), 0, this.rawData, (int)OFFSETS.CAR_ENERGYLIMIT, sizeof(UInt16));                
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(CarEnergyLimit)));
                }
            }
        }

        /// <summary>
        /// This is the 'MotorbikeEnergyLimit' payload parameter
        /// </summary>
        public ushort MotorbikeEnergyLimit
        {
            get
            {
                return BitConverterLE.ToUInt16(this.rawData, (int)OFFSETS.MOTORBIKE_ENERGYLIMIT);
            }

            set
            {
                Array.Copy(BitConverterLE.GetBytes(value), 0, this.rawData, (int)OFFSETS.MOTORBIKE_ENERGYLIMIT, sizeof(UInt16));                
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(MotorbikeEnergyLimit)));
                }
            }
        }

        /// <summary>
        /// This is the 'BicycleEnergyLimit' payload parameter
        /// </summary>
        public ushort BicycleEnergyLimit
        {
            get
            {
                return BitConverterLE.ToUInt16(this.rawData, (int)OFFSETS.BICYCLE_ENERGYLIMIT);
            }

            set
            {
                Array.Copy(BitConverterLE.GetBytes(value), 0, this.rawData, (int)OFFSETS.BICYCLE_ENERGYLIMIT, sizeof(UInt16));                
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(BicycleEnergyLimit)));
                }
            }
        }

        /// <summary>
        /// This is the 'UILengthAmplitudeLimit' payload parameter
        /// </summary>
        [XmlIgnore]
        public UInt16 UILengthAmplitudeLimit
        {
            get
            {
                // The register counts hundreds of the UI unit, so the UI range is 0 to 25500.
                return (UInt16)(this.LengthAmplitudeLimit * 100);
            }

            set
            {
                // Integer division truncates rather than rounds: 250 and 299 both store 2 and read
                // back as 200. Above 25599 the quotient no longer fits, and in the default
                // unchecked context it wraps: 65535 gives 655, stored as 143, and reads back as
                // 14300.
                this.LengthAmplitudeLimit = (byte)(value / 100);
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(UILengthAmplitudeLimit)));
                }
            }
        }

        /// <summary>
        /// This is the 'UIBicycleLengthLimit' payload parameter
        /// </summary>
        [XmlIgnore]
        public float UIBicycleLengthLimit
        {
            get
            {
                // The register counts tenths of the UI unit: 45 reads as 4.5, and the byte limits
                // the range to 0 to 25.5. The other UI length limits use the same scale.
                return ((float)this.BicycleLengthLimit) / 10;
            }

            set
            {
                // Math.Round rounds halves to even: 0.25 becomes 2.5, which rounds to 2 and reads
                // back as 0.2. Results above 255 do not fit the byte register.
                this.BicycleLengthLimit = (byte)Math.Round(value * 10);
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(UIBicycleLengthLimit)));
                }
            }
        }

        /// <summary>
        /// This is the 'UIMotorbikeLengthLimit' payload parameter
        /// </summary>
        [XmlIgnore]
        public float UIMotorbikeLengthLimit
        {
            get
            {
                return ((float)this.MotorbikeLengthLimit) / 10;
            }

            set
            {
                this.MotorbikeLengthLimit = (byte)Math.Round(value * 10);
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(UIMotorbikeLengthLimit)));
                }
            }
        }

        /// <summary>
        /// This is the 'UICarLengthLimit' payload parameter
        /// </summary>
        [XmlIgnore]
        public float UICarLengthLimit
        {
            get
            {
                return ((float)this.CarLengthLimit) / 10;
            }

            set
            {
                this.CarLengthLimit = (byte)Math.Round(value * 10);
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(UICarLengthLimit)));
                }
            }
        }

        /// <summary>
        /// This is the 'UITruckLengthLimit' payload parameter
        /// </summary>
        [XmlIgnore]
        public float UITruckLengthLimit
        {
            get
            {
                return ((float)this.TruckLengthLimit) / 10;
            }

            set
            {
                this.TruckLengthLimit = (byte)Math.Round(value * 10);
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(UITruckLengthLimit)));
                }
            }
        }

        #endregion

        /// <summary>
        /// This is the parameterized constructor.
        /// </summary>
        internal RalabMotionSensorClassification(byte[] rawData)
        {
            // The array is kept by reference with no length check. Setters modify the caller's
            // array, and fewer than 15 bytes makes higher offsets throw IndexOutOfRangeException.
            this.rawData = rawData;
        }

        public RalabMotionSensorClassification()
        {
            // All 15 registers start at zero.
            this.rawData = new byte[CLASSIFICATION_REGISTER_COUNT];
        }

        /// <summary>
        /// This method creates new write request command for updating sensor classification parameters
        /// </summary>
        /// <returns>new WriteRalabSensorCommandRequest command</returns>
        internal WriteRalabSensorCommandRequest GetUpdateCommandLegacy()
        {
            return new WriteRalabSensorCommandRequest
            {
                StartRegister = CLASSIFICATION_START_REGISTER,
                Data = this.rawData
            };
        }

        /// <summary>
        /// This method creates new write request command for updating sensor classification parameters
        /// </summary>
        /// <returns>new WriteExternalDeviceCommandRequest command</returns>
        internal WriteExternalDeviceCommandRequest GetUpdateCommand()
        {
            // The whole rawData array is handed over with register 112 as its start; only the
            // command type differs from the legacy request.
            return new WriteExternalDeviceCommandRequest
            {
                StartRegister = CLASSIFICATION_START_REGISTER,
                Data = this.rawData
            };
        }

        /// <summary>
        /// This method returns a copy of RalabMotionSensorClassification object
        /// </summary>
        /// <returns>RalabMotionSensorClassification Configuration</returns>
        public RalabMotionSensorClassification Clone()
        {
            // Copies the bytes, not the event subscribers, and keeps the source length.
            byte[] newConfigData = new byte[this.rawData.Length];
            Buffer.BlockCopy(this.rawData, 0, newConfigData, 0, newConfigData.Length);
            return new RalabMotionSensorClassification(newConfigData);
        }

        /// <summary>
        /// This method creates new 'classification' from the read command.
        /// </summary>
        /// <param name="cmd">received read command response</param>
        /// <returns>new RalabMotionSensorClassification Configuration</returns>
        internal static RalabMotionSensorClassification CreateFromCommand(ReadExternalDeviceCommandResponse cmd)
        {
            // Returns null for a reply from another start register or with fewer than 15 bytes.
            // Longer replies are accepted and used as they are, and later edits modify cmd.Reply.
            if ((cmd.StartRegister == CLASSIFICATION_START_REGISTER) &&
                (cmd.Reply.Length >= CLASSIFICATION_REGISTER_COUNT))
            {
                return new RalabMotionSensorClassification(cmd.Reply);
            }
            return null;
        }

        /// <summary>
        /// This method creates new read request command for retrieving sensor classification parameters
        /// </summary>
        /// <returns>new ReadRalabSensorCommandRequest command</returns>
        internal static ReadRalabSensorCommandRequest GetReadRequestCommandLegacy()
        {
            // Covers registers 112 to 126.
            return new ReadRalabSensorCommandRequest
            {
                StartRegister = CLASSIFICATION_START_REGISTER,
                RegisterCount = CLASSIFICATION_REGISTER_COUNT
            };
        }

         /// <summary>
        /// This method creates new read request command for retrieving sensor classification parameters
        /// </summary>
        /// <returns>new ReadExternalDeviceCommandRequest command</returns>
        internal static ReadExternalDeviceCommandRequest GetReadRequestCommand()
        {
            return new ReadExternalDeviceCommandRequest
            {
                StartRegister = CLASSIFICATION_START_REGISTER,
                RegisterCount = CLASSIFICATION_REGISTER_COUNT
            };
        }
    }
}
