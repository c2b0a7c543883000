/*
 * Holds the eight configuration bytes of a Quazhar motion sensor and exposes them as range-checked
 * properties with UI-facing views. Each raw property reads and writes one byte of rawData at its
 * OFFSETS index, and replaces an out-of-range value with that range's minimum. The UI properties
 * work through the raw properties: they add a one-based display offset, give enum or bool views
 * and a percentage, and remember a cross-traffic value. CreateFromCommand builds an instance from
 * a read reply, GetUpdateCommand writes the bytes back starting at register 11, and Clone gives an
 * independent copy.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using BridaLio.TeltaDor.Commands;

namespace BridaLio.Sensors
{
    public class QuazharMotionSensorConfig : INotifyPropertyChanged
    {
        /// <summary>
        /// Inclusive integer interval used to validate each setting.
        /// </summary>
        internal class Range
        {
            internal Range(int val1, int val2)
            {
                // Orders the two arguments so Minimum is never above Maximum, whatever order they
                // are passed in: Range(15, 0) gives 0..15.
                Minimum = val1 < val2 ? val1 : val2;
                Maximum = val1 < val2 ? val2 : val1;
            }

            public int Maximum { get; }

            public int Minimum { get; }

            public bool DeceedsMin(int value)
            {
                return value < Minimum;
            }

            public bool ExceedsMax(int value)
            {
                return value > Maximum;
            }

            public bool IsWithinRange(int value)
            {
                // Inclusive at both ends: for 0..15, both 0 and 15 pass and 16 fails.
                return !DeceedsMin(value) && !ExceedsMax(value);
            }
        }
        /// <summary>
        /// One range per setting, in the same order as OFFSETS. A byte is never negative, so a
        /// setter's value can fall outside its range only by exceeding Maximum.
        /// </summary>
        private Range SENSITIVITY_RANGE = new Range(0, 15);
        private Range DETECTIONMODE_RANGE = new Range(0, 3);
        private Range RESPONSECHARACTERISTIC_RANGE = new Range(0, 10);
        private Range TURTLEREDMODE_RANGE = new Range(0, 3);
        private Range TURTLEREDSENSITIVITY_RANGE = new Range(0, 10);
        private Range TURTLEGREENMODE_RANGE = new Range(0, 1);
        private Range TURTLEGREENSENSITIVITY_RANGE = new Range(0, 10);
        private Range IMMUNITY_RANGE = new Range(0, 6);

        /// <summary>
        /// Byte index of each setting within rawData, which covers device registers 11 to 18 (see
        /// GetUpdateCommand and CreateFromCommand).
        /// </summary>
        internal enum OFFSETS : byte
        {
            SENSITIVITY = 0x00,
            DETECTIONMODE = 0x01,
            RESPONSECHARACTERISTIC = 0x02,
            TURTLEREDMODE = 0x03,
            TURTLEREDSENSITIVITY = 0x04,
            TURTLEGREENMODE = 0x05,
            TURTLEGREENSENSITIVITY = 0x06,
            IMMUNITY = 0x07
        }

        /// <summary>
        /// Names for the four TurtleRedMode byte values 0..3; the uint base type matters only for
        /// the casts in UITurtleRedMode.
        /// </summary>
        public enum TurtleRedModes : uint
        {
            Off = 0x00,
            Declining1sec = 0x01,
            Declining3sec = 0x02,
            Steady5sec = 0x03
        }
        /// <summary>
        /// Names for the four DetectionMode byte values.
        /// </summary>
        public enum DetectionModes : byte
        {
            Off = 0x00,
            ApproachingOnly = 0x01,
            RecedingOnly = 0x02,
            BothDirections = 0x03
        }

        /// <summary>
        /// Eight bytes, one per OFFSETS entry; the getters index it directly, so a shorter array
        /// throws IndexOutOfRangeException.
        /// </summary>
        private byte[] rawData;
        /// <summary>
        /// valueDisabled marks cross-traffic suppression as off in ResponseCharacteristic, and
        /// valueMin is the value suppression is turned back on with when no value is remembered.
        /// </summary>
        private const byte valueDisabled = 0;
        private const byte valueMin = 1;
        /// <summary>
        /// The UI properties add this on read and subtract it on write, so a raw 0 is shown as 1.
        /// </summary>
        private const byte uiOffset = 1;
        /// <summary>
        /// Last nonzero value passed to ResponseCharacteristic, kept so that turning suppression
        /// off and on again restores it; it is null until such a value is set.
        /// </summary>
        private byte? oldcrossTrafficSuppressionValue = null;

        public byte Sensitivity
        {
            get { return rawData[(byte)OFFSETS.SENSITIVITY]; }
            set
            {
                // An out-of-range value is replaced with the minimum, not the maximum, so setting
                // 20 stores 0. The notification is raised whether or not the stored value changed.
                if (SENSITIVITY_RANGE.IsWithinRange(value))
                {
                    rawData[(byte)OFFSETS.SENSITIVITY] = value;
                }
                else
                {
                    rawData[(byte)OFFSETS.SENSITIVITY] = (byte)SENSITIVITY_RANGE.Minimum;
                }
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Sensitivity"));
            }
        }

        public byte DetectionMode
        {
            get { return rawData[(byte)OFFSETS.DETECTIONMODE]; }
            set
            {
                if (DETECTIONMODE_RANGE.IsWithinRange(value))
                {
                    rawData[(byte)OFFSETS.DETECTIONMODE] = value;
                }
                else
                {
                    rawData[(byte)OFFSETS.DETECTIONMODE] = (byte)DETECTIONMODE_RANGE.Minimum;
                };
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("DetectionMode"));
            }
        }

        public byte ResponseCharacteristic
        {
            get { return rawData[(byte)OFFSETS.RESPONSECHARACTERISTIC]; }
            set
            {
                if (RESPONSECHARACTERISTIC_RANGE.IsWithinRange(value))
                {
                    rawData[(byte)OFFSETS.RESPONSECHARACTERISTIC] = value;
                }
                else
                {
                    rawData[(byte)OFFSETS.RESPONSECHARACTERISTIC] = (byte)RESPONSECHARACTERISTIC_RANGE.Minimum;
                };
                // Records the incoming value rather than the stored one, and never records 0, so
                // disabling suppression leaves the previous setting remembered.
                if (value != valueDisabled) oldcrossTrafficSuppressionValue = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("ResponseCharacteristic"));
            }
        }

        public byte TurtleRedMode
        {
            get { return rawData[(byte)OFFSETS.TURTLEREDMODE]; }
            set
            {
                if (TURTLEREDMODE_RANGE.IsWithinRange(value))
                {
                    rawData[(byte)OFFSETS.TURTLEREDMODE] = value;
                }
                else
                {
                    rawData[(byte)OFFSETS.TURTLEREDMODE] = (byte)TURTLEREDMODE_RANGE.Minimum;
                };
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("TurtleRedMode"));
            }
        }

        public byte TurtleRedSensitivity
        {
            get { return rawData[(byte)OFFSETS.TURTLEREDSENSITIVITY]; }
            set
            {
                if (TURTLEREDSENSITIVITY_RANGE.IsWithinRange(value))
                {
                    rawData[(byte)OFFSETS.TURTLEREDSENSITIVITY] = value;
                }
                else
                {
                    rawData[(byte)OFFSETS.TURTLEREDSENSITIVITY] = (byte)TURTLEREDSENSITIVITY_RANGE.Minimum;
                };
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("TurtleRedSensitivity"));
            }
        }

        public byte TurtleGreenMode
        {
            get { return rawData[(byte)OFFSETS.TURTLEGREENMODE]; }
            set
            {
                if (TURTLEGREENMODE_RANGE.IsWithinRange(value))
                {
                    rawData[(byte)OFFSETS.TURTLEGREENMODE] = value;
                }
                else
                {
                    rawData[(byte)OFFSETS.TURTLEGREENMODE] = (byte)TURTLEGREENMODE_RANGE.Minimum;
                };
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("TurtleGreenMode"));
            }
        }

        public byte TurtleGreenSensitivity
        {
            get { return rawData[(byte)OFFSETS.TURTLEGREENSENSITIVITY]; }
            set
            {
                if (TURTLEGREENSENSITIVITY_RANGE.IsWithinRange(value))
                {
                    rawData[(byte)OFFSETS.TURTLEGREENSENSITIVITY] = value;
                }
                else
                {
                    rawData[(byte)OFFSETS.TURTLEGREENSENSITIVITY] = (byte)TURTLEGREENSENSITIVITY_RANGE.Minimum;
                };
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("TurtleGreenSensitivity"));
            }
        }

        public byte Immunity
        {
            get { return rawData[(byte)OFFSETS.IMMUNITY]; }
            set
            {
                if (IMMUNITY_RANGE.IsWithinRange(value))
                {
                    rawData[(byte)OFFSETS.IMMUNITY] = value;
                }
                else
                {
                    rawData[(byte)OFFSETS.IMMUNITY] = (byte)IMMUNITY_RANGE.Minimum;
                };
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Immunity"));
            }
        }

        [XmlIgnore]
        public byte UISensitivity
        {
            // Shows the raw range 0..15 as 1..16.
            get { return (byte)(Sensitivity + uiOffset); }
            set
            {
                // A UI value of 0 wraps to 255 after the subtraction, and the range check then
                // stores it as 0.
                Sensitivity = (byte)(value - uiOffset);
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("UISensitivity"));
            }
        }

        [XmlIgnore]
        public double UISensitivityPercentage
        {
            // Converts between the raw value and a percentage over 0..15 through
            // ExternalDeviceMathFunctions; the setter's result still goes through Sensitivity's
            // range check.
            get { return ExternalDeviceMathFunctions.Value2Percentage(Sensitivity, SENSITIVITY_RANGE.Minimum, SENSITIVITY_RANGE.Maximum); }
            set
            {
                Sensitivity = (byte)ExternalDeviceMathFunctions.Percentage2Value(value, SENSITIVITY_RANGE.Minimum, SENSITIVITY_RANGE.Maximum); ;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("UISensitivityPercentage"));
            }
        }
        [XmlIgnore]
        public DetectionModes UIDetectionMode
        {
            get { return (DetectionModes)DetectionMode; }
            set
            {
                // Raises this notification only when the mode changes; the DetectionMode setter
                // also raises its own.
                if ((byte)value != DetectionMode)
                {
                    DetectionMode = (byte)value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("UIDetectionMode"));
                }
            }
        }
        [XmlIgnore]
        public bool UICrossTrafficSuppressionEnabled
        {
            get { return ResponseCharacteristic != valueDisabled; }
            set
            {
                // With ResponseCharacteristic at 4, disabling stores 0 and enabling stores 4
                // again. If no nonzero value was ever set, enabling stores valueMin (1).
                if (value)
                {
                    ResponseCharacteristic = (oldcrossTrafficSuppressionValue != null) ? oldcrossTrafficSuppressionValue.Value : valueMin;
                }
                else
                {
                    ResponseCharacteristic = valueDisabled;
                }
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("UICrossTrafficSuppressionEnabled"));
            }
        }
        [XmlIgnore]
        public byte UICrossTrafficSuppressionValue
        {
            // While suppression is off this still reports the remembered value plus one, or 2 if
            // nothing is remembered, so the shown number matches what enabling would restore.
            get { return (UICrossTrafficSuppressionEnabled) ? (byte)(ResponseCharacteristic + uiOffset) : (oldcrossTrafficSuppressionValue.HasValue ? (byte)(oldcrossTrafficSuppressionValue + uiOffset) : (byte)(valueMin + uiOffset)); }
            set
            {
                // Writing subtracts the offset and goes through ResponseCharacteristic, which
                // raises that property's notification; this setter raises none under its own name.
                if (value != ResponseCharacteristic + uiOffset)
                {
                    ResponseCharacteristic = (byte)(value - uiOffset);

                }
            }
        }
        [XmlIgnore]
        public TurtleRedModes UITurtleRedMode
        {
            get { return (TurtleRedModes)TurtleRedMode; }
            set
            {
                // Compares on the numeric value; the casts through uint to byte store 0..3
                // unchanged.
                if ((uint)value != TurtleRedMode)
                {
                    TurtleRedMode = (byte)(uint)value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("UITurtleRedMode"));
                }
            }
        }
        [XmlIgnore]
        public byte UITurtleRedSensitivity
        {
            get { return (byte)(TurtleRedSensitivity + uiOffset); }
            set
            {
                // For a UI value of 0 the subtraction wraps to 255, and the range check then
                // stores 0.
                if (value != TurtleRedSensitivity + uiOffset)
                {
                    TurtleRedSensitivity = (byte)(value - uiOffset);
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("UITurtleRedSensitivity"));
                }
            }
        }

        [XmlIgnore]
        public bool UITurtleGreenMode
        {
            // Any nonzero byte reads as true, and writing stores 1 or 0.
            get { return Convert.ToBoolean(TurtleGreenMode); }
            set
            {
                if (value != Convert.ToBoolean(TurtleGreenMode))
                {
                    TurtleGreenMode = Convert.ToByte(value);
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("UITurtleGreenMode"));
                }
            }
        }

        [XmlIgnore]
        public byte UITurtleGreenSensitivity
        {
            get { return (byte)(TurtleGreenSensitivity + uiOffset); }
            set
            {
                if (value != TurtleGreenSensitivity + uiOffset)
                {
                    TurtleGreenSensitivity = (byte)(value - uiOffset);
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("UITurtleGreenSensitivity"));
                }
            }
        }

        [XmlIgnore]
        public byte UIImmunity
        {
            get { return (byte)(Immunity + uiOffset); }
            set
            {
                if (value != Immunity + uiOffset)
                {
                    Immunity = (byte)(value - uiOffset);
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("UIImmunity"));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Keeps the given array without copying it, so edits go into the caller's buffer; in the
        /// 8-byte reply case of CreateFromCommand, that buffer is cmd.Reply itself.
        /// </summary>
        internal QuazharMotionSensorConfig(byte[] rawData)
        {
            this.rawData = rawData;
        }

        public QuazharMotionSensorConfig()
        {
            // All eight settings start at 0, which is inside every range.
            rawData = new byte[8];
        }

        internal WriteExternalDeviceCommandRequest GetUpdateCommand()
        {
            // Writes the whole eight-byte block starting at register 11, so every setting is sent
            // each time.
            return new WriteExternalDeviceCommandRequest()
            {
                StartRegister = 11,
                Data = rawData
            };
        }

        public QuazharMotionSensorConfig Clone()
        {
            // Copies the bytes into a new array, so the clone and the original can change
            // separately; the remembered cross-traffic value and the event subscribers are not
            // carried over.
            byte[] newArray = new byte[rawData.Length];
            Buffer.BlockCopy(rawData, 0, newArray, 0, newArray.Length);

            return new QuazharMotionSensorConfig(newArray);
        }

        internal static QuazharMotionSensorConfig CreateFromCommand(ReadExternalDeviceCommandResponse cmd)
        {
            // A 19-byte reply from register 0 holds the config in bytes 11 to 18, which are copied
            // out. A reply from register 11 must be exactly 8 bytes, and any other shape gives
            // null.
            if (cmd.StartRegister == 0 && cmd.Reply.Length == 19)
            {
                byte[] buffer = new byte[8];
                Array.Copy(cmd.Reply, 11, buffer, 0, 8);
                return new QuazharMotionSensorConfig(buffer);
            }
            else if (cmd.StartRegister == 11 && cmd.Reply.Length == 8)
            {
                return new QuazharMotionSensorConfig(cmd.Reply);
            }
            else
                return null;

        }
    }
}
