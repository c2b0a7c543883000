/*
 * Converts a light switch setting and message id to a binary frame and back. GetData writes a
 * 14-byte fixed part: the message id, 8 group bytes, a settings byte (mode in the low six bits,
 * bit 6 for scheduled, bit 7 for permanent), the main mode byte and the deactivation delay. It
 * then writes a flags byte and a length byte, the optional blocks those flags select, and a
 * trailing checksum. DeserializeData reads the same layout and accepts shorter frames at the 12,
 * 14 and 16 byte thresholds. The two mode-settings helpers choose between brightness and factor
 * encoding from LsConfig.Mode, so Mode must be set before either one runs.
 */
using BridaLio.Utils;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// Command SetManualOverrideSwitchMode
    /// </summary>
    [CommandAttribute(2, 140, "SetManualOverrideSwitchMode")]
    public class SetManualOverrideSwitchMode : Command
    {
        /// <summary>
        /// the light switch setting which is transmitted to the device
        /// </summary>
        public LightSwitchSetting LsConfig { get; set; }
        /// <summary>
        /// the message id which is transmitted to the device
        /// </summary>
        public ushort MessageId { get; set; }
        /// <summary>
        /// Serialize and return the data
        /// </summary>
        /// <returns>serialized command</returns>
        public override byte[] GetData()
        {
            // A missing configuration produces an empty payload instead of an exception.
            if (LsConfig == null)
            {
                return new byte[0];
            }

            // The capacity of 100 only sets the starting buffer size, because a MemoryStream grows
            // as it is written.
            MemoryStream memoryStream = new MemoryStream(100);
            BinaryWriter dataStream = new BinaryWriter(memoryStream);

            // if we decide to add additional data then we add it after "AutomaticDeactivationDelay"
            // and set additionalDataFlags and increase the length of additionalDataLength in case
            // the max datalength should exceed 255, then additionalDataFlags and additionalDataLength
            // need to be moved ort removed (example: additionalDataFlags is HasFlag).
            dataStream.Write(MessageId);
            // DeserializeData reads exactly 8 bytes back for the groups, so this array must be 8
            // bytes long or every later field shifts.
            dataStream.Write(LsConfig.Groups.GetRawBytesReversed());
            // The mode shares this byte with the scheduled and permanent bits, and DeserializeData
            // masks it with 0x3F, so mode values must fit in six bits.
            byte settings = (byte)LsConfig.Mode;
            if (LsConfig.IsScheduled)
            {
                settings |= 1 << 6; // set bit 6 - if scheduled
            }

            // A null IsPermanent is sent the same way as false.
            if (LsConfig.IsPermanent.HasValue && LsConfig.IsPermanent.Value)
            {
                settings |= 1 << 7; // set bit 7 - if permanent switch is on
            }

            dataStream.Write(settings);
            // The main byte is always written and is 0 when ModeConfig has no Main entry, so the
            // fixed part stays at 2+8+1+1+2 = 14 bytes.
            dataStream.Write(AssembleModeSettings(LightSwitchSetting.ModeSettings.Identities.Main));
            dataStream.Write(LsConfig.AutomaticDeactivationDelay);
            LightSwitchSetting.AdditionalDataFlags additionalDataFlags = LightSwitchSetting.AdditionalDataFlags.None;
            byte additionalDataLength = 0;
            int? additional1Index = LsConfig.ModeConfigGetIndex(LightSwitchSetting.ModeSettings.Identities.Alt1);
            int? additional2Index = LsConfig.ModeConfigGetIndex(LightSwitchSetting.ModeSettings.Identities.Alt2);
            int? additional3Index = LsConfig.ModeConfigGetIndex(LightSwitchSetting.ModeSettings.Identities.Alt3);
            // The alternative block is all or nothing: it is sent only if Alt1, Alt2 and Alt3 all
            // exist and each has a brightness or a factor. Otherwise none of the three bytes are
            // written.
            if (additional1Index.HasValue && (LsConfig.ModeConfig[additional1Index.Value].Brightness.HasValue || LsConfig.ModeConfig[additional1Index.Value].Factor.HasValue) &&
                additional2Index.HasValue && (LsConfig.ModeConfig[additional2Index.Value].Brightness.HasValue || LsConfig.ModeConfig[additional2Index.Value].Factor.HasValue) &&
                additional3Index.HasValue && (LsConfig.ModeConfig[additional3Index.Value].Brightness.HasValue || LsConfig.ModeConfig[additional3Index.Value].Factor.HasValue))
            {
                additionalDataFlags |= LightSwitchSetting.AdditionalDataFlags.BrightnessOrFactors;
                // One byte for each of the three alternative identities.
                additionalDataLength += 3;
            }

            if (LsConfig.TimeConfig != null)
            {
                additionalDataFlags |= LightSwitchSetting.AdditionalDataFlags.TimeAndWeekdays;
                // Five bytes: start hour and minute, end hour and minute, and the weekday byte.
                additionalDataLength += 5;
            }

            if (LsConfig.DateConfig != null)
            {
                additionalDataFlags |= LightSwitchSetting.AdditionalDataFlags.Date;
                // Five bytes: start day and month, end day and month, and the year byte.
                additionalDataLength += 5;
            }
            // The flags and length follow the 14 fixed bytes. For example, with a time and a date
            // set the length is 10, and the frame is 16+10+4 = 30 bytes with the checksum.
            dataStream.Write((byte)additionalDataFlags);
            dataStream.Write(additionalDataLength);
            if (additionalDataFlags.HasFlag(LightSwitchSetting.AdditionalDataFlags.BrightnessOrFactors))
            {
                dataStream.Write(AssembleModeSettings(LightSwitchSetting.ModeSettings.Identities.Alt1));
                dataStream.Write(AssembleModeSettings(LightSwitchSetting.ModeSettings.Identities.Alt2));
                dataStream.Write(AssembleModeSettings(LightSwitchSetting.ModeSettings.Identities.Alt3));
            }
            if (additionalDataFlags.HasFlag(LightSwitchSetting.AdditionalDataFlags.TimeAndWeekdays))
            {
                // Hours and minutes are narrowed to bytes, and the date is not written here, so
                // only the time of day within each TimeSpan is kept.
                dataStream.Write((byte)LsConfig.TimeConfig.Start.Hours);
                dataStream.Write((byte)LsConfig.TimeConfig.Start.Minutes);
                dataStream.Write((byte)LsConfig.TimeConfig.End.Hours);
                dataStream.Write((byte)LsConfig.TimeConfig.End.Minutes);
                dataStream.Write((byte)LsConfig.TimeConfig.WeekDays);
            }
            if (additionalDataFlags.HasFlag(LightSwitchSetting.AdditionalDataFlags.Date))
            {
                dataStream.Write((byte)LsConfig.DateConfig.Start.Day);
                dataStream.Write((byte)LsConfig.DateConfig.Start.Month);
                dataStream.Write((byte)LsConfig.DateConfig.End.Day);
                dataStream.Write((byte)LsConfig.DateConfig.End.Month);
                // Only the two-digit end year is sent; for example, 2025 becomes 25. A repeating
                // range is sent as 99 instead.
                byte year = (byte)(LsConfig.DateConfig.End.Year % 100);
                if (LsConfig.DateConfig.Repeat)
                {
                    year = 99;
                }

                // Bit 7 is set on every year byte, and DeserializeData clears it with 0x7F. For
                // example, 25 is sent as 0xA5.
                year |= 1 << 7;
                dataStream.Write(year);
            }

            // The checksum covers every byte written so far and is appended last as a 4-byte
            // value. Any field added after it would fall outside the check.
            dataStream.Write(SdbmCrc32.ComputeChecksum(memoryStream.ToArray(), -1));
            return memoryStream.ToArray();
        }
        /// <summary>
        /// Deserialize data & set checksum correct property
        /// </summary>
        /// <param name="data">serialized data</param>
        protected override void DeserializeData(byte[] data)
        {
            // The 12-byte minimum covers the message id, the groups, the settings byte and the
            // main mode byte.
            AssertDataSizeMin(data, 12);
            LsConfig = new LightSwitchSetting();
            MemoryStream memoryStream = new MemoryStream(data, false);
            BinaryReader dataStream = new BinaryReader(memoryStream);
            MessageId = dataStream.ReadUInt16();
            LsConfig.Groups = new ManualOverrideSwitchGroupSelection(dataStream.ReadBytes(8), true);
            byte settings = dataStream.ReadByte();
            // Bits 6 and 7 are masked off so that only the mode value remains.
            LsConfig.Mode = (APLightSwitchOnlyModes)(settings & 0x3F);
            // The permanent flag is taken only from full frames of 16 or more bytes; otherwise
            // IsPermanent stays unset.
            if (data.Length >= 16)
            {
                LsConfig.IsPermanent = (settings & 0x80) > 0;
            }

            // Mode was decoded above, so DisassembleModeSettings can choose between brightness and
            // factor. The main byte is read only when the fresh setting provides a Main entry.
            int? mainModeIndex = LsConfig.ModeConfigGetIndex(LightSwitchSetting.ModeSettings.Identities.Main);
            if (mainModeIndex.HasValue)
            {
                LsConfig.ModeConfig[mainModeIndex.Value] = DisassembleModeSettings(dataStream.ReadByte(), LightSwitchSetting.ModeSettings.Identities.Main).Clone();
            }

            // The deactivation delay exists only in frames of at least 14 bytes, matching the
            // fixed part written by GetData.
            if (data.Length >= 14)
            {
                LsConfig.AutomaticDeactivationDelay = dataStream.ReadUInt16();
            }

            if (data.Length >= 16)
            {
                LightSwitchSetting.AdditionalDataFlags additionalDataFlags = (LightSwitchSetting.AdditionalDataFlags)dataStream.ReadByte();
                byte additionalDataLength = dataStream.ReadByte();
                // Makes sure all bytes announced by the length byte are present before any
                // optional block is read.
                AssertDataSizeMin(data, 16 + additionalDataLength);
                if (additionalDataFlags.HasFlag(LightSwitchSetting.AdditionalDataFlags.BrightnessOrFactors))
                {
                    int? additional1Index = LsConfig.ModeConfigGetIndex(LightSwitchSetting.ModeSettings.Identities.Alt1);
                    int? additional2Index = LsConfig.ModeConfigGetIndex(LightSwitchSetting.ModeSettings.Identities.Alt2);
                    int? additional3Index = LsConfig.ModeConfigGetIndex(LightSwitchSetting.ModeSettings.Identities.Alt3);
                    // Each alternative byte is consumed only when the matching identity entry
                    // exists.
                    if (additional1Index.HasValue)
                    {
                        LsConfig.ModeConfig[additional1Index.Value] = DisassembleModeSettings(dataStream.ReadByte(), LightSwitchSetting.ModeSettings.Identities.Alt1).Clone();
                    }

                    if (additional2Index.HasValue)
                    {
                        LsConfig.ModeConfig[additional2Index.Value] = DisassembleModeSettings(dataStream.ReadByte(), LightSwitchSetting.ModeSettings.Identities.Alt2).Clone();
                    }

                    if (additional3Index.HasValue)
                    {
                        LsConfig.ModeConfig[additional3Index.Value] = DisassembleModeSettings(dataStream.ReadByte(), LightSwitchSetting.ModeSettings.Identities.Alt3).Clone();
                    }
                }

                if (additionalDataFlags.HasFlag(LightSwitchSetting.AdditionalDataFlags.TimeAndWeekdays))
                {
                    LsConfig.TimeConfig = new LightSwitchSetting.TimeSettings();
                    // C# evaluates arguments left to right, so the hour byte is read before the
                    // minute byte, in the order GetData wrote them.
                    LsConfig.TimeConfig.Start = new TimeSpan(dataStream.ReadByte(), dataStream.ReadByte(), 0);
                    LsConfig.TimeConfig.End = new TimeSpan(dataStream.ReadByte(), dataStream.ReadByte(), 0);
                    LsConfig.TimeConfig.WeekDays = (WeekDays)dataStream.ReadByte();
                }

                if (additionalDataFlags.HasFlag(LightSwitchSetting.AdditionalDataFlags.Date))
                {
                    LsConfig.DateConfig = new LightSwitchSetting.DateSettings();
                    byte startDay = dataStream.ReadByte();
                    byte startMonth = dataStream.ReadByte();
                    byte endDay = dataStream.ReadByte();
                    byte endMonth = dataStream.ReadByte();
                    // Bit 7 is cleared, and then 100 is added until the year is not before the
                    // current year. For example, if the current year is 2025, 25 becomes 2025 and
                    // the repeat marker 99 becomes 2099.
                    int year = dataStream.ReadByte() & 0x7F;
                    while (year < DateTime.Now.Year)
                    {
                        year += 100;
                    }

                    LsConfig.DateConfig.Start = new DateTime(year, startMonth, startDay);
                    LsConfig.DateConfig.End = new DateTime(year, endMonth, endDay);
                    // A range that crosses New Year is handled by moving the start back one year.
                    // For example, 1 Dec to 31 Jan read as 2026 becomes 1 Dec 2025 to 31 Jan 2026.
                    if (LsConfig.DateConfig.End < LsConfig.DateConfig.Start)
                    {
                        LsConfig.DateConfig.Start = LsConfig.DateConfig.Start.AddYears(-1);
                    }

                    // Repeat is recognised only by the year that the marker 99 expands to.
                    LsConfig.DateConfig.Repeat = year == 2099;
                }

                // check crc
                if (data.Length >= 16 + additionalDataLength + 4)
                {
                    uint calculatedChecksum = SdbmCrc32.ComputeChecksum(data, data.Length - 4);
                    IsCRCValid = dataStream.ReadUInt32() == calculatedChecksum;
                }
            }
        }
        /// <summary>
        /// Wether check crc is correct (final report)
        /// </summary>
        public bool IsCRCValid { get; internal set; }

        /// <summary>
        /// Looks up the entry for the identity and returns 0 when ModeConfig has no entry for it.
        /// </summary>
        private byte AssembleModeSettings(LightSwitchSetting.ModeSettings.Identities id)
        {
            int? index = LsConfig.ModeConfigGetIndex(id);
            if (index.HasValue)
            {
                return AssembleModeSettings(LsConfig.ModeConfig[index.Value]);
            }

            return 0;
        }
        /// <summary>
        /// assembles the mode settings property by using the mode from LsConfig
        /// </summary>
        /// <returns>mode settings</returns>
        private byte AssembleModeSettings(LightSwitchSetting.ModeSettings settings)
        {
            byte returnValue = 0;
            if (settings == null)
            {
                return returnValue;
            }

            // The same byte carries a brightness in some modes and a factor in others, so its
            // encoding follows the current mode.
            switch (LsConfig.Mode)
            {
                case APLightSwitchOnlyModes.Normal:
                case APLightSwitchOnlyModes.Shortened:
                case APLightSwitchOnlyModes.Sunset:
                case APLightSwitchOnlyModes.Parallel:
                    // Brightness
                    if (settings.Ignore.HasValue && settings.Ignore.Value)
                    {
                        // Ignore takes precedence over any brightness and is sent as the marker
                        // 101.
                        returnValue = 101; // don't influence by Light Switch
                    }
                    else if (settings.Brightness.HasValue)
                    {
                        returnValue = settings.Brightness.Value;
                    }

                    break;
                case APLightSwitchOnlyModes.Morning:
                case APLightSwitchOnlyModes.Individual:
                    // Factor
                    if (settings.Ignore.HasValue && settings.Ignore.Value)
                    {
                        returnValue = 127; // don't influence by Light Switch
                    }
                    else if (settings.Factor.HasValue)
                    {
                        // Factors are sent in steps of 0.025 and truncated to a byte; for example,
                        // 0.5 is sent as 20. The value 127 is kept for the ignore marker.
                        returnValue = (byte)(settings.Factor.Value / 0.025f); // Factor
                    }

                    break;
                case APLightSwitchOnlyModes.Off:
                case APLightSwitchOnlyModes.Pool:
                // Off, Pool and any other mode send the brightness directly and have no ignore
                // marker.
                default:
                    // Brightness
                    if (settings.Brightness.HasValue)
                    {
                        returnValue = settings.Brightness.Value;
                    }

                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Reverses AssembleModeSettings for the current mode. A marker byte sets Ignore but is
        /// still stored as the brightness or factor.
        /// </summary>
        private LightSwitchSetting.ModeSettings DisassembleModeSettings(byte data, LightSwitchSetting.ModeSettings.Identities id)
        {
            LightSwitchSetting.ModeSettings  setting = new LightSwitchSetting.ModeSettings(id);
            switch(LsConfig.Mode)
            {
                case APLightSwitchOnlyModes.Normal:
                case APLightSwitchOnlyModes.Shortened:
                case APLightSwitchOnlyModes.Sunset:
                case APLightSwitchOnlyModes.Parallel:
                    setting.Brightness = data;
                    setting.Ignore = data == 101; // don't influence by Light Switch
                    break;
                case APLightSwitchOnlyModes.Morning:
                case APLightSwitchOnlyModes.Individual:
                    // Multiplies back by 0.025; for example, 20 becomes 0.5 and the marker 127
                    // becomes 3.175 with Ignore set.
                    setting.Factor = data * 0.025f;
                    setting.Ignore = data == 127; // don't influence by Light Switch
                    break;
                case APLightSwitchOnlyModes.Off:
                case APLightSwitchOnlyModes.Pool:
                default:
                    // Brightness
                    setting.Brightness = data;
                    break;
            }

            return setting;
        }
    }
}
