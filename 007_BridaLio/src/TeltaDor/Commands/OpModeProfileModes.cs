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
    }
}
