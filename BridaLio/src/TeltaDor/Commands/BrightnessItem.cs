/*
 * Holds one time slot of a dimming schedule: a base brightness, an optional motion brightness,
 * switch-on and switch-off times of day, and a weekday mask, with an XML mapping and a 7-byte
 * binary form. Brightness and MotionBrightness carry their enabled or attached state inside the
 * byte itself through the reserved values 0xFE and 0xFF, so the boolean properties read or rewrite
 * those bytes instead of storing flags. Times are kept as clamped TimeSpans and exposed to XML as
 * "hh:mm" strings. AdditionalBrightnessItem holds the same byte pair for extra channels without
 * times, and CombinedBrightnessItem groups one of each kind per step.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.IO;

namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// A new item covers 00:00 to 23:59 on WeekDays.Everyday, with Brightness 0 and motion
    /// brightness switched off.
    /// </summary>
    public class BrightnessItem
    {
        
        /// <summary>
        /// Value of Brightness
        /// </summary>
        [XmlElement(ElementName = "Brightness")]
        public byte Brightness { get; set; }

        /// <summary>
        /// No separate field backs this: it is false exactly when Brightness holds 0xFE. Setting
        /// true replaces only 0xFE with 0 and keeps any other level. Setting false overwrites the
        /// level, so the earlier value is lost.
        /// </summary>
        [XmlElement(ElementName = "BrightnessEnabled")]
        public bool BrightnessEnabled
        {
            get => Brightness != (byte)BrightnessItem.SpecialValues.Deactivated;
            set
            {
                if (value)
                {
                    //zustand aktiv gewünscht,
                    if (this.Brightness == (byte)SpecialValues.Deactivated)
                    {
                        this.Brightness = 0; //auf Minbrightness setzen.
                    }
                }
                else
                {
                    //zustand deaktiviert gewünscht, werte überschreiben
                    this.Brightness = (byte)SpecialValues.Deactivated;
                }
            }
        }
        /// <summary>
        /// Uses the same scheme on MotionBrightness: it is false only at 0xFE, so 0xFF (follow the
        /// base level) counts as enabled. Setting true turns 0xFE into 0 and leaves 0xFF or a real
        /// level untouched.
        /// </summary>
        [XmlElement(ElementName = "MotionBrightnessEnabled")]
        public bool MotionBrightnessEnabled
        {
            get => this.MotionBrightness != (byte)BrightnessItem.SpecialValues.Deactivated;
            set
            {
                if (value)
                {
                    //zustand aktiv gewünscht, falls vorher not used eingestellt war auf 0 setzen
                    if (this.MotionBrightness == (byte)SpecialValues.Deactivated) this.MotionBrightness = 0;
                }
                else
                {
                    this.MotionBrightness = (byte)SpecialValues.Deactivated;
                }
            }
        }
        /// <summary>
        /// True when MotionBrightness is 0xFF, meaning the motion level follows Brightness.
        /// Clearing it replaces 0xFF with 0 but leaves 0xFE or an explicit level alone, so clearing
        /// this never disables motion.
        /// </summary>
        [XmlElement(ElementName = "MotionBrightnessAttached")]
        public bool MotionBrightnessAttached
        {
            get => this.MotionBrightness == (byte)SpecialValues.UseBaseValue;
            set
            {
                if (value)
                {
                    this.MotionBrightness = (byte)SpecialValues.UseBaseValue;
                }
                else
                {
                    if (this.MotionBrightness == (byte)SpecialValues.UseBaseValue) this.MotionBrightness = 0;
                }
            }
        }

        /// <summary>
        /// Defaults to 0xFE, so a new item has motion disabled until a level or 0xFF is assigned.
        /// </summary>
        [XmlElement(ElementName = "MotionBrightness")]
        public byte MotionBrightness { get; set; } = (byte)BrightnessItem.SpecialValues.Deactivated;
        
        /// <summary>
        /// Clamps into the range 00:00 to 23:59. For example, 25 hours and also 23:59:30 become
        /// 23:59, and minus 5 minutes becomes 00:00. Seconds kept below the cap are dropped by the
        /// XML and binary forms.
        /// </summary>
        [XmlIgnore]
        public TimeSpan TurnOnTime
        {
            get => _TurnOnTime;
            set
            {
                if (value> new TimeSpan(23, 59, 00))
                {
                    value = new TimeSpan(23, 59, 00);
                }
                else if(value.TotalSeconds<0)
                {
                    value = new TimeSpan(00, 00, 00);
                }
                _TurnOnTime = value;
            }
        }
        private TimeSpan _TurnOnTime = new TimeSpan(00, 00, 00);


        /// <summary>
        /// The XML form of TurnOnTime, which the serializer ignores. It writes hours and minutes
        /// only, so 7:05 becomes "07:05". Reading goes through ParseTimeString and then the
        /// clamping setter.
        /// </summary>
        [XmlElement(ElementName = "TurnOnTime")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public String SerializationTurnOnTime
        {
            get => _TurnOnTime.ToString(@"hh\:mm");
            set
            {
                TurnOnTime = ParseTimeString(value);
            }
        }

        /// <summary>
        /// Uses the same clamping as TurnOnTime. The default sits at the upper bound, so a fresh
        /// slot spans the whole day.
        /// </summary>
        [XmlIgnore]
        public TimeSpan TurnOffTime
        {
            get => _TurnOffTime;
            set
            {
                if (value > new TimeSpan(23, 59, 00))
                {
                    value = new TimeSpan(23, 59, 00);
                }
                else if (value.TotalSeconds < 0)
                {
                    value = new TimeSpan(00, 00, 00);
                }
                _TurnOffTime = value;
            }
        }
        private TimeSpan _TurnOffTime = new TimeSpan(23, 59, 00);


        [XmlElement(ElementName = "TurnOffTime")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public String SerializationTurnOffTime
        {
            get => _TurnOffTime.ToString(@"hh\:mm");
            set
            {
                TurnOffTime = ParseTimeString(value);
            }
        }


        /// <summary>
        /// Kept out of the XML and out of the binary form written by WriteData.
        /// </summary>
        [XmlIgnore]
        public byte? CalendarId { get; set; }

        [XmlElement("Days")]
        public WeekDays Days { get; set; } = WeekDays.Everyday;


        /// <summary>
        /// Reserved byte values shared with real levels in Brightness and MotionBrightness, so 0xFE
        /// and 0xFF cannot serve as brightness levels.
        /// </summary>
        public enum SpecialValues:byte
        {
            /// <summary>
            /// Spezialwert, der bedeutet, dass dieses Segment (Profil) deaktiviert werden soll (nicht als Fehler interpreteiren!)
            /// </summary>
            Deactivated = 0xFE,
            /// <summary>
            /// Spezialwert, der bedeutet, dass den normalen Dimmwert (Brightness) für den 
            /// Ansteuerpin nehmen soll (nicht als Fehler interpreteiren!)
            /// </summary>
            UseBaseValue = 0xFF
        }

        /// <summary>
        /// TimeSpan.TryParse handles plain forms such as "07:30". Anything else, such as a time
        /// with an AM/PM designator, falls to DateTime.Parse, which keeps only the time of day.
        /// Text that neither parser can read makes DateTime.Parse throw a FormatException out of
        /// the XML setter.
        /// </summary>
        private TimeSpan ParseTimeString(String value)
        {
            TimeSpan parsed;
            if (TimeSpan.TryParse(value, out parsed))
            {
                return parsed;
            }
            else
            {
                return DateTime.Parse(value).TimeOfDay;
            }
        }

        /// <summary>
        /// Serialize Object to Buffer (Binary)
        /// </summary>
        /// <param name="writer"></param>
        internal void WriteData(BinaryWriter writer)
        {
            // Writes seven bytes in this fixed order: brightness, on-hour, on-minute, off-hour,
            // off-minute, flags, motion brightness. ReadData must consume them in the same order.
            writer.Write(this.Brightness);
            writer.Write((byte)this.TurnOnTime.Hours);
            writer.Write((byte)this.TurnOnTime.Minutes);
            writer.Write((byte)this.TurnOffTime.Hours);
            writer.Write((byte)this.TurnOffTime.Minutes);
            // The low 7 bits carry the WeekDays mask, and bit 7 is set when motion is disabled.
            // For example, a mask of 0x1F with MotionBrightness 0xFE gives 0x1F + 0x80 = 0x9F. The
            // addition acts as an OR only while the mask fits in 7 bits.
            writer.Write((byte)((byte)this.Days + (Convert.ToByte(!MotionBrightnessEnabled) << 7)));
            writer.Write(this.MotionBrightness);
        }

        /// <summary>
        /// Read Data and fill properties
        /// </summary>
        /// <param name="reader"></param>
        internal void ReadData(BinaryReader reader)
        {
            byte byte1=0;
            byte byte2 = 0;

            this.Brightness = reader.ReadByte();
            byte1 = reader.ReadByte();
            byte2 = reader.ReadByte();
            // Goes through the clamping setter, so an hour byte of 24 or more ends up as 23:59
            // instead of throwing.
            TurnOnTime = new TimeSpan(byte1, byte2, 0);
            byte1 = reader.ReadByte();
            byte2 = reader.ReadByte();
            TurnOffTime = new TimeSpan(byte1, byte2, 0);
            byte byte3 = reader.ReadByte();
            Days = (WeekDays)(byte3 & 0b01111111);
            // A clear bit 7 means motion is on. The line below reads this property back to choose
            // the motion byte.
            MotionBrightnessEnabled = (byte3 & 0b10000000) == 0;
            byte byte4 = reader.ReadByte();
            // When motion is off, the seventh byte is still consumed but ignored, and
            // MotionBrightness becomes 0xFE. When motion is on, the byte is taken as is.
            MotionBrightness = MotionBrightnessEnabled? byte4 : (byte)SpecialValues.Deactivated;
        }

        public BrightnessItem() { }
        /// <summary>
        /// The enabled and attached booleans need no copying because they are derived from the two
        /// brightness bytes. Times pass through the setters again, which leaves values that are
        /// already clamped unchanged.
        /// </summary>
        public BrightnessItem Clone()
        {
            return new BrightnessItem()
            {
                Brightness = this.Brightness,
               MotionBrightness = this.MotionBrightness,
               TurnOnTime = this.TurnOnTime,
               TurnOffTime = this.TurnOffTime,
                Days = this.Days
            };
        }
    }

    /// <summary>
    /// Per-step byte pair for an extra output channel, using the same reserved values as
    /// BrightnessItem. Its flags are read-only views of the two bytes.
    /// </summary>
    public class AdditionalBrightnessItem
    {
        public byte Brightness { get; set; }
        public bool IsDeactivated => Brightness==(byte)SpecialValues.Deactivated;
        public byte MotionBrightness { get; set; }

        public bool IsMotionDeactivated => MotionBrightness == (byte)SpecialValues.Deactivated;

        public bool IsBaseMotionBrightness => MotionBrightness == (byte)SpecialValues.UseBaseValue;

        public enum SpecialValues: byte
        {
            Deactivated = 0xFE,
            UseBaseValue = 0xFF
        }
            /// <summary>
            ///,default constructor
            /// </summary>
            /// <param name="brightness"></param>
            /// <param name="motionBrightness"></param>
        public AdditionalBrightnessItem(byte brightness, byte motionBrightness)
        {
            Brightness = brightness;
            MotionBrightness = motionBrightness;
        }
        /// <summary>
        /// Constructor using Channel0 Brightness
        /// </summary>
        /// <param name="motionBrightness"></param>
        public AdditionalBrightnessItem( byte motionBrightness)
        {
            Brightness = (byte)SpecialValues.Deactivated; //must be FE for not set
            MotionBrightness = motionBrightness;
        }
        /// <summary>
        /// The motion byte comes from the enum, so this form can only set 0xFE (motion off) or 0xFF
        /// (follow the base level).
        /// </summary>
        public AdditionalBrightnessItem(byte brightness, SpecialValues motionState)
        {
            Brightness = brightness;
            MotionBrightness = (byte)motionState;
        }
        /// <summary>
        /// Sets both bytes to reserved values. CombinedList uses the Deactivated form as filler for
        /// steps an additional channel lacks.
        /// </summary>
        public AdditionalBrightnessItem(SpecialValues motionState)
        {
            Brightness = (byte)SpecialValues.Deactivated; //must be FE for not set
            MotionBrightness = (byte)motionState;
        }

    }

    /// <summary>
    /// All four members are classes, so copying this struct copies references and the items stay
    /// shared.
    /// </summary>
    public struct CombinedBrightnessItem
    {
        /// <summary>
        /// Channel 0 (±10V) Value and time. The additional Channels are deactivated via FE until they are set
        /// </summary>
        public BrightnessItem Channel0AndTime { get; set; }
        /// <summary>
        /// Optinal Channel1 (Dali) Values
        /// </summary>
        public AdditionalBrightnessItem Channel1 { get; set; }

        /// <summary>
        /// Optinal Channel2 (DMX) Values
        /// </summary>
        public AdditionalBrightnessItem Channel2 { get; set; }

        /// <summary>
        /// Optinal Channel3 (constant current) Values
        /// </summary>
        public AdditionalBrightnessItem Channel3 { get; set; }
    }
}
