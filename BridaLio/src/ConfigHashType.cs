namespace BridaLio
{
    /// <summary>
    /// manufacturing configurations of different configuration types
    /// </summary>
    public enum ConfigHashType
    {
        /// <summary>
        /// The values are implicit (0 to 6), so member order defines the hash type number.
        /// </summary>
        UserConfig,
        DimRemoteDevices,
        LedOperationMode,
        ExtSwitchMode,
        PowerProfile,
        ServiceConfig,
        /// <summary>
        /// Value 6.
        /// </summary>
        PeripheryDaliConfig //DALI-1 only. DALI2 periphery config uses UserConfig (HashType: 0)
    }
}
