/*
 * Maps each configuration hash kind to the device property flags whose values it covers. At type
 * initialisation it ORs the flags of every defined ConfigHashType into one combined mask, so
 * callers can test a property set against all hashed properties at once.
 */
using BridaLio.TeltaDor.Commands;

namespace BridaLio
{
    public static class ConfigHashProperties
    {
        public static readonly DeviceProperties AllHashedProperties;
        /// <summary>
        /// Runs once before first use. It starts from None and ORs in each enum value's mask, so a
        /// kind that maps to None adds nothing.
        /// </summary>
        static ConfigHashProperties()
        {
            DeviceProperties hProps = DeviceProperties.None;
            foreach(ConfigHashType type in System.Enum.GetValues(typeof(ConfigHashType)))
            {
                hProps = hProps | type.GetAffectedProperties();
            }
            AllHashedProperties = hProps;
        }

        /// <summary>
        /// Some kinds cover several properties; for example, LedOperationMode yields both the mode
        /// and its pre-check flag. Any value not listed falls to the default and yields None.
        /// </summary>
        public static DeviceProperties GetAffectedProperties(this ConfigHashType hType)
        {
            switch(hType)
            {
                case ConfigHashType.UserConfig: return DeviceProperties.UserConfig;

                case ConfigHashType.DimRemoteDevices: return DeviceProperties.NeighborDevices;

                case ConfigHashType.LedOperationMode: return DeviceProperties.LedOperationMode | DeviceProperties.LedOperationModePreCheck;

                case ConfigHashType.ExtSwitchMode: return DeviceProperties.ExtSwitchOperationMode;

                case ConfigHashType.PowerProfile: return DeviceProperties.PowerProfile;

                case ConfigHashType.ServiceConfig: return DeviceProperties.TTL
                                                        | DeviceProperties.MaxLedTemperature
                                                        | DeviceProperties.SensorConfig
                                                        | DeviceProperties.OutputConfig
                                                        | DeviceProperties.LFC
                                                        | DeviceProperties.DeviceTypeName
                                                        | DeviceProperties.ExtDIOInitConfig;

                case ConfigHashType.PeripheryDaliConfig: return DeviceProperties.AvailableExtPeriphery
                                                        | DeviceProperties.Dali2TypeFunctionalities;

                default: return DeviceProperties.None;
            }
        }
    }
}
