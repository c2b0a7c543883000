/*
 * Holds one light switch configuration as an object that reports its own changes: an operating
 * mode, a group bitmask, four mode entries with brightness or factor values, automatic
 * deactivation options and optional time and date schedules. The nested ModeSettings, TimeSettings
 * and DateSettings classes hold those parts. Each ModeSettings entry that the parent creates, or
 * receives through ModeConfig, is subscribed so that its PropertyChanged is raised again by the
 * parent under the same property name. Time and date values go to XML as formatted strings through
 * hidden Serialization properties and are parsed back with fixed fallbacks. Clone deep-copies the
 * mode entries and schedules, and Equals compares values field by field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace BridaLio
{
    /// <summary>
    /// Each setter raises PropertyChanged only when the new value differs from the stored one, so
    /// assigning the same value twice raises one event at most.
    /// </summary>
    [Serializable()]
    public class LightSwitchSetting : ICloneable<LightSwitchSetting>, INotifyPropertyChanged
    {
        private APLightSwitchOnlyModes _Mode;
        /// <summary>
        /// Null is a state of its own here: going from null to false counts as a change and raises
        /// PropertyChanged.
        /// </summary>
        private bool?                  _IsPermanent;
        

        public APLightSwitchOnlyModes Mode
        {
            get
            {
                return _Mode;
            }

            set
            {
                if (_Mode != value)
                {
                    _Mode = value;
                    NotifyPropertyChanged(nameof(Mode));
                }
            }
        }

        public bool? IsPermanent
        {
            get => _IsPermanent;

            set
            {
                if (_IsPermanent != value)
                {
                    _IsPermanent = value;
                    NotifyPropertyChanged(nameof(IsPermanent));
                }
            }
        }

        /// <summary>
        /// True when either schedule object exists and does not report itself unset.
        /// TimeSettings.IsUnset and DateSettings.IsUnset as written return false, so any non-null
        /// TimeConfig or DateConfig makes this true.
        /// </summary>
        public bool IsScheduled
        {
            get
            {
                return ((TimeConfig != null) && !TimeConfig.IsUnset) || ((DateConfig != null) && !DateConfig.IsUnset);
            }
        }

        /// <summary>
        /// Sized for the four ModeSettings.Identities values. The constructor fills slot n with the
        /// entry whose identity has numeric value n.
        /// </summary>
        private ModeSettings[] _ModeConfig = new ModeSettings[4];

        [System.Xml.Serialization.XmlArray("ModeConfig", IsNullable = true)]
        public ModeSettings[] ModeConfig
        {
            get
            {
                return _ModeConfig;
            }

            // Handlers move from the old entries to the new ones, so only entries of the current
            // array forward their changes. The old array is read through the property before
            // _ModeConfig is replaced. A null array is accepted and leaves nothing subscribed, but
            // a null element inside a non-null array throws when it is subscribed.
            set
            {
                if (_ModeConfig != value)
                {
                    if (_ModeConfig != null)
                    {
                        foreach (var o in (ModeConfig))
                        {
                            o.PropertyChanged -= this.ModeConfig_PropertyChanged;
                        }
                    }

                    _ModeConfig = value;

                    if (_ModeConfig != null)
                    {
                        foreach (var o in (ModeConfig))
                        {
                            o.PropertyChanged += this.ModeConfig_PropertyChanged;
                        }
                    }

                    NotifyPropertyChanged(nameof(ModeConfig));
                }
            }
        }

        /// <summary>
        /// New settings start with only group index 0 selected, which is RawValue 1.
        /// </summary>
        private ManualOverrideSwitchGroupSelection _Groups = ManualOverrideSwitchGroupSelection.CreateSingleGroupSelection(0);

        public ManualOverrideSwitchGroupSelection Groups
        {
            get
            {
                return _Groups;
            }

            set
            {
                if (_Groups != value)
                {
                    _Groups = value;
                    NotifyPropertyChanged(nameof(Groups));
                }
            }
        }

        private UInt16 _AutomaticDeactivationDelay;

        public UInt16 AutomaticDeactivationDelay
        {
            get
            {
                return _AutomaticDeactivationDelay;
            }

            set
            {
                if (_AutomaticDeactivationDelay != value)
                {
                    _AutomaticDeactivationDelay = value;
                    NotifyPropertyChanged(nameof(AutomaticDeactivationDelay));
                }
            }
        }

        private bool _EnableAutomaticDeactivation;

        public bool EnableAutomaticDeactivation
        {
            get
            {
                return _EnableAutomaticDeactivation;
            }

            set
            {
                if (value != _EnableAutomaticDeactivation)
                {
                    _EnableAutomaticDeactivation = value;
                    NotifyPropertyChanged(nameof(EnableAutomaticDeactivation));
                }
            }
        }

        private bool _EnableRetriggeringAtButtonPress;

        public bool EnableRetriggeringAtButtonPress
        {
            get
            {
                return _EnableRetriggeringAtButtonPress;
            }

            set
            {
                if (value != _EnableRetriggeringAtButtonPress)
                {
                    _EnableRetriggeringAtButtonPress = value;
                    NotifyPropertyChanged(nameof(EnableRetriggeringAtButtonPress));
                }
            }
        }

        /// <summary>
        /// Bit flags that combine with |, so All is 0x01 | 0x02 | 0x04 = 0x07 and None is 0.
        /// </summary>
        [System.Flags]
        public enum AdditionalDataFlags : byte
        {
            BrightnessOrFactors = 0x01,
            TimeAndWeekdays     = 0x02,
            Date                = 0x04,
            None                = 0x00,
            All                 = BrightnessOrFactors | TimeAndWeekdays | Date,
        }

        private TimeSettings _TimeConfig;

        /// <summary>
        /// With IsNullable the serializer writes a nil-marked element for null, so a missing
        /// schedule is read back as null and not as an empty object.
        /// </summary>
        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public TimeSettings TimeConfig
        {
            get
            {
                return _TimeConfig;
            }

            set
            {
                if (_TimeConfig != value)
                {
                    _TimeConfig = value;
                    NotifyPropertyChanged(nameof(TimeConfig));
                }
            }
        }

        private DateSettings _DateConfig;

        [System.Xml.Serialization.XmlElement(IsNullable = true)]
        public DateSettings DateConfig
        {
            get
            {
                return _DateConfig;
            }

            set
            {
                if (_DateConfig != value)
                {
                    _DateConfig = value;
                    NotifyPropertyChanged(nameof(DateConfig));
                }
            }
        }

        #region INotifyPropertyChanged implementation

        /// <summary>
        /// Runs the handlers synchronously on the thread that changed the property; the null check
        /// skips the call when nobody is subscribed.
        /// </summary>
        private void NotifyPropertyChanged(String propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion INotifyPropertyChanged implementation

        /// <summary>
        /// Enum.GetValues returns the members sorted by value, so Main (0), Alt1 (1), Alt2 (2) and
        /// Alt3 (3) land at indices 0 to 3. A fifth identity would overrun the four-slot array with
        /// IndexOutOfRangeException. Each entry is subscribed here directly because the field is
        /// filled without going through the ModeConfig setter.
        /// </summary>
        public LightSwitchSetting()
        {
            int i = 0;

            foreach (var id in (ModeSettings.Identities[]) Enum.GetValues(typeof(ModeSettings.Identities)))
            {
                ModeConfig[i] = new ModeSettings(id);
                ModeConfig[i].PropertyChanged += this.ModeConfig_PropertyChanged;

                ++i;

            }
        }

        /// <summary>
        /// Passes the child's property name on unchanged, so a listener on the parent sees, for
        /// example, Brightness without learning which mode entry changed.
        /// </summary>
        private void ModeConfig_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// The new instance has no subscribers yet, so its setters raise no events here. Assigning
        /// ModeConfig replaces the four defaults made by the constructor and moves the handlers to
        /// the cloned entries. Groups is shared by reference, and each schedule is cloned only when
        /// it is present.
        /// </summary>
        public LightSwitchSetting Clone()
        {
            var r = new LightSwitchSetting();

            r.Mode = this.Mode;
            r.IsPermanent = this.IsPermanent;
            r.ModeConfig = this.ModeConfig.Select(m => m.Clone()).ToArray();
            r.Groups = this.Groups;
            r.AutomaticDeactivationDelay = this.AutomaticDeactivationDelay;
            r.EnableAutomaticDeactivation = this.EnableAutomaticDeactivation;
            r.EnableRetriggeringAtButtonPress = this.EnableRetriggeringAtButtonPress;
            r.TimeConfig = this.TimeConfig?.Clone();
            r.DateConfig = this.DateConfig?.Clone();

            return r;
        }

        /// <summary>
        /// Linear search that returns the array position of the first entry with the given Id, or
        /// null if none matches. With the constructor's layout this position equals the identity's
        /// numeric value.
        /// </summary>
        public int?   ModeConfigGetIndex(ModeSettings.Identities id)
        {
            int i = 0;

            foreach (var mode in ModeConfig)
            {
                if (mode.Id == id)
                {
                    return i;
                }

                ++i;
            }

            return null;
        }

        /// <summary>
        /// Builds a short label: the all-groups text when every bit of the mask is set, otherwise
        /// the group prefix followed by 1-based group numbers.
        /// </summary>
        public override string ToString()
        {
            if (this.Groups.RawValue == ulong.MaxValue)
            {
                return GlobalStrings.AllGroups;
            }

            var groupNums = new List<string>();

            // Indices 0 to 62 are tested, and the list collects 1-based numbers in ascending
            // order. For RawValue 0x5, bits 0 and 2 are set, which gives "1" and "3".
            foreach (var i in Enumerable.Range(0, 63))
            {
                if (this.Groups[i])
                {
                    groupNums.Add((i+1).ToString());
                }
            }

            // An empty selection gives the prefix followed by " -".
            if (groupNums.Count == 0)
            {
                return GlobalStrings.Group + " -";
            }
            else if (groupNums.Count > 3)
            {
                // Keeps only the first three numbers. For groups 1, 2, 4, 8 and 9 the label
                // becomes the prefix plus "1,2,4, ...".
                groupNums.RemoveRange(3, groupNums.Count-3);
                var groupList = String.Join(",", groupNums);

                return GlobalStrings.Group + " " + groupList + ", ...";
            }
            else
            {
                var groupList = String.Join(",", groupNums);
                return GlobalStrings.Group + " " + groupList;
            }
        }

        /// <summary>
        /// Compares mode, permanence, the mode entries pairwise through ModeSettings.Equals (same
        /// length and order required), the group masks by RawValue and the deactivation delay, then
        /// the two schedules. A schedule that is present on one side and null on the other returns
        /// false at once; two null schedules match.
        /// </summary>
        public override bool Equals(object obj)
        {
            var item = obj as LightSwitchSetting;

            if (item == null)
            {
                return false;
            }

            var r =     this.Mode == item.Mode
                    &&  this.IsPermanent == item.IsPermanent
                    &&  Enumerable.SequenceEqual(this.ModeConfig, item.ModeConfig)
                    &&  this.Groups.RawValue == item.Groups.RawValue
                    &&  this.AutomaticDeactivationDelay == item.AutomaticDeactivationDelay;

            if ((this.TimeConfig == null) && (item.TimeConfig == null))
            {/* OK */ }
            else if ((this.TimeConfig != null) && (item.TimeConfig != null))
            {
                r &= this.TimeConfig.Equals(item.TimeConfig);
            }
            else
            {
                return false;
            }

            if ((this.DateConfig == null) && (item.DateConfig == null))
            {/* OK */ }
            else if ((this.DateConfig != null) && (item.DateConfig != null))
            {
                r &= this.DateConfig.Equals(item.DateConfig);
            }
            else
            {
                return false;
            }

            return r;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        [Serializable()]
        public class ModeSettings : ICloneable<ModeSettings>, INotifyPropertyChanged
        {
            /// <summary>
            /// These numeric values are also the positions of the entries in the parent's
            /// ModeConfig array.
            /// </summary>
            public enum Identities
            {
                Main = 0,
                Alt1 = 1,
                Alt2 = 2,
                Alt3 = 3,
            }

            [System.Xml.Serialization.XmlAttribute("Id")]
            public Identities Id
            {
                get;
                set;
            }

            private byte?  _Brightness;

            [System.Xml.Serialization.XmlElement(IsNullable = true)]
            public byte? Brightness
            {
                get
                {
                    return _Brightness;
                }

                set
                {
                    // Both sides are lifted to int? for the comparison, and two nulls count as
                    // equal, so that case raises no event.
                    if ((int?) _Brightness != (int?) value)
                    {
                        _Brightness = value;
                        NotifyPropertyChanged(nameof(Brightness));
                    }
                }
            }

            private float? _Factor;

            [System.Xml.Serialization.XmlElement(IsNullable = true)]
            public float? Factor
            {
                get
                {
                    return _Factor;
                }

                set
                {
                    if (_Factor != value)
                    {
                        _Factor = value;
                        NotifyPropertyChanged(nameof(Factor));
                    }
                }
            }

            private bool? _Ignore;

            [System.Xml.Serialization.XmlElement(IsNullable = true)]
            public bool? Ignore
            {
                get
                {
                    return _Ignore;
                }

                set
                {
                    if (_Ignore != value)
                    {
                        _Ignore = value;
                        NotifyPropertyChanged(nameof(Ignore));
                    }
                }
            }

            /// <summary>
            /// Computed only and not serialized. A set Ignore decides on its own: true means unset,
            /// and false means set even without brightness or factor. When Ignore is null, the
            /// entry is set as soon as Brightness or Factor has a value. For example, Brightness 50
            /// with Ignore null gives false, and all three null gives true.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public bool IsUnset
            {
                get
                {
                    if (Ignore.HasValue)
                    {
                        return Ignore.Value;
                    }

                    if (Brightness.HasValue)
                    {
                        return false;
                    }

                    if (Factor.HasValue)
                    {
                        return false;
                    }

                    return true;
                }
            }

            #region INotifyPropertyChanged implementation

            private void NotifyPropertyChanged(String propertyName)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }

            public event PropertyChangedEventHandler PropertyChanged;

            #endregion INotifyPropertyChanged implementation

            /// <summary>
            /// Used by Clone, which then copies the Id through the object initializer.
            /// </summary>
            private ModeSettings()
            {
            }

            public ModeSettings(Identities id)
            {
                this.Id = id;
            }

            /// <summary>
            /// Copies through the property setters. The new object has no subscribers, so nothing
            /// is raised; the parent's ModeConfig setter subscribes it later.
            /// </summary>
            public ModeSettings Clone()
            {
                var r = new ModeSettings()
                {
                    Id = Id,
                    Brightness = Brightness,
                    Factor = Factor,
                    Ignore = Ignore
                };

                return r;
            }

            /// <summary>
            /// Entries must share Id and unset state. When both are unset their stored values are
            /// not compared, so two Main entries with Ignore true and different Brightness are
            /// equal. Otherwise Brightness, Factor and Ignore must all match.
            /// </summary>
            public override bool Equals(object obj)
            {
                var item = obj as ModeSettings;
                bool r;

                if (item == null)
                {
                    return false;
                }

                r = this.Id == item.Id
                && this.IsUnset == item.IsUnset;

                if (r && !this.IsUnset)
                {
                    r &= (int?)this.Brightness == (int?)item.Brightness
                      && this.Factor     == item.Factor
                      && this.Ignore     == item.Ignore;
                }

                return r;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }

        [Serializable()]
        public class TimeSettings : ICloneable<TimeSettings>
        {
            /// <summary>
            /// Not serialized directly; SerializationStart carries it as text.
            /// </summary>
            [System.Xml.Serialization.XmlIgnore]
            public System.TimeSpan Start
            {
                get;
                set;
            }

            [System.Xml.Serialization.XmlIgnore]
            public System.TimeSpan End
            {
                get;
                set;
            }            

            public WeekDays WeekDays { get; set; }

            /// <summary>
            /// Writes only the TimeSpan hours and minutes components, so seconds and any day part
            /// are dropped: 1 day, 2 h, 30 min and 15 s becomes "02:30". Reading goes through
            /// ParseTimeSpanString.
            /// </summary>
            [System.Xml.Serialization.XmlElement("Start")]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public String SerializationStart
            {
                get
                {
                    return Start.ToString("hh\\:mm");
                }

                set
                {
                    Start = ParseTimeSpanString(value);
                }
            }

            [System.Xml.Serialization.XmlElement("End")]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public String SerializationEnd
            {
                get
                {
                    return End.ToString("hh\\:mm");
                }

                set
                {
                    End = ParseTimeSpanString(value);
                }
            }


            [System.Xml.Serialization.XmlIgnore]
            public bool IsUnset
            {
                get
                {
                    var t1 = Start;
                    var t2 = End;

                    return false;
                }
            }

            /// <summary>
            /// Accepts only the hh:mm form in the invariant culture, so "07:45" gives 7 h 45 min.
            /// Null or unparseable text falls back to 12:00 and does not throw.
            /// </summary>
            private TimeSpan ParseTimeSpanString(String value)
            {
                TimeSpan r;

                if (System.TimeSpan.TryParseExact(value, "hh\\:mm", CultureInfo.InvariantCulture, TimeSpanStyles.None, out r))
                {
                    return r;
                }

                return new TimeSpan(12, 00, 00);
            }

            public TimeSettings Clone()
            {
                var r = new TimeSettings()
                {
                    Start = this.Start,
                    End = this.End,
                    WeekDays = this.WeekDays,
                };

                return r;
            }

            /// <summary>
            /// Compares the full TimeSpan values, including the seconds that the serialized form
            /// drops, and WeekDays.
            /// </summary>
            public override bool Equals(object obj)
            {
                var item = obj as TimeSettings;

                if (item == null)
                {
                    return false;
                }

                if (!this.Start.Equals(item.Start))
                {
                    return false;
                }

                if (!this.End.Equals(item.End))
                {
                    return false;
                }

                if (this.WeekDays != item.WeekDays)
                {
                    return false;
                }

                return true;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }

        [Serializable()]
        public class DateSettings : ICloneable<DateSettings>
        {
            [System.Xml.Serialization.XmlIgnore]
            public System.DateTime Start
            {
                get;
                set;
            }

            [System.Xml.Serialization.XmlIgnore]
            public System.DateTime End
            {
                get;
                set;
            }

            /// <summary>
            /// Selects the serialized format: without Repeat the year is written, with Repeat only
            /// the month and day.
            /// </summary>
            public bool    Repeat
            {
                get;
                set;
            }

            /// <summary>
            /// Formatted by Repeat at the moment it is read, so the text follows the current Repeat
            /// value. Time of day is never written.
            /// </summary>
            [System.Xml.Serialization.XmlElement("Start")]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public String SerializationStart
            {
                get
                {
                    if (!Repeat)
                    {
                        return Start.ToString("yyyy-MM-dd");
                    }
                    else
                    {
                        return Start.ToString("MM-dd");
                    }
                }

                set
                {
                    Start = ParseDateTimeString(value);
                }
            }

            [System.Xml.Serialization.XmlElement("End")]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public String SerializationEnd
            {
                get
                {
                    if (!Repeat)
                    {
                        return End.ToString("yyyy-MM-dd");
                    }
                    else
                    {
                        return End.ToString("MM-dd");
                    }
                }

                set
                {
                    End = ParseDateTimeString(value);
                }
            }


            [System.Xml.Serialization.XmlIgnore]
            public bool IsUnset
            {
                get
                {
                    var t1 = Start;
                    var t2 = End;

                    return false;
                }
            }

            /// <summary>
            /// Tries the year-month-day form first, then month-day; a month-day result is rebuilt
            /// with year 2000. Text that matches neither, including null, gives January 1 of 2000
            /// and does not throw.
            /// </summary>
            private DateTime ParseDateTimeString(String value)
            {
                {
                    DateTime r;

                    if (System.DateTime.TryParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out r))
                    {
                        return r;
                    }
                }

                {
                    DateTime r;

                    if (System.DateTime.TryParseExact(value, "MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out r))
                    {
                        return new DateTime(2000, r.Month, r.Day);
                    }
                }

                return new DateTime(2000, 01, 01);
            }

            public DateSettings Clone()
            {
                var r = new DateSettings()
                {
                    Start = this.Start,
                    End = this.End,
                    Repeat = this.Repeat
                };

                return r;
            }

            /// <summary>
            /// Compares the serialized strings, not the DateTime values, so time of day never
            /// counts, and when Repeat is set the year does not count either. Two Repeat entries
            /// that differ only in year are equal. Repeat must match as well.
            /// </summary>
            public override bool Equals(object obj)
            {
                var item = obj as DateSettings;

                if (item == null)
                {
                    return false;
                }

                if (this.SerializationStart != item.SerializationStart)
                {
                    return false;
                }

                if (this.SerializationEnd != item.SerializationEnd)
                {
                    return false;
                }

                if (this.Repeat != item.Repeat)
                {
                    return false;
                }

                return true;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }
    }

}
