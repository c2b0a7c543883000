/*
 * Five independent sensor options as bits 0 to 4 of one byte; combine them with OR, and 0 sets
 * none.
 */
using System;

namespace BridaLio
{
    /// <summary>
    /// Sensor configuration of a device
    /// </summary>
    [Flags]
    public enum DeviceSensorConfig : byte
    {
        None = 0,
        IsEnvBrightnessMaster = 1 << 0,
        GatewayLightSwitchEnabled = 1 << 1,
        DisableLocalBrightnessSensor = 1 << 2,
        DisableLocalEnvBrightnessFilter = 1 << 3,
        UseSwitchInsteadButton = 1 << 4,
    }
}
