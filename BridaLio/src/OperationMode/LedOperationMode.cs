/*
 * Holds the operation-mode settings for a base LED channel and up to three extra channels,
 * converts them to and from device commands, and round-trips them through XML. GetUpdateCommands
 * reads the state under a read lock and emits either separate legacy requests or batched
 * SetConfigParamsRequest entries, choosing single- or four-channel subcommands by whether any
 * extra-channel mode is active. The two SetParamsFromCommand overloads apply device responses
 * under the write lock, and several brightness values are accepted only when the current Mode
 * matches, so mode data must be applied before brightness data. The Serialization* properties
 * translate between XML strings or legacy elements and the typed fields, and Clone yields a
 * detached copy for editing.
 */
using BridaLio.Calendar;
using BridaLio.Colors;
using BridaLio.TeltaDor.Commands;
using BridaLio.Sensors;
using BridaLio.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;

namespace BridaLio.OperationMode
{
    /// <summary>
    /// ChannelString, GetUpdateCommands and both SetParamsFromCommand overloads share one rwLock.
    /// The plain property accessors and Clone read and write the fields without entering it.
    /// </summary>
    public class LedOperationMode : ICloneable<LedOperationMode>
    {
        #region Fields

        /// <summary>
        /// A ReaderWriterLockSlim made with the default constructor does not allow recursion. Code
        /// running under the read lock, such as the OnRequestAstroClockTimes callback called from
        /// ChannelString, must not try to enter this object's write lock.
        /// </summary>
        private ReaderWriterLockSlim rwLock = new ReaderWriterLockSlim();
        private OperationModes mode;

        /// <summary>
        /// One brightness value is shared by the manual, time, brightness and 24-hour style modes.
        /// The legacy XML elements ManualLedBrightness, EnvLedBrightness and TimeLedBrightness all
        /// read and write this field.
        /// </summary>
        private byte baseLedBrightness = 100;

        /// <summary>
        /// These are the base channel's turn-on and turn-off thresholds in raw sensor units.
        /// ChannelString converts them with BrightnessSensor.ValueToLux for display, and the update
        /// and response paths carry them in the first slot of the threshold arrays.
        /// </summary>
        private byte envBrightnessOn = 60;
        private byte envBrightnessOff = 80;
        /// <summary>
        /// The time fields are SyncValueSlim wrappers. Some setters write .Value on the existing
        /// wrapper, while others assign a TimeSpan to the field, which goes through the type's
        /// implicit conversion. Reads rely on the conversion back to TimeSpan.
        /// </summary>
        private SyncValueSlim<TimeSpan> envBrightnessSyncTimeout = new SyncValueSlim<TimeSpan>(TimeSpan.Zero);

        /// <summary>
        /// A single on/off window serves the time modes and the global on/off request. Every
        /// channel uses the same pair, so ChannelString shows the same times for each time-mode
        /// channel.
        /// </summary>
        private SyncValueSlim<TimeSpan> timeTurnOnTime = new SyncValueSlim<TimeSpan>(TimeSpan.Zero);
        private SyncValueSlim<TimeSpan> timeTurnOffTime = new SyncValueSlim<TimeSpan>(TimeSpan.Zero);

        /// <summary>
        /// The dim fields are sent only by the plain SetLedOpModeDimTimeRequest fallback at the end
        /// of the profile chain in GetUpdateCommands. They are filled only from
        /// GetLedOpModeDimTimeResponse.
        /// </summary>
        private byte dimLedBrightness = 50;
        private SyncValueSlim<TimeSpan> dimTurnOnTime = new SyncValueSlim<TimeSpan>(TimeSpan.Zero);
        private SyncValueSlim<TimeSpan> dimTurnOffTime = new SyncValueSlim<TimeSpan>(TimeSpan.Zero);
        /// <summary>
        /// This is the base channel's dim schedule. XtraChannels.DimItems holds the matching
        /// extra-channel brightnesses at the same indexes, and GetUpdateCommands pairs the two
        /// lists by position. XmlSerializer fills the existing list through its getter.
        /// </summary>
        [XmlArray("DimItems"), XmlArrayItem("DimItem")]
        public List<LedOpModeDimItem> ExtDimItems { get; private set; } = new List<LedOpModeDimItem>();

        private bool motionEnabled;
        private bool disableLocalMotionDetector;
        private bool motionDisableDebouncing;
        private bool motionInterpreteSteadyLowSignalAsObject;
        private byte motionLedBrightness = 100;
        private ushort motionHoldTime = 10;
        /// <summary>
        /// This is the motion-detection window. MotionLimitByTime treats 00:00–23:59 and
        /// 12:00–11:59 as having no time limit.
        /// </summary>
        private SyncValueSlim<TimeSpan> motionTurnOnTime = new SyncValueSlim<TimeSpan>(TimeSpan.Zero);
        private SyncValueSlim<TimeSpan> motionTurnOffTime = new SyncValueSlim<TimeSpan>(TimeSpan.Zero);

        /// <summary>
        /// The sunrise and sunset offsets are signed bytes, so they range from -128 to 127 and can
        /// shift either event earlier or later.
        /// </summary>
        private sbyte astroClockSunriseOffset;
        private sbyte astroClockSunsetOffset;
        /// <summary>
        /// The four fallback values are sent only when both astro fallback and the new config-param
        /// commands are supported. SetParamsFromCommand overwrites all four together when a
        /// response carries a fallback section.
        /// </summary>
        [XmlElement("AstroClockFallbackSunriseOffset")]
        public sbyte AstroClockFallbackSunriseOffset { get; set; } = -30;
        [XmlElement("AstroClockFallbackSunsetOffset")]
        public sbyte AstroClockFallbackSunsetOffset { get; set; } = 30;
        [XmlElement("AstroClockFallbackSunriseTimeWindow")]
        public byte AstroClockFallbackSunriseTimeWindow { get; set; } = 60;
        [XmlElement("AstroClockFallbackSunsetTimeWindow")]
        public byte AstroClockFallbackSunsetTimeWindow { get; set; } = 60;

        /// <summary>
        /// ChannelString reads entries 0 and 1 of the returned array, so the callback must return
        /// at least two entries or null. A missing callback or a null result makes ChannelString
        /// show only the mode's plain name. Clone copies the delegate itself, so both objects call
        /// the same target.
        /// </summary>
        [XmlIgnore]
        public Func<DateTime[]> OnRequestAstroClockTimes;

        /// <summary>
        /// This collects dim-profile parts that arrive in separate GetConfigParamsResponse
        /// messages. Its arrays stay in place between responses, while RececivedCommands is cleared
        /// after each rebuild, so a part received later is combined with arrays kept from earlier
        /// parts.
        /// </summary>
        private OperationModeMultiChannelDimmingProfile WorkingDimProfile { get; set; } = new OperationModeMultiChannelDimmingProfile();

        #endregion Fields

        #region Methods

        /// <summary>
        /// Maps a mode to its localized name from GlobalStrings. Any mode not listed in the switch
        /// yields null, so callers that display the result need their own fallback text.
        /// </summary>
        public static string GetOperationModeEnumDescription(OperationModes mode)
        {
            switch (mode)
            {
                case OperationModes.Manual: return GlobalStrings.LedOperationMode_Enum_Manual;
                case OperationModes.Time: return GlobalStrings.LedOperationMode_Enum_Time;
                case OperationModes.Brightness: return GlobalStrings.LedOperationMode_Enum_Brightness;
                case OperationModes.TimeAndBrightness: return GlobalStrings.LedOperationMode_Enum_TimeAndBrightness;
                case OperationModes._24Hour: return GlobalStrings.LedOperationMode_Enum_24Hour;
                case OperationModes.BrightnessTunnelMode: return GlobalStrings.LedOperationMode_Enum_BrightnessTunnel;
                case OperationModes.AstroClock: return GlobalStrings.LedOperationMode_Enum_Astro;
                case OperationModes.AstroClockTunnelMode: return GlobalStrings.LedOperationMode_Enum_AstroTunnel;
                case OperationModes.BrightnessFallBackAstroClock: return GlobalStrings.LedOperationMode_Enum_BrightnessAstro;
                case OperationModes.BrightnessFallBackAstroClockTunnelMode: return GlobalStrings.LedOperationMode_Enum_BrightnessAstroTunnel;
                case OperationModes.Off: return GlobalStrings.LedOperationMode_Enum_Off;
                case OperationModes.JaldetiaSmartWire: return GlobalStrings.LedOperationMode_Enum_SitecoSmartWire;
                case OperationModes.JaldetiaSmartWireInverse: return GlobalStrings.LedOperationMode_Enum_SitecoSmartWireInverse;
                default: return null;
            }
        }

        /// <summary>
        /// TimeSpan.TryParse accepts forms such as "06:30". Anything else goes through
        /// DateTime.Parse and keeps only the time of day, so "6:30 PM" becomes 18:30. Both parsers
        /// use the current culture. A string that neither accepts makes DateTime.Parse throw
        /// FormatException.
        /// </summary>
        private TimeSpan ParseTimeString(string value)
        {
            if (TimeSpan.TryParse(value, out TimeSpan ts))
            {
                return ts;
            }
            return DateTime.Parse(value).TimeOfDay;
        }

        #endregion Methods

        #region Properties

        #region Serialization support

        // Mode

        [XmlElement("Mode")]
        public OperationModes Mode
        {
            get
            {
                return mode;
            }
            // The setter takes no lock. The mode-gated legacy brightness setters below read Mode,
            // so Mode must already hold the value from the file when they run during
            // deserialization.
            set
            {
                mode = value;
            }
        }

        /// <summary>
        /// This selects which profile data GetUpdateCommands sends. GetUpdateCommands may rewrite
        /// it to DimItems when the chosen profile cannot be sent, and the change stays in the
        /// object.
        /// </summary>
        [XmlElement("ProfileMode")]
        public OpModeProfileModes ProfileMode { get; set; }

        /// <summary>
        /// The BaseLedBrightness element is written to the field without any check. A legacy
        /// brightness element that matches Mode can still overwrite it on load.
        /// </summary>
        [XmlElement("BaseLedBrightness")]
        public byte BaseLedBrightness { get => baseLedBrightness; set => baseLedBrightness = value; }

        /// <summary>
        /// This legacy element is always written with the shared brightness. On read it is accepted
        /// only when Mode is Manual, so a file carrying several legacy brightness elements keeps
        /// the one that fits its mode. EditorBrowsable(Never) hides the property from IntelliSense.
        /// </summary>
        [XmlElement("ManualLedBrightness"), EditorBrowsable(EditorBrowsableState.Never)]
        public byte SerializationManualLedBrightness
        {
            get => baseLedBrightness;
            set
            {
                if (Mode == OperationModes.Manual)
                    baseLedBrightness = value;
            }
        }

        // Brightness

        [XmlElement("EnvBrightnessOn")]
        public byte EnvBrightnessOn { get => envBrightnessOn; set => envBrightnessOn = value; }
        [XmlElement("EnvBrightnessOff")]
        public byte EnvBrightnessOff { get => envBrightnessOff; set => envBrightnessOff = value; }
        [XmlIgnore]
        public TimeSpan EnvBrightnessSyncTimeout { get => envBrightnessSyncTimeout; set => envBrightnessSyncTimeout = value; }
        /// <summary>
        /// The XML form stores the sync timeout as a double number of minutes. A 90-second timeout
        /// is written as 1.5, and 1.5 read back becomes 90 seconds.
        /// </summary>
        [XmlElement("EnvBrightnessSyncTimeout")]
        public double EnvBrightnessSyncTimeoutEx { get => EnvBrightnessSyncTimeout.TotalMinutes; set => envBrightnessSyncTimeout = TimeSpan.FromMinutes(value); }

        /// <summary>
        /// EnvLedBrightness is accepted only for Brightness, TimeAndBrightness and
        /// BrightnessTunnelMode. For TimeAndBrightness this element and TimeLedBrightness are both
        /// accepted, and both were written with the same value, so the result matches either way.
        /// </summary>
        [XmlElement("EnvLedBrightness"), EditorBrowsable(EditorBrowsableState.Never)]
        public byte SerializationEnvLedBrightness
        {
            get => baseLedBrightness;
            set
            {
                if (Mode == OperationModes.Brightness ||
                    Mode == OperationModes.TimeAndBrightness ||
                    Mode == OperationModes.BrightnessTunnelMode)
                    baseLedBrightness = value;
            }
        }

        // Time
        [XmlIgnore]
        public TimeSpan TimeTurnOnTime { get => timeTurnOnTime.Value; set => timeTurnOnTime.Value = value; }
        /// <summary>
        /// The getter reads the wrapper through its implicit conversion, while the setter writes
        /// into the existing wrapper's Value.
        /// </summary>
        [XmlIgnore]
        public TimeSpan TimeTurnOffTime { get => timeTurnOffTime; set => timeTurnOffTime.Value = value; }

        /// <summary>
        /// TimeLedBrightness is accepted only for Time, TimeAndBrightness and _24Hour.
        /// </summary>
        [XmlElement("TimeLedBrightness"), EditorBrowsable(EditorBrowsableState.Never)]
        public byte SerializationTimeLedBrightness
        {
            get => baseLedBrightness;
            set
            {
                if (Mode == OperationModes.Time ||
                    Mode == OperationModes.TimeAndBrightness ||
                    Mode == OperationModes._24Hour)
                    baseLedBrightness = value;
            }
        }

        /// <summary>
        /// The hh\:mm format writes the hours and minutes components only. Seconds and any day part
        /// are dropped, so 1.07:45:30 is written as "07:45" and reads back as 07:45.
        /// </summary>
        [XmlElement("TimeTurnOnTime"), EditorBrowsable(EditorBrowsableState.Never)]
        public string SerializationTimeTurnOnTime
        {
            get => TimeTurnOnTime.ToString("hh\\:mm");
            set => TimeTurnOnTime = ParseTimeString(value);
        }

        [XmlElement("TimeTurnOffTime"), EditorBrowsable(EditorBrowsableState.Never)]
        public string SerializationTimeTurnOffTime
        {
            get => TimeTurnOffTime.ToString("hh\\:mm");
            set => TimeTurnOffTime = ParseTimeString(value);
        }

        // Dim

        [XmlElement("DimLedBrightness")]
        public byte DimLedBrightness { get => dimLedBrightness; set => dimLedBrightness = value; }
        /// <summary>
        /// Unlike the time and motion setters, the dim setters replace the whole field through the
        /// implicit conversion instead of writing Value.
        /// </summary>
        [XmlIgnore]
        public TimeSpan DimTurnOnTime { get => dimTurnOnTime; set => dimTurnOnTime = value; }
        [XmlIgnore]
        public TimeSpan DimTurnOffTime { get => dimTurnOffTime; set => dimTurnOffTime = value; }
        /// <summary>
        /// The dim times use the same hh:mm round trip as the time-mode fields, so seconds are lost
        /// on save.
        /// </summary>
        [XmlElement("DimTurnOnTime"), EditorBrowsable(EditorBrowsableState.Never)]
        public string SerializationDimTurnOnTime
        {
            get => DimTurnOnTime.ToString("hh\\:mm");
            set => DimTurnOnTime = ParseTimeString(value);
        }
        [XmlElement("DimTurnOffTime"), EditorBrowsable(EditorBrowsableState.Never)]
        public string SerializationDimTurnOffTime
        {
            get => DimTurnOffTime.ToString("hh\\:mm");
            set => DimTurnOffTime = ParseTimeString(value);
        }

        // Motion

        [XmlElement("MotionDetectionEnabled")]
        public bool MotionDetectionEnabled { get => motionEnabled; set => motionEnabled = value; }
        [XmlElement("DisableLocalMotionDetector")]
        public bool DisableLocalMotionDetector { get => disableLocalMotionDetector; set => disableLocalMotionDetector = value; }
        [XmlElement("MotionDisableDebouncing")]
        public bool MotionDisableDebouncing { get => motionDisableDebouncing; set => motionDisableDebouncing = value; }
        [XmlElement("MotionInterpreteSteadyLowSignalAsObject")]
        public bool MotionInterpreteSteadyLowSignalAsObject { get => motionInterpreteSteadyLowSignalAsObject; set => motionInterpreteSteadyLowSignalAsObject = value; }
        [XmlElement("MotionLedBrightness")]
        public byte MotionLedBrightness { get => motionLedBrightness; set => motionLedBrightness = value; }

        /// <summary>
        /// The getter relies on the implicit conversion, and the setter writes into the existing
        /// wrapper.
        /// </summary>
        [XmlIgnore]
        public TimeSpan MotionTurnOnTime { get => motionTurnOnTime; set => motionTurnOnTime.Value = value; }
        [XmlIgnore]
        public TimeSpan MotionTurnOffTime { get => motionTurnOffTime.Value; set => motionTurnOffTime.Value = value; }
        [XmlElement("MotionTurnOnTime"), EditorBrowsable(EditorBrowsableState.Never)]
        public string SerializationMotionTurnOnTime
        {
            get => MotionTurnOnTime.ToString("hh\\:mm");
            set => MotionTurnOnTime = ParseTimeString(value);
        }
        [XmlElement("MotionTurnOffTime"), EditorBrowsable(EditorBrowsableState.Never)]
        public string SerializationMotionTurnOffTime
        {
            get => MotionTurnOffTime.ToString("hh\\:mm");
            set => MotionTurnOffTime = ParseTimeString(value);
        }

        /// <summary>
        /// Returns false only for the two full-day windows. With 00:00–23:59 the first clause is
        /// false; with 12:00–11:59 the second clause is false. For 18:00–06:00 both clauses are
        /// true, so the result is true.
        /// </summary>
        [XmlIgnore]
        public bool MotionLimitByTime
        {
            get => (motionTurnOnTime != new TimeSpan(0, 0, 0) ||
                motionTurnOffTime != new TimeSpan(23, 59, 0)) &&
                (motionTurnOnTime != new TimeSpan(12, 0, 0) ||
                motionTurnOffTime != new TimeSpan(11, 59, 0));
        }

        [XmlElement("MotionHoldTime")]
        public ushort MotionHoldTime { get => motionHoldTime; set => motionHoldTime = value; }

        /// <summary>
        /// This may be null. When VolumeControl is chosen without a config, the new-command paths
        /// of GetUpdateCommands switch the profile to DimItems.
        /// </summary>
        public MotionVolumeControlConfig MotionVolumeControl { get; set; }

        /// <summary>
        /// This is sent only on the legacy profile-mode path when ProfileMode is LightSwitchMode.
        /// </summary>
        public LightSwitchConfig LightSwitchConfig { get; set; }

        // AstroClock

        [XmlElement("AstroClockSunriseOffset")]
        public sbyte AstroClockSunriseOffset { get => astroClockSunriseOffset; set => astroClockSunriseOffset = value; }
        [XmlElement("AstroClockSunsetOffset")]
        public sbyte AstroClockSunsetOffset { get => astroClockSunsetOffset; set => astroClockSunsetOffset = value; }

        // 4 channels
        public ExtraChannelAdditions XtraChannels { get; set; }

        /// <summary>
        /// The base channel's description is the first entry of the description array in
        /// GetUpdateCommands. The array is sent only when it holds four descriptions.
        /// </summary>
        [XmlElement("ChannelDescription")]
        public ChannelOutputDescription ChannelDescription { get; set; }

        /// <summary>
        /// Custom colors are sent only when at least one active channel has a coloring description.
        /// </summary>
        public ColorDefinition CustomColors { get; set; }

        /// <summary>
        /// Keys are channel indexes: 0 for the base channel and 1 to 3 for the extra channels. XML
        /// uses the ChannelColorsEx array form instead.
        /// </summary>
        [XmlIgnore]
        public Dictionary<int, ChannelColorConfig> ChannelColors { get; set; }

        [XmlArray("ChannelColors")]
        public ChannelColorConfig[] ChannelColorsEx
        {
            get
            {
                if (ChannelColors == null)
                {
                    return null;
                }

                // The array index equals the dictionary key, and gaps are filled with null. For
                // keys {0, 2}, Max is 2, so Range(0, 3) yields [c0, null, c2]. For an empty
                // dictionary, DefaultIfEmpty(-1) makes Max -1, so Range(0, 0) gives an empty
                // array. Negative keys are never emitted.
                return Enumerable.Range(0, ChannelColors.Keys.DefaultIfEmpty(-1).Max() + 1).Select(i =>
                {
                    if (!ChannelColors.ContainsKey(i))
                    {
                        return null;
                    }
                    return ChannelColors[i];
                }).ToArray();
            }
            set
            {
                // The setter rebuilds the dictionary from scratch and skips null entries, so [c0,
                // null, c2] restores keys 0 and 2.
                ChannelColors = new Dictionary<int, ChannelColorConfig>();
                for (int i = 0; i < value.Length; i++)
                {
                    ChannelColorConfig channelColorConfig = value[i];
                    if (channelColorConfig != null)
                    {
                        ChannelColors.Add(i, channelColorConfig);
                    }
                }
            }
        }

        // Calendar

        public CalendarConfig CalendarConfig { get; set; }

        // Extended DimItems
        [XmlElement("ExtendedDimItems")]
        public List<LedOpModeDimItem> OldStyleExtendedDimItems => ExtDimItems;

        /// <summary>
        /// XmlSerializer's ShouldSerialize pattern keeps ExtendedDimItems from ever being written.
        /// On read, any such elements are still added through the get-only list into ExtDimItems,
        /// so files in that form load into the same dim list.
        /// </summary>
        public bool ShouldSerializeOldStyleExtendedDimItems()
        {
            return false;
        }

        #endregion Serialization support

        #region Get

        /// <summary>
        /// Index 0 describes the base channel, and indexes 1 to 3 describe the extra channels. The
        /// method builds parallel arrays of modes and thresholds so one index selects a channel.
        /// For example, index 2 reads XtraChannels.Mode[1] and XtraChannels.EnvBrightnessOn[1].
        /// </summary>
        public string ChannelString(int index)
        {
            rwLock.EnterReadLock();
            try
            {
                // An extra-channel index is meaningless when no extra channels exist, so the
                // method returns the unknown text instead of indexing.
                if (index > 0 && XtraChannels == null)
                {
                    return GlobalStrings.LedOperationMode_Unknown;
                }

                OperationModes[] modes = new[] { Mode }.Concat(XtraChannels?.Mode ?? Enumerable.Empty<OperationModes>()).ToArray();
                byte[] basebright = new[] { EnvBrightnessOn }.Concat(XtraChannels?.EnvBrightnessOn ?? Enumerable.Empty<byte>()).ToArray();
                byte[] amb = new[] { EnvBrightnessOff }.Concat(XtraChannels?.EnvBrightnessOff ?? Enumerable.Empty<byte>()).ToArray();

                switch (modes[index])
                {
                    case OperationModes.Manual:
                        return GlobalStrings.LedOperationMode_ManualFormat;

                    case OperationModes.Time:
                        return string.Format(GlobalStrings.LedOperationMode_TimeFormat,
                            timeTurnOnTime.Value.ToString("hh\\:mm"),
                            timeTurnOffTime.Value.ToString("hh\\:mm"));

                    case OperationModes.Brightness:
                        // Thresholds are stored as raw sensor values and converted to lux only for
                        // this text.
                        return string.Format(GlobalStrings.LedOperationMode_BrightnessFormat, BrightnessSensor.ValueToLux(basebright[index]), BrightnessSensor.ValueToLux(amb[index]));

                    case OperationModes.TimeAndBrightness:
                        return string.Format(GlobalStrings.LedOperationMode_TimeAndBrightnessFormat,
                            timeTurnOnTime.Value.ToString("hh\\:mm"),
                            timeTurnOffTime.Value.ToString("hh\\:mm"),
                            BrightnessSensor.ValueToLux(basebright[index]), BrightnessSensor.ValueToLux(amb[index]));

                    case OperationModes._24Hour:
                        return GlobalStrings.LedOperationMode_Enum_24Hour;

                    case OperationModes.BrightnessTunnelMode:
                        return string.Format(GlobalStrings.LedOperationMode_BrightnessTunnelModeFormat, BrightnessSensor.ValueToLux(basebright[index]), BrightnessSensor.ValueToLux(amb[index]));

                    // The first placeholder receives times[1] and the second receives times[0],
                    // both shown as hh:mm after ToTimeSpan. When no times are available, only the
                    // mode name is returned.
                    case OperationModes.AstroClock:
                        {
                            DateTime[] times = RequestAstroClockTimes();
                            if (times != null)
                            {
                                return string.Format(GlobalStrings.LedOperationMode_AstroFormat, times[1].ToTimeSpan().ToString("hh\\:mm"), times[0].ToTimeSpan().ToString("hh\\:mm"));
                            }
                            else
                            {
                                return GlobalStrings.LedOperationMode_Enum_Astro;
                            }
                        }

                    case OperationModes.AstroClockTunnelMode:
                        {
                            DateTime[] times = RequestAstroClockTimes();
                            if (times != null)
                            {
                                return string.Format(GlobalStrings.LedOperationMode_AstroTunnelFormat, times[1].ToTimeSpan().ToString("hh\\:mm"), times[0].ToTimeSpan().ToString("hh\\:mm"));
                            }
                            else
                            {
                                return GlobalStrings.LedOperationMode_Enum_AstroTunnel;
                            }
                        }

                    // With astro times the brightness fallback modes use the four-argument format.
                    // Without them the Format2 variant shows only the two lux thresholds.
                    case OperationModes.BrightnessFallBackAstroClock:
                        {
                            DateTime[] times = RequestAstroClockTimes();
                            if (times != null)
                            {
                                return string.Format(GlobalStrings.LedOperationMode_BrightnessAstroFormat, BrightnessSensor.ValueToLux(basebright[index]), BrightnessSensor.ValueToLux(amb[index]), times[1].ToTimeSpan().ToString("hh\\:mm"), times[0].ToTimeSpan().ToString("hh\\:mm"));
                            }
                            else
                            {
                                return string.Format(GlobalStrings.LedOperationMode_BrightnessAstroFormat2, BrightnessSensor.ValueToLux(basebright[index]), BrightnessSensor.ValueToLux(amb[index]));
                            }
                        }

                    case OperationModes.BrightnessFallBackAstroClockTunnelMode:
                        {
                            DateTime[] times = RequestAstroClockTimes();
                            if (times != null)
                            {
                                return string.Format(GlobalStrings.LedOperationMode_BrightnessAstroTunnelFormat, BrightnessSensor.ValueToLux(basebright[index]), BrightnessSensor.ValueToLux(amb[index]), times[1].ToTimeSpan().ToString("hh\\:mm"), times[0].ToTimeSpan().ToString("hh\\:mm"));
                            }
                            else
                            {
                                return string.Format(GlobalStrings.LedOperationMode_BrightnessAstroTunnelFormat2, BrightnessSensor.ValueToLux(basebright[index]), BrightnessSensor.ValueToLux(amb[index]));
                            }
                        }

                    case OperationModes.Off:
                        return GlobalStrings.LedOperationMode_Off;

                    case OperationModes.JaldetiaSmartWire:
                        return GlobalStrings.LedOperationMode_SitecoSmartWire;

                    case OperationModes.JaldetiaSmartWireInverse:
                        return GlobalStrings.LedOperationMode_Enum_SitecoSmartWireInverse;
                }

                // This is reached for any mode the switch does not list.
                return GlobalStrings.LedOperationMode_Unknown;
            }
            finally
            {
                rwLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Describes the base channel, taking the read lock through ChannelString.
        /// </summary>
        public override string ToString()
        {
            return ChannelString(0);
        }

        /// <summary>
        /// Returns null when nothing is subscribed. The callback runs under whatever lock the
        /// caller holds.
        /// </summary>
        protected DateTime[] RequestAstroClockTimes()
        {
            if (OnRequestAstroClockTimes == null)
            {
                return null;
            }
            return OnRequestAstroClockTimes();
        }

        #endregion Get

        #region Set

        /// <summary>
        /// Each flag states a device capability. Without supportsNewConfigParamCommands, every
        /// topic becomes its own legacy request, appended in this order: mode, time, ambient,
        /// profile or dim, motion and astro. With it, nearly everything goes into
        /// globalConfigCommands, appended at the end. The legacy profile and dim branches are then
        /// unreachable, because one of the two new-command branches always matches. The method can
        /// also rewrite ProfileMode values in the object.
        /// </summary>
        public Command[] GetUpdateCommands
            (bool supportsExtendedDimModes,
            bool supportsMotionDimSteps,
            bool supportsProfileMode,
            bool supportsEnvSyncTimeout,
            bool supportsMotionDetection,
            bool supportsAstroClock,
            bool supportsNewConfigParamCommands,
            bool supportsAstroClockFallback,
            bool supportsColoring,
            bool supportsCalendar)
        {
            // Two flags are inverted on the way out. MotionLedBrightnessEnabled true becomes
            // MotionBrightnessAttached false, and DisableMotionDetection true becomes
            // MotionBrightnessEnabled false. The four-channel loop below repeats this mapping
            // inline.
            BrightnessItem DimToBrightnessItem(LedOpModeDimItem item)
            {
                return new BrightnessItem
                {
                    Brightness = item.LedBrightness,
                    MotionBrightness = item.MotionLedBrightness,
                    TurnOnTime = item.TurnOnTime,
                    TurnOffTime = item.TurnOffTime,
                    Days = item.Days,
                    MotionBrightnessAttached = !item.MotionLedBrightnessEnabled,
                    MotionBrightnessEnabled = !item.DisableMotionDetection
                };
            }

            List<Command> commandList = new List<Command>();
            rwLock.EnterReadLock();
            try
            {
                // GetWriteRequest is called once per subcommand on this list. The list reaches the
                // result only when new config-param commands are supported.
                List<SetConfigParamsRequest> globalConfigCommands = new List<SetConfigParamsRequest>();

                // This is true only when XtraChannels exists and at least one of its modes passes
                // IsActiveMode. The == true comparison turns the null from a missing XtraChannels
                // into false. The flag selects the _4C_ subcommand variants below.
                bool areAdvancedOperationModesActive = XtraChannels?.Mode.Any(x => x.IsActiveMode()) == true;

                if (!supportsNewConfigParamCommands)
                {
                    commandList.Add(new SetLedOperationModeRequest()
                    {
                        OperationMode = mode,
                    });
                }
                else
                {
                    // The four modes are the base mode followed by the first three extra modes, or
                    // Off for each slot when there are no extras. With mode Time and no
                    // XtraChannels, the array is [Time, Off, Off, Off].
                    globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands._4C_OpModeId).FourChannelOperationMode = new[] { mode }.Concat((XtraChannels?.Mode?.Take(3)) ?? Enumerable.Repeat(OperationModes.Off, 3)).ToArray();
                }

                // 4 channels

                // commands in common
                if (!supportsNewConfigParamCommands)
                {
                    // The legacy time request carries the shared base brightness with the common
                    // on/off window.
                    commandList.Add(new SetLedOpModeTimeRequest()
                    {
                        LedBrightness = baseLedBrightness,
                        TurnOnTime = timeTurnOnTime,
                        TurnOffTime = timeTurnOffTime
                    });
                }
                else
                if (areAdvancedOperationModesActive)
                {
                    // XtraChannels is non-null here because areAdvancedOperationModesActive
                    // required it. The brightness array holds the base value followed by the three
                    // extra values.
                    globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands._4C_OpModeGlobalOnOff).OpModeGlobalOnOff = new OperationModeGlobalOnOff
                    {
                        Brightness = new[] { baseLedBrightness, XtraChannels.BaseLedBrightness[0], XtraChannels.BaseLedBrightness[1], XtraChannels.BaseLedBrightness[2] },
                        TurnOnTime = timeTurnOnTime,
                        TurnOffTime = timeTurnOffTime,
                    };
                }
                else
                {
                    // With no active extra channel, only the base brightness is sent.
                    globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands.OpModeGlobalOnOff).OpModeGlobalOnOff = new OperationModeGlobalOnOff
                    {
                        Brightness = new[] { baseLedBrightness },
                        TurnOnTime = timeTurnOnTime,
                        TurnOffTime = timeTurnOffTime,
                    };
                }

                if (!supportsNewConfigParamCommands)
                {
                    // The timeout is null whenever the device does not support it, so the request
                    // omits the value.
                    commandList.Add(new SetLedOpModeEnvBrightnessRequest()
                    {
                        LedBrightness = baseLedBrightness,
                        TurnOnEnvBrightnessThreshold = envBrightnessOn,
                        TurnOffEnvBrightnessThreshold = envBrightnessOff,
                        SynchronizationTimeout = supportsEnvSyncTimeout ? envBrightnessSyncTimeout : default(TimeSpan?),
                    });
                }
                else
                {
                    // 4 channels
                    if (areAdvancedOperationModesActive)
                    {
                        // Convert.ToBoolean on a byte is true for any non-zero value. The extended
                        // subcommand, with four-entry thresholds, is used when any extra threshold
                        // is set. For example, extra On [0, 0, 0] with extra Off [0, 40, 0]
                        // selects it. Otherwise four brightnesses go out with only the base
                        // thresholds.
                        if (XtraChannels != null && (XtraChannels.EnvBrightnessOn.Any(Convert.ToBoolean) ||
                            XtraChannels.EnvBrightnessOff.Any(Convert.ToBoolean)))
                        {
                            globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands._4C_OpModeAmbientLightExtended).OpModeAmbient = new OperationModeAmbient
                            {
                                Brightness = new[] { baseLedBrightness, XtraChannels.BaseLedBrightness[0], XtraChannels.BaseLedBrightness[1], XtraChannels.BaseLedBrightness[2] },
                                TurnOnThresholds = new byte[] { envBrightnessOn }.Concat(XtraChannels.EnvBrightnessOn).ToArray(),
                                TurnOffThresholds = new byte[] { envBrightnessOff }.Concat(XtraChannels.EnvBrightnessOff).ToArray(),
                                Timeout = supportsEnvSyncTimeout ? envBrightnessSyncTimeout : default(TimeSpan?)
                            };
                        }
                        else
                        {
                            globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands._4C_OpModeAmbientLight).OpModeAmbient = new OperationModeAmbient
                            {
                                Brightness = new[] { baseLedBrightness, XtraChannels.BaseLedBrightness[0], XtraChannels.BaseLedBrightness[1], XtraChannels.BaseLedBrightness[2] },
                                TurnOnThresholds = new byte[] { envBrightnessOn },
                                TurnOffThresholds = new byte[] { envBrightnessOff },
                                Timeout = supportsEnvSyncTimeout ? envBrightnessSyncTimeout : default(TimeSpan?)
                            };
                        }
                    }
                    else
                    {
                        globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands.OpModeAmbientBrightness).OpModeAmbient = new OperationModeAmbient
                        {
                            Brightness = new[] { baseLedBrightness },
                            TurnOnThresholds = new byte[] { envBrightnessOn },
                            TurnOffThresholds = new byte[] { envBrightnessOff },
                            Timeout = supportsEnvSyncTimeout ? envBrightnessSyncTimeout : default(TimeSpan?)
                        };
                    }
                }

                // This is the single-channel new-command profile path.
                if (supportsNewConfigParamCommands && !areAdvancedOperationModesActive)
                {
                    // Without a volume-control config, VolumeControl is switched to DimItems, as
                    // on the four-channel path.
                    if (ProfileMode == OpModeProfileModes.VolumeControl && MotionVolumeControl == null)
                    {
                        // This assignment stays in the object, so later XML output and later calls
                        // see DimItems.
                        ProfileMode = OpModeProfileModes.DimItems;
                    }

                    // On this path LightSwitchMode is not written as the profile mode, and no
                    // light-switch data is sent.
                    if (ProfileMode != OpModeProfileModes.LightSwitchMode)
                    {
                        globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands.OpModeProfileMode).ProfileMode = ProfileMode;
                    }

                    if (ProfileMode == OpModeProfileModes.VolumeControl)
                    {
                        globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands.OpModeVolumeControlProfile).OpModeVolumeProfile = MotionVolumeControl.Clone();
                    }
                    else if (ProfileMode == OpModeProfileModes.DimItems && Mode.IsActiveMode())
                    {
                        // Items go out in parts of at most 12. With 15 items, Part1 gets 12 and
                        // Part2 gets 3. With 30, both parts get 12 and the last 6 items are not
                        // sent. An empty list leaves both parts null.
                        const int MAX = 12;
                        OperationModeMultiChannelDimmingProfile dimmingProfile = new OperationModeMultiChannelDimmingProfile
                        {
                            Channel0_Part1 = ExtDimItems.Any() ? ExtDimItems.Take(MAX).Select(DimToBrightnessItem).ToArray() : null,
                            Channel0_Part2 = ExtDimItems.Count > MAX ? ExtDimItems.Skip(MAX).Take(MAX).Select(DimToBrightnessItem).ToArray() : null
                        };
                        // The Part1 request is written whenever this branch runs, even with no
                        // items. The Part2 request is written only when there are more than 12
                        // items. Each request receives its own Clone.
                        globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands.OpModeDimProfileAdvanced1).FourChannelDimmProfile = dimmingProfile.Clone();
                        if (dimmingProfile.Channel0_Part2 != null)
                        {
                            globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands.OpModeDimProfileAdvanced2).FourChannelDimmProfile = dimmingProfile.Clone();
                        }
                    }
                }
                else if (supportsNewConfigParamCommands & areAdvancedOperationModesActive)
                {
                    // Index 0 is the base channel and indexes 1 to 3 are the extra channels.
                    // XtraChannels is non-null here because of the active-mode check.
                    OperationModes[] opModes = new[] { Mode, XtraChannels.Mode[0], XtraChannels.Mode[1], XtraChannels.Mode[2] };
                    OpModeProfileModes[] profileModes = new[] { ProfileMode, XtraChannels.ProfileMode[0], XtraChannels.ProfileMode[1], XtraChannels.ProfileMode[2] };
                    // These are deferred queries, evaluated anew each time they are used. The
                    // later Any at the dim-profile check therefore reads profileModes after the
                    // rewrites below.
                    IEnumerable<int> activeOpModeChannels = Enumerable.Range(0, opModes.Length).Where(i => opModes[i].IsActiveMode());

                    IEnumerable<int> VolumeControlChannels = activeOpModeChannels.Where(i => profileModes[i] == OpModeProfileModes.VolumeControl);
                    bool VolumeControlActive = VolumeControlChannels.Any();
                    // Without a volume config, each active VolumeControl channel becomes DimItems,
                    // both in the local array and in the stored settings, and no volume profile is
                    // sent.
                    if (MotionVolumeControl == null && VolumeControlActive)
                    {
                        foreach (int index in VolumeControlChannels)
                        {
                            if (index == 0)
                            {
                                ProfileMode = OpModeProfileModes.DimItems;
                            }
                            else
                            {
                                XtraChannels.ProfileMode[index - 1] = OpModeProfileModes.DimItems;
                            }
                            profileModes[index] = OpModeProfileModes.DimItems;
                        }
                        VolumeControlActive = false;
                    }

                    // LightSwitchMode is rewritten to DimItems on every channel, active or not, in
                    // both the sent array and the stored settings.
                    for (int i = 0; i < profileModes.Length; i++)
                    {
                        if (profileModes[i] == OpModeProfileModes.LightSwitchMode)
                        {
                            if (i == 0)
                            {
                                ProfileMode = OpModeProfileModes.DimItems;
                            }
                            else
                            {
                                XtraChannels.ProfileMode[i - 1] = OpModeProfileModes.DimItems;
                            }
                            profileModes[i] = OpModeProfileModes.DimItems;
                        }
                    }

                    // The four profile modes are sent after all rewrites have been applied.
                    globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands._4C_OpModeProfileMode).FourChannelProfileMode = profileModes;

                    // A dim profile is built when any active channel uses DimItems, including
                    // channels that were just rewritten.
                    if (activeOpModeChannels.Any(i => profileModes[i] == OpModeProfileModes.DimItems))
                    {
                        OperationModeMultiChannelDimmingProfile dimmingProfile = new OperationModeMultiChannelDimmingProfile();
                        // With an empty ExtDimItems, an empty profile is still written under
                        // Advanced1.
                        if (ExtDimItems.Count > 0)
                        {
                            BrightnessItem[] brightnessItems = new BrightnessItem[ExtDimItems.Count];
                            AdditionalBrightnessItem[] xtraChannelData0 = new AdditionalBrightnessItem[ExtDimItems.Count];
                            AdditionalBrightnessItem[] xtraChannelData1 = new AdditionalBrightnessItem[ExtDimItems.Count];
                            AdditionalBrightnessItem[] xtraChannelData2 = new AdditionalBrightnessItem[ExtDimItems.Count];

                            foreach (int i in Enumerable.Range(0, ExtDimItems.Count))
                            {
                                brightnessItems[i] = new BrightnessItem
                                {
                                    Brightness = ExtDimItems[i].LedBrightness,
                                    MotionBrightness = ExtDimItems[i].MotionLedBrightness,
                                    TurnOnTime = ExtDimItems[i].TurnOnTime,
                                    TurnOffTime = ExtDimItems[i].TurnOffTime,
                                    Days = ExtDimItems[i].Days,
                                    MotionBrightnessAttached = !ExtDimItems[i].MotionLedBrightnessEnabled,
                                    MotionBrightnessEnabled = !ExtDimItems[i].DisableMotionDetection
                                };

                                ExtraChannelDimItem extraChannelDimItem = new ExtraChannelDimItem();
                                // Extra-channel data is paired with the base items by index.
                                // Missing entries fall back to a new ExtraChannelDimItem; for
                                // example, with 5 base items and 3 extra items, indexes 3 and 4
                                // use the defaults.
                                if (i < XtraChannels.DimItems.Count)
                                {
                                    extraChannelDimItem = XtraChannels.DimItems[i];
                                }

                                // Slot 0 of AddLedBrightness and AddMotionLedBrightness belongs to
                                // channel 1, slot 1 to channel 2, and slot 2 to channel 3.
                                xtraChannelData0[i] = new AdditionalBrightnessItem(extraChannelDimItem.AddLedBrightness[0], extraChannelDimItem.AddMotionLedBrightness[0]);
                                xtraChannelData1[i] = new AdditionalBrightnessItem(extraChannelDimItem.AddLedBrightness[1], extraChannelDimItem.AddMotionLedBrightness[1]);
                                xtraChannelData2[i] = new AdditionalBrightnessItem(extraChannelDimItem.AddLedBrightness[2], extraChannelDimItem.AddMotionLedBrightness[2]);
                            }

                            // Channel0_Set fills the base-channel parts, and the Part2 request
                            // below depends on what it puts into Channel0_Part2.
                            dimmingProfile.Channel0_Set(brightnessItems.Clone() as BrightnessItem[]);
                            dimmingProfile.Channel1 = xtraChannelData0.Clone() as AdditionalBrightnessItem[];
                            dimmingProfile.Channel2 = xtraChannelData1.Clone() as AdditionalBrightnessItem[];
                            dimmingProfile.Channel3 = xtraChannelData2.Clone() as AdditionalBrightnessItem[];
                        }
                        globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands.OpModeDimProfileAdvanced1).FourChannelDimmProfile = dimmingProfile.Clone();
                        // The further requests are written only for parts that hold items, and
                        // each gets its own copy of the profile.
                        if (dimmingProfile.Channel0_Part2?.Any() == true)
                        {
                            globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands.OpModeDimProfileAdvanced2).FourChannelDimmProfile = dimmingProfile.Clone();
                        }

                        if (dimmingProfile.Channel1?.Any() == true)
                        {
                            globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands.OpModeDimProfileAdvancedChannel1).FourChannelDimmProfile = dimmingProfile.Clone();
                        }
                        if (dimmingProfile.Channel2?.Any() == true)
                        {
                            globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands.OpModeDimProfileAdvancedChannel2).FourChannelDimmProfile = dimmingProfile.Clone();
                        }
                        if (dimmingProfile.Channel3?.Any() == true)
                        {
                            globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands.OpModeDimProfileAdvancedChannel3).FourChannelDimmProfile = dimmingProfile.Clone();
                        }
                    }

                    // The volume profile is sent only if a channel still uses VolumeControl after
                    // the fallback above.
                    if (VolumeControlActive)
                    {
                        globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands.OpModeVolumeControlProfile).OpModeVolumeProfile = MotionVolumeControl.Clone();
                    }
                }
                else if (supportsProfileMode)
                {
                    // This is the legacy profile path, used only without new config-param
                    // commands.
                    SetLedOpProfileModeRequest profilemodecommand = new SetLedOpProfileModeRequest()
                    {
                        ProfileMode = ProfileMode
                    };
                    // Dim items are attached only when the base mode is active and the list is not
                    // empty.
                    bool isDimProfile = Mode.IsActiveMode() && ExtDimItems.Any();

                    switch (ProfileMode)
                    {
                        case OpModeProfileModes.DimItems:
                            if (isDimProfile)
                            {
                                profilemodecommand.DimItems.AddRange(ExtDimItems);
                            }
                            break;

                        case OpModeProfileModes.VolumeControl:
                            profilemodecommand.MotionVolumeControlConfig = MotionVolumeControl.Clone();
                            break;

                        case OpModeProfileModes.LightSwitchMode:
                            profilemodecommand.LightSwitchConfig = LightSwitchConfig.Clone();
                            if (isDimProfile)
                            {
                                profilemodecommand.DimItems.AddRange(ExtDimItems);
                            }
                            break;

                        default:
                            // Any profile mode not listed here throws. The finally block still
                            // releases the read lock.
                            throw new NotSupportedException("Profile mode value is unknown or not supported!");
                    }

                    commandList.Add(profilemodecommand);

                    // sending 'dummie' dim items time request
                    commandList.Add(new SetLedOpModeDimTimeRequest()
                    {
                        LedBrightness = baseLedBrightness,
                        TurnOnTime = new TimeSpan(12, 0, 0),
                        TurnOffTime = new TimeSpan(12, 0, 0)
                    });
                }
                else if (supportsExtendedDimModes)
                {
                    // This is the extended dim path for devices without profile-mode support. The
                    // items are sent only when the base mode is active.
                    SetLedOpModeDimTimeExtRequest extCommand = new SetLedOpModeDimTimeExtRequest();
                    if (Mode.IsActiveMode() && ExtDimItems.Any())
                    {
                        extCommand.Items.AddRange(ExtDimItems);
                    }
                    extCommand.ExtMotionDimStepsEnabled = supportsMotionDimSteps;
                    commandList.Add(extCommand);
                    // sending 'dummy' dimtime request
                    commandList.Add(new SetLedOpModeDimTimeRequest()
                    {
                        LedBrightness = baseLedBrightness,
                        TurnOnTime = new TimeSpan(12, 0, 0),
                        TurnOffTime = new TimeSpan(12, 0, 0)
                    });
                }
                else
                {
                    // This oldest path is the only place where the dim brightness and dim window
                    // are sent.
                    commandList.Add(new SetLedOpModeDimTimeRequest()
                    {
                        LedBrightness = dimLedBrightness,
                        TurnOnTime = dimTurnOnTime,
                        TurnOffTime = dimTurnOffTime
                    });
                }

                // Motion

                if (supportsMotionDetection)
                {
                    if (!supportsNewConfigParamCommands)
                    {
                        // The legacy motion request carries the whole motion configuration for the
                        // base channel only.
                        commandList.Add(new SetLedOpModeMotionTimeRequest()
                        {
                            Enabled = motionEnabled,
                            DisableLocalSensor = disableLocalMotionDetector,
                            DisableDebouncing = motionDisableDebouncing,
                            MotionWhileLowSignal = motionInterpreteSteadyLowSignalAsObject,
                            HoldTime = motionHoldTime,
                            LedBrightness = motionLedBrightness,
                            TurnOnTime = motionTurnOnTime,
                            TurnOffTime = motionTurnOffTime
                        });
                    }
                    else if (areAdvancedOperationModesActive)
                    {
                        // The brightness array is the base motion brightness followed by
                        // XtraChannels.MotionLedBrightness.
                        globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands._4C_OpExternalInputConfigOrMotionSensor).FourChannelMotionSensorConfiguration = new FourChannelMotionSensorConfiguration
                        {
                            Enabled = motionEnabled,
                            DisableLocalSensor = disableLocalMotionDetector,
                            DisableDebouncing = motionDisableDebouncing,
                            MotionWhileLowSignal = motionInterpreteSteadyLowSignalAsObject,
                            HoldTime = motionHoldTime,
                            LedBrightness = new[] { MotionLedBrightness }.Concat(XtraChannels.MotionLedBrightness).ToArray(),
                            TurnOnTime = motionTurnOnTime,
                            TurnOffTime = motionTurnOffTime
                        };
                    }
                    else
                    {
                        globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands.ExternalInputOrOpMotionSensor).MotionSensorConfiguration = new MotionSensorConfiguration
                        {
                            Enabled = motionEnabled,
                            DisableLocalSensor = disableLocalMotionDetector,
                            DisableDebouncing = motionDisableDebouncing,
                            MotionWhileLowSignal = motionInterpreteSteadyLowSignalAsObject,
                            HoldTime = motionHoldTime,
                            LedBrightness = motionLedBrightness,
                            TurnOnTime = motionTurnOnTime,
                            TurnOffTime = motionTurnOffTime
                        };
                    }
                }

                // AstroClock

                if (supportsAstroClock)
                {
                    // With fallback support, both the fallback window and the plain offsets go
                    // into the batch.
                    if (supportsAstroClockFallback && supportsNewConfigParamCommands)
                    {
                        globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands.AstroClockFallback).AstroClockFallback = new AstroClockFallbackOffsetTimeWindow
                        {
                            SunriseOffset = AstroClockFallbackSunriseOffset,
                            SunsetOffset = AstroClockFallbackSunsetOffset,
                            SunriseTimeWindow = AstroClockFallbackSunriseTimeWindow,
                            SunsetTimeWindow = AstroClockFallbackSunsetTimeWindow
                        };
                        globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands.AstroClockOffset).AstroClockOffsets = new AstroClockOffsetsInMinutes
                        {
                            Sunrise = AstroClockSunriseOffset,
                            Sunset = AstroClockSunsetOffset
                        };
                    }
                    else
                    {
                        AstroClockOffsetsInMinutes acoim = new AstroClockOffsetsInMinutes
                        {
                            Sunrise = AstroClockSunriseOffset,
                            Sunset = AstroClockSunsetOffset
                        };

                        // The legacy path wraps the offsets in their own SetConfigParamsRequest.
                        // The collection initializer adds AstroClockOffsets to the request's
                        // existing CommandsToSend, and the request goes straight into commandList.
                        if (!supportsNewConfigParamCommands)
                        {
                            commandList.Add(new SetConfigParamsRequest
                            {
                                AstroClockOffsets = acoim,
                                CommandsToSend = { SpecificConfigSubCommands.AstroClockOffsets }
                            });
                        }
                        else
                        {
                            globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands.AstroClockOffset).AstroClockOffsets = acoim;
                        }
                    }
                }

                // 4 channels
                ChannelOutputDescription[] descriptioncollection = new[] { ChannelDescription }.Concat(XtraChannels?.ChannelDescription ?? Enumerable.Empty<ChannelOutputDescription>()).ToArray();

                // Colors
                if (supportsColoring & supportsNewConfigParamCommands)
                {
                    // This mode array runs parallel to descriptioncollection, so one index refers
                    // to the same channel in both.
                    OperationModes[] opModes = new[] { Mode }.Concat(XtraChannels?.Mode ?? Enumerable.Empty<OperationModes>()).ToArray();
                    // Coloring data is sent only when at least one channel has both a coloring
                    // description and an active mode. Each per-channel request then checks the key
                    // and the description, not the mode. The whole dictionary is attached to each
                    // request.
                    if (descriptioncollection.Select((desc, index) => desc.IsColoringDescription() && opModes[index].IsActiveMode()).Contains(true))
                    {
                        if (CustomColors != null)
                        {
                            globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands.OpColorCustomDefinition).CustomColors = CustomColors.Clone();
                        }
                        if (ChannelColors != null)
                        {
                            if (ChannelColors.ContainsKey(0) && descriptioncollection.Length >= 1 && descriptioncollection[0].IsColoringDescription())
                            {
                                globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands.OpColorConfigBaseChannel1).ChannelColors = ChannelColors;
                            }
                            if (ChannelColors.ContainsKey(1) && descriptioncollection.Length >= 2 && descriptioncollection[1].IsColoringDescription())
                            {
                                globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands.OpColorConfigBaseChannel2).ChannelColors = ChannelColors;
                            }
                            if (ChannelColors.ContainsKey(2) && descriptioncollection.Length >= 3 && descriptioncollection[2].IsColoringDescription())
                            {
                                globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands.OpColorConfigBaseChannel3).ChannelColors = ChannelColors;
                            }
                            if (ChannelColors.ContainsKey(3) && descriptioncollection.Length >= 4 && descriptioncollection[3].IsColoringDescription())
                            {
                                globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands.OpColorConfigBaseChannel4).ChannelColors = ChannelColors;
                            }
                        }
                    }
                }

                // At least four descriptions means the base description plus three extra ones.
                if (supportsNewConfigParamCommands && descriptioncollection.Length >= 4)
                {
                    globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands._4C_OpModeChannelDescription).ChannelDescription = descriptioncollection.ToArray();
                }


                // Calendar

                if (supportsCalendar && CalendarConfig != null && CalendarConfig.Changed)
                {
                    // The calendar is sent only when it reports Changed. With 14 calendars, the
                    // requests are OpCalendar1, OpCalendar2 and OpCalendarAssign; with 12
                    // calendars, OpCalendar2 is skipped.
                    globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands.OpCalendar1).CalendarConfig = CalendarConfig;
                    if (CalendarConfig.Calendars.Count > 12)
                    {
                        globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands.OpCalendar2).CalendarConfig = CalendarConfig;
                    }
                    globalConfigCommands.GetWriteRequest(SpecificConfigSubCommands.OpCalendarAssign).CalendarConfig = CalendarConfig;
                }

                // The batched requests come after any legacy requests already in commandList.
                if (supportsNewConfigParamCommands)
                {
                    commandList.AddRange(globalConfigCommands);
                }
            }
            finally
            {
                rwLock.ExitReadLock();
            }

            return commandList.ToArray();
        }

        /// <summary>
        /// Applies one legacy response. The first matching type updates its fields and returns, and
        /// any other type changes nothing. Brightness from the time and ambient responses is kept
        /// only when the current Mode fits, so the mode response should be applied first.
        /// </summary>
        public void SetParamsFromCommand(LedOperationModeCommand cmd)
        {
            rwLock.EnterWriteLock();
            try
            {
                if (cmd is GetLedOperationModeResponse gpmr)
                {
                    mode = gpmr.OperationMode;
                    return;
                }

                if (cmd is GetLedOpModeTimeResponse oltr)
                {
                    // The time response's brightness applies only to time, astro and 24-hour
                    // modes. The on/off window is stored whatever the mode.
                    if (Mode.IsTimeMode() || Mode.IsAstroClockMode() || Mode.Is24HourMode())
                    {
                        baseLedBrightness = oltr.LedBrightness;
                    }
                    timeTurnOnTime = oltr.TurnOnTime;
                    timeTurnOffTime = oltr.TurnOffTime;
                    return;
                }

                if (cmd is GetLedOpModeEnvBrightnessResponse oler)
                {
                    if (Mode.IsBrightnessMode())
                    {
                        baseLedBrightness = oler.LedBrightness;
                    }
                    envBrightnessOn = oler.TurnOnEnvBrightnessThreshold;
                    envBrightnessOff = oler.TurnOffEnvBrightnessThreshold;
                    // The timeout is replaced only when the response includes one, so older
                    // responses keep the current value.
                    if (oler.SynchronizationTimeout != null)
                        envBrightnessSyncTimeout = oler.SynchronizationTimeout.Value;
                    return;
                }

                if (cmd is GetLedOpModeDimTimeResponse oltmr)
                {
                    dimLedBrightness = oltmr.LedBrightness;
                    dimTurnOnTime = oltmr.TurnOnTime;
                    dimTurnOffTime = oltmr.TurnOffTime;
                    return;
                }

                if (cmd is GetLedOpModeMotionTimeResponse oltmotr)
                {
                    motionEnabled = oltmotr.Enabled;
                    disableLocalMotionDetector = oltmotr.DisableLocalSensor;
                    motionDisableDebouncing = oltmotr.DisableDebouncing;
                    motionInterpreteSteadyLowSignalAsObject = oltmotr.MotionWhileLowSignal;
                    motionLedBrightness = oltmotr.LedBrightness;
                    motionHoldTime = oltmotr.HoldTime;
                    motionTurnOnTime = oltmotr.TurnOnTime;
                    motionTurnOffTime = oltmotr.TurnOffTime;
                    return;
                }

                if (cmd is GetLedOpModeDimTimeExtResponse olter)
                {
                    // The previous list is replaced, not merged.
                    ExtDimItems.Clear();
                    // Skipping invalid SOFTDIM items ("empty" states)
                    ExtDimItems.AddRange(olter.Items.Where(i => i.Days != 0));
                    return;
                }

                if (cmd is GetLedOpProfileModeResponse olpmr)
                {
                    // ProfileMode is assigned before the switch, so an unsupported value throws
                    // after it has already changed.
                    ProfileMode = olpmr.ProfileMode;
                    switch (olpmr.ProfileMode)
                    {
                        case OpModeProfileModes.DimItems:
                            ExtDimItems.Clear();
                            // Skipping invalid SOFTDIM items ("empty" states)
                            ExtDimItems.AddRange(olpmr.DimItems.Where(i => i.Days != 0));
                            break;

                        case OpModeProfileModes.VolumeControl:
                            MotionVolumeControl = olpmr.MotionVolumeControlConfig.Clone();
                            break;

                        case OpModeProfileModes.LightSwitchMode:
                            LightSwitchConfig = olpmr.LightSwitchConfig.Clone();
                            break;

                        default:
                            throw new NotSupportedException($"Unknown or not supported profile mode {olpmr.ProfileMode}!");
                    }

                    return;
                }
            }
            finally
            {
                rwLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Applies every non-null section of a config response in a fixed order. The mode sections
        /// come first, so the mode checks in the ambient and on/off sections see modes from the
        /// same response.
        /// </summary>
        public void SetParamsFromCommand(GetConfigParamsResponse cmd)
        {
            rwLock.EnterWriteLock();
            try
            {
                if (cmd.OperationMode != null)
                {
                    Mode = cmd.OperationMode.Value;
                }

                // A four-entry mode array overrides a single OperationMode in the same response.
                // Arrays of any other length are ignored.
                if (cmd.FourChannelOperationMode != null && cmd.FourChannelOperationMode.Length == 4)
                {
                    Mode = cmd.FourChannelOperationMode.First();

                    if (XtraChannels == null)
                    {
                        XtraChannels = new ExtraChannelAdditions();
                    }

                    XtraChannels.Mode = new[]
                        {
                            cmd.FourChannelOperationMode[1],
                            cmd.FourChannelOperationMode[2],
                            cmd.FourChannelOperationMode[3]
                        };
                }

                if (cmd.ProfileMode != null)
                {
                    ProfileMode = cmd.ProfileMode.Value;
                }

                // A four-entry profile array overrides the single ProfileMode in the same
                // response.
                if (cmd.FourChannelProfileMode?.Length == 4)
                {
                    ProfileMode = cmd.FourChannelProfileMode.First();

                    if (XtraChannels == null)
                    {
                        XtraChannels = new ExtraChannelAdditions();
                    }

                    XtraChannels.ProfileMode = new[]
                            {
                                cmd.FourChannelProfileMode[1],
                                cmd.FourChannelProfileMode[2],
                                cmd.FourChannelProfileMode[3]
                            };
                }

                if (cmd.OpModeAmbient != null)
                {
                    // The base brightness is taken only for the five brightness-related modes.
                    if (Mode == OperationModes.Brightness ||
                        Mode == OperationModes.TimeAndBrightness ||
                        Mode == OperationModes.BrightnessTunnelMode ||
                        Mode == OperationModes.BrightnessFallBackAstroClock ||
                        Mode == OperationModes.BrightnessFallBackAstroClockTunnelMode)
                    {
                        BaseLedBrightness = cmd.OpModeAmbient.Brightness.First();
                    }
                    // Each extra channel's brightness is taken only when that channel's own mode
                    // is brightness-related. Brightness[i + 1] skips the base slot, so extra
                    // channel 0 reads slot 1.
                    if (cmd.OpModeAmbient.Brightness.Length == 4)
                    {
                        if (XtraChannels == null)
                        {
                            XtraChannels = new ExtraChannelAdditions();
                        }

                        foreach (int i in Enumerable.Range(0, XtraChannels.Mode.Length))
                        {
                            if (XtraChannels.Mode[i] == OperationModes.Brightness ||
                            XtraChannels.Mode[i] == OperationModes.TimeAndBrightness ||
                            XtraChannels.Mode[i] == OperationModes.BrightnessTunnelMode ||
                            XtraChannels.Mode[i] == OperationModes.BrightnessFallBackAstroClock ||
                            XtraChannels.Mode[i] == OperationModes.BrightnessFallBackAstroClockTunnelMode)
                            {
                                XtraChannels.BaseLedBrightness[i] = cmd.OpModeAmbient.Brightness[i + 1];
                            }
                        }
                    }

                    EnvBrightnessOn = cmd.OpModeAmbient.TurnOnThresholds.First();
                    EnvBrightnessOff = cmd.OpModeAmbient.TurnOffThresholds.First();

                    // Extra thresholds are copied only when both arrays have four entries, and
                    // they are copied regardless of mode.
                    if (cmd.OpModeAmbient.TurnOnThresholds.Length == 4 && cmd.OpModeAmbient.TurnOffThresholds.Length == 4)
                    {
                        if (XtraChannels == null)
                        {
                            XtraChannels = new ExtraChannelAdditions();
                        }

                        for (int i = 0; i < 3; i++)
                        {
                            XtraChannels.EnvBrightnessOn[i] = cmd.OpModeAmbient.TurnOnThresholds[i + 1];
                            XtraChannels.EnvBrightnessOff[i] = cmd.OpModeAmbient.TurnOffThresholds[i + 1];
                        }
                    }

                    if (cmd.OpModeAmbient.Timeout != null)
                    {
                        EnvBrightnessSyncTimeout = cmd.OpModeAmbient.Timeout.Value;
                    }
                }

                if (cmd.OpModeGlobalOnOff != null)
                {
                    // The on/off brightness applies to the time, astro and remaining wire modes
                    // listed here, a different set from the ambient section's list.
                    if (Mode == OperationModes.Time ||
                    Mode == OperationModes.TimeAndBrightness ||
                    Mode == OperationModes._24Hour ||
                    Mode == OperationModes.AstroClock ||
                    Mode == OperationModes.AstroClockTunnelMode ||
                    Mode == OperationModes.JaldetiaSmartWire ||
                    Mode == OperationModes.JaldetiaSmartWireInverse)
                    {
                        BaseLedBrightness = cmd.OpModeGlobalOnOff.Brightness.First();
                    }

                    if (cmd.OpModeGlobalOnOff.Brightness.Length == 4)
                    {
                        if (XtraChannels == null)
                        {
                            XtraChannels = new ExtraChannelAdditions();
                        }

                        foreach (int i in Enumerable.Range(0, XtraChannels.Mode.Length))
                        {
                            if (XtraChannels.Mode[i] == OperationModes.Time ||
                            XtraChannels.Mode[i] == OperationModes.TimeAndBrightness ||
                            XtraChannels.Mode[i] == OperationModes._24Hour ||
                            XtraChannels.Mode[i] == OperationModes.AstroClock ||
                            XtraChannels.Mode[i] == OperationModes.AstroClockTunnelMode ||
                            XtraChannels.Mode[i] == OperationModes.JaldetiaSmartWire ||
                            XtraChannels.Mode[i] == OperationModes.JaldetiaSmartWireInverse)
                            {
                                XtraChannels.BaseLedBrightness[i] = cmd.OpModeGlobalOnOff.Brightness[i + 1];
                            }
                        }
                    }

                    // The on/off window is stored whatever the mode.
                    TimeTurnOnTime = cmd.OpModeGlobalOnOff.TurnOnTime;
                    TimeTurnOffTime = cmd.OpModeGlobalOnOff.TurnOffTime;
                }

                if (cmd.OpModeProfileMode != null)
                {
                    ProfileMode = cmd.OpModeProfileMode.ProfileMode;
                    switch (cmd.OpModeProfileMode.ProfileMode)
                    {
                        case OpModeProfileModes.DimItems:
                            ExtDimItems.Clear();
                            // Skipping invalid SOFTDIM items ("empty" states)
                            ExtDimItems.AddRange(cmd.OpModeProfileMode.DimItems.Where(i => i.Days != 0));
                            break;

                        case OpModeProfileModes.VolumeControl:
                            MotionVolumeControl = cmd.OpModeProfileMode.MotionVolumeControlConfig.Clone();
                            break;

                        case OpModeProfileModes.LightSwitchMode:
                            LightSwitchConfig = cmd.OpModeProfileMode.LightSwitchConfig.Clone();
                            break;

                        default:
                            throw new NotSupportedException($"Unknown or not supported profile mode {cmd.OpModeProfileMode.ProfileMode}!");
                    }
                }

                // This section is processed after the profile-mode section, so its volume config
                // replaces one set there.
                if (cmd.OpModeVolumeProfile != null)
                {
                    MotionVolumeControl = cmd.OpModeVolumeProfile.Clone();
                }

                if (cmd.AstroClockOffsets != null)
                {
                    AstroClockSunriseOffset = cmd.AstroClockOffsets.Sunrise;
                    AstroClockSunsetOffset = cmd.AstroClockOffsets.Sunset;
                }

                if (cmd.AstroClockFallback != null)
                {
                    AstroClockFallbackSunriseOffset = cmd.AstroClockFallback.SunriseOffset;
                    AstroClockFallbackSunsetOffset = cmd.AstroClockFallback.SunsetOffset;
                    AstroClockFallbackSunriseTimeWindow = cmd.AstroClockFallback.SunriseTimeWindow;
                    AstroClockFallbackSunsetTimeWindow = cmd.AstroClockFallback.SunsetTimeWindow;
                }

                // If a response carries both motion sections, the single-channel one is applied
                // last and wins for the shared fields.
                if (cmd.FourChannelMotionSensorConfiguration != null)
                {
                    motionEnabled = cmd.FourChannelMotionSensorConfiguration.Enabled;
                    disableLocalMotionDetector = cmd.FourChannelMotionSensorConfiguration.DisableLocalSensor;
                    motionDisableDebouncing = cmd.FourChannelMotionSensorConfiguration.DisableDebouncing;
                    motionInterpreteSteadyLowSignalAsObject = cmd.FourChannelMotionSensorConfiguration.MotionWhileLowSignal;
                    motionHoldTime = cmd.FourChannelMotionSensorConfiguration.HoldTime;

                    MotionLedBrightness = cmd.FourChannelMotionSensorConfiguration.LedBrightness.First();

                    if (XtraChannels == null)
                    {
                        XtraChannels = new ExtraChannelAdditions();
                    }

                    XtraChannels.MotionLedBrightness = cmd.FourChannelMotionSensorConfiguration.LedBrightness.Skip(1).ToArray();

                    motionTurnOnTime = cmd.FourChannelMotionSensorConfiguration.TurnOnTime;
                    motionTurnOffTime = cmd.FourChannelMotionSensorConfiguration.TurnOffTime;
                }

                if (cmd.MotionSensorConfiguration != null)
                {
                    motionEnabled = cmd.MotionSensorConfiguration.Enabled;
                    disableLocalMotionDetector = cmd.MotionSensorConfiguration.DisableLocalSensor;
                    motionDisableDebouncing = cmd.MotionSensorConfiguration.DisableDebouncing;
                    motionInterpreteSteadyLowSignalAsObject = cmd.MotionSensorConfiguration.MotionWhileLowSignal;
                    motionHoldTime = cmd.MotionSensorConfiguration.HoldTime;

                    motionLedBrightness = cmd.MotionSensorConfiguration.LedBrightness;

                    motionTurnOnTime = cmd.MotionSensorConfiguration.TurnOnTime;
                    motionTurnOffTime = cmd.MotionSensorConfiguration.TurnOffTime;
                }

                // Each received part is copied into WorkingDimProfile and recorded in its
                // RececivedCommands.
                if (cmd.FourChannelDimmProfile != null)
                {
                    if (cmd.FourChannelDimmProfile.RececivedCommands.Contains(SpecificConfigSubCommands.OpModeDimProfileAdvanced1))
                    {
                        int length = cmd.FourChannelDimmProfile.Channel0_Part1.Length;
                        WorkingDimProfile.Channel0_Part1 = new BrightnessItem[length];
                        Array.Copy(cmd.FourChannelDimmProfile.Channel0_Part1, WorkingDimProfile.Channel0_Part1, length);
                        WorkingDimProfile.RececivedCommands.Add(SpecificConfigSubCommands.OpModeDimProfileAdvanced1);
                    }
                    if (cmd.FourChannelDimmProfile.RececivedCommands.Contains(SpecificConfigSubCommands.OpModeDimProfileAdvanced2))
                    {
                        int length = cmd.FourChannelDimmProfile.Channel0_Part2.Length;
                        WorkingDimProfile.Channel0_Part2 = new BrightnessItem[length];
                        Array.Copy(cmd.FourChannelDimmProfile.Channel0_Part2, WorkingDimProfile.Channel0_Part2, length);
                        WorkingDimProfile.RececivedCommands.Add(SpecificConfigSubCommands.OpModeDimProfileAdvanced2);
                    }

                    if (cmd.FourChannelDimmProfile.RececivedCommands.Contains(SpecificConfigSubCommands.OpModeDimProfileAdvancedChannel1))
                    {
                        int length = cmd.FourChannelDimmProfile.Channel1.Length;
                        WorkingDimProfile.Channel1 = new AdditionalBrightnessItem[length];
                        Array.Copy(cmd.FourChannelDimmProfile.Channel1, WorkingDimProfile.Channel1, length);
                        WorkingDimProfile.RececivedCommands.Add(SpecificConfigSubCommands.OpModeDimProfileAdvancedChannel1);
                    }
                    if (cmd.FourChannelDimmProfile.RececivedCommands.Contains(SpecificConfigSubCommands.OpModeDimProfileAdvancedChannel2))
                    {
                        int length = cmd.FourChannelDimmProfile.Channel2.Length;
                        WorkingDimProfile.Channel2 = new AdditionalBrightnessItem[length];
                        Array.Copy(cmd.FourChannelDimmProfile.Channel2, WorkingDimProfile.Channel2, length);
                        WorkingDimProfile.RececivedCommands.Add(SpecificConfigSubCommands.OpModeDimProfileAdvancedChannel2);
                    }
                    if (cmd.FourChannelDimmProfile.RececivedCommands.Contains(SpecificConfigSubCommands.OpModeDimProfileAdvancedChannel3))
                    {
                        int length = cmd.FourChannelDimmProfile.Channel3.Length;
                        WorkingDimProfile.Channel3 = new AdditionalBrightnessItem[length];
                        Array.Copy(cmd.FourChannelDimmProfile.Channel3, WorkingDimProfile.Channel3, length);
                        WorkingDimProfile.RececivedCommands.Add(SpecificConfigSubCommands.OpModeDimProfileAdvancedChannel3);
                    }

                    // This holds whenever the current response carried any dim part, so the lists
                    // are rebuilt after every part, using arrays kept from earlier parts.
                    if (WorkingDimProfile.RececivedCommands.Contains(SpecificConfigSubCommands.OpModeDimProfileAdvanced1) ||
                        WorkingDimProfile.RececivedCommands.Contains(SpecificConfigSubCommands.OpModeDimProfileAdvanced2) ||
                        WorkingDimProfile.RececivedCommands.Contains(SpecificConfigSubCommands.OpModeDimProfileAdvancedChannel1) ||
                        WorkingDimProfile.RececivedCommands.Contains(SpecificConfigSubCommands.OpModeDimProfileAdvancedChannel2) ||
                        WorkingDimProfile.RececivedCommands.Contains(SpecificConfigSubCommands.OpModeDimProfileAdvancedChannel3))
                    {
                        // Entries that are null or have Days 0 are skipped. Each kept base item
                        // gets exactly one extra-channel entry, so both lists stay aligned by
                        // index for GetUpdateCommands. When extra data is missing, a default
                        // ExtraChannelDimItem is added.
                        List<CombinedBrightnessItem> list = WorkingDimProfile.CombinedList;
                        ExtDimItems.Clear();
                        if (XtraChannels == null)
                        {
                            XtraChannels = new ExtraChannelAdditions();
                        }

                        XtraChannels.DimItems.Clear();
                        foreach (var item in list)
                        {
                            if (item.Channel0AndTime != null && item.Channel0AndTime.Days != 0)
                            {
                                ExtDimItems.Add(new LedOpModeDimItem()
                                {
                                    LedBrightness = item.Channel0AndTime.Brightness,
                                    MotionLedBrightness = item.Channel0AndTime.MotionBrightness,
                                    TurnOnTime = item.Channel0AndTime.TurnOnTime,
                                    TurnOffTime = item.Channel0AndTime.TurnOffTime,
                                    Days = item.Channel0AndTime.Days,
                                    DisableMotionDetection = !item.Channel0AndTime.MotionBrightnessEnabled
                                });
                                if (item.Channel1 != null && item.Channel2 != null && item.Channel3 != null)
                                {
                                    XtraChannels.DimItems.Add(new ExtraChannelDimItem()
                                    {
                                        AddLedBrightness = new[] { item.Channel1.Brightness, item.Channel2.Brightness, item.Channel3.Brightness },
                                        AddMotionLedBrightness = new[] { item.Channel1.MotionBrightness, item.Channel2.MotionBrightness, item.Channel3.MotionBrightness }
                                    });
                                }
                                else
                                {
                                    XtraChannels.DimItems.Add(new ExtraChannelDimItem());
                                }
                            }
                        }

                        // Only the markers are cleared; the stored arrays remain for combining
                        // with later parts.
                        WorkingDimProfile.RececivedCommands.Clear();
                    }
                }

                if (cmd.ChannelDescription != null)
                {
                    if (XtraChannels == null)
                    {
                        XtraChannels = new ExtraChannelAdditions();
                    }

                    // The first description belongs to the base channel, and the rest go to
                    // XtraChannels.
                    ChannelDescription = cmd.ChannelDescription.First();
                    XtraChannels.ChannelDescription = cmd.ChannelDescription.Skip(1).ToArray();
                }

                if (cmd.CustomColors != null)
                {
                    CustomColors = cmd.CustomColors.Clone();
                }

                // Entries are merged by key: keys absent from the response keep their old values.
                // Received values are stored without Clone.
                if (cmd.ChannelColors != null)
                {
                    if (ChannelColors == null)
                    {
                        ChannelColors = new Dictionary<int, ChannelColorConfig>();
                    }

                    foreach (KeyValuePair<int, ChannelColorConfig> item in cmd.ChannelColors)
                    {
                        ChannelColors[item.Key] = item.Value;
                    }
                }

                if (cmd.CalendarConfig != null)
                {
                    if (CalendarConfig == null)
                    {
                        CalendarConfig = new CalendarConfig();
                    }

                    if (cmd.CalendarConfig.Calendars.Any())
                    {
                        // OpCalendar1 replaces the list. OpCalendar2 keeps the first 12 stored
                        // calendars and appends the new ones, so after a part-one list of 12, a
                        // part two with 3 calendars gives 15.
                        if (cmd.ReceivedCommands.Contains(SpecificConfigSubCommands.OpCalendar1))
                        {
                            CalendarConfig.Calendars = cmd.CalendarConfig.Calendars;
                        }
                        else if (cmd.ReceivedCommands.Contains(SpecificConfigSubCommands.OpCalendar2))
                        {
                            CalendarConfig.Calendars = CalendarConfig.Calendars.Take(12).Concat(cmd.CalendarConfig.Calendars).ToList();
                        }
                    }

                    // Assignments are replaced only when the response holds at least one.
                    if (cmd.CalendarConfig.Assignments.Any())
                    {
                        CalendarConfig.Assignments = cmd.CalendarConfig.Assignments;
                    }
                }
            }
            finally
            {
                rwLock.ExitWriteLock();
            }
        }

        #endregion Set

        #region Clone

        /// <summary>
        /// The clone gets its own lock and its own WorkingDimProfile from the field initializers.
        /// Scalar and time fields are copied by assignment. Dim items, extra channels, volume,
        /// light-switch, color and calendar objects are cloned. ChannelDescription and the callback
        /// are copied as references. No lock is taken while reading this object.
        /// </summary>
        public LedOperationMode Clone()
        {
            LedOperationMode clone = new LedOperationMode
            {
                mode = mode,

                // Profile
                ProfileMode = ProfileMode,

                // Manual
                baseLedBrightness = baseLedBrightness,

                // Brightness
                envBrightnessOn = envBrightnessOn,
                envBrightnessOff = envBrightnessOff,
                envBrightnessSyncTimeout = envBrightnessSyncTimeout,

                // Time
                timeTurnOnTime = timeTurnOnTime,
                timeTurnOffTime = timeTurnOffTime,

                // Dim
                dimLedBrightness = dimLedBrightness,
                dimTurnOnTime = dimTurnOnTime,
                dimTurnOffTime = dimTurnOffTime,

                // Motion
                motionEnabled = motionEnabled,
                disableLocalMotionDetector = disableLocalMotionDetector,
                motionDisableDebouncing = motionDisableDebouncing,
                motionInterpreteSteadyLowSignalAsObject = motionInterpreteSteadyLowSignalAsObject,
                motionLedBrightness = motionLedBrightness,
                motionHoldTime = motionHoldTime,
                motionTurnOnTime = motionTurnOnTime,
                motionTurnOffTime = motionTurnOffTime,
            };

            // Dim
            foreach (LedOpModeDimItem item in ExtDimItems)
            {
                // Each dim item is cloned, so editing the copy's items leaves this object's list
                // unchanged.
                clone.ExtDimItems.Add(item.Clone());
            }

            // Profile
            clone.MotionVolumeControl = MotionVolumeControl?.Clone();
            clone.LightSwitchConfig = LightSwitchConfig?.Clone();

            // AstroClock
            clone.astroClockSunriseOffset = astroClockSunriseOffset;
            clone.astroClockSunsetOffset = astroClockSunsetOffset;
            clone.AstroClockFallbackSunriseOffset = AstroClockFallbackSunriseOffset;
            clone.AstroClockFallbackSunsetOffset = AstroClockFallbackSunsetOffset;
            clone.AstroClockFallbackSunriseTimeWindow = AstroClockFallbackSunriseTimeWindow;
            clone.AstroClockFallbackSunsetTimeWindow = AstroClockFallbackSunsetTimeWindow;

            // Both instances share the same callback target.
            clone.OnRequestAstroClockTimes = OnRequestAstroClockTimes;

            // 4 channels
            clone.XtraChannels = XtraChannels?.Clone();

            clone.ChannelDescription = ChannelDescription;
            // This builds a new dictionary with cloned values, and null values stay null.
            clone.ChannelColors = ChannelColors?.ToDictionary(pair => pair.Key, pair => pair.Value?.Clone());

            clone.CustomColors = CustomColors?.Clone();
            clone.CalendarConfig = CalendarConfig?.Clone();

            return clone;
        }

        #endregion Clone

        #endregion Properties
    }
}
