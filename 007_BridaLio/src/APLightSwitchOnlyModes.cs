namespace BridaLio
{
    /// <summary>
    /// Available AP light switch modes
    /// </summary>
    public enum APLightSwitchOnlyModes : byte
    {
        /// <summary>
        /// The values fit in the 6-bit MASK.MODE field of the status byte, which holds at most 63.
        /// </summary>
        Off = 0,
        BrightnessAbsolute = 1,             //Brightness based, out of scheduling, default or individually set brightness
        Flashing = 2,                       //Flashing mode, out of scheduling, default or individually set values
        /// <summary>
        /// Values 3, 4 and 6 are the scheduled counterparts of 1, 2 and 5.
        /// </summary>
        ScheduledBrightnessAbsolute = 3,
        ScheduledFlashing = 4,
        BrightnessRelative = 5,
        ScheduledBrightnessRelative = 6,
    }
}
