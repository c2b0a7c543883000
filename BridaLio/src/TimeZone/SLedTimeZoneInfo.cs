using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Logging;
using BridaLio.Utils;
using BridaLio.Utils.Compression;

namespace BridaLio.TimeZone
{
    /// <summary>
    /// SLED Specific Time Zone info
    /// Contains device specific TimeZone ID, offset and daylight saving adjustment rules.
    /// Implements a name, windows TimeZone name, offset to UTC and hourly daylight saving time adjustments.
    /// Has the Windows specific TimeZoneInfo class as member for application purposes.
    /// Uses TimeZoneInfo ID as real identifier
    /// </summary>
    public class SLedTimeZoneInfo : IXmlSerializable
    {
        #region defines
        /// <summary>
        /// Zero marks a zone that has no system counterpart, and SetFromSystemTimeZone assigns it
        /// when it is given null.
        /// </summary>
        public const UInt16 TIMEZONE_ID_UNKNOWN = 0;

        private const string DB_RESOURCE_NAME = "BridaLio.TimeZone.TimeZoneDB.xml.tiny";

        #endregion

        #region private members

        /// <summary>
        /// Filled only by the static constructor. If the embedded database fails to load it stays
        /// null, and every lookup below then throws a NullReferenceException.
        /// </summary>
        private static Dictionary<UInt16, SLedTimeZoneInfo> items;

        /// <summary>
        /// Built on first use from items, so it assumes the database is already loaded. Because two
        /// zones with the same WindowsId make Dictionary.Add throw, the database must keep
        /// WindowsId unique.
        /// </summary>
        private static Lazy<Dictionary<string, SLedTimeZoneInfo>> winIdDic = new Lazy<Dictionary<string, SLedTimeZoneInfo>>(CreateWinDic, LazyThreadSafetyMode.ExecutionAndPublication);
        /// <summary>
        /// Each Linux name maps to the first zone that lists it. Later duplicates are skipped
        /// rather than throwing.
        /// </summary>
        private static Lazy<Dictionary<string, SLedTimeZoneInfo>> linuxIdDic = new Lazy<Dictionary<string, SLedTimeZoneInfo>>(CreateLinuxDic, LazyThreadSafetyMode.ExecutionAndPublication);

        private static readonly XmlSerializer startRuleSerializer = new XmlSerializer(typeof(DaylightSavingAdjustmentRule), new XmlRootAttribute("StartRule"));
        private static readonly XmlSerializer endRuleSerializer = new XmlSerializer(typeof(DaylightSavingAdjustmentRule), new XmlRootAttribute("EndRule"));
        #endregion

        #region structs
        /// <summary>
        /// Describes a transition as "the Nth given weekday of a month, at a given hour". Minutes
        /// and seconds of the transition time are not kept.
        /// </summary>
        public struct DaylightSavingAdjustmentRule
        {
            [XmlElement("Month")]
            public byte Month;

            [XmlElement("WeekOfMonth")]
            public byte WeekOfMonth;

            [XmlIgnore]
            public DayOfWeek DayOfWeek;

            [XmlElement("Hour")]
            public byte Hour;

            /// <summary>
            /// XmlSerializer writes the weekday as a signed number through this property, so the
            /// XML holds 0 to 6 rather than the enum name.
            /// </summary>
            [XmlElement("DayOfWeek"), EditorBrowsable(EditorBrowsableState.Never)]
            public sbyte DayOfWeekSerialization
            {
                get { return (sbyte)DayOfWeek; }
                set { DayOfWeek = (DayOfWeek)value; }
            }

            public DaylightSavingAdjustmentRule(byte month, byte weekOfMonth, DayOfWeek dayOfWeek, byte hour)
            {
                Month = month;
                WeekOfMonth = weekOfMonth;
                DayOfWeek = dayOfWeek;
                Hour = hour;
            }

            /// <summary>
            /// The casts drop everything below the hour and assume the month and week fit in a
            /// byte, which holds for TransitionTime's 1 to 12 months and 1 to 5 weeks.
            /// </summary>
            public DaylightSavingAdjustmentRule(TimeZoneInfo.TransitionTime transitionTime)
            {
                Month = (byte)transitionTime.Month;
                WeekOfMonth = (byte)transitionTime.Week;
                DayOfWeek = transitionTime.DayOfWeek;
                Hour = (byte)transitionTime.TimeOfDay.Hour;
            }

            public override bool Equals(object obj)
            {
                if (obj is DaylightSavingAdjustmentRule)
                {
                    DaylightSavingAdjustmentRule rule = (DaylightSavingAdjustmentRule)obj;
                    return rule.Month == Month && rule.WeekOfMonth == WeekOfMonth && rule.DayOfWeek == DayOfWeek && rule.Hour == Hour;
                }
                else
                    return false;
            }

            public override int GetHashCode()
            {
                // Rules that compare equal have the same formatted string, so this stays
                // consistent with Equals.
                return ToString().GetHashCode();
            }

            public override string ToString()
            {
                return string.Format("Month: {0}, WeekOfMonth: {1}, DayOfWeek: {2},  Hour: {3}", Month, WeekOfMonth, DayOfWeek, Hour);
            }
        }

        [XmlRoot("TimeZoneDB"), EditorBrowsable(EditorBrowsableState.Never)]
        public class TimeZoneDBRoot
        {
            [XmlElement("CreationDate")]
            public DateTime CreationDate;

            [XmlElement("TimeZone")]
            public SLedTimeZoneInfo[] TimeZones;
        }
        #endregion

        #region properties
        public UInt16 Id { get; private set; }

        /// <summary>
        /// human readable name
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// windows display name / windows id
        /// </summary>
        public string WindowsId { get; private set; }

        /// <summary>
        /// the linux time zone link names
        /// </summary>
        public string[] LinuxMappings { get; private set; }

        /// <summary>
        /// Base offset to UTC in whole minutes, without daylight saving. For example, UTC+05:30 is
        /// stored as 330.
        /// </summary>
        public Int16 UtcOffset { get; private set; }

        /// <summary>
        /// gets the adjustment status
        /// </summary>
        public bool AdjustmentEnabled
        {
            // Daylight saving is considered on exactly when a nonzero delta is stored. No separate
            // flag exists, and WriteXml uses this to decide whether to write the DaylightSaving
            // node.
            get { return AdjustmentDelta != 0; }
        }

        public Int16 AdjustmentDelta { get; private set; }

        public DaylightSavingAdjustmentRule AdjustmentStartRule { get; private set; }

        public DaylightSavingAdjustmentRule AdjustmentEndRule { get; private set; }

        public TimeZoneInfo SystemTimeZone { get; private set; }
        #endregion

        #region constructors
        public SLedTimeZoneInfo(TimeZoneInfo timeZoneInfo) : this()
        {
            SetFromSystemTimeZone(timeZoneInfo);
        }

        /// <summary>
        /// adjEnabled is not stored. Whether adjustment is enabled comes only from adjDelta being
        /// nonzero.
        /// </summary>
        public SLedTimeZoneInfo(UInt16 id, Int16 utcOffset, bool adjEnabled, Int16 adjDelta, DaylightSavingAdjustmentRule startRule, DaylightSavingAdjustmentRule endRule)
        {
            Id = id;
            UtcOffset = utcOffset;
            AdjustmentDelta = adjDelta;
            AdjustmentStartRule = startRule;
            AdjustmentEndRule = endRule;

            // Resolves the host zone for the current OS. The result is null if no mapping or
            // system zone exists.
            SystemTimeZone = GetSystemTimeZoneById(id);
        }

        private SLedTimeZoneInfo() { }
        #endregion

        #region private methods
        private void SetFromSystemTimeZone(TimeZoneInfo timeZoneInfo)
        {
            SystemTimeZone = timeZoneInfo;

            if (timeZoneInfo != null)
            {
                // The device id is derived from the host's zone name, so the same zone yields a
                // Windows-based or a Linux-based id depending on the OS.
                if (IsWindows)
                    Id = TimeZoneMapping.WindowsToId(timeZoneInfo.Id);
                else
                    Id = TimeZoneMapping.LinuxToId(timeZoneInfo.Id);

                Name = timeZoneInfo.DisplayName;
                UtcOffset = (short)timeZoneInfo.BaseUtcOffset.TotalMinutes;

                // check if the timezone has daylight saving enabled
                if (timeZoneInfo.SupportsDaylightSavingTime)
                {
                    // Ermitteln "gültigkeitsbereich" für heute
                    // See: https://docs.microsoft.com/en-us/dotnet/api/system.timezoneinfo.adjustmentrule
                    // check that we get the adjustment rules for our current time

                    TimeZoneInfo.AdjustmentRule ruleOfInterest = null;
                    // Takes the first rule whose date range contains today. If no rule covers
                    // today, the delta and rules keep their previous values.
                    foreach (var rule in timeZoneInfo.GetAdjustmentRules())
                    {
                        if (rule.DateStart <= DateTime.Today && rule.DateEnd >= DateTime.Today)
                        {
                            ruleOfInterest = rule;
                            break;
                        }
                    }

                    // A matching rule with a zero delta is treated like no rule, so adjustment
                    // remains disabled.
                    if (ruleOfInterest != null && (ruleOfInterest.DaylightDelta.TotalMinutes != 0))
                    {
                        // got a adjustment rule that matches our needs
                        AdjustmentDelta = (Int16)ruleOfInterest.DaylightDelta.TotalMinutes;
                        AdjustmentStartRule = new DaylightSavingAdjustmentRule(ruleOfInterest.DaylightTransitionStart);
                        AdjustmentEndRule = new DaylightSavingAdjustmentRule(ruleOfInterest.DaylightTransitionEnd);
                    }
                }
                else // no daylight saving support
                {
                    AdjustmentDelta = 0;
                }
            }
            else
            {
                Id = TIMEZONE_ID_UNKNOWN;
            }
        }

        public override string ToString()
        {
            // This returns the null or blank Name as is, so the formatted branches below run only
            // when Name is not blank.
            if (string.IsNullOrWhiteSpace(Name))
                return Name;
            if (AdjustmentEnabled)
                return string.Format("{0} (0x{1:X4}): UTC-Offset[min]={2} AdjOffset[min]={3} AdjStartRule={4} AdjEndRule={5}", Name, Id, UtcOffset, AdjustmentDelta, AdjustmentStartRule.ToString(), AdjustmentEndRule.ToString());
            else
                return string.Format("{0} (0x{1:X4}): UTC-Offset[min]={2} Adjustment disabled", Name, Id, UtcOffset);
        }
        #endregion

        /// <summary>
        /// Computes a hash code for this time zone.
        /// NOTE: The hash is computed from the timezone ID.
        /// </summary>
        /// <returns>hash code</returns>
        public override int GetHashCode()
        {
            // The hash uses only Id, while Equals also checks offsets and rules. Equal objects
            // therefore always share a hash.
            return Id;
        }

        /// <summary>
        /// compares this timezone object with another.
        /// Compares the ids, the utc offsets, the adjustment deltas and the adjustment rules of the time zones.
        /// </summary>
        /// <param name="obj"> other timezone to compare with </param>
        /// <returns>true if equal; false if not</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // Name, WindowsId and LinuxMappings are not compared, so two entries with different
            // names can be equal.
            if (!(obj is SLedTimeZoneInfo))
                return false;

            SLedTimeZoneInfo stzi = obj as SLedTimeZoneInfo;

            // catch self reference
            if (this == stzi)
                return true;

            if (stzi.Id != this.Id)
                return false;

            if (stzi.UtcOffset != this.UtcOffset)
                return false;

            if (stzi.AdjustmentDelta != this.AdjustmentDelta)
                return false;

            if (!stzi.AdjustmentStartRule.Equals(this.AdjustmentStartRule))
                return false;

            if (!stzi.AdjustmentEndRule.Equals(this.AdjustmentEndRule))
                return false;

            return true;
        }

        #region IXmlSerializable
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // move to the root node or container element
            reader.MoveToContent();

            // A missing or non-numeric Id attribute makes Parse throw. The system zone is resolved
            // before any child element is read.
            Id = UInt16.Parse(reader.GetAttribute("Id"), CultureInfo.InvariantCulture);

            SystemTimeZone = GetSystemTimeZoneById(Id);

            // if the root element is empty we skip handling
            bool isEmptyElement = reader.IsEmptyElement;

            // move to the first child element
            reader.ReadStartElement();
            // For an empty element, ReadStartElement has already consumed it, so there is no end
            // element left to read.
            if (isEmptyElement)
                return;

            // handle all child elements
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                switch (reader.Name)
                {
                    case "Name":
                        Name = reader.ReadElementString();
                        break;
                    case "WindowsId":
                        WindowsId = reader.ReadElementString();
                        break;
                    case "UtcOffset":
                        UtcOffset = Int16.Parse(reader.ReadElementString(), CultureInfo.InvariantCulture);
                        break;
                    case "LinuxMappings":
                        // The subtree reader consumes the child's content. The outer reader is
                        // then positioned on its end tag, which the following ReadEndElement
                        // consumes.
                        LinuxMappings = ReadElementList("Item", reader.ReadSubtree());
                        reader.ReadEndElement();
                        break;
                    case "DaylightSaving":
                        // read outer daylight saving node
                        ReadDaylightSavingNode(reader.ReadSubtree());
                        reader.ReadEndElement();
                        break;
                    default:
                        // unknown element
                        reader.Skip();
                        break;
                }
            }

            reader.ReadEndElement();
        }

        /// <summary>
        /// Collects the text of the children named name in document order and skips any other
        /// children. An empty list yields an empty array.
        /// </summary>
        private string[] ReadElementList(string name, XmlReader reader)
        {
            // move to the first child
            reader.MoveToContent();
            reader.ReadStartElement();

            List<string> strings = new List<string>();
            // handle all child elements
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                if (reader.Name != name)
                {
                    reader.Skip();
                    continue;
                }
                
                strings.Add(reader.ReadElementString());
            }

            // end of element list
            reader.ReadEndElement();

            return strings.ToArray();
        }

        private void ReadDaylightSavingNode(XmlReader reader)
        {
            // move to the first child
            reader.MoveToContent();
            reader.ReadStartElement();

            // handle all child elements
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                // An unknown child or the delta uses continue, so it bypasses the shared
                // ReadEndElement below. Only the rule branches fall through to it.
                DaylightSavingAdjustmentRule rule;

                switch (reader.Name)
                {
                    case "AdjustmentDelta":
                        AdjustmentDelta = Int16.Parse(reader.ReadElementString(), CultureInfo.InvariantCulture);
                        continue;

                    case "StartRule":
                    case "EndRule":
                        bool isStart = (reader.Name == "StartRule");
                        // The XML root name is the element's own name, so one struct type serves
                        // both StartRule and EndRule.
                        XmlSerializer serializer = isStart ? startRuleSerializer : endRuleSerializer;
                        rule = (DaylightSavingAdjustmentRule)serializer.Deserialize(reader.ReadSubtree());

                        if (isStart)
                            AdjustmentStartRule = rule;
                        else
                            AdjustmentEndRule = rule;

                        break;

                    default:
                        // unknown element
                        reader.Skip();
                        continue;
                }

                // end of element list
                reader.ReadEndElement();
            }
            
            reader.ReadEndElement();
        }

        /// <summary>
        /// The Id attribute must be written before any element, because XmlWriter rejects
        /// attributes once content has started.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("Id", Id.ToString(CultureInfo.InvariantCulture));
            writer.WriteElementString("Name", Name);
            writer.WriteElementString("WindowsId", WindowsId);
            writer.WriteElementString("UtcOffset", UtcOffset.ToString(CultureInfo.InvariantCulture));

            // only write linux mapping element if available
            if (LinuxMappings != null && LinuxMappings.Length > 0)
            {
                writer.WriteStartElement("LinuxMappings");
                
                foreach(string mapping in LinuxMappings)
                    writer.WriteElementString("Item", mapping);

                // close linux mapping element
                writer.WriteEndElement();
            }

            //write daylight adjustment rules
            if (AdjustmentEnabled)
            {
                writer.WriteStartElement("DaylightSaving");
                writer.WriteElementString("AdjustmentDelta", AdjustmentDelta.ToString(CultureInfo.InvariantCulture));

                XmlSerializer serializer = startRuleSerializer;
                serializer.Serialize(writer, AdjustmentStartRule);

                serializer = endRuleSerializer;
                serializer.Serialize(writer, AdjustmentEndRule);

                // close daylight saving element
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// returns a .NET SYSTEM TimeZoneInfo based in a given timezone id.
        /// if we are running on windows, a windows timezone id will used to get the .NET TimeZoneInfo,
        /// otherwise a linux timezone id is used.
        /// </summary>
        public static TimeZoneInfo GetSystemTimeZoneById(UInt16 id)
        {
            string systemid = null;

            if (IsWindows)
                systemid = TimeZoneMapping.IdToWindowsId(id);
            else
                systemid = TimeZoneMapping.IdToLinuxId(id);

            // Returns null instead of throwing when the id has no host mapping or the host lacks
            // the zone. Callers must handle null.
            if (systemid == null)
            {
                Log.Warning("System Timezone for id ({0}) not found!", id);
                return null;
            }

            TimeZoneInfo tzi = null;
            try
            {
                tzi = TimeZoneInfo.FindSystemTimeZoneById(systemid);
            }
            catch (TimeZoneNotFoundException)
            {
                // catch exception -> return null instead
            }

            if (tzi == null)
            {
                Log.Warning("System Timezone with id ({0}, \"{1}\") not found", id, systemid);
                return null;
            }

            return tzi;
        }
        #endregion

        /// <summary>
        /// creates timezone id (hash code) for a given windows/linux time zone ID with the Jenkins Hashfunction
        /// </summary>
        /// <param name="timeZoneIdString">time zone identifier</param>
        /// <returns>timezone id (hash code)</returns>
        public static UInt16 CreateId(string timeZoneIdString)
        {
            // Trimmed and upper-cased, so "Europe/Berlin " and "EUROPE/BERLIN" give the same id.
            // Non-ASCII characters become '?' before hashing. Truncating to 16 bits means
            // different names can collide.
            timeZoneIdString = timeZoneIdString.Trim().ToUpperInvariant();
            return (UInt16)CalcJenkinsHash(Encoding.ASCII.GetBytes(timeZoneIdString));
        }

        /// <summary>
        /// Computes a jenkins hash value for a given byte array
        /// @see : https://en.wikipedia.org/wiki/Jenkins_hash_function
        /// </summary>
        static UInt32 CalcJenkinsHash(byte[] data)
        {
            UInt32 hash = 0;
            for (int i = 0; i < data.Length; ++i)
            {
                // One-at-a-time mixing per byte. All arithmetic wraps modulo 2^32 because of
                // unchecked UInt32 overflow.
                hash += data[i];
                hash += (hash << 10);
                hash ^= (hash >> 6);
            }
            // Final avalanche. Only the low 16 bits survive the cast in CreateId.
            hash += (hash << 3);
            hash ^= (hash >> 11);
            hash += (hash << 15);

            return hash;
        }

        /// <summary>
        /// returns true if running on a Windows system
        /// @see: https://msdn.microsoft.com/en-us/library/system.environment.osversion(v=vs.110).aspx
        /// </summary>
        public static bool IsWindows
        {
            // Any platform not in this list, such as Unix or MacOSX, uses the Linux mapping.
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT || Environment.OSVersion.Platform == PlatformID.Win32S || Environment.OSVersion.Platform == PlatformID.Win32Windows || Environment.OSVersion.Platform == PlatformID.WinCE || Environment.OSVersion.Platform == PlatformID.Xbox; }
        }

        /// <summary>
        /// builds the internal lookup table for windows time zone ids
        /// </summary>
        private static Dictionary<string, SLedTimeZoneInfo> CreateWinDic()
        {
            Dictionary<string, SLedTimeZoneInfo> dic = new Dictionary<string, SLedTimeZoneInfo>();

            foreach (SLedTimeZoneInfo tzi in items.Values)
            {
                dic.Add(tzi.WindowsId, tzi);
            }

            return dic;
        }

        /// <summary>
        /// builds the internal lookup table for linux time zone ids
        /// </summary>
        private static Dictionary<string, SLedTimeZoneInfo> CreateLinuxDic()
        {
            Dictionary<string, SLedTimeZoneInfo> dic = new Dictionary<string, SLedTimeZoneInfo>();

            foreach (SLedTimeZoneInfo tzi in items.Values)
            {
                if (tzi.LinuxMappings == null || tzi.LinuxMappings.Length == 0)
                    continue;

                foreach (string linuxId in tzi.LinuxMappings)
                {
                    if (dic.ContainsKey(linuxId))
                        continue;

                    dic.Add(linuxId, tzi);
                }
            }

            return dic;
        }

        #region load db
        static SLedTimeZoneInfo()
        {
            try
            {
                TimeZoneDBRoot timezoneBase;

                // The resource is compressed XML that is decompressed before deserialization. A
                // missing resource name makes the stream null, and the catch below absorbs the
                // failure.
                using (Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream(DB_RESOURCE_NAME))
                using (XmlReader reader = XmlReader.Create(TinyCompress.Decompress(s)))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(TimeZoneDBRoot));
                    timezoneBase = (TimeZoneDBRoot)serializer.Deserialize(reader);
                }

                items = new Dictionary<UInt16, SLedTimeZoneInfo>();
                foreach (SLedTimeZoneInfo tzi in timezoneBase.TimeZones)
                {
                    // Two database entries with the same Id throw here. items would then keep only
                    // the entries added before the duplicate.
                    items.Add(tzi.Id, tzi);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so the type still initializes, possibly
                // with items null.
                Log.Exception("Could not read Timezone DB from local resource!", ex);
            }
        }
        #endregion

        #region lookup
        /// <summary>
        /// find timezone by id
        /// </summary>
        public static SLedTimeZoneInfo FindById(UInt16 id)
        {
            // An unknown id throws KeyNotFoundException rather than returning null.
            return items[id];
        }

        /// <summary>
        /// find timezone by windows id
        /// </summary>
        public static SLedTimeZoneInfo FindByWindowsId(string winId)
        {
            // The key must match WindowsId exactly, case-sensitively. An unknown key throws
            // KeyNotFoundException.
            return winIdDic.Value[winId];
        }

        /// <summary>
        /// find timezone by linux id
        /// </summary>
        public static SLedTimeZoneInfo FindByLinuxId(string linuxId)
        {
            return linuxIdDic.Value[linuxId];
        }

        /// <summary>
        /// Returns all timezones which are part of the timezone DB
        /// </summary>
        public static SLedTimeZoneInfo[] GetDBTimezones()
        {
            return items.Values.ToArray();
        }
        #endregion
    }
}
