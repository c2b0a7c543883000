namespace BridaLio.Sensors
{
    /// <summary>
    /// Backed by a byte, so values stay within 0 to 255; Unknown is 0, the default of an unset
    /// field.
    /// </summary>
    public enum EnvironmentalSensorType: byte
    {
        Unknown=0,
        ThebenWeatherStation=1,
        SensirionParticalMatterSensor=2,
        ThebenTheRondaP360_300=3,
        SensirionCO2Sensor=4,
        HolykellWaterLevelSensor = 5,
        LandisPowerMeter = 6,
        SensirionAirQualitySensor = 7,
        SensirionSEN55Sensor = 8,
        IskraPowerMeter = 9,
        NoiseLevelSensor=10,
        // DALI motion sensor reporting as environmental sensor (the device view shows its operation mode)
        DaliMotionSensor=11

    }
}
