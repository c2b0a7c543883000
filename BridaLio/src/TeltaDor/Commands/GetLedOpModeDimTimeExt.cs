/*
 * Models the extended dimming schedule: each LedOpModeDimItem is one dim step with brightness, on
 * and off times, weekdays, a motion-detection switch and an optional motion brightness, kept both
 * as XML and as a 6- or 7-byte binary record. The Get request sends a byte 1 to ask for the 7-byte
 * records. The response, and the Set request that inherits it, carry a count byte followed by the
 * records. On reading, the record size is inferred from the total length.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace BridaLio.TeltaDor.Commands
{
    public class LedOpModeDimItem
    {
        [XmlElement(ElementName = "Days")]
        public WeekDays Days { get; set; } = WeekDays.Everyday;

        private byte ledBrightness;
        [XmlElement(ElementName = "LedBrightness")]
        public byte LedBrightness
        {
            get { return ledBrightness; }
            set
            {
                // Values 101 to 253 clamp to 100, while 0 to 100, 0xFE and 0xFF pass unchanged;
                // e.g. 150 becomes 100.
                if (value > 100 && value < 0xFE)
                    value = 100;

                ledBrightness = value;
            }
        }

        /// <summary>
        /// Any value above 100, including this default 0xFF, means no motion brightness:
        /// MotionLedBrightnessEnabled is false and the XML element is omitted.
        /// </summary>
        private byte motionLedBrightness = 0xFF;
        [XmlElement(ElementName = "MotionLedBrightness")]
        public byte MotionLedBrightness
        {
            get { return motionLedBrightness; }
            set
            {
                // Here 101 to 253 switch the motion brightness off (0xFF) rather than clamp to
                // 100.
                if (value > 100 && value < 0xFE)
                    value = 0xFF;

                motionLedBrightness = value;
            }
        }

        /// <summary>
        /// XmlSerializer calls this by naming convention and leaves out the element when it returns
        /// false.
        /// </summary>
        public bool ShouldSerializeMotionLedBrightness()
        {
            return MotionLedBrightnessEnabled;
        }

        [XmlIgnore]
        public bool MotionLedBrightnessEnabled
        {
            get
            {
                return motionLedBrightness <= 100;
            }
            set
            {
                if (value)
                {
                    // Enabling keeps an existing level of 0 to 100 and starts at 0 otherwise.
                    if (motionLedBrightness > 100)
                        motionLedBrightness = 0;
                }
                else
                    motionLedBrightness = 0xFF;
            }
        }

        private System.TimeSpan turnOnTime = new System.TimeSpan(0, 0, 0);
        [XmlIgnore]
        public System.TimeSpan TurnOnTime
        {
            get { return turnOnTime; }
            set
            {
                // Clamps to 00:00 through 23:59 so Hours and Minutes fit the one-byte fields of
                // WriteData; e.g. 25:30 becomes 23:59.
                if (value > new TimeSpan(23, 59, 0))
                    value = new TimeSpan(23, 59, 0);
                else if (value.TotalSeconds < 0)
                    value = new TimeSpan(0, 0, 0);

                turnOnTime = value;
            }
        }
        [XmlElement(ElementName = "TurnOnTime"), EditorBrowsable(EditorBrowsableState.Never)]
        public string SerializationTurnOnTime
        {
            // XML carries the time as hh:mm, e.g. 07:05, so seconds are dropped.
            get { return turnOnTime.ToString(@"hh\:mm"); }
            set { TurnOnTime = ParseTimeString(value); }
        }

        /// <summary>
        /// With the default turnOnTime of 00:00, a new item spans the whole day.
        /// </summary>
        private System.TimeSpan turnOffTime = new System.TimeSpan(23, 59, 0);
        [XmlIgnore]
        public System.TimeSpan TurnOffTime
        {
            get { return turnOffTime; }
            set
            {
                if (value > new TimeSpan(23, 59, 0))
                    value = new TimeSpan(23, 59, 0);
                else if (value.TotalSeconds < 0)
                    value = new TimeSpan(0, 0, 0);

                turnOffTime = value;
            }
        }
        [XmlElement(ElementName = "TurnOffTime"), EditorBrowsable(EditorBrowsableState.Never)]
        public string SerializationTurnOffTime
        {
            get { return turnOffTime.ToString(@"hh\:mm"); }
            set { TurnOffTime = ParseTimeString(value); }
        }

		[XmlElement("disableMotionDetection")]
		public bool DisableMotionDetection { get; set; }

		/// <summary>
		/// The color indices and CalendarId are neither in XML nor in the binary record.
		/// </summary>
		[XmlIgnore]
		private byte colorBrightnessIndex = 0;

		/// <summary> the index of the brightness color </summary>
		[XmlIgnore]
		public byte ColorIndexBrightness
		{
			get { return colorBrightnessIndex; }
			set
			{
				if (value == colorBrightnessIndex)
					return;

				colorBrightnessIndex = value;
			}
		}

		[XmlIgnore]
		private byte colorMotionIndex = 0;

		/// <summary> the index of the motion color </summary>
		[XmlIgnore]
		public byte ColorIndexMotion
		{
			get { return colorMotionIndex; }
			set
			{
				if (value == colorMotionIndex)
					return;

				colorMotionIndex = value;
			}
		}

		[XmlIgnore]
		public byte? CalendarId { get; set; } = null;

        /// <summary>
        /// A string TimeSpan rejects, such as one with AM/PM, is parsed as a date-time and only its
        /// time of day is kept; DateTime.Parse throws if that fails too. A bare "1" parses as one
        /// day, and the setter clamps it to 23:59.
        /// </summary>
        private TimeSpan ParseTimeString(string value)
        {
            TimeSpan span;

            if (TimeSpan.TryParse(value, out span))
                return span;
            else
                return DateTime.Parse(value).TimeOfDay;
        }

        /// <summary>
        /// Writes brightness, on hour and minute, off hour and minute, then the day bits, plus the
        /// motion brightness in the extended form: 6 or 7 bytes, matching ITEMSIZE and
        /// ITEMSIZE_EXTMOTION.
        /// </summary>
        internal void WriteData(BinaryWriter writer, bool extMotionDimSteps)
        {
            writer.Write(LedBrightness);
            writer.Write((byte)TurnOnTime.Hours);
            writer.Write((byte)TurnOnTime.Minutes);
            writer.Write((byte)TurnOffTime.Hours);
            writer.Write((byte)TurnOffTime.Minutes);
			// Bit 7 carries DisableMotionDetection, so Days must stay within the low seven bits.
			writer.Write((byte)((byte)Days | (DisableMotionDetection ? 0x80 : 0x0)));

            if (extMotionDimSteps)
                writer.Write(MotionLedBrightness);
        }

        /// <summary>
        /// Reads in the order WriteData writes and goes through the property setters, so received
        /// values are clamped like user input.
        /// </summary>
        internal void ReadData(BinaryReader reader, bool extMotionDimSteps)
        {
            LedBrightness = reader.ReadByte();
            byte hour = reader.ReadByte();
            byte minute = reader.ReadByte();

            // A minute above 59 rolls into the hours, e.g. 10 and 75 give 11:15; anything past
            // 23:59 is clamped.
            TurnOnTime = new TimeSpan(hour, minute, 0);

            hour = reader.ReadByte();
            minute = reader.ReadByte();

            TurnOffTime = new TimeSpan(hour, minute, 0);

			var b = reader.ReadByte();
            // E.g. 0x85 gives days 0x05 with motion detection disabled.
            Days = (WeekDays)(byte)(b & 0x7F);
			DisableMotionDetection = (b & 0x80) > 0;

            if (extMotionDimSteps)
                MotionLedBrightness = reader.ReadByte();
        }

        /// <summary>
        /// Copies backing fields directly, so no setter clamping runs again.
        /// </summary>
        public LedOpModeDimItem Clone()
        {
            return new LedOpModeDimItem
            {
                ledBrightness = ledBrightness,
                motionLedBrightness = motionLedBrightness,
                turnOnTime = turnOnTime,
                turnOffTime = turnOffTime,
                Days = Days,
				DisableMotionDetection = DisableMotionDetection,
            };
        }
    }

    /// <summary> Query the dimming only item, which supports arbitrary dim steps </summary>
    [Command(CommandTypes.Request, (byte)(CommandClasses.LEDOperatingMode), (byte)(CommandsLEDOperatingMode.GetLedModeDimTimeExt), typeof(GetLedOpModeDimTimeExtResponse), "GetLedModeDimTimeExt")]
    public class GetLedOpModeDimTimeExtRequest : LedOperationModeCommand
    {
        /// <summary> Defines, whether the motion detection dimming steps are enabled. </summary>
        public bool ExtMotionDimStepsEnabled { get; set; }

        /// <summary>
        /// Sends the single byte 1 when the 7-byte records are wanted and an empty payload
        /// otherwise.
        /// </summary>
        public override byte[] GetData()
        {
            if (ExtMotionDimStepsEnabled)
                return new byte[] { 1 };

            return new byte[0];
        }
	}

    /// <summary> Query the dimming only item, which supports arbitrary dim steps </summary>
    [Command(CommandTypes.Response, (byte)(CommandClasses.LEDOperatingMode), (byte)(CommandsLEDOperatingMode.GetLedModeDimTimeExt), typeof(GetLedOpModeDimTimeExtRequest), "GetLedModeDimTimeExt")]
    public class GetLedOpModeDimTimeExtResponse : LedOperationModeCommand
    {
        public const int MAXITEMCOUNT = 14;
        public const int ITEMSIZE = 6;
        public const int ITEMSIZE_EXTMOTION = 7;

        public bool ExtMotionDimStepsEnabled { get; set; }

        public List<LedOpModeDimItem> Items { get; private set; }

        public GetLedOpModeDimTimeExtResponse()
        {
            Items = new List<LedOpModeDimItem>(MAXITEMCOUNT);
        }

        public override byte[] GetData()
        {
            // One count byte plus one record per item; e.g. three items give 3 * 7 + 1 = 22 bytes
            // extended, 19 otherwise.
            int dataLength = (Items.Count * (ExtMotionDimStepsEnabled ? ITEMSIZE_EXTMOTION : ITEMSIZE)) + 1;
            var data = new byte[dataLength];

            // The stream wraps the fixed array and cannot grow, so the records must add up to
            // exactly dataLength.
            var writer = new BinaryWriter(new MemoryStream(data, true));

            writer.Write((byte)Items.Count);
            foreach (var item in Items)
                item.WriteData(writer, ExtMotionDimStepsEnabled);

            writer.Flush();

            return data;
        }

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSizeMin(data, 1);

            var reader = new BinaryReader(new MemoryStream(data, false));
            int itemCount = reader.ReadByte();

            AssertDataSize(data, itemCount * ITEMSIZE + 1, itemCount * ITEMSIZE_EXTMOTION + 1);
            // Extended when the length equals count * 7 + 1: a count of 2 with 15 bytes reads
            // 7-byte records, and with 13 bytes reads 6-byte ones; a count of 0 gives 1 for both
            // sizes and sets the flag true.
            ExtMotionDimStepsEnabled = data.Length == itemCount * ITEMSIZE_EXTMOTION + 1;

            for (int i = 0; i < itemCount; i++)
            {
                LedOpModeDimItem item = new LedOpModeDimItem();
                item.ReadData(reader, ExtMotionDimStepsEnabled);

                Items.Add(item);
            }
        }
    }

    /// <summary> Set the dimming only item, which supports arbitrary dim steps </summary>
    [Command(CommandTypes.Request, (byte)(CommandClasses.LEDOperatingMode), (byte)(CommandsLEDOperatingMode.SetLedModeDimTimeExt), typeof(SetLedOpModeDimTimeExtResponse), "GetLedModeDimTimeExt", true)]
    public class SetLedOpModeDimTimeExtRequest : GetLedOpModeDimTimeExtResponse
    {
    }

    /// <summary> Set the dimming only item, which supports arbitrary dim steps </summary>
    [Command(CommandTypes.Response, (byte)(CommandClasses.LEDOperatingMode), (byte)(CommandsLEDOperatingMode.SetLedModeDimTimeExt), typeof(SetLedOpModeDimTimeExtRequest), "GetLedModeDimTimeExt")]
    public class SetLedOpModeDimTimeExtResponse : LedOperationModeCommand
    {
    }
}
