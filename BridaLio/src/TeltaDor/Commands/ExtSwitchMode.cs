/*
 * External switch modes as byte codes: 0x00 to 0x04 form one run, then 0xE0 to 0xE1 and 0xF0 to
 * 0xF1.
 */
namespace BridaLio.TeltaDor.Commands
{
    public enum ExtSwitchMode : byte
    {
        Off = 0x00,
        Time = 0x01,
        EnvBrightness = 0x02,
        TimeEnvBrightness = 0x03,
        On = 0x04,
        DimMode = 0xE0,
        DimModeInverted = 0xE1,
        EVG = 0xF0,
        OnTest = 0xF1,
    }
}
