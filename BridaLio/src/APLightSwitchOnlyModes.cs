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

        /// <summary>
        /// Names used by other callers for the values above.
        /// </summary>
        None = Off,
        Brightness = BrightnessAbsolute,
        BurningFixed = BrightnessAbsolute,
        BurningSensor = ScheduledBrightnessAbsolute,
        BurningFixedRelative = BrightnessRelative,
        BurningSensorRelative = ScheduledBrightnessRelative,
        FlashingRelative = ScheduledFlashing,

        /// <summary>
        /// Modes of the light switch and manual override switch configurations, of no known
        /// number, given free values.
        /// </summary>
        Auto = 7,
        AutoRandom = 8,
        AutoShuffle = 9,
        Group = 10,
        Sync = 11,
        Demo = 12,
        Discharge = 13,
        DischargeRandom = 14,
        Individual = 15,
        Morning = 16,
        Normal = 17,
        Parallel = 18,
        Pool = 19,
        Shortened = 20,
        Sunset = 21,
    }
}
