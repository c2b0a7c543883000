namespace BridaLio
{
    /// <summary>
    /// Description for the Output of a specific channe.
    /// Is used for mapping of values to the HMI
    /// </summary>
    public enum ChannelOutputDescription : byte
    {
        /// <summary>
        /// The values are grouped by use (lighting, single colours, smart wire, DT8); the numbers
        /// travel as a byte, so existing values must stay fixed.
        /// </summary>
        Undefined = 0,

        LightingStreet = 1,
        LightingEffect = 2,

        ColorWhiteWarm = 3,
        ColorWhiteCold = 4,
        ColorRed = 5,
        ColorGreen = 6,
        ColorBlue = 7,

        LightingChristmas = 8,

        SmartWireSwitchPhase = 9,
        SmartWireControlPhase = 10,

        ColorAutomaticChanger = 11,

        /// <summary>
        /// DT8Tc and DT8RGBWAF correspond to the DT8 flags in Dali2Functionalities.
        /// </summary>
        DT8Tc = 12,
        DT8RGBWAF = 13,

        // Smart wire channel functions the operation mode editor offers; none of the values above
        // is the same function, so they take values of their own.
        Relay = 100,
        BlindUp = 101,
        BlindDown = 102,
        ColorWhite = 103,
        RGBW_Red = 104,
        RGBW_Green = 105,
        RGBW_Blue = 106,
        RGBW_White = 107,
        Dim0_10_Volt = 108,
        Multi_Dim_Volt = 109
    }
}
