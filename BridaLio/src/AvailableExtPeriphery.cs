using System;


namespace BridaLio
{
    /// <summary>
    /// Available periphery
    /// </summary>
    [Flags]
    public enum AvailableExtPeriphery : byte
    {
        /// <summary>
        /// Each member is a separate bit in one byte, so several peripherals can be reported
        /// together; 0x13, for example, means GPS, temperature sensor and brightness sensor.
        /// </summary>
        None = 0,
        UBloxGPSModule = 1 << 0,              //0: Available - GPS module is available
        DigitalTempSensor = 1 << 1,           //1: Available - Digital temperature sensor is available
        ExternalDevice = 1 << 2,              //2: Available - External Device is available
        Dali2Evg = 1 << 3,                      //3: Available - DALI2 EVG is available
        DigitalBrightnessSensor = 1 << 4,       //4: Available - Digital brightness sensor is available
        EnvironmentalSensor = 1 << 5,           //5: Available - Environmental sensor is available
    }
}
