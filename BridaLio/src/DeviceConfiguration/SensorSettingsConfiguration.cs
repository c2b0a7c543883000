using System;
using BridaLio.Sensors;
using BridaLio.Sensors.Galvitor;

namespace BridaLio.DeviceConfiguration
{
    /// <summary>
    /// Sensitivity of the motion sensor and the mode it applies to.
    /// </summary>
    public class SensorSensitivityConfig
    {
        public SensorSensitivityMode Mode { get; set; }
        public byte Sensitivity { get; set; }

        public SensorSensitivityConfig()
        {
        }

        public SensorSensitivityConfig(byte sensitivity) : this(SensorSensitivityMode.None, sensitivity)
        {
        }

        public SensorSensitivityConfig(SensorSensitivityMode mode, byte sensitivity)
        {
            Mode = mode;
            Sensitivity = sensitivity;
        }
    }

    /// <summary>
    /// Saved light switch input settings of a device (part of its sensor configuration).
    /// </summary>
    public class LightSwitchInputConfig
    {
        public bool UseSwitchInsteadButton { get; set; }
        public bool GatewayLightSwitchEnabled { get; set; }

        public LightSwitchInputConfig()
        {
        }

        public LightSwitchInputConfig(DeviceSensorConfig sensorConfig)
        {
            UseSwitchInsteadButton = sensorConfig.HasFlag(DeviceSensorConfig.UseSwitchInsteadButton);
            GatewayLightSwitchEnabled = sensorConfig.HasFlag(DeviceSensorConfig.GatewayLightSwitchEnabled);
        }
    }

    /// <summary>
    /// Saved ambient brightness sensor settings of a device (part of its sensor configuration and
    /// the sync timeout of its operation mode).
    /// </summary>
    public class BrightnessSensorConfig
    {
        public bool IsEnvBrightnessMaster { get; set; }
        public bool DisableLocalBrightnessSensor { get; set; }
        public bool DisableLocalEnvBrightnessFilter { get; set; }

        /// <summary>
        /// TimeSpan does not serialize to XML, so the value is written in minutes.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public TimeSpan EnvBrightnessSyncTimeout { get; set; }

        public double EnvBrightnessSyncTimeoutMinutes
        {
            get { return EnvBrightnessSyncTimeout.TotalMinutes; }
            set { EnvBrightnessSyncTimeout = TimeSpan.FromMinutes(value); }
        }

        public BrightnessSensorConfig()
        {
        }

        public BrightnessSensorConfig(DeviceSensorConfig sensorConfig, TimeSpan envBrightnessSyncTimeout)
        {
            IsEnvBrightnessMaster = sensorConfig.HasFlag(DeviceSensorConfig.IsEnvBrightnessMaster);
            DisableLocalBrightnessSensor = sensorConfig.HasFlag(DeviceSensorConfig.DisableLocalBrightnessSensor);
            DisableLocalEnvBrightnessFilter = sensorConfig.HasFlag(DeviceSensorConfig.DisableLocalEnvBrightnessFilter);
            EnvBrightnessSyncTimeout = envBrightnessSyncTimeout;
        }
    }

    /// <summary>
    /// Saved configuration of the radar sensor attached to a device; only the part of its sensor
    /// type is set.
    /// </summary>
    public class RadarSensorSettings
    {
        public ExternalDeviceType RadarType { get; set; }
        public RalabMotionSensorConfig RalabMotionSensorConfig { get; set; }
        public RalabMotionSensorClassification RalabMotionSensorClassification { get; set; }
        public GalvitorMotionSensorConfig GalvitorMotionSensorConfig { get; set; }
        public QuazharMotionSensorConfig QuazharMotionSensorConfig { get; set; }
        public ASELightMotionSensorConfig ASELightMotionSensorConfig { get; set; }

        public RadarSensorSettings()
        {
        }

        public RadarSensorSettings(RalabMotionSensorConfig config, RalabMotionSensorClassification classification)
        {
            RadarType = ExternalDeviceType.Ralab;
            RalabMotionSensorConfig = config;
            RalabMotionSensorClassification = classification;
        }

        public RadarSensorSettings(GalvitorMotionSensorConfig config, ExternalDeviceType radarType)
        {
            RadarType = radarType;
            GalvitorMotionSensorConfig = config;
        }

        public RadarSensorSettings(QuazharMotionSensorConfig config, ExternalDeviceType radarType)
        {
            RadarType = radarType;
            QuazharMotionSensorConfig = config;
        }

        public RadarSensorSettings(ASELightMotionSensorConfig config)
        {
            RadarType = ExternalDeviceType.AsetronicsAselight;
            ASELightMotionSensorConfig = config;
        }
    }
}
