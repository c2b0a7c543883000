namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// These are the byte values for the profile mode parameter.
    /// </summary>
    public enum OpModeProfileModes : byte
    {
        DimItems = 0x00,
        VolumeControl = 0x01,
        LightSwitchMode = 0x02,
        // Profiles the operation mode editor names that match none of the above.
        SuperEco = 0x0A,
        Mode4Items = 0x0C,
    }
}
