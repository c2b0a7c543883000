/*
 * Light-switch command pairs in groups 10 and 2. The simple ones carry a single mode byte, a
 * brightness config of a ushort plus one byte, or raw byte arrays passed through unchanged. The
 * Set requests derive from the matching Get responses, so both directions share one payload
 * layout. Most of the logic is in ReadPersistentLightSwitchConfigurationResponse. It encodes a
 * LightSwitchSetting as a size-prefixed record whose length is set by the furthest optional block
 * present, and decodes it block by block from that size. Level bytes are encoded according to
 * LsConfig.Mode, so Mode must be known before any level is written or read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using BridaLio.Utils;

namespace BridaLio.TeltaDor.Commands
{
    [Command(CommandTypes.Request, 10, 1, typeof (GetAPLightSwitchModeResponse), "GetAPLightSwitchMode")]
    public class GetAPLightSwitchModeRequest : Command
    {
    }

    [Command(CommandTypes.Response, 10, 1, typeof (GetAPLightSwitchModeRequest), "GetAPLightSwitchMode")]
    public class GetAPLightSwitchModeResponse : Command
    {
        /// <summary>
        /// Sent as its raw byte value, so a byte that matches no named enum member still
        /// round-trips as a number.
        /// </summary>
        public APLightSwitchModes Mode;

        public override byte[] GetData()
        {
            return new[] {(byte)Mode};
        }

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSizeMin(data, 1);

            // Only the first byte is used; any further bytes are ignored.
            Mode = (APLightSwitchModes)data[0];
        }
    }

    /// <summary>
    /// Inherits GetData and DeserializeData from the Get response, so the set payload is the same
    /// single mode byte.
    /// </summary>
    [Command(CommandTypes.Request, 10, 129, typeof (SetAPLightSwitchModeResponse), "SetAPLightSwitchMode", true)]
    public class SetAPLightSwitchModeRequest : GetAPLightSwitchModeResponse
    {
    }

    [Command(CommandTypes.Response, 10, 129, typeof (SetAPLightSwitchModeRequest), "SetAPLightSwitchMode")]
    public class SetAPLightSwitchModeResponse : Command
    {
    }

    [Command(CommandTypes.Request, 10, 2, typeof (GetAPConstantBrightnessConfigResponse), "GetAPConstantBrightnessConfig")]
    public class GetAPConstantBrightnessConfigRequest : Command
    {
    }

    [Command(CommandTypes.Response, 10, 2, typeof (GetAPConstantBrightnessConfigRequest), "GetAPConstantBrightnessConfig")]
    public class GetAPConstantBrightnessConfigResponse : Command
    {
        public ushort TargetBrightnessLux;
        public byte ControlParam;

        public override byte[] GetData()
        {
            // Layout: bytes 0 and 1 hold TargetBrightnessLux as converted by BitConverterLE, and
            // byte 2 holds ControlParam.
            var bytes = new byte[3];
            BitConverterLE.GetBytes(TargetBrightnessLux).CopyTo(bytes, 0);
            bytes[2] = ControlParam;
            return bytes;
        }

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSizeMin(data, 3);

            TargetBrightnessLux = BitConverterLE.ToUInt16(data, 0);
            ControlParam = data[2];
        }
    }
    
    /// <summary>
    /// Reuses the Get response layout, so the set payload is the same three bytes.
    /// </summary>
    [Command(CommandTypes.Request, 10, 130, typeof (SetAPConstantBrightnessConfigResponse), "SetAPConstantBrightnessConfig", true)]
    public class SetAPConstantBrightnessConfigRequest : GetAPConstantBrightnessConfigResponse
    {
    }

    [Command(CommandTypes.Response, 10, 130, typeof (SetAPConstantBrightnessConfigRequest), "SetAPConstantBrightnessConfig")]
    public class SetAPConstantBrightnessConfigResponse : Command
    {
    }

    [Command(CommandTypes.Request, 2, 15, typeof (ReadLightSwitchStatusResponse), "ReadLightSwitchStatus")]
    public class ReadLightSwitchStatusRequest : Command
    {
    }

    [Command(CommandTypes.Response, 2, 15, typeof (ReadLightSwitchStatusRequest), "ReadLightSwitchStatus")]
    public class ReadLightSwitchStatusResponse : Command
    {
        /// <summary>
        /// The bytes are kept uninterpreted, exactly as received.
        /// </summary>
        public byte[] Reply { get; set; }

        public override byte[] GetData()
        {
            // Returns the stored array itself, not a copy.
            return Reply;
        }

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSizeMin(data, 1);
            // Copies the input, so later changes to the caller's buffer do not alter Reply.
            Reply = new byte[data.Length];
            if (Reply.Length > 0)
                Array.Copy(data, 0, Reply, 0, Reply.Length);
        }
    }
    
    [Command(CommandTypes.Request, 2, 17, typeof (ReadPersistentLightSwitchConfigurationResponse), "ReadPersistentLightSwitchConfiguration")]
    public class ReadPersistentLightSwitchConfigurationRequest : Command
    {
    }

    [Command(CommandTypes.Response, 2, 17, typeof (ReadPersistentLightSwitchConfigurationRequest), "ReadPersistentLightSwitchConfiguration")]
    public class ReadPersistentLightSwitchConfigurationResponse : Command
    {
        /// <summary>
        /// When this is null, GetData sends an empty payload.
        /// </summary>
        public LightSwitchSetting LsConfig { get; set; }

        public override byte[] GetData()
        {
            if (LsConfig == null)
                return new byte[0];

            var compiled = new MemoryStream(100);
            var writer = new BinaryWriter(compiled);

            // Each flag below records whether an optional block carries real content; together
            // they decide the record size and which blocks get real bytes instead of zero padding.
            bool hasRequestMainModeSetting   = ((byte)LsConfig.Mode != 0);
            bool hasDateSetting              = (LsConfig.DateConfig != null && !LsConfig.DateConfig.IsUnset);
            bool hasTimeSetting              = (LsConfig.TimeConfig != null && !LsConfig.TimeConfig.IsUnset);
            // A timer from 12:00 to 11:59 is treated as fully repeating and needs no timer block,
            // unless a weekday restriction forces one.
            bool hasTimeFullyRepeatingSetting= (hasTimeSetting && LsConfig.TimeConfig.SerializationStart == "12:00" && 
                                                                  LsConfig.TimeConfig.SerializationEnd   == "11:59");
            // Any weekday mask other than Everyday forces the timer block, even for a fully
            // repeating time window.
            bool hasTimeWeekDaysSetting      = (hasTimeSetting && LsConfig.TimeConfig.WeekDays != WeekDays.Everyday);
            var fndAlt1 = LsConfig.ModeConfigGetIndex(LightSwitchSetting.ModeSettings.Identities.Alt1);
            // An alternate level counts as set only if its entry exists and has a Brightness or a
            // Factor; Ignore alone does not count.
            bool hasModeAlt1Setting          = fndAlt1.HasValue && (LsConfig.ModeConfig[fndAlt1.Value].Brightness.HasValue || LsConfig.ModeConfig[fndAlt1.Value].Factor.HasValue);
            var fndAlt2 = LsConfig.ModeConfigGetIndex(LightSwitchSetting.ModeSettings.Identities.Alt2);
            bool hasModeAlt2Setting          = fndAlt2.HasValue && (LsConfig.ModeConfig[fndAlt2.Value].Brightness.HasValue || LsConfig.ModeConfig[fndAlt2.Value].Factor.HasValue);
            var fndAlt3 = LsConfig.ModeConfigGetIndex(LightSwitchSetting.ModeSettings.Identities.Alt3);
            bool hasModeAlt3Setting          = fndAlt3.HasValue && (LsConfig.ModeConfig[fndAlt3.Value].Brightness.HasValue || LsConfig.ModeConfig[fndAlt3.Value].Factor.HasValue);
            // The size counts the bytes after the size byte: 1 for the flag/mode byte, 2 through
            // the main level, 7 through the five timer bytes, 12 through the five date bytes, and
            // 15 through the three alternate levels.
            byte lsSerializationSize         = 1;

            // Only the furthest block present matters. Any alternate level gives 15. A date alone
            // gives 12, which is then sent as flag byte, zero main byte, five zero timer bytes and
            // the five date bytes.
            if (hasModeAlt1Setting || hasModeAlt2Setting || hasModeAlt3Setting)
                lsSerializationSize += 14;
            else if (hasDateSetting)
                lsSerializationSize += 11;
            else if ((hasTimeSetting && !hasTimeFullyRepeatingSetting) || hasTimeWeekDaysSetting)
                lsSerializationSize += 6;
            else if (hasRequestMainModeSetting)
                lsSerializationSize += 1;

            // DeserializeData checks the payload length against this value plus one, so the bytes
            // written below must add up to exactly this count.
            writer.Write(lsSerializationSize);

            // The low bits carry the mode, 0x40 marks a scheduled setting and 0x80 a permanent
            // one. DeserializeData reads back only the low six bits and 0x80, and a null
            // IsPermanent is written as a clear bit, which decodes as false.
            byte value = (byte)LsConfig.Mode;
            if (LsConfig.IsScheduled)
                value |= 0x40;
            if (LsConfig.IsPermanent.HasValue)
            {
                if (LsConfig.IsPermanent.Value)
                    value |= 0x80;
            }
            writer.Write(value);

            // The main level byte is written whenever the mode is nonzero; otherwise a zero keeps
            // later blocks at fixed offsets when the size reaches them.
            if (hasRequestMainModeSetting)
                writer.Write(AssembleModeSettings(LightSwitchSetting.ModeSettings.Identities.Main));
            else if (lsSerializationSize >= 2) // Main setting not available but still delivered
                writer.Write((byte)0);

            // Timer block: start hour, start minute, end hour, end minute and the weekday mask.
            // For example, 22:30 to 06:00 is sent as 22, 30, 6, 0, then the mask.
            if ((hasTimeSetting && !hasTimeFullyRepeatingSetting) || hasTimeWeekDaysSetting)
            {
                writer.Write((byte)LsConfig.TimeConfig.Start.Hours);
                writer.Write((byte)LsConfig.TimeConfig.Start.Minutes);
                writer.Write((byte)LsConfig.TimeConfig.End.Hours);
                writer.Write((byte)LsConfig.TimeConfig.End.Minutes);
                writer.Write((byte)LsConfig.TimeConfig.WeekDays);
            }
            else if (lsSerializationSize >= 7) // Timer setting not available but still delivered
                writer.Write(new byte[5]);

            // Date block: start day, start month, end day, end month and a year byte. The start
            // year is never sent, and DeserializeData rebuilds it as 2000.
            if (hasDateSetting)
            {
                writer.Write((byte)LsConfig.DateConfig.Start.Day);
                writer.Write((byte)LsConfig.DateConfig.Start.Month);
                writer.Write((byte)LsConfig.DateConfig.End.Day);
                writer.Write((byte)LsConfig.DateConfig.End.Month);

                // Only the two-digit end year is sent, e.g. 2031 gives 31; a repeating window is
                // sent as year 99 with bit 7 set (0xE3), which the reader takes as 2099.
                byte dateLastByte = (byte)(LsConfig.DateConfig.End.Year % 100);
                if (LsConfig.DateConfig.Repeat)
                    dateLastByte = 99 | 0x80;
                writer.Write(dateLastByte);
            }
            else if (lsSerializationSize >= 12) // Date setting not available but still delivered
                writer.Write(new byte[5]);

            // The alternate levels fill fixed slots in order Alt1, Alt2, Alt3. Because any one of
            // them raises the size to 15, all three slots are then written, with zero standing in
            // for each missing level.
            if (hasModeAlt1Setting)
                writer.Write(AssembleModeSettings(LightSwitchSetting.ModeSettings.Identities.Alt1));
            else if (lsSerializationSize >= 13)
                writer.Write((byte)0);

            if (hasModeAlt2Setting)
                writer.Write(AssembleModeSettings(LightSwitchSetting.ModeSettings.Identities.Alt2));
            else if (lsSerializationSize >= 14)
                writer.Write((byte)0);

            if (hasModeAlt3Setting)
                writer.Write(AssembleModeSettings(LightSwitchSetting.ModeSettings.Identities.Alt3));
            else if (lsSerializationSize >= 15)
                writer.Write((byte)0);

            return compiled.ToArray();
        }

        protected override void DeserializeData(byte[] data)
        {
            // At least the size byte and the flag/mode byte must be present.
            AssertDataSizeMin(data, 2);

            LsConfig = new LightSwitchSetting();

            var reader = new BinaryReader(new MemoryStream(data, false));
            byte size = reader.ReadByte();
            // Rejects payloads whose length disagrees with the declared size, so the reads below,
            // which are gated on that size, stay inside the data.
            AssertDataSize(data, size + 1);
            byte value = reader.ReadByte();
            // Masking with 0x3f drops the scheduled and permanent bits from the mode value.
            LsConfig.Mode = (APLightSwitchOnlyModes)(value & 0x3f);
            LsConfig.IsPermanent = ((value & 0x80) > 0);

            // The size thresholds here mirror the encoder: 2 for the main level, 7 for the timer,
            // 12 for the date, and 13 to 15 for the alternate levels. For example, a size of 7
            // yields the main level and the timer, with no date and no alternate levels.
            if (size >= 2)
            {
                // The decoded level replaces the ModeConfig entry that ModeConfigGetIndex finds
                // for Main.
                var fnd = LsConfig.ModeConfigGetIndex(LightSwitchSetting.ModeSettings.Identities.Main);
                if (fnd.HasValue)
                    LsConfig.ModeConfig[fnd.Value] = DisassembleModeSettings(reader.ReadByte(), LightSwitchSetting.ModeSettings.Identities.Main).Clone();
            }
            if (size >= 7)
            {
                // The timer and date blocks are always consumed, so later alternate levels are
                // read from their own positions.
                var timer = reader.ReadBytes(5);
                // An all-zero block matches the encoder's padding and leaves TimeConfig unset.
                // Bytes 22, 30, 6, 0, w give a window from 22:30 to 06:00 with weekday mask w.
                if (timer.Any(x => x != 0))
                    LsConfig.TimeConfig = new LightSwitchSetting.TimeSettings()
                    {
                        Start = new TimeSpan(timer[0], timer[1], 0),
                        End = new TimeSpan(timer[2], timer[3], 0),
                        WeekDays = (WeekDays)timer[4]
                    };
            }
            if (size >= 12)
            {
                byte startDay   = reader.ReadByte();
                byte startMonth = reader.ReadByte();
                byte endDay     = reader.ReadByte();
                byte endMonth   = reader.ReadByte();
                byte lastByte   = reader.ReadByte();

                // A zero in any day or month byte matches the encoder's padding and means no date
                // is set.
                if (startDay != 0 && startMonth != 0 && endDay != 0 && endMonth != 0)
                {
                    LsConfig.DateConfig = new LightSwitchSetting.DateSettings();
                    // The two-digit year is raised by 100 until it is no earlier than the current
                    // year, so a stored 99 passes through 199, 299 and so on up to 2099.
                    int endYear = (lastByte & 0x7f);
                    while (endYear < DateTime.Now.Year)
                        endYear += 100;
                    // Repeat is inferred from the year 2099; bit 7 is masked off above.
                    LsConfig.DateConfig.Repeat = (endYear == 2099);
                    // The start year is fixed at 2000 because the record carries none. A day or
                    // month byte outside the calendar makes the DateTime constructor throw
                    // ArgumentOutOfRangeException.
                    LsConfig.DateConfig.Start  = new DateTime(2000, startMonth, startDay);
                    LsConfig.DateConfig.End    = new DateTime(endYear, endMonth, endDay);
                }
            }
            if (size >= 13)
            {
                var fnd = LsConfig.ModeConfigGetIndex(LightSwitchSetting.ModeSettings.Identities.Alt1);
                if (fnd.HasValue)
                    LsConfig.ModeConfig[fnd.Value] = DisassembleModeSettings(reader.ReadByte(), LightSwitchSetting.ModeSettings.Identities.Alt1).Clone();
            }
            if (size >= 14)
            {
                var fnd = LsConfig.ModeConfigGetIndex(LightSwitchSetting.ModeSettings.Identities.Alt2);
                if (fnd.HasValue)
                    LsConfig.ModeConfig[fnd.Value] = DisassembleModeSettings(reader.ReadByte(), LightSwitchSetting.ModeSettings.Identities.Alt2).Clone();
            }
            if (size >= 15)
            {
                var fnd = LsConfig.ModeConfigGetIndex(LightSwitchSetting.ModeSettings.Identities.Alt3);
                if (fnd.HasValue)
                    LsConfig.ModeConfig[fnd.Value] = DisassembleModeSettings(reader.ReadByte(), LightSwitchSetting.ModeSettings.Identities.Alt3).Clone();
            }
        }

        /// <summary>
        /// A missing entry for the identity encodes as 0, the same value the encoder uses for
        /// padding.
        /// </summary>
        private byte AssembleModeSettings(LightSwitchSetting.ModeSettings.Identities id)
        {
            var fnd = LsConfig.ModeConfigGetIndex(id);
            if (fnd.HasValue)
                return AssembleModeSettings(LsConfig.ModeConfig[fnd.Value]);
            return 0;
        }

        /// <summary>
        /// The byte's meaning depends on LsConfig.Mode. Auto-like modes send a brightness, with
        /// 0x65 reserved for Ignore. Discharge modes send a factor in steps of 0.025, with 0x7f
        /// reserved for Ignore. All other modes send a plain brightness. A null setting encodes as
        /// 0.
        /// </summary>
        private byte AssembleModeSettings(LightSwitchSetting.ModeSettings settings)
        {
            byte data = 0;
            if (settings == null)                
                return data;
            switch (LsConfig.Mode)
            {
                case APLightSwitchOnlyModes.Auto:
                case APLightSwitchOnlyModes.AutoRandom:
                case APLightSwitchOnlyModes.Group:
                case APLightSwitchOnlyModes.AutoShuffle:
                    if (settings.Ignore.HasValue && settings.Ignore.Value)
                        data = 0x65; 
                    else if (settings.Brightness.HasValue)
                        data = settings.Brightness.Value;
                    break;
                case APLightSwitchOnlyModes.Discharge:
                case APLightSwitchOnlyModes.DischargeRandom:
                    if (settings.Ignore.HasValue && settings.Ignore.Value)
                        data = 0x7f; 
                    else if (settings.Factor.HasValue)
                        data = (byte)(settings.Factor.Value / 0.025f);
                    break;
                case APLightSwitchOnlyModes.Demo:
                case APLightSwitchOnlyModes.Sync:
                default:
                    if (settings.Brightness.HasValue)
                        data = settings.Brightness.Value;
                    break;
            }
            return data;
        }

        private LightSwitchSetting.ModeSettings DisassembleModeSettings(byte data, LightSwitchSetting.ModeSettings.Identities id)
        {
            // This mirrors AssembleModeSettings and is keyed on the mode already parsed from the
            // flag byte.
            var set = new LightSwitchSetting.ModeSettings(id);

            switch (LsConfig.Mode)
            {
                case APLightSwitchOnlyModes.Auto:
                case APLightSwitchOnlyModes.AutoRandom:
                case APLightSwitchOnlyModes.Group:
                case APLightSwitchOnlyModes.AutoShuffle:
                    // Brightness is set to the raw byte even when it is the ignore marker, so a
                    // 0x65 byte yields both Brightness 101 and Ignore true.
                    set.Brightness  = data;
                    set.Ignore      = (data == 0x65); 
                    break;
                case APLightSwitchOnlyModes.Discharge:
                case APLightSwitchOnlyModes.DischargeRandom:
                    // Each step is worth 0.025, so a byte of 40 decodes to a factor of about 1.0;
                    // the ignore marker 0x7f also sets Factor to its scaled value.
                    set.Factor        = data * 0.025f;
                    set.Ignore        = (data == 0x7f); 
                    break;
                case APLightSwitchOnlyModes.Demo:
                case APLightSwitchOnlyModes.Sync:
                case APLightSwitchOnlyModes.None:
                default:
                    set.Brightness    = data;
                    break;
            }
            return set;
        }
    }

    [Command(CommandTypes.Request, 2, 145, typeof (WritePersistentLightSwitchConfigurationResponse), "WritePersistentLightSwitchConfiguration")]
    public class WritePersistentLightSwitchConfigurationRequest : Command
    {
    }

    [Command(CommandTypes.Response, 2, 145, typeof (WritePersistentLightSwitchConfigurationRequest), "WritePersistentLightSwitchConfiguration")]
    public class WritePersistentLightSwitchConfigurationResponse : Command
    {
    }

    [Command(CommandTypes.Request, 2, 14, typeof (ReadLightSwitchBoxConfigurationResponse), "ReadLightSwitchBoxConfiguration")]
    public class ReadLightSwitchBoxConfigurationRequest : Command
    {
        public override byte[] GetData()
        {
            // The request payload is always the single byte 1.
            return new byte[] {1};
        }
    }

    [Command(CommandTypes.Response, 2, 14, typeof (ReadLightSwitchBoxConfigurationRequest), "ReadLightSwitchBoxConfiguration")]
    public class ReadLightSwitchBoxConfigurationResponse : Command
    {
        public byte[] Reply { get; set; }

        public override byte[] GetData()
        {
            return Reply;
        }

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSizeMin(data, 1);
            Reply = new byte[data.Length];
            if (Reply.Length > 0)
                Array.Copy(data, 0, Reply, 0, Reply.Length);
        }
    }

    /// <summary>
    /// The payload is passed through verbatim; GetData returns the stored Data array itself.
    /// </summary>
    [Command(CommandTypes.Request, 2, 142, typeof (WriteLightSwitchBoxConfigurationResponse), "WriteLightSwitchBoxConfiguration", true)]
    public class WriteLightSwitchBoxConfigurationRequest : Command
    {
        public byte[] Data { get; set; }

        public override byte[] GetData()
        {
            return Data;
        }

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSizeMin(data, 1);
            // Copies the input, so the request keeps its own array, independent of the caller's
            // buffer.
            Data = new byte[data.Length];
            if (Data.Length > 0)
                Array.Copy(data, 0, Data, 0, Data.Length);
        }
    }

    [Command(CommandTypes.Response, 2, 142, typeof (WriteLightSwitchBoxConfigurationRequest), "WriteLightSwitchBoxConfiguration")]
    public class WriteLightSwitchBoxConfigurationResponse : Command
    {
    }

}
