/*
 * Names each readable device property as one bit of a 64-bit mask, using bits 0 to 54, so one
 * value can request any mix of properties. Groups such as StaticCombi, UserConfig, ServiceConfig,
 * Volatile and NonVolatile are ORs of those bits, and they overlap: TTL is in both StaticCombi and
 * ServiceConfig, and GPS is in both UserConfig and Volatile. Groups may name members declared
 * further down, because enum constants resolve regardless of their order.
 */
using System;

namespace BridaLio
{
    /// <summary>
    /// Properties of a device that can be read, single or combined
    /// </summary>
    [Flags]
    public enum DeviceProperties : ulong
    {
        None = 0,

        /// <summary>
        /// Each flag uses 1UL so the shift happens in 64 bits; for bits above 31 an int shift would
        /// wrap, since 1 &lt;&lt; 32 on int gives 1.
        /// </summary>
        HWType = 1UL << 0,
        Version = 1UL << 1,
        BootloaderVersion = 1UL << 2,
        MacAddress = 1UL << 3,
        SerialNumber = 1UL << 4,
        AvailableExtPeriphery = 1UL << 5,
        TTL = 1UL << 6,

        StaticCombi = HWType | Version | BootloaderVersion | MacAddress | SerialNumber | TTL,
        /// <summary>
        /// StaticCombiFull is StaticCombi plus bits 5 and 43; StaticCombi itself is bits 0 to 4 and
        /// bit 6.
        /// </summary>
        StaticCombiFull = StaticCombi | AvailableExtPeriphery | Dali2TypeFunctionalities,
        StaticDataMin = HWType | Version | BootloaderVersion | MacAddress,

        DeviceName = 1UL << 7,
        ManualOverrideSwitchGroups = 1UL << 8,
        Timezone = 1UL << 9,
        GPS = 1UL << 10,

        UserConfig = DeviceName | ManualOverrideSwitchGroups | Timezone | GPS,

        LedOperationMode = 1UL << 11,
        LedOperationModePreCheck = 1UL << 12,
        ExtSwitchOperationMode = 1UL << 13,
        PowerProfile = 1UL << 14,
        NeighborDevices = 1UL << 15,
        ConfigHashes = 1UL << 16,
        MaxLedTemperature = 1UL << 17,
        SensorConfig = 1UL << 18,
        OutputConfig = 1UL << 19,
        LFC = 1UL << 20,
        RoutingSettings = 1UL << 21,
        DeviceTypeName = 1UL << 22,
        ExtDIOInitConfig = 1UL << 23,
        WirelessOutputPower = 1UL << 24,
        TimeHwConfig = 1UL << 25,

        /// <summary>
        /// Because the groups overlap, clearing one group with &amp; ~ also clears the bits it
        /// shares with others: ServiceConfig &amp; ~StaticCombi drops TTL.
        /// </summary>
        ServiceConfig = TTL | MaxLedTemperature | SensorConfig | OutputConfig | LFC | RoutingSettings | DeviceTypeName | ExtDIOInitConfig | WirelessOutputPower | TimeHwConfig,

        PCBTemp = 1UL << 26,
        ExtTemp = 1UL << 27,
        EnvBrightness = 1UL << 28,
        MotionActicity = 1UL << 29,

        SensorData = PCBTemp | ExtTemp | EnvBrightness | MotionActicity,

        DateTime = 1UL << 30,
        Measurements = 1UL << 31,
        LedBrightness = 1UL << 32,
        DeviceStatus = 1UL << 33,
        ExtPeripheryStatus = 1UL << 34,
        AnalogInputVoltage = 1UL << 35,
        TiltSensor = 1UL << 36,
        LightSwitchStatus = 1UL << 37,

        Volatile = GPS | SensorData | DateTime | Measurements | LedBrightness | DeviceStatus | ExtPeripheryStatus | AnalogInputVoltage | TiltSensor | LightSwitchStatus | Dali2Measurements | EnvironmentalSensor | ExternalDeviceVolatile | CellularStatus,
        /// <summary>
        /// VolatileCombiFull is VolatileCombi plus ExtPeripheryStatus, AnalogInputVoltage and
        /// TiltSensor; neither includes GPS or LightSwitchStatus, which Volatile does include.
        /// </summary>
        VolatileCombiFull = SensorData | DateTime | Measurements | LedBrightness | DeviceStatus | ExtPeripheryStatus | AnalogInputVoltage | TiltSensor | DeviceUpTime,
        VolatileCombi = SensorData | DateTime | Measurements | LedBrightness | DeviceStatus | DeviceUpTime,

        DeviceUpTime = 1UL << 38,
        DeviceLog = 1UL << 39,

        ServiceVolatile = DeviceUpTime | DeviceLog,

        APLightSwitchMode = 1UL << 40,
        APConstantBrightnessConfig = 1UL << 41,
        APLightSwitchBoxConfig = 1UL << 42,

        APLightSwitchConfig = APLightSwitchMode | APConstantBrightnessConfig | APLightSwitchBoxConfig,

        Dali2TypeFunctionalities = 1UL << 43,
        Dali2EvgName = 1UL << 44,
        Dali2Measurements = 1UL << 45,
        Dali2MaxPower = 1UL << 46,
        Dali2EvgDiagnostics = 1UL << 47,

        EnvironmentalSensor = 1UL << 48,

        ExternalDeviceStatic = 1UL << 49,
        ExternalDeviceConfig = 1UL << 50,
        ExternalDeviceVolatile = 1UL << 51,

        ExternalDeviceAll = ExternalDeviceStatic | ExternalDeviceConfig | ExternalDeviceVolatile,

        CellularStatus = 1UL << 52,
        CellularConfig = 1UL << 53,

        FirmwareInfo = 1UL << 54,

        NonVolatile = StaticCombi | AvailableExtPeriphery | UserConfig | LedOperationMode | LedOperationModePreCheck | ExtSwitchOperationMode | PowerProfile | NeighborDevices | ConfigHashes | ServiceConfig
                    | APLightSwitchConfig | Dali2TypeFunctionalities | Dali2EvgName | Dali2MaxPower | ExternalDeviceStatic | ExternalDeviceConfig | CellularConfig,

        All = NonVolatile | Volatile | ServiceVolatile,

        /// <summary>
        /// This group leaves out RoutingSettings, WirelessOutputPower, TimeHwConfig, the AP light
        /// switch group, DeviceUpTime, DeviceLog, Dali2EvgName, Dali2EvgDiagnostics, CellularConfig
        /// and FirmwareInfo.
        /// </summary>
        DefaultConfiguratorAutoLoad = StaticCombi | AvailableExtPeriphery | UserConfig | LedOperationMode | LedOperationModePreCheck | ExtSwitchOperationMode | PowerProfile | NeighborDevices | ConfigHashes
                    | MaxLedTemperature | SensorConfig | OutputConfig | LFC | DeviceTypeName | ExtDIOInitConfig
                    | SensorData | DateTime | Measurements | LedBrightness | DeviceStatus | ExtPeripheryStatus | AnalogInputVoltage | TiltSensor | LightSwitchStatus
                    | Dali2TypeFunctionalities | Dali2Measurements | Dali2MaxPower | EnvironmentalSensor | ExternalDeviceAll | CellularStatus,
    }
}
