using System;

namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// Main command ids (command classes) used by name in Command attributes.
    /// </summary>
    public enum CommandClasses : byte
    {
        LEDOperatingMode = 0x02,
    }

    /// <summary>
    /// Sub command ids of the LED operating mode class (0x02). A Set command is its Get id with
    /// bit 7 set.
    /// </summary>
    public enum CommandsLEDOperatingMode : byte
    {
        GetLedModeTime = 0x03,
        GetLedModeEnvBrighness = 0x04,
        GetLedModeDimTime = 0x05,
        GetLedModeMotionTime = 0x06,
        GetLedModeDimTimeExt = 0x07,
        GetLedOpProfileMode = 0x27,

        SetLedModeTime = GetLedModeTime | 0x80,
        SetLedModeEnvBrighness = GetLedModeEnvBrighness | 0x80,
        SetLedModeDimTime = GetLedModeDimTime | 0x80,
        SetLedModeMotionTime = GetLedModeMotionTime | 0x80,
        SetLedModeDimTimeExt = GetLedModeDimTimeExt | 0x80,
    }

    /// <summary>
    /// Main command ids used by name in Command attributes.
    /// </summary>
    public enum CommandCodes : byte
    {
        GetConfigParams = 0x6E,
    }

    /// <summary>
    /// Flags byte of the LED motion mode (GetLedModeMotionTime / SetLedModeMotionTime).
    /// </summary>
    [Flags]
    public enum MotionFlags : byte
    {
        None = 0,
        Enabled = 0x01,
        DisableLocalSensor = 0x02,
        DisableDebouncing = 0x04,
        ReactMotionWhileLowSignal = 0x08,
    }
}
