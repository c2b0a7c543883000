using System.Xml.Serialization;

namespace BridaLio.OperationMode
{
    /// <summary>
    /// There is no member with value 10. The numbers are sent as stored, so existing members must
    /// keep their values.
    /// </summary>
    public enum OperationModes
    {
        Manual = 0,
        Time = 1,
        Brightness = 2,
        TimeAndBrightness = 3,
        _24Hour = 4,
        BrightnessTunnelMode = 5,
        AstroClock = 6,
        AstroClockTunnelMode = 7,
        BrightnessFallBackAstroClock = 8,
        BrightnessFallBackAstroClockTunnelMode = 9,
        Off = 11,
        JaldetiaSmartWire = 12,
        JaldetiaSmartWireInverse = 13,
        /// <summary>
        /// Not a mode of a device: the editor's start value before a mode is loaded.
        /// </summary>
        Unknown = 255,


    }   
}
