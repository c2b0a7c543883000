using BridaLio.TeltaDor.Commands;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace BridaLio
{
    /// <summary>
    /// Gets the power profile of the device.
    /// </summary>
    /// <value>The power profile.</value>
    public class PowerProfile : IXmlSerializable, ICloneable<PowerProfile>
    {
        #region Fields

        /// <summary>
        /// Twelve fixed points at 0, 5, 10..100 percent; the loops over 0..11 and the interpolation
        /// depend on this count and ascending order.
        /// </summary>
        private byte minDimPercentage;
        private BindingList<PowerProfileItem> items = new BindingList<PowerProfileItem>();

        #endregion

        /// <summary>
        /// Gets the items.
        /// </summary>
        /// <value>The items.</value>
        public BindingList<PowerProfileItem> Items
        {
            get { return this.items; }
        }

        public byte MinDimPercentage
        {
            get
            {
                return this.minDimPercentage;
            }

            set
            {
                if (minDimPercentage != value)
                {
                    this.minDimPercentage = value;
                }
            }
        }

        public int MaxBrightnessLumen { get; set; }

        public EVGPowerConsumptionMode EVGPowerMode { get; set; }

        public bool DisableEVGPowerMeasurement { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerProfile"/> class.
        /// </summary>
        public PowerProfile()
        {
            InitializeItems();

            // Editing a power is allowed, but adding or removing points through bindings is not,
            // keeping the count at twelve.
            items.AllowEdit = true;
            items.AllowNew = false;
            items.AllowRemove = false;
        }

        /// <summary>
        /// Initializes the items.
        /// </summary>
        private void InitializeItems()
        {
            items.Add(new PowerProfileItem(0));
            items.Add(new PowerProfileItem(5));

            for (int i = 1; i <= 10; i++)
            {
                items.Add(new PowerProfileItem(i * 10));
            }
        }

        /// <summary>
        /// Sets the params from command.
        /// </summary>
        /// <param name="cmd">The CMD.</param>
        public void SetParamsFromCommand(GetPowerProfileResponse cmd)
        {
            // 255 from the device is read as "no minimum" and stored as 0.
            MinDimPercentage = cmd.MinDimPercentage == 255 ? (byte)0 : cmd.MinDimPercentage;

            MaxBrightnessLumen = cmd.MaxBrightnessLumen;
            if (MaxBrightnessLumen == 655350 /* magicValue for "not set" */)
            {
                MaxBrightnessLumen = 0; // not set
            }
            // Assumes the response carries at least twelve data points in the same order as items.
            for (int i = 0; i < 12; i++)
            {
                items[i].Power = cmd.ProfileDataPoints[i];
            }

            this.EVGPowerMode = cmd.EVGPowerMode;
            this.DisableEVGPowerMeasurement = cmd.DisableEVGPowerMeasurement.HasValue ? cmd.DisableEVGPowerMeasurement.Value : default(bool);
        }


        /// <summary>
        /// Gets the SetPowerProfileRequest command object representing the profile
        /// </summary>
        /// <returns></returns>
        public SetPowerProfileRequest GetProfileSetCommand(bool supportsEVGPowerMode, bool supportsDisablingEVGPowerMeasurement)
        {
            SetPowerProfileRequest setPowerProfileCmd = new SetPowerProfileRequest();
            setPowerProfileCmd.MinDimPercentage = this.MinDimPercentage;
            setPowerProfileCmd.MaxBrightnessLumen = this.MaxBrightnessLumen;
            for (int i = 0; i < 12; i++)
            {
                setPowerProfileCmd.ProfileDataPoints[i] = items[i].Power;
            }

            setPowerProfileCmd.SupportsEVGPowerMode = supportsEVGPowerMode;
            // EVG mode is only sent when the device supports it, so older devices never receive
            // the field.
            if (supportsEVGPowerMode)
            {
                setPowerProfileCmd.EVGPowerMode = this.EVGPowerMode;
            }
            if (supportsDisablingEVGPowerMeasurement)
            {
                setPowerProfileCmd.DisableEVGPowerMeasurement = this.DisableEVGPowerMeasurement;
            }
            return setPowerProfileCmd;
        }

        #region ICloneable<PowerProfile> Members

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public PowerProfile Clone()
        {
            PowerProfile clone = new PowerProfile();
            clone.MaxBrightnessLumen = this.MaxBrightnessLumen;
            // Writes the field directly; the setter only skips assigning an equal value, so the
            // result is the same.
            clone.minDimPercentage = this.minDimPercentage;
            for (int i = 0; i < 12; i++)
            {
                // Copying through the Power setter re-clamps and rounds, which leaves
                // already-stored values unchanged.
                clone.items[i].Power = this.items[i].Power;
            }

            clone.EVGPowerMode = EVGPowerMode;
            clone.DisableEVGPowerMeasurement = DisableEVGPowerMeasurement;

            return clone;
        }

        #endregion

        #region IXmlSerializable Members

        /// <summary>
        /// This method is reserved and should not be used. When implementing the IXmlSerializable interface, 
        /// you should return null (Nothing in Visual Basic) from this method, and instead, if specifying a custom schema is required, 
        /// apply the <see cref="T:System.Xml.Serialization.XmlSchemaProviderAttribute"/> to the class.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Xml.Schema.XmlSchema"/> that describes the XML representation of the object that is produced by the <see cref="M:System.Xml.Serialization.IXmlSerializable.WriteXml(System.Xml.XmlWriter)"/> method, and consumed by the <see cref="M:System.Xml.Serialization.IXmlSerializable.ReadXml(System.Xml.XmlReader)"/> method.
        /// </returns>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Points are matched by the Percentage attribute, not by position; an unknown percentage
        /// is silently dropped.
        /// </summary>
        private void ReadDataPointXml(XmlReader reader)
        {
            reader.MoveToContent();
            int percentage = int.Parse(reader.GetAttribute("Percentage"), CultureInfo.InvariantCulture);
            reader.ReadToDescendant("Power");
            float power = float.Parse(reader.ReadElementString(), CultureInfo.InvariantCulture);
            foreach (PowerProfileItem item in items)
            {
                if (item.Percentage == percentage)
                {
                    item.Power = power;
                    break;
                }
            }
            // Closes only the subtree reader handed in by ReadSubtree; the parent reader stays
            // open.
            reader.Close();
        }

        private void ReadDataPointsXml(XmlReader reader)
        {
            reader.MoveToContent();
            if (reader.ReadToDescendant("DataPoint"))
            {
                do
                {
                    ReadDataPointXml(reader.ReadSubtree());
                } while (reader.ReadToNextSibling("DataPoint"));
            }
            reader.Close();
        }

        /// <summary>
        /// Generates an object from its XML representation.
        /// </summary>
        /// <param name="reader">The <see cref="T:System.Xml.XmlReader"/> stream from which the object is deserialized.</param>
        public void ReadXml(XmlReader reader)
        {
            // The wrapper name is remembered so the loop stops at its own end tag, not at a nested
            // one.
            string elementName = reader.Name;

            reader.ReadStartElement();

            while (true)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "MinDimPercentage")
                    {
                        minDimPercentage = byte.Parse(reader.ReadElementString(), CultureInfo.InvariantCulture);
                    }
                    else if (reader.Name == "MaxBrightnessLumen")
                    {
                        MaxBrightnessLumen = int.Parse(reader.ReadElementString(), CultureInfo.InvariantCulture);
                    }
                    else if (reader.Name == "DataPoints")
                    {
                        // After the subtree is consumed the parent is left on the DataPoints end
                        // tag, which ReadEndElement steps over.
                        ReadDataPointsXml(reader.ReadSubtree());
                        reader.ReadEndElement();
                    }
                    else if (reader.Name == "EVGPowerMode")
                    {
                        EVGPowerMode = (EVGPowerConsumptionMode)int.Parse(reader.ReadElementString(), CultureInfo.InvariantCulture);
                    }
                    else if (reader.Name == "DisableEVGPowerMeasurement")
                    {
                        DisableEVGPowerMeasurement = bool.Parse(reader.ReadElementString());
                    }
                    else
                    {
                        // Unknown elements are skipped so files with extra fields still load.
                        reader.Skip();
                    }
                }
                else 
                {
                    if (reader.NodeType == XmlNodeType.EndElement && reader.Name == elementName)
                    {
                        break;
                    }
                    
                    // Guards against endless looping on a truncated document.
                    if (!reader.Read())
{
break;
}
                }
            }

            reader.ReadEndElement();
        }

        /// <summary>
        /// Converts an object into its XML representation.
        /// </summary>
        /// <param name="writer">The <see cref="T:System.Xml.XmlWriter"/> stream to which the object is serialized.</param>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteElementString("MinDimPercentage", this.minDimPercentage.ToString(CultureInfo.InvariantCulture));
            writer.WriteElementString("MaxBrightnessLumen", this.MaxBrightnessLumen.ToString(CultureInfo.InvariantCulture));
            writer.WriteElementString("EVGPowerMode", ((int)EVGPowerMode).ToString(CultureInfo.InvariantCulture));
            // Written as "True"/"False", which bool.Parse reads back.
            writer.WriteElementString("DisableEVGPowerMeasurement", DisableEVGPowerMeasurement.ToString(CultureInfo.InvariantCulture));
            writer.WriteStartElement("DataPoints");
            for (int i = 0; i < 12; i++)
            {
                writer.WriteStartElement("DataPoint");
                writer.WriteAttributeString("Percentage", items[i].Percentage.ToString(CultureInfo.InvariantCulture));
                writer.WriteElementString("Power", items[i].Power.ToString(CultureInfo.InvariantCulture));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        #endregion

        private float Lerp(float v1, float v2, float f)
        {
            return v1 * (1 - f) + v2 * f;
        }

        /// <summary>
        /// Gets the power by percentage.
        /// </summary>
        /// <param name="percentage">The percentage.</param>
        /// <returns></returns>
        public float GetPowerByPercentage(byte percentage)
        {
            // EVG-off modes report the 0 % power point as the standby draw.
            if (EVGPowerMode == EVGPowerConsumptionMode.EVGOffAtZeroPercent && percentage == 0)
            {
                return items[0].Power;
            }
            if (EVGPowerMode == EVGPowerConsumptionMode.EVGOffAtMinDimValue && percentage < minDimPercentage)
            {
                return items[0].Power;
            }

            // Requests below the minimum dim level run at the minimum, so its power is
            // interpolated instead.
            if (percentage <= minDimPercentage)
            {
                percentage = minDimPercentage;
            }

            if (percentage == 0)
            {
                return items[0].Power;
            }

            if (percentage >= 100)
            {
                return items[items.Count - 1].Power;
            }

            // Linear interpolation between neighbours, e.g. 25 % between 20 % (8.0 W) and 30 %
            // (10.0 W) gives 9.0 W.
            for (int i = 1; i < items.Count; i++)
            {
                if (items[i].Percentage >= percentage)
                {
                    int percDelta = items[i].Percentage - items[i - 1].Percentage;
                    float relativePerc = (percentage - items[i - 1].Percentage) / (float)percDelta;
                    return Lerp(items[i - 1].Power, items[i].Power, relativePerc);
                }
            }
            return 0;
        }

        /// <summary>
        /// Defines an item in the power profile.
        /// </summary>
        public class PowerProfileItem : INotifyPropertyChanged
        {
            private float power;

            /// <summary>
            /// Initializes a new instance of the <see cref="PowerProfileItem"/> class.
            /// </summary>
            public PowerProfileItem()
            {
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="PowerProfileItem"/> class.
            /// </summary>
            /// <param name="percentage">The percentage.</param>
            public PowerProfileItem(int percentage) : this()
            {
                Percentage = percentage;
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="PowerProfileItem"/> class.
            /// </summary>
            /// <param name="percentage">The percentage.</param>
            /// <param name="power">The power.</param>
            public PowerProfileItem(int percentage, float power) : this(percentage)
            {
                Power = power;
            }

            /// <summary>
            /// Gets the percentage.
            /// </summary>
            /// <value>The percentage.</value>
            public int Percentage { get; private set; }

            /// <summary>
            /// Gets or sets the power.
            /// </summary>
            /// <value>The power.</value>
            public float Power
            {
                get
                {
                    return this.power;
                }

                set
                {
                    if (value < 0)
                    {
                        value = 0;
                    }

                    // 6553.5 with one decimal is the largest value that fits in 16 bits as tenths.
                    if (value > 6553.5f)
                    {
                        value = 6553.5f;
                    }

                    // Rounding to one decimal matches that tenth resolution and keeps change
                    // notifications from firing on tiny float noise.
                    value = (float)Math.Round(value, 1);

                    if (value != power)
                    {
                        this.power = value;
                        NotifyPropertyChanged("Power");
                    }
                }
            }
            #region INotifyPropertyChanged Members

            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// Notifies that property changed.
            /// </summary>
            /// <param name="propertyName">Name of the property.</param>
            private void NotifyPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            #endregion
        }
    }
}
