/*
 * Holds per-channel lighting settings for three extra output channels and maps them to and from
 * XML. Each setting lives in a fixed three-element array. The raw property hands out that array by
 * reference and overwrites it element by element. A paired Ex property hides the raw array from
 * XmlSerializer and exchanges it as an XmlChannelArray whose Ch2 to Ch4 elements carry the three
 * values. ExtraChannelAdditions also owns a list of ExtraChannelDimItem entries, and its Clone
 * copies every array and clones each dim item so the copy shares no mutable array with the source.
 * ColorDefinition is a separate serializable colour record with its own array-copying Clone.
 */
using BridaLio.TeltaDor.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace BridaLio.OperationMode
{
    /// <summary>
    /// Pair of per-channel brightness arrays for one dim entry, serialized as two XmlChannelArray
    /// elements and deep-copied by Clone.
    /// </summary>
    public class ExtraChannelDimItem : ICloneable<ExtraChannelDimItem>
    {
        /// <summary>
        /// Both arrays are readonly and always hold three elements, so every setter copies into
        /// them instead of replacing them; a reference taken from a getter stays valid and sees
        /// later writes.
        /// </summary>
        private readonly byte[] _AddLedBrightness = new byte[3];
        private readonly byte[] _AddMotionLedBrightness = new byte[] { 255, 255, 255 };

        [XmlIgnore]
        public byte[] AddLedBrightness
        {
            get
            {
                return _AddLedBrightness;
            }
            set
            {
                // A value of any other length is ignored without error and the previous contents
                // are kept.
                if (value.Length == _AddLedBrightness.Length)
                {
                    foreach (int i in Enumerable.Range(0, value.Length))
                    {
                        _AddLedBrightness[i] = value[i];
                    }
                }
            }
        }

        /// <summary>
        /// XML face of AddLedBrightness: the getter builds a fresh three-value XmlChannelArray,
        /// written as Ch2, Ch3 and Ch4 with no Ch1, so editing the returned object does not touch
        /// the stored bytes.
        /// </summary>
        [XmlElement("AddLedBrightness")]
        public ExtraChannelAdditions.XmlChannelArray<byte> AddLedBrightnessEx
        {
            get
            {
                if (AddLedBrightness.Length >= 3)
                    return new ExtraChannelAdditions.XmlChannelArray<byte>(AddLedBrightness[0], AddLedBrightness[1], AddLedBrightness[2]);
                else
                    return new ExtraChannelAdditions.XmlChannelArray<byte>(0, 0, 0);
            }
            // On deserialization the parsed XmlChannelArray is flattened by ToArray and routed
            // through the length-checked setter; e.g. Ch2=10, Ch3=20, Ch4=30 yields {10,20,30} and
            // overwrites all three channels.
            set
            {
                AddLedBrightness = value.ToArray();
            }
        }




        [XmlIgnore]
        public byte[] AddMotionLedBrightness
        {
            get
            {
                return _AddMotionLedBrightness;
            }
            set
            {
                if (value.Length == _AddMotionLedBrightness.Length)
                {
                    foreach (int i in Enumerable.Range(0, value.Length))
                    {
                        _AddMotionLedBrightness[i] = value[i];
                    }
                }
            }
        }

        [XmlElement("AddMotionLedBrightness")]
        public ExtraChannelAdditions.XmlChannelArray<byte> AddMotionLedBrightnessEx
        {
            get
            {
                if (AddMotionLedBrightness.Length >= 3)
                    return new ExtraChannelAdditions.XmlChannelArray<byte>(AddMotionLedBrightness[0], AddMotionLedBrightness[1], AddMotionLedBrightness[2]);
                else
                    return new ExtraChannelAdditions.XmlChannelArray<byte>(255, 255, 255);
            }
            set
            {
                AddMotionLedBrightness = value.ToArray();
            }
        }




        /// <summary>
        /// Copies both arrays element by element into the new instance's own arrays, so the clone
        /// and the source can be changed independently.
        /// </summary>
        public ExtraChannelDimItem Clone()
        {
            ExtraChannelDimItem item = new ExtraChannelDimItem();

            Array.Copy(AddLedBrightness, item.AddLedBrightness, AddLedBrightness.Length);
            Array.Copy(AddMotionLedBrightness, item.AddMotionLedBrightness, AddMotionLedBrightness.Length);

            return item;
        }
    }

    /// <summary>
    /// Per-channel operating settings for three extra channels plus a list of dim items; every
    /// array property follows the same fixed-length, copy-in setter and Ex XML wrapper pattern as
    /// ExtraChannelDimItem.
    /// </summary>
    public class ExtraChannelAdditions : ICloneable<ExtraChannelAdditions>
    {
        /// <summary>
        /// Mode, ProfileMode and ChannelDescription start with each element at its type's default
        /// value, while the four brightness arrays start at 100, 100, 60 and 80 per channel.
        /// </summary>
        private readonly OperationModes[] _Mode = new OperationModes[3];
        private readonly OpModeProfileModes[] _ProfileMode = new OpModeProfileModes[3];
        private readonly byte[] _BaseLedBrightness = new byte[] { 100, 100, 100 };
        private readonly byte[] _MotionLedBrightness = new byte[] { 100, 100, 100 };
        private readonly byte[] _EnvBrightnessOn = Enumerable.Repeat((byte)60, 3).ToArray();
        private readonly byte[] _EnvBrightnessOff = Enumerable.Repeat((byte)80, 3).ToArray();
        private readonly ChannelOutputDescription[] _ChannelDescription = new ChannelOutputDescription[3];



        /// <summary>
        /// The list instance is created once with room for 24 entries before it grows and cannot be
        /// replaced from outside; callers and Clone change its contents instead.
        /// </summary>
        [XmlArray("DimItems")]
        [XmlArrayItem("DimItem")]
        public List<ExtraChannelDimItem> DimItems { get; private set; } = new List<ExtraChannelDimItem>(24);

        [XmlIgnore]
        public OperationModes[] Mode
        {
            get
            {
                return _Mode;
            }
            set
            {
                if (value.Length == _Mode.Length)
                {
                    foreach (int i in Enumerable.Range(0, value.Length))
                    {
                        _Mode[i] = value[i];
                    }
                }
            }
        }

        [XmlElement("Mode")]
        public XmlChannelArray<OperationModes> ModeEx
        {
            get
            {
                if (Mode.Length >= 3)
                    return new XmlChannelArray<OperationModes>(Mode[0], Mode[1], Mode[2]);
                else
                    return new XmlChannelArray<OperationModes>(OperationModes.Manual, OperationModes.Manual, OperationModes.Manual);
            }
            set
            {
                // As with every Ex setter, a Ch1 element in the XML yields four values, which the
                // length-checked Mode setter rejects, so the three stored modes stay as they were.
                Mode = value.ToArray();
            }
        }



        [XmlIgnore]
        public OpModeProfileModes[] ProfileMode
        {
            get
            {
                return _ProfileMode;
            }
            set
            {
                if (value.Length == _ProfileMode.Length)
                {
                    foreach (int i in Enumerable.Range(0, value.Length))
                    {
                        _ProfileMode[i] = value[i];
                    }
                }
            }
        }

        [XmlElement("ProfileMode")]
        public XmlChannelArray<OpModeProfileModes> ProfileModeEx
        {
            get
            {
                if (ProfileMode.Length >= 3)
                    return new XmlChannelArray<OpModeProfileModes>(ProfileMode[0], ProfileMode[1], ProfileMode[2]);
                else
                    return new XmlChannelArray<OpModeProfileModes>(0, 0, 0);
            }
            set
            {
                ProfileMode = value.ToArray();
            }
        }





        [XmlIgnore]
        public byte[] BaseLedBrightness
        {
            get
            {
                return _BaseLedBrightness;
            }
            set
            {
                if (value.Length == _BaseLedBrightness.Length)
                {
                    foreach (int i in Enumerable.Range(0, value.Length))
                    {
                        _BaseLedBrightness[i] = value[i];
                    }
                }
            }
        }

        [XmlElement("BaseLedBrightness")]
        public XmlChannelArray<byte> BaseLedBrightnessEx
        {
            get
            {
                if (BaseLedBrightness.Length >= 3)
                    return new XmlChannelArray<byte>(BaseLedBrightness[0], BaseLedBrightness[1], BaseLedBrightness[2]);
                else
                    return new XmlChannelArray<byte>(100, 100, 100);
            }
            set
            {
                BaseLedBrightness = value.ToArray();
            }
        }






        [XmlIgnore]
        public byte[] MotionLedBrightness
        {
            get
            {
                return _MotionLedBrightness;
            }
            set
            {
                if (value.Length == _MotionLedBrightness.Length)
                {
                    foreach (int i in Enumerable.Range(0, value.Length))
                    {
                        _MotionLedBrightness[i] = value[i];
                    }
                }
            }
        }

        [XmlElement("MotionLedBrightness")]
        public XmlChannelArray<byte> MotionLedBrightnessEx
        {
            get
            {
                if (MotionLedBrightness.Length >= 3)
                    return new XmlChannelArray<byte>(MotionLedBrightness[0], MotionLedBrightness[1], MotionLedBrightness[2]);
                else
                    return new XmlChannelArray<byte>(100, 100, 100);
            }
            set
            {
                MotionLedBrightness = value.ToArray();
            }
        }







        [XmlIgnore]
        public ChannelOutputDescription[] ChannelDescription
        {
            get
            {
                return _ChannelDescription;
            }
            set
            {
                if (value.Length == _ChannelDescription.Length)
                {
                    foreach (int i in Enumerable.Range(0, value.Length))
                    {
                        _ChannelDescription[i] = value[i];
                    }
                }
            }
        }

        [XmlElement("ChannelDescription")]
        public XmlChannelArray<ChannelOutputDescription> ChannelDescriptionEx
        {
            get
            {
                if (ChannelDescription.Length >= 3)
                    return new XmlChannelArray<ChannelOutputDescription>(ChannelDescription[0], ChannelDescription[1], ChannelDescription[2]);
                else
                    return new XmlChannelArray<ChannelOutputDescription>(0, 0, 0);
            }
            set
            {
                ChannelDescription = value.ToArray();
            }
        }







        [XmlIgnore]
        public byte[] EnvBrightnessOn
        {
            get
            {
                return _EnvBrightnessOn;
            }
            set
            {
                if (value.Length == _EnvBrightnessOn.Length)
                {
                    foreach (int i in Enumerable.Range(0, value.Length))
                    {
                        _EnvBrightnessOn[i] = value[i];
                    }
                }
            }
        }

        [XmlElement("EnvBrightnessOn")]
        public XmlChannelArray<byte> EnvBrightnessOnEx
        {
            get
            {
                if (EnvBrightnessOn.Length >= 3)
                    return new XmlChannelArray<byte>(EnvBrightnessOn[0], EnvBrightnessOn[1], EnvBrightnessOn[2]);
                else
                    return new XmlChannelArray<byte>(0, 0, 0);
            }
            set
            {
                EnvBrightnessOn = value.ToArray();
            }
        }





        [XmlIgnore]
        public byte[] EnvBrightnessOff
        {
            get
            {
                return _EnvBrightnessOff;
            }
            set
            {
                if (value.Length == _EnvBrightnessOff.Length)
                {
                    foreach (int i in Enumerable.Range(0, value.Length))
                    {
                        _EnvBrightnessOff[i] = value[i];
                    }
                }
            }
        }

        [XmlElement("EnvBrightnessOff")]
        public XmlChannelArray<byte> EnvBrightnessOffEx
        {
            get
            {
                if (EnvBrightnessOff.Length >= 3)
                    return new XmlChannelArray<byte>(EnvBrightnessOff[0], EnvBrightnessOff[1], EnvBrightnessOff[2]);
                else
                    return new XmlChannelArray<byte>(0, 0, 0);
            }
            set
            {
                EnvBrightnessOff = value.ToArray();
            }
        }

        /// <summary>
        /// Value arrays are copied with Array.Copy into the fresh instance's own arrays;
        /// ChannelDescription goes through its setter, which copies the three elements into the
        /// target's array.
        /// </summary>
        public ExtraChannelAdditions Clone()
        {
            ExtraChannelAdditions item = new ExtraChannelAdditions();

            Array.Copy(Mode, item.Mode, Mode.Length);
            Array.Copy(ProfileMode, item.ProfileMode, ProfileMode.Length);
            Array.Copy(BaseLedBrightness, item.BaseLedBrightness, BaseLedBrightness.Length);
            Array.Copy(MotionLedBrightness, item.MotionLedBrightness, MotionLedBrightness.Length);
            Array.Copy(EnvBrightnessOn, item.EnvBrightnessOn, EnvBrightnessOn.Length);
            Array.Copy(EnvBrightnessOff, item.EnvBrightnessOff, EnvBrightnessOff.Length);
            item.ChannelDescription = ChannelDescription?.ToArray();

            // Clearing first ensures the copy holds exactly one clone per source dim item, in
            // source order.
            item.DimItems.Clear();
            foreach (var dimitem in DimItems)
            {
                item.DimItems.Add(dimitem.Clone());
            }

            return item;
        }

        /// <summary>
        /// Wrapper that writes up to four channel values as Ch1 to Ch4 elements, with Ch1 present
        /// only when Value1 has been assigned.
        /// </summary>
        public class XmlChannelArray<T>
        {
            /// <summary>
            /// Stays true until Value1's setter runs, either from the four-value constructor or
            /// from XmlSerializer reading a Ch1 element; being private, it is not itself
            /// serialized.
            /// </summary>
            private bool IgnoreCh1 = true;
            private T _Value1;

            /// <summary>
            /// Follows XmlSerializer's ShouldSerialize naming convention for Value1, so a
            /// three-value array is written without a Ch1 element.
            /// </summary>
            public bool ShouldSerializeValue1()
            {
                return !IgnoreCh1;
            }

            private XmlChannelArray() { }

            /// <summary>
            /// Three-value form used by the settings classes: the values land in Ch2 to Ch4 and
            /// Value1 stays unset.
            /// </summary>
            public XmlChannelArray(T i2, T i3, T i4)
            {
                Value2 = i2;
                Value3 = i3;
                Value4 = i4;
            }

            /// <summary>
            /// Four-value form; assigning Value1 through its setter marks Ch1 for serialization and
            /// makes ToArray return four elements.
            /// </summary>
            public XmlChannelArray(T i1, T i2, T i3, T i4)
            {
                Value1 = i1;
                Value2 = i2;
                Value3 = i3;
                Value4 = i4;
            }

            [XmlElement("Ch1")]
            public T Value1
            {
                get
                {
                    return _Value1;
                }
                set
                {
                    _Value1 = value;
                    IgnoreCh1 = false;
                }
            }

            [XmlElement("Ch2")]
            public T Value2 { get; set; }

            [XmlElement("Ch3")]
            public T Value3 { get; set; }

            [XmlElement("Ch4")]
            public T Value4 { get; set; }


            /// <summary>
            /// Returns Value2 to Value4, preceded by Value1 only if it was assigned; e.g. new
            /// XmlChannelArray&lt;byte&gt;(1,2,3) gives {1,2,3}, while the four-value constructor
            /// with (0,1,2,3) gives {0,1,2,3}.
            /// </summary>
            public T[] ToArray()
            {
                List<T> elements = new List<T>();

                if (!IgnoreCh1)
                    elements.Add(Value1);

                elements.Add(Value2);
                elements.Add(Value3);
                elements.Add(Value4);

                return elements.ToArray();
            }
        }
    }

	/// <summary>
	/// Colour settings record serialized with a Mode byte that defaults to 1 and two value arrays
	/// that are null until assigned.
	/// </summary>
	public class ColorDefinition : ICloneable<ColorDefinition>
	{
		[XmlElement("Mode")]
		public byte Mode { get; set; } = (byte)1;

		[XmlArray("RGBWColors")]
		[XmlArrayItem("Value")]
		public uint[] RGBWColors { get; set; }

		[XmlArray("AFColors")]
		[XmlArrayItem("Value")]
		public ushort[] AFColors { get; set; }

		/// <summary>
		/// Each array is copied with ToArray so the clone owns its own arrays, and a null array
		/// stays null in the copy.
		/// </summary>
		public ColorDefinition Clone()
		{
			return new ColorDefinition()
			{
				Mode = this.Mode,
				RGBWColors = RGBWColors?.ToArray(),
				AFColors = AFColors?.ToArray()
			};
		}
    }
}
