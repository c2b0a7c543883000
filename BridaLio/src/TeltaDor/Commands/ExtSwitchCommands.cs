/*
 * Defines request and response command pairs for reading an external switch's on/off status and
 * for reading and writing its time slices, each pair sharing the same two numeric ids in its
 * Command attribute. Payloads are built by GetData and parsed by DeserializeData. The time-slice
 * list is encoded as a count byte followed by five-byte records, each written and read by
 * ExtSwitchTimeSliceRaw. The set request derives from the get response, so both use the same
 * encoding.
 */
using System;
using System.IO;
using BridaLio.Utils;

namespace BridaLio.TeltaDor.Commands
{
    [Command(CommandTypes.Request, 8, 2, typeof(GetExtSwitchStatusResponse), "GetExtSwitchStatus")]
    public class GetExtSwitchStatusRequest : ExtSwitchCommand
    {
    }

    [Command(CommandTypes.Response, 8, 2, typeof(GetExtSwitchStatusRequest), "GetExtSwitchStatus")]
    public class GetExtSwitchStatusResponse : ExtSwitchCommand
    {
        public bool Status { get; set; }

        public override byte[] GetData()
        {
            // The status is sent as one byte, 1 for true and 0 for false.
            return new byte[] { (byte)(this.Status ? 1 : 0) };
        }

        protected override void DeserializeData(byte[] data)
        {
            this.AssertDataSizeMin(data, 1);
            // Any nonzero first byte reads as true, and bytes after it are ignored.
            this.Status = data[0] > 0;
        }
    }
    public struct ExtSwitchTimeSliceRaw
    {
        /// <summary>
        /// The top bit of the days byte carries the motion-detection flag, which leaves the low
        /// seven bits for WeekDays.
        /// </summary>
        const byte DISABLE_MOTION_DETECTION_MASK = 128;

        public TimeSpan OnTime { get; set; }
        public TimeSpan OffTime { get; set; }
        public WeekDays Days { get; set; }
        public bool DisableMotionDetection { get; set; }

        internal void WriteData(BinaryWriter writer)
        {
            // TimeSpan.Hours is only the hour component, so whole days and seconds are not
            // written; a span of 1.01:30 writes 1 and 30.
            writer.Write((byte)(OnTime.Hours % 24));
            writer.Write((byte)(OnTime.Minutes));
            writer.Write((byte)(OffTime.Hours % 24));
            writer.Write((byte)(OffTime.Minutes));
            // Each record is on hour, on minute, off hour, off minute, then the days byte with bit
            // 128 set when motion detection is disabled, which makes the five bytes of ITEMSIZE.
            writer.Write((byte)((byte)Days | (DisableMotionDetection ? DISABLE_MOTION_DETECTION_MASK : 0)));
        }

        internal void ReadData(BinaryReader reader)
        {
            byte hr, min;

            hr = reader.ReadByte();
            min = reader.ReadByte();
            // The TimeSpan constructor checks no field range, so an hour byte above 23 yields a
            // span longer than a day rather than an error.
            OnTime = new TimeSpan(hr, min, 0);

            hr = reader.ReadByte();
            min = reader.ReadByte();
            OffTime = new TimeSpan(hr, min, 0);

            byte buff = reader.ReadByte();
            // Clearing bit 128 recovers the day bits, so a byte of 0x85 gives days 0x05 and
            // DisableMotionDetection true.
            Days = (WeekDays)(byte)(buff & ~DISABLE_MOTION_DETECTION_MASK);
            DisableMotionDetection = (buff & DISABLE_MOTION_DETECTION_MASK) > 0;
        }

    }

    [Command(CommandTypes.Request, 8, 3, typeof(GetExtSwitchTimeSlicesResponse), "GetExtSwitchTimeSlices")]
    public class GetExtSwitchTimeSlicesRequest : ExtSwitchCommand
    {
    }

    [Command(CommandTypes.Response, 8, 3, typeof(GetExtSwitchTimeSlicesRequest), "GetExtSwitchTimeSlices")]
    public class GetExtSwitchTimeSlicesResponse : ExtSwitchCommand
    {
        public const int MAXITEMCOUNT = 4;
        public const int ITEMSIZE = 5;

        /// <summary>
        /// The list starts empty rather than null, so GetData can serialize a count of zero.
        /// </summary>
        ExtSwitchTimeSliceRaw[] timeSlices = new ExtSwitchTimeSliceRaw[0];
        public ExtSwitchTimeSliceRaw[] TimeSlices
        {
            get { return timeSlices; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("TimeSlices");
                // A list with more than MAXITEMCOUNT entries is rejected before it is stored.
                if (value.Length > MAXITEMCOUNT)
                    throw new OutOfMemoryException("TimeSlices: Max. " + MAXITEMCOUNT + " items supported.");
                timeSlices = value;
            }
        }

        public override byte[] GetData()
        {
            byte[] buff;
            BinaryWriter writer;

            // The buffer holds one count byte plus five bytes per slice, so three slices need 16
            // bytes.
            buff = new byte[TimeSlices.Length * ITEMSIZE + 1];
            // A MemoryStream over an existing array cannot grow, so the writes must fit the
            // computed size.
            writer = new BinaryWriter(new MemoryStream(buff, true));

            writer.Write((byte)TimeSlices.Length);

            foreach (ExtSwitchTimeSliceRaw item in TimeSlices)
                item.WriteData(writer);

            writer.Flush();
            return buff;
        }

        protected override void DeserializeData(byte[] data)
        {
            this.AssertDataSizeMin(data, 1);

            byte itemsCount = data[0];
            // The length is checked against one byte plus five per item, so a count of 2 gives 11.
            this.AssertDataSize(data, itemsCount * ITEMSIZE + 1);

            this.timeSlices = new ExtSwitchTimeSliceRaw[itemsCount];

            MemoryStream ms = new MemoryStream(data, false);
            BinaryReader reader = new BinaryReader(ms);

            reader.ReadByte(); // Skip itemsCount

            // Each ReadData call advances the shared reader by one five-byte record, in order.
            for (int i = 0; i < itemsCount; i++)
            {
                this.timeSlices[i] = new ExtSwitchTimeSliceRaw();
                this.timeSlices[i].ReadData(reader);
            }
        }
    }

    /// <summary>
    /// Inheriting the get response gives the set request the same TimeSlices property and wire
    /// format.
    /// </summary>
    [Command(CommandTypes.Request, 8, 131, typeof(SetExtSwitchTimeSlicesResponse), "SetExtSwitchTimeSlices", true)]
    public class SetExtSwitchTimeSlicesRequest : GetExtSwitchTimeSlicesResponse
    {
    }

    [Command(CommandTypes.Response, 8, 131, typeof(SetExtSwitchTimeSlicesRequest), "SetExtSwitchTimeSlices")]
    public class SetExtSwitchTimeSlicesResponse : ExtSwitchCommand
    {
    }
}
