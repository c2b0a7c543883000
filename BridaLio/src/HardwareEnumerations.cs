/*
 * Declares the numeric codes for day masks, periphery fault bits, wireless channels, device types,
 * device classes, firmware kinds and hardware subtypes. WeekDays and ExtPeripheryHwStatus are
 * [Flags] masks, combined with | and tested with &. The other enums each hold a single value.
 * Casting a number that matches no member into any of these enums keeps it as an unnamed value and
 * raises no error.
 */
using System;
using System.ComponentModel;
using BridaLio.Utils;


namespace BridaLio
{
    /// <summary>
    /// Sunday is bit 0 and Saturday is bit 6, in the same order as DayOfWeek, so 1 &lt;&lt;
    /// (int)day gives the flag. For example, Wednesday is 3, which gives 8, and Monday|Friday is
    /// 2|32 = 34.
    /// </summary>
    [Flags]
    public enum WeekDays : byte
    {
        None = 0,
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64,
        /// <summary>
        /// 127 is 0x7F, which sets all seven day bits. Bit 7 (128) stands for no day, so a mask
        /// with that bit set no longer equals Everyday.
        /// </summary>
        Everyday = 127,
    };

    public enum SensorSensitivityMode : byte
    {
        None = 0,
    };

    /// <summary>
    /// Several faults can be set at once. For example, 0x05 is MotionSensorFailure together with
    /// EvgLampFailure. ToString on a value with a bit above 0x40 prints a number instead of names.
    /// </summary>
    [Flags]
    public enum ExtPeripheryHwStatus : uint
    {
        None = 0,
        MotionSensorFailure = 0x01,
        DigitalLEDTempSensorFailure = 0x02,
        EvgLampFailure = 0x04,
        DigitalBrightnessSensorFailure = 0x08,
        ExternalSensorFWFailure = 0x10,
        EvgCommunicationFailure = 0x20,
        DaliPsuFailure = 0x40
    };

    /// <summary>
    /// Channel numbers don't follow their ChannelFrequency values. Channel4 has the lowest (2420)
    /// and Channel3 the highest (2480), so sorting by enum value doesn't sort by that attribute.
    /// </summary>
    public enum WirelessChannels : byte
    {
        [ChannelFrequency(2425)]
        Channel0 = 0,
        [ChannelFrequency(2450)]
        Channel1 = 1,
        [ChannelFrequency(2475)]
        Channel2 = 2,
        [ChannelFrequency(2480)]
        Channel3 = 3,
        [ChannelFrequency(2420)]
        Channel4 = 4,
        [ChannelFrequency(2445)]
        Channel5 = 5,
        [ChannelFrequency(2455)]
        Channel6 = 6,
        [ChannelFrequency(2465)]
        Channel7 = 7
    };

    /// <summary>
    /// Unknown here is 0xFFFF, not 0. As a result, default(HWDeviceTypes) and an unset field read
    /// as iLight_M5, and a missing type must be set to Unknown explicitly.
    /// </summary>
    public enum HWDeviceTypes : ushort
    {
        [Description("fenvozo iLight M5")]
        iLight_M5 = 0,
        [Description("fenvozo iLight S3")]
        iLight_S3 = 1,
        [Description("fenvozo iLight SA")]
        iLight_SA = 2,
        [Description("fenvozo iLight S3 PWM")]
        iLight_S3_PWM = 3,
        [Description("fenvozo iLight MA")]
        iLight_MA = 4,
        [Description("fenvozo iLight MP")]
        iLight_MP = 5,
        [Description("fenvozo iLight SP")]
        iLight_SP = 6,
        [Description("fenvozo iLight MDA")]
        iLight_MDA = 7,
        [Description("fenvozo iLight SDA")]
        iLight_SDA = 8,
        [Description("fenvozo SLC")]
        iLight_MSX = 9,
        [Description("fenvozo SLC GPS")]
        iLight_MSX_GPS = 10,
        [Description("fenvozo SLC Core100")]
        SLC_Core = 11,
        [Description("fenvozo SLC Hub100")]
        SLC_Hub100 = 12,
        [Description("fenvozo SLC Hub101")]
        SLC_Hub101 = 13,
        [Description("fenvozo SLC Hub102")]
        SLC_Hub102 = 14,
        [Description("fenvozo SLC Core102")]
        SLC_Core102 = 15,
        [Description("fenvozo SLC Hub103")]
        SLC_Hub103 = 16,
        [Description("fenvozo SLC Core103")]
        SLC_Core103 = 17,
        [Description("fenvozo SLG")]
        SLG = 18,
        /// <summary>
        /// Each Asia member is its counterpart from 9 to 17 plus 71. For example, SLC_Core (11)
        /// becomes SLC_Core100_Asia (82).
        /// </summary>
        [Description("fenvozo SLC (Asia)")]
        SLC_MSX_Asia = 80,
        [Description("fenvozo SLC GPS (Asia)")]
        SLC_MSX_GPS_Asia = 81,
        [Description("fenvozo SLC Core100 (Asia)")]
        SLC_Core100_Asia = 82,
        [Description("fenvozo SLC Hub100 (Asia)")]
        SLC_Hub100_Asia = 83,
        [Description("fenvozo SLC Hub101 (Asia)")]
        SLC_Hub101_Asia = 84,
        [Description("fenvozo SLC Hub102 (Asia)")]
        SLC_Hub102_Asia = 85,
        [Description("fenvozo SLC Core102 (Asia)")]
        SLC_Core102_Asia = 86,
        [Description("fenvozo SLC Hub103 (Asia)")]
        SLC_Hub103_Asia = 87,
        [Description("fenvozo SLC Core103 (Asia)")]
        SLC_Core103_Asia = 88,

        /// <summary>
        /// The later types use sparse codes: 0x100, 0x101, 0x120 and 0x121, then 0x201, 0x220 and
        /// 0x280.
        /// </summary>
        [Description("fenvozo SLC Hub200C")]
        SLC_Hub200C = 256,
        [Description("fenvozo SLC Hub203C")]
        SLC_Hub203C = 257,
        [Description("fenvozo SLC RC200C")]
        SLC_RC200C = 288,
        [Description("fenvozo SLC RC203C")]
        SLC_RC203C = 289,

        [Description("fenvozo SLC Hub203")]
        SLC_Hub203 = 513,
        [Description("fenvozo SLC Switch One")]
        SLC_Switch_One = 544,
        [Description("fenvozo SLC Analog")]
        SLC_Analog = 640,

        /// <summary>
        /// Sticks and gateways start at 0xFF00. Their Asia forms add 0x50, so 0xFF02 becomes
        /// 0xFF52.
        /// </summary>
        [Description("fenvozo USB-Stick")]
        USB_Stick = 0xFF00,
        [Description("fenvozo slGateway (MP)")]
        iLightAccessPointMP = 0xFF01,
        [Description("fenvozo slGateway")]
        iLightAccessPointMSX = 0xFF02,

        [Description("fenvozo USB-Stick (Asia)")]
        USB_Stick_Asia = 0xFF50,
        [Description("fenvozo slGateway (MP, Asia)")]
        iLightAccessPointMP_Asia = 0xFF51,
        [Description("fenvozo slGateway (Asia)")]
        iLightAccessPointMSX_Asia = 0xFF52,

        [Description("Unknown")]
        Unknown = 0xFFFF
    };

    /// <summary>
    /// No underlying type is given, so this enum is int-sized, unlike the others here. Its 0 is
    /// Unknown, which is also its default.
    /// </summary>
    public enum HWDeviceClasses
    {
        Unknown = 0,
        LightPoint = 1,
        USB_Stick = 2,
        AccessPoint = 3,
        LightPointGen2 = 4,
        /// <summary>
        /// Special and meteo sensors: no device type of this library maps to them (the firmware
        /// update pages of the program ask for them).
        /// </summary>
        SpecialSensor = 5,
        MeteoSensor = 6,
        /// <summary>
        /// SLmini 24V lights (no date and time settings): no device type of this library maps to them.
        /// </summary>
        SLmini24V = 7
    };

    public enum FirmwareIdentification : ushort
    {
        Gen1 = 0,
        Gen2Cellular = 1,
        Gen2NonCellular = 2
    };

    public enum HardwareSubType : byte
    {
        Hub = 0,
        Motion_ST = 1,
        MOTION_HS = 2,
        Enviro = 3,
        Noise_Level = 4,
        /// <summary>
        /// No member takes 5, so a subtype of 5 casts to an unnamed value that Enum.IsDefined
        /// rejects.
        /// </summary>
        NEMA_A = 6,
        NEMA_D = 7
    };
}
