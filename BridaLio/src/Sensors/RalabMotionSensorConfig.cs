using BridaLio.TeltaDor.Commands;
using BridaLio.Utils;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace BridaLio.Sensors
{
    /// <summary>
    /// Mirrors the 18 configuration registers starting at register 14 in one byte array; every
    /// property reads and writes that array directly, so the array is the only state and the UI
    /// properties are views onto it.
    /// </summary>
    public class RalabMotionSensorConfig : INotifyPropertyChanged
    {
        /// <summary>
        /// This enum represents the masks for individual bits in the AdaptDir register
        /// </summary>
        internal enum ADAPTDIR_MASKS : byte
        {
            /// <summary>
            /// The low nibble holds the direction of sense and can carry 0 to 15, but the setter
            /// accepts only the three DirOfSense values; bits 4 to 7 are independent flags.
            /// </summary>
            DIRECTIONOFSENSE = (1 << 0 | 1 << 1 | 1 << 2 | 1 << 3),
            ADAPTIVENOISE = (1 << 4),
            UARTENABLE = (1 << 5),
            MODE = (1 << 6),
            QUASISTATIC = (1 << 7)
        }

        /// <summary>
        /// This constant represents the starting register index for the RALAB settings
        /// </summary>
        internal const byte CONFIG_START_REGISTER = 14;

        /// <summary>
        /// This constant represents the number of registers to be read from the start of the RALAB settings
        /// </summary>
        internal const byte CONFIG_REGISTER_COUNT = 18;

        /// <summary>
        /// Mask of the length measurement mode bits
        /// </summary>
        internal const byte LMOD_MASK = 0x03;

        /// <summary>
        /// Mask of the bin bits in the "binspread" register
        /// </summary>
        internal const byte BIN_MASK = 0xF0;

        /// <summary>
        /// Mask of the spread bits in the "binspread" register
        /// </summary>
        internal const byte SPREAD_MASK = 0x0F;

        /// <summary>
        /// Position of the least significant bin bit in the "binspread" register
        /// </summary>
        internal const int BIN_LSB = 4;

        /// <summary>
        /// This enum represents the offsets of the registers following the start of the RALAB settings
        /// </summary>
        internal enum OFFSETS
        {
            /// <summary>
            /// Each offset is a byte index into rawData, and the register number is
            /// CONFIG_START_REGISTER plus the offset, so SENSORHEIGHT (0x08) is register 22. The
            /// last offset, 0x11, is the 18th byte, matching CONFIG_REGISTER_COUNT.
            /// </summary>
            LENGTHMEASUREMENTMODE = 0x00,
            DETECTIONPINCLASSESMASK = 0x01,
            AMPLITUDE = 0x02,
            /// <summary>
            /// AMPLITUDE takes offsets 0x02 and 0x03, which is why BINSPREAD follows at 0x04.
            /// </summary>
            BINSPREAD = 0x04,
            ADAPTDIR = 0x05,
            AVERAGESPEEDCOUNT = 0x06,
            SWITCHOFFTIME = 0x07,
            SENSORHEIGHT = 0x08,
            APPROACHINGLENGTHSCALE = 0x09,
            RECEDINGLENGTHSCALE = 0x0A,
            ADAPTIVEBLOCKS = 0x0B,
            /// <summary>
            /// ADAPTIVEBLOCKS takes offsets 0x0B and 0x0C, so the margins begin at 0x0D.
            /// </summary>
            ADAPTIVEMARGIN1 = 0x0D,
            ADAPTIVEMARGIN2 = 0x0E,
            ADAPTIVEMARGIN3 = 0x0F,
            APPROACHINGBEAMANGLE = 0x10,
            RECEDINGBEAMANGLE = 0x11
        }

        /// <summary>
        /// This enum represents the modes for length measurement
        /// </summary>
        public enum LengthMeasModes : byte
        {
            /// <summary>
            /// All values fit under LMOD_MASK (0x03); the pattern 3 has no name, and the setter
            /// refuses it.
            /// </summary>
            ClassBased = 0,
            TimeBased = 1,
            LengthBased = 2
        }

        /// <summary>
        /// This enum represents the masks for individual bits in the DetectionPoints register
        /// </summary>
        internal enum DETECTION_MASKS : byte
        {
            /// <summary>
            /// One bit per road-user class in bits 0 to 5; ALL is 0x3F, so bits 6 and 7 of the
            /// register are dropped on every read and write through DetectionPinClassesMask.
            /// </summary>
            UNDEFINED = (1 << 0),
            PERSON = (1 << 1),
            BICYCLE = (1 << 2),
            MOTORBIKE = (1 << 3),
            CAR = (1 << 4),
            TRUCK = (1 << 5),
            ALL = (1 << 0 | 1 << 1 | 1 << 2 | 1 << 3 | 1 << 4 | 1 << 5)
        }

        /// <summary>
        /// This enum represents the values of detection modes
        /// </summary>
        public enum DetectionModes : byte
        {
            /// <summary>
            /// The numbers match the Mode bit, with 0 for clear and 1 for set; UIMode converts
            /// between them on that basis.
            /// </summary>
            Classification = 0,
            MotionDetection = 1
        }

        /// <summary>
        /// This enum represents the values for direction of sense
        /// </summary>
        public enum DirOfSense : byte
        {
            /// <summary>
            /// Stored in the low nibble of AdaptDir. A register read from the device may still hold
            /// 3 to 15, which has no name here.
            /// </summary>
            Approaching = 0,
            Receding = 1,
            BothDirections = 2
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
        /// This is the 'LengthMeasurementMode' payload parameter
        /// </summary>
        public byte LengthMeasurementMode
        {
            get
            {
                // Masking hides whatever the device keeps in bits 2 to 7 of this register.
                return (byte)(this.rawData[(int)OFFSETS.LENGTHMEASUREMENTMODE] & LMOD_MASK);
            }

            set
            {
                // IsDefined accepts the byte because it matches the enum's underlying type; values
                // 3 to 255 are ignored without a notification.
                if (Enum.IsDefined(typeof(LengthMeasModes), value))
                {
                    // The whole byte is replaced, so any bits above LMOD_MASK become zero.
                    this.rawData[(int)OFFSETS.LENGTHMEASUREMENTMODE] = (byte)(value & 0x03);
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs(nameof(LengthMeasurementMode)));
                    }
                }
            }
        }

        /// <summary>
        /// This is the 'DetectionPinClassesMask' payload parameter
        /// </summary>
        [XmlIgnore]
        public byte DetectionPinClassesMask
        {
            get
            {
                return (byte)(this.rawData[(int)OFFSETS.DETECTIONPINCLASSESMASK] & (byte)DETECTION_MASKS.ALL);
            }

            set
            {
                // Bits 6 and 7 are always written as zero.
                this.rawData[(int)OFFSETS.DETECTIONPINCLASSESMASK] = (byte)(value & (byte)DETECTION_MASKS.ALL);
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(DetectionPinClassesMask)));
                }
            }
        }

        /// <summary>
        /// This is the trucks flag in detection pointclasses payload parameter
        /// </summary>
        public bool DetectTrucks
        {
            get
            {
                return (this.DetectionPinClassesMask & (byte)DETECTION_MASKS.TRUCK) > 0;
            }

            set
            {
                if (value)
                {
                    // The compound assignment goes through the DetectionPinClassesMask getter and
                    // setter, so subscribers get a DetectionPinClassesMask notification before the
                    // DetectTrucks one. Both fire even when the bit already had the requested
                    // value. The other Detect setters behave the same.
                    this.DetectionPinClassesMask |= (byte)DETECTION_MASKS.TRUCK;
                }
                else
                {
                    // Complementing the byte-based mask gives 0xDF, which clears only bit 5.
                    this.DetectionPinClassesMask &= (byte)(~DETECTION_MASKS.TRUCK);
                }
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(DetectTrucks)));
                }
            }
        }

        /// <summary>
        /// This is the cars flag in detection pointclasses payload parameter
        /// </summary>
        public bool DetectCars
        {
            get
            {
                return (this.DetectionPinClassesMask & (byte)DETECTION_MASKS.CAR) > 0;
            }

            set
            {
                if (value)
                {
                    this.DetectionPinClassesMask |= (byte)DETECTION_MASKS.CAR;
                }
                else
                {
                    this.DetectionPinClassesMask &= (byte)(~DETECTION_MASKS.CAR);
                }
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(DetectCars)));
                }
            }
        }

        /// <summary>
        /// This is the motorbikes flag in detection pointclasses payload parameter
        /// </summary>
        public bool DetectMotorbikes
        {
            get
            {
                return (this.DetectionPinClassesMask & (byte)DETECTION_MASKS.MOTORBIKE) > 0;
            }

            set
            {
                if (value)
                {
                    this.DetectionPinClassesMask |= (byte)DETECTION_MASKS.MOTORBIKE;
                }
                else
                {
                    this.DetectionPinClassesMask &= (byte)(~DETECTION_MASKS.MOTORBIKE);
                }
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(DetectMotorbikes)));
                }
            }
        }

        /// <summary>
        /// This is the bicycles flag in detection pointclasses payload parameter
        /// </summary>
        public bool DetectBicycles
        {
            get
            {
                return (this.DetectionPinClassesMask & (byte)DETECTION_MASKS.BICYCLE) > 0;
            }

            set
            {
                if (value)
                {
                    this.DetectionPinClassesMask |= (byte)DETECTION_MASKS.BICYCLE;
                }
                else
                {
                    this.DetectionPinClassesMask &= (byte)(~DETECTION_MASKS.BICYCLE);
                }
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(DetectBicycles)));
                }
            }
        }

        /// <summary>
        /// This is the persons flag in detection pointclasses payload parameter
        /// </summary>
        public bool DetectPersons
        {
            get
            {
                return (this.DetectionPinClassesMask & (byte)DETECTION_MASKS.PERSON) > 0;
            }

            set
            {
                if (value)
                {
                    this.DetectionPinClassesMask |= (byte)DETECTION_MASKS.PERSON;
                }
                else
                {
                    this.DetectionPinClassesMask &= (byte)(~DETECTION_MASKS.PERSON);
                }
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(DetectPersons)));
                }
            }
        }

        /// <summary>
        /// This is the undefines flag in detection pointclasses payload parameter
        /// </summary>
        public bool DetectUndefines
        {
            get
            {
                return (this.DetectionPinClassesMask & (byte)DETECTION_MASKS.UNDEFINED) > 0;
            }

            set
            {
                if (value)
                {
                    this.DetectionPinClassesMask |= (byte)DETECTION_MASKS.UNDEFINED;
                }
                else
                {
                    this.DetectionPinClassesMask &= (byte)(~DETECTION_MASKS.UNDEFINED);
                }
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(DetectUndefines)));
                }
            }
        }
        
        /// <summary>
        /// This is the 'Amplitude' payload parameter
        /// </summary>
        public ushort Amplitude
        {
            get
            {
                // Amplitude is 16 bits spread over offsets 2 and 3, converted with BitConverterLE.
                return BitConverterLE.ToUInt16(this.rawData, (int)OFFSETS.AMPLITUDE);
            }

            set
            {
                // Exactly two bytes are copied, so BINSPREAD at offset 4 is left untouched.
                Array.Copy(BitConverterLE.GetBytes(value), 0, this.rawData, (int)OFFSETS.AMPLITUDE, sizeof(UInt16));
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(Amplitude)));
                }
            }
        }

        /// <summary>
        /// This is the 'Bin' payload parameter of the "binspread" register
        /// </summary>
        public byte Bin
        {
            get
            {
                // Bin is the high nibble, so it ranges from 0 to 15.
                return (byte)((this.rawData[(int)OFFSETS.BINSPREAD] & 0xF0) >> 4);
            }

            set
            {
                // Clearing the high nibble first keeps Spread intact. Without this, old and new
                // Bin bits would be ORed together: an old 3 and a new 4 would leave 7.
                this.rawData[(int)OFFSETS.BINSPREAD] &= 0x0F;
                // Only the low four bits of the value survive: setting 17 stores 1.
                this.rawData[(int)OFFSETS.BINSPREAD] |= (byte)((value << 4) & 0xF0);                
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(Bin)));
                }
            }
        }

        /// <summary>
        /// This is the 'Spread' payload parameter of the "binspread" register
        /// </summary>
        public byte Spread
        {
            get
            {
                return (byte)(this.rawData[(int)OFFSETS.BINSPREAD] & 0x0F);
            }

            set
            {
                // Clears the low nibble so Bin is kept; as with Bin, only four bits survive, so
                // setting 26 stores 10.
                this.rawData[(int)OFFSETS.BINSPREAD] &= 0xF0;
                this.rawData[(int)OFFSETS.BINSPREAD] |= (byte)(value & 0x0F);
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(Spread)));
                }
            }
        }

        /// <summary>
        /// This is the 'AdaptDir' payload parameter
        /// </summary>
        private byte AdaptDir
        {
            get
            {
                // Raw AdaptDir byte shared by the direction nibble and the four flag bits. It is
                // private, so all access goes through the flag and direction properties.
                return this.rawData[(int)OFFSETS.ADAPTDIR];
            }

            set
            {
                // Each flag setter raises this AdaptDir notification before its own, because its
                // compound assignment passes through here.
                this.rawData[(int)OFFSETS.ADAPTDIR] = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(AdaptDir)));
                }
            }
        }

        /// <summary>
        /// This is the 'QuasiStatic' flag of the "DirectionOfSense" payload parameter
        /// </summary>
        public bool QuasiStatic
        {
            get
            {
                return (AdaptDir & (byte)ADAPTDIR_MASKS.QUASISTATIC) > 0;
            }

            set
            {
                if (value)
                {
                    // QuasiStatic is bit 7; the other bits of AdaptDir are kept.
                    AdaptDir |= (byte)ADAPTDIR_MASKS.QUASISTATIC;
                }
                else
                {
                    AdaptDir &= (byte)~ADAPTDIR_MASKS.QUASISTATIC;
                }
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(QuasiStatic)));
                }
            }
        }

        /// <summary>
        /// This is the 'Mode' flag of the "DirectionOfSense" payload parameter
        /// </summary>
        public bool Mode
        {
            get
            {
                return (AdaptDir & (byte)ADAPTDIR_MASKS.MODE) > 0;
            }

            set
            {
                if (value)
                {
                    AdaptDir |= (byte)ADAPTDIR_MASKS.MODE;
                }
                else
                {
                    AdaptDir &= (byte)~ADAPTDIR_MASKS.MODE;
                }
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(Mode)));
                }
            }
        }

        /// <summary>
        /// This is the 'UartEnable' flag of the "DirectionOfSense" payload parameter
        /// </summary>
        public bool UartEnable
        {
            get
            {
                return (AdaptDir & (byte)ADAPTDIR_MASKS.UARTENABLE) > 0;
            }

            set
            {
                if (value)
                {
                    AdaptDir |= (byte)ADAPTDIR_MASKS.UARTENABLE;
                }
                else
                {
                    AdaptDir &= (byte)~ADAPTDIR_MASKS.UARTENABLE;
                }
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(UartEnable)));
                }
            }
        }

        /// <summary>
        /// This is the 'AdaptiveNoiseCancelation' flag of the "DirectionOfSense" payload parameter
        /// </summary>
        public bool AdaptiveNoiseCancelation
        {
            get
            {
                return (AdaptDir & (byte)ADAPTDIR_MASKS.ADAPTIVENOISE) > 0;
            }

            set
            {
                if (value)
                {
                    AdaptDir |= (byte)ADAPTDIR_MASKS.ADAPTIVENOISE;
                }
                else
                {
                    AdaptDir &= (byte)~ADAPTDIR_MASKS.ADAPTIVENOISE;
                }
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(AdaptiveNoiseCancelation)));
                }
            }
        }

        /// <summary>
        /// This is the 'DirectionOfSense' flag of the "DirectionOfSense" payload parameter
        /// </summary>
        public byte DirectionOfSense
        {
            get
            {
                // This can return 3 to 15 if the device reported such a value, even though the
                // setter never writes one.
                return (byte)(AdaptDir & (byte)ADAPTDIR_MASKS.DIRECTIONOFSENSE);
            }

            set
            {
                // Only 0, 1 and 2 are written; anything else is ignored without a notification.
                if (Enum.IsDefined(typeof(DirOfSense), value))
                {
                    // Between these two writes the nibble reads as 0 (Approaching), and an
                    // AdaptDir notification is raised in that state before the final value is in
                    // place.
                    AdaptDir &= (byte)(~ADAPTDIR_MASKS.DIRECTIONOFSENSE);
                    AdaptDir |= (byte)(value & (byte)ADAPTDIR_MASKS.DIRECTIONOFSENSE);
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs(nameof(DirectionOfSense)));
                    }
                }
            }
        }

        /// <summary>
        /// This is the 'AverageSpeedCount' payload parameter
        /// </summary>
        public byte AverageSpeedCount
        {
            get
            {
                return this.rawData[(int)OFFSETS.AVERAGESPEEDCOUNT];
            }

            set
            {
                this.rawData[(int)OFFSETS.AVERAGESPEEDCOUNT] = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(AverageSpeedCount)));
                }
            }
        }

        /// <summary>
        /// This is the 'SwitchOffTime' payload parameter
        /// </summary>
        public byte SwitchOffTime
        {
            get
            {
                return this.rawData[(int)OFFSETS.SWITCHOFFTIME];
            }

            set
            {
                this.rawData[(int)OFFSETS.SWITCHOFFTIME] = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(SwitchOffTime)));
                }
            }
        }

        /// <summary>
        /// This is the 'SensorHeight' payload parameter
        /// </summary>
        public byte SensorHeight
        {
            get
            {
                return this.rawData[(int)OFFSETS.SENSORHEIGHT];
            }

            set
            {
                this.rawData[(int)OFFSETS.SENSORHEIGHT] = value;                
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(SensorHeight)));
                }
            }
        }

        /// <summary>
        /// This is the 'ApproachingLengthScale' payload parameter
        /// </summary>
        public byte ApproachingLengthScale
        {
            get
            {
                return this.rawData[(int)OFFSETS.APPROACHINGLENGTHSCALE];
            }

            set
            {
                this.rawData[(int)OFFSETS.APPROACHINGLENGTHSCALE] = value;                
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(ApproachingLengthScale)));
                }
            }
        }

        /// <summary>
        /// This is the 'RecedingLengthScale' payload parameter
        /// </summary>
        public byte RecedingLengthScale
        {
            get
            {
                return this.rawData[(int)OFFSETS.RECEDINGLENGTHSCALE];
            }

            set
            {
                this.rawData[(int)OFFSETS.RECEDINGLENGTHSCALE] = value;                
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(RecedingLengthScale)));
                }
            }
        }

        /// <summary>
        /// This is the 'AdaptiveBlocks' payload parameter
        /// </summary>
        public ushort AdaptiveBlocks
        {
            get
            {
                // AdaptiveBlocks is 16 bits over offsets 0x0B and 0x0C, converted with
                // BitConverterLE.
                return BitConverterLE.ToUInt16(this.rawData, (int)OFFSETS.ADAPTIVEBLOCKS);
            }

            set
            {
                Array.Copy(BitConverterLE.GetBytes(value), 0, this.rawData, (int)OFFSETS.ADAPTIVEBLOCKS, sizeof(UInt16));                
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(AdaptiveBlocks)));
                }
            }
        }

        /// <summary>
        /// This is the 'AdaptiveMargin1' payload parameter
        /// </summary>
        public byte AdaptiveMargin1
        {
            get
            {
                return this.rawData[(int)OFFSETS.ADAPTIVEMARGIN1];
            }

            set
            {
                this.rawData[(int)OFFSETS.ADAPTIVEMARGIN1] = value;                
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(AdaptiveMargin1)));
                }
            }
        }

        /// <summary>
        /// This is the 'AdaptiveMargin2' payload parameter
        /// </summary>
        public byte AdaptiveMargin2
        {
            get
            {
                return this.rawData[(int)OFFSETS.ADAPTIVEMARGIN2];
            }

            set
            {
                this.rawData[(int)OFFSETS.ADAPTIVEMARGIN2] = value;                
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(AdaptiveMargin2)));
                }
            }
        }

        /// <summary>
        /// This is the 'AdaptiveMargin3' payload parameter
        /// </summary>
        public byte AdaptiveMargin3
        {
            get
            {
                return this.rawData[(int)OFFSETS.ADAPTIVEMARGIN3];
            }

            set
            {
                this.rawData[(int)OFFSETS.ADAPTIVEMARGIN3] = value;                
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(AdaptiveMargin3)));
                }
            }
        }

        /// <summary>
        /// This is the 'ApproachingBeamAngle' payload parameter
        /// </summary>
        public byte ApproachingBeamAngle
        {
            get
            {
                return this.rawData[(int)OFFSETS.APPROACHINGBEAMANGLE];
            }

            set
            {
                this.rawData[(int)OFFSETS.APPROACHINGBEAMANGLE] = value;                
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(ApproachingBeamAngle)));
                }
            }
        }

        /// <summary>
        /// This is the 'RecedingBeamAngle' payload parameter
        /// </summary>
        public byte RecedingBeamAngle
        {
            get
            {
                return this.rawData[(int)OFFSETS.RECEDINGBEAMANGLE];
            }

            set
            {
                this.rawData[(int)OFFSETS.RECEDINGBEAMANGLE] = value;                
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(RecedingBeamAngle)));
                }
            }
        }

        /// <summary>
        /// This is the 'sensitivity' member
        /// </summary>
        [XmlIgnore]
        public float UISensitivityPercentage
        {
            get
            {
                // The bounds passed are Bin's full 4-bit range, 15 and 0.
                return (float)ExternalDeviceMathFunctions.Value2Percentage(this.Bin, 15, 0);
            }

            set
            {
                // The result is cast to byte, and the Bin setter then keeps only its low four
                // bits.
                this.Bin = (byte)ExternalDeviceMathFunctions.Percentage2Value(value, 15, 0);
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(UISensitivityPercentage)));
                }
            }
        }
        
        /// <summary>
        /// This is the 'UIBin' member
        /// </summary>
        [XmlIgnore]
        public byte UIBin
        {
            get
            {
                // The display is 1-based, so Bin 0 to 15 shows as 1 to 16.
                return (byte)(this.Bin + 1);
            }

            set
            {
                // In the default unchecked context 0 becomes 255, which Bin stores as 15, so UIBin
                // 0 reads back as 16. Likewise 17 becomes 16, stored as 0, and reads back as 1.
                this.Bin = (byte)(value - 1);
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(UIBin)));
                }
            }
        }

        /// <summary>
        /// This is the 'UIDirectionOfSense' member
        /// </summary>
        [XmlIgnore]
        public DirOfSense UIDirectionOfSense
        {
            get
            {
                // The cast is not checked: a nibble of 3 yields an unnamed DirOfSense, and then
                // both UIApproachingEnabled and UIRecedingEnabled read false.
                return (DirOfSense)this.DirectionOfSense;
            }

            set
            {
                // An unnamed enum value is refused by DirectionOfSense, but the UIDirectionOfSense
                // notification is still raised.
                this.DirectionOfSense = Convert.ToByte(value);
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(UIDirectionOfSense)));
                }
            }
        }

        /// <summary>
        /// This is the 'UIApproachingEnabled' member
        /// </summary>
        [XmlIgnore]
        public bool UIApproachingEnabled
        {
            get
            {
                if ((this.UIDirectionOfSense == DirOfSense.Approaching) ||
                    (this.UIDirectionOfSense == DirOfSense.BothDirections))
                {
                    return true;
                }
                return false;
            }
            set
            {
                // The two check boxes are mapped onto one three-state value. Switching a direction
                // off changes only BothDirections, so the sole enabled direction can never be
                // switched off and at least one direction always stays set.
                if (value == true)
                {
                    if (this.UIDirectionOfSense == DirOfSense.Receding)
                    {
                        this.UIDirectionOfSense = DirOfSense.BothDirections;
                    }
                }
                else
                {
                    // If Approaching is the only direction, setting false leaves it as it is. The
                    // notification still fires, so a bound control can read back true.
                    if (this.UIDirectionOfSense == DirOfSense.BothDirections)
                    {
                        this.UIDirectionOfSense = DirOfSense.Receding;
                    }
                }
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(UIApproachingEnabled)));
                }
            }
        }

        /// <summary>
        /// This is the 'UIRecedingEnabled' member
        /// </summary>
        [XmlIgnore]
        public bool UIRecedingEnabled
        {
            get
            {
                if ((this.UIDirectionOfSense == DirOfSense.Receding) ||
                    (this.UIDirectionOfSense == DirOfSense.BothDirections))
                {
                    return true;
                }
                return false;
            }
            set
            {
                if (value == true)
                {
                    if (this.UIDirectionOfSense == DirOfSense.Approaching)
                    {
                        this.UIDirectionOfSense = DirOfSense.BothDirections;
                    }
                }
                else
                {
                    if (this.UIDirectionOfSense == DirOfSense.BothDirections)
                    {
                        this.UIDirectionOfSense = DirOfSense.Approaching;
                    }
                }
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(UIRecedingEnabled)));
                }
            }
        }

        /// <summary>
        /// This is the 'UIMode' payload parameter
        /// </summary>
        [XmlIgnore]
        public DetectionModes UIMode
        {
            get
            {
                // A set Mode bit means MotionDetection and a clear bit means Classification.
                if (this.Mode == Convert.ToBoolean((int)DetectionModes.MotionDetection))
                {
                    return DetectionModes.MotionDetection;
                }
                else
                {
                    return DetectionModes.Classification;
                }
            }

            set
            {
                // Converts through the enum's numeric value: Classification (0) clears the bit and
                // any nonzero value sets it.
                this.Mode = Convert.ToBoolean(value);
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(UIMode)));
                }
            }
        }

        /// <summary>
        /// This is the 'UIApproachingLengthScale' payload parameter
        /// </summary>
        [XmlIgnore]
        public float UIApproachingLengthScale
        {
            get
            {
                // The register counts tenths of the UI unit: 15 reads as 1.5, and the byte limits
                // the UI range to 0 to 25.5.
                return ((float)this.ApproachingLengthScale) / 10;
            }

            set
            {
                // Math.Round rounds halves to even: 0.25 becomes 2.5, which rounds to 2 and reads
                // back as 0.2. Results above 255 do not fit the byte register.
                this.ApproachingLengthScale = (byte)Math.Round(value * 10);
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(UIApproachingLengthScale)));
                }
            }
        }

        /// <summary>
        /// This is the 'UIRecedingLengthScale' payload parameter
        /// </summary>
        [XmlIgnore]
        public float UIRecedingLengthScale
        {
            get
            {
                return ((float)this.RecedingLengthScale) / 10;
            }

            set
            {
                this.RecedingLengthScale = (byte)Math.Round(value * 10);
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(UIRecedingLengthScale)));
                }
            }
        }

        /// <summary>
        /// This is the 'UIAdaptiveMargin1' payload parameter
        /// </summary>
        [XmlIgnore]
        public UInt16 UIAdaptiveMargin1
        {
            get
            {
                // The register counts tens of the UI unit, so the UI range is 0 to 2550 in steps
                // of 10.
                return (UInt16)(this.AdaptiveMargin1 * 10);
            }

            set
            {
                // Math.Round rounds halves to even: 125 stores 12 and reads back as 120, while 135
                // stores 14 and reads back as 140. Inputs above 2555 round past 255 and do not fit
                // the byte.
                this.AdaptiveMargin1 = (byte)Math.Round(value / 10f);
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(UIAdaptiveMargin1)));
                }
            }
        }

        /// <summary>
        /// This is the 'UIAdaptiveMargin2' payload parameter
        /// </summary>
        [XmlIgnore]
        public UInt16 UIAdaptiveMargin2
        {
            get
            {
                return (UInt16)(this.AdaptiveMargin2 * 10);
            }

            set
            {
                this.AdaptiveMargin2 = (byte)Math.Round(value / 10f);
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(UIAdaptiveMargin2)));
                }
            }
        }

        /// <summary>
        /// This is the 'UIAdaptiveMargin3' payload parameter
        /// </summary>
        [XmlIgnore]
        public UInt16 UIAdaptiveMargin3
        {
            get
            {
                return (UInt16)(this.AdaptiveMargin3 * 10);
            }

            set
            {
                this.AdaptiveMargin3 = (byte)Math.Round(value / 10f);
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(UIAdaptiveMargin3)));
                }
            }
        }

        #endregion

        /// <summary>
        /// This is the parameterized constructor.
        /// </summary>
        internal RalabMotionSensorConfig(byte[] rawData)
        {
            // The array is kept by reference with no length check. Property setters modify the
            // caller's array, and an array shorter than 18 bytes throws IndexOutOfRangeException
            // when a higher offset is accessed.
            this.rawData = rawData;
        }

        public RalabMotionSensorConfig()
        {
            // All registers start at zero: class-based length mode, no classes detected,
            // Approaching, and every AdaptDir flag off.
            this.rawData = new byte[CONFIG_REGISTER_COUNT];
        }

        /// <summary>
        /// This method creates new write request command for updating sensor configuration parameters
        /// </summary>
        /// <returns>new WriteRalabSensorCommandRequest command</returns>
        internal WriteRalabSensorCommandRequest GetUpdateCommandLegacy()
        {
            // The whole rawData array is handed over with register 14 as its start, so the array
            // covers registers 14 onward in offset order.
            return new WriteRalabSensorCommandRequest
            {
                StartRegister = CONFIG_START_REGISTER,
                Data = this.rawData
            };
        }

        /// <summary>
        /// This method creates new write request command for updating sensor configuration parameters
        /// </summary>
        /// <returns>new WriteExternalDeviceCommandRequest command</returns>
        internal WriteExternalDeviceCommandRequest GetUpdateCommand()
        {
            // This uses the same start register and data as the legacy request; only the command
            // type differs.
            return new WriteExternalDeviceCommandRequest
            {
                StartRegister = CONFIG_START_REGISTER,
                Data = this.rawData
            };
        }

        /// <summary>
        /// This method returns a copy of RalabMotionSensorConfig object
        /// </summary>
        /// <returns>RalabMotionSensorConfig Configuration</returns>
        public RalabMotionSensorConfig Clone()
        {
            // Copies the bytes, not the event subscribers, and keeps the source length, including
            // any bytes beyond the 18 registers.
            byte[] newConfigData = new byte[this.rawData.Length];
            Buffer.BlockCopy(this.rawData, 0, newConfigData, 0, newConfigData.Length);
            return new RalabMotionSensorConfig(newConfigData);
        }

        /// <summary>
        /// This method creates new 'config' from the read command.
        /// </summary>
        /// <param name="cmd">received read command response</param>
        /// <returns>new RalabMotionSensorConfig Configuration</returns>
        internal static RalabMotionSensorConfig CreateFromCommand(ReadExternalDeviceCommandResponse cmd)
        {
            // Returns null when the reply starts at another register or holds fewer than 18 bytes,
            // so callers must check for null. A longer reply is accepted and its extra bytes are
            // kept. A null cmd or Reply throws NullReferenceException.
            if ((cmd.StartRegister == CONFIG_START_REGISTER) &&
                (cmd.Reply.Length >= CONFIG_REGISTER_COUNT))
            {
                // The reply array itself becomes the backing store, so later property changes also
                // modify cmd.Reply.
                return new RalabMotionSensorConfig(cmd.Reply);
            }
            return null;
        }

        /// <summary>
        /// This method creates new read request command for retrieving sensor configuration parameters
        /// </summary>
        /// <returns>new ReadRalabSensorCommandRequest command</returns>
        internal static ReadRalabSensorCommandRequest GetReadRequestCommandLegacy()
        {
            // Covers registers 14 to 31, the full range the offsets address.
            return new ReadRalabSensorCommandRequest
            {
                StartRegister = CONFIG_START_REGISTER,
                RegisterCount = CONFIG_REGISTER_COUNT
            };
        }

        /// <summary>
        /// This method creates new read request command for retrieving sensor configuration parameters
        /// </summary>
        /// <returns>new ReadExternalDeviceCommandRequest command</returns>
        internal static ReadExternalDeviceCommandRequest GetReadRequestCommand()
        {
            return new ReadExternalDeviceCommandRequest
            {
                StartRegister = CONFIG_START_REGISTER,
                RegisterCount = CONFIG_REGISTER_COUNT
            };
        }
    }
}
