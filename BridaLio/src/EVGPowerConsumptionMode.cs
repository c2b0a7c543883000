namespace BridaLio
{
    /// <summary>
    /// Power consumption behavior of the EVG
    /// </summary>
    public enum EVGPowerConsumptionMode
    {
        /// <summary>
        /// The values are fixed at 0 to 2.
        /// </summary>
        Default = 0,
        EVGOffAtZeroPercent = 1,
        EVGOffAtMinDimValue = 2,
    }
}
