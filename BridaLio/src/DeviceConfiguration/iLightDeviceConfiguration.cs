/*
 * A snapshot of a device's settings as an XML document with file version 1.5. Read copies the
 * setting groups chosen by Properties flags from a slControlDevice. Unselected groups are set to
 * null or false, and the ShouldSerialize methods, which XmlSerializer looks up by name, leave null
 * groups out of the file. The device constructor reads every group, and CreationDate is stamped at
 * read time.
 */
using BridaLio.Colors;
using BridaLio.OperationMode;
using BridaLio.TeltaDor.Commands;
using BridaLio.Sensors;
using BridaLio.Sensors.Galvitor;
using BridaLio.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace BridaLio.DeviceConfiguration;

[XmlRoot("iLightDeviceConfiguration")]
public class iLightDeviceConfiguration : XmlConfiguration<iLightDeviceConfiguration>
{
    public static readonly Version CURRENT_FILE_VERSION = new("1.5");

    /// <summary>
    /// Bit flags naming the groups Read can copy; combine them to take several groups at once.
    /// </summary>
    [Flags]
    public enum Properties
    {
        None = 0,
        DeviceName = 1 << 0,
        OperationMode = 1 << 1,
        NeighborDevices = 1 << 2,
        PowerProfile = 1 << 3,
        ManualOverrideSwitchGroups = 1 << 4,
        RadarConfiguration = 1 << 5,
        BrightnessSensor = 1 << 6,
        LightSwitchInputs = 1 << 7,
        MotionVolumeControl = 1 << 8,
        ExternalInputConfig = 1 << 9,
        /// <summary>
        /// All covers the ten group flags above; None selects nothing.
        /// </summary>
        All = DeviceName | OperationMode | NeighborDevices | PowerProfile | ManualOverrideSwitchGroups | RadarConfiguration | BrightnessSensor | LightSwitchInputs | MotionVolumeControl | ExternalInputConfig,
    }

    [XmlElement("ConfigurationName")]
    public string ConfigurationName { get; set; }

    [XmlElement("Description")]
    public string Description { get; set; }

    [XmlElement("CreationDate")]
    public DateTime CreationDate { get; set; }

    [XmlElement("DeviceName")]
    public string DeviceName { get; set; }

    /// <summary>
    /// XmlSerializer calls ShouldSerializeDeviceName by naming convention; EditorBrowsable hides it
    /// from code completion.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeDeviceName()
        => DeviceName != null;

    [XmlElement("OperationMode")]
    public LedOperationMode OperationMode { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeOperationMode()
        => OperationMode != null;

    [XmlElement("ExtSwitchOperationMode")]
    public ExtSwitchOperationMode ExtSwitchOperationMode { get; set; }

    /// <summary>
    /// Written only together with OperationMode, since Read sets both from the same flag.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeExtSwitchOperationMode()
        => ExtSwitchOperationMode != null && OperationMode != null;

    private List<uint> neighborDevices;
    [XmlElement("NeighborDevices")]
    public List<uint> NeighborDevices
    {
        get { return neighborDevices; }
        // Keeps IsNeighborDeviceListEmpty in step: true only for an empty list and false for null
        // or non-empty, so the file records an empty list, which writes no NeighborDevices
        // elements.
        set
        {
            neighborDevices = value;
            if (value == null)
                IsNeighborDeviceListEmpty = false;
            else if (value.Count == 0)
                IsNeighborDeviceListEmpty = true;
            else
                IsNeighborDeviceListEmpty = false;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeNeighborDevices()
        => NeighborDevices != null;

    [XmlElement("NeighborDeviceListEmpty")]
    public bool IsNeighborDeviceListEmpty { get; set; }

    [XmlElement("PowerProfile")]
    public PowerProfile PowerProfile { get; set; }

    [XmlElement("MinimalizedPowerProfile")]
    public MinimalizedPowerProfile MinimalizedPowerProfile { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializePowerProfile()
        => PowerProfile != null;

    [XmlElement("ManualOverrideSwitchGroups")]
    public ManualOverrideSwitchGroupSelection ManualOverrideSwitchGroups { get; set; }

    [XmlElement("IgnoreLightSwitchIfOpModeNotActiveForDimmInterface")]
    public bool IgnoreLightSwitchIfOpModeNotActiveForDimmInterface { get; set; }

    [XmlElement("IgnoreLightSwitchIfOpModeNotActiveForExtSwitch")]
    public bool IgnoreLightSwitchIfOpModeNotActiveForExtSwitch { get; set; }

    [XmlElement("RadarSensor")]
    public RadarSensorSettings RadarSensorSettings { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeManualOverrideSwitchGroups()
        => ManualOverrideSwitchGroups != null;

    [XmlElement("BrightnessSensor")]
    public BrightnessSensorConfig BrightnessSensorConfig { get; set; }

    [XmlElement("LightSwitchInputs")]
    public LightSwitchInputConfig LightSwitchInputConfig { get; set; }


    [XmlElement("ExternalInputsConfig")]
    public ExternalInputConfiguration ExternalInputConfig { get; set; }

    [XmlElement("ChannelCount")]
    public int ChannelCount { get; set; }

    public iLightDeviceConfiguration() : base(CURRENT_FILE_VERSION)
    { }

    /// <summary>
    /// Reads every group from the device.
    /// </summary>
    public iLightDeviceConfiguration(slControlDevice device) : this()
        => Read(device, Properties.All);

    public void Read(slControlDevice device, Properties properties)
    {
        // Each group is either assigned or cleared, so calling Read again on the same instance
        // drops groups that were not requested.
        this.DeviceName = properties.HasFlag(Properties.DeviceName) ? device.Name : null;
        // Copies the list, so later changes to the device's neighbor list do not reach this
        // configuration.
        this.NeighborDevices = properties.HasFlag(Properties.NeighborDevices) ? new List<uint>(device.NeighborDevices) : null;
        // Works on a clone, so clearing MotionVolumeControl below leaves the device's own
        // operation mode unchanged; a null device mode stays null.
        this.OperationMode = properties.HasFlag(Properties.OperationMode) ? device.LedOperationMode?.Clone() : null;
        // Motion volume control lives inside the operation mode, so without its flag it is removed
        // from the copy.
        if (!properties.HasFlag(Properties.MotionVolumeControl) && OperationMode != null)
            this.OperationMode.MotionVolumeControl = null;
        // Has no flag of its own and follows the OperationMode flag.
        this.ExtSwitchOperationMode = properties.HasFlag(Properties.OperationMode) ? device.ExtSwitchOperationMode : null;
        this.PowerProfile = properties.HasFlag(Properties.PowerProfile) ? device.PowerProfile : null;
        // The full and minimalized power profiles share the PowerProfile flag.
        this.MinimalizedPowerProfile = properties.HasFlag(Properties.PowerProfile) ? device.MinimalizedPowerProfile : null;
        this.ManualOverrideSwitchGroups = properties.HasFlag(Properties.ManualOverrideSwitchGroups) ? device.ManualOverrideSwitchGroups : null;
        // Reset first, so both flags stay false unless ManualOverrideSwitchGroups is selected.
        IgnoreLightSwitchIfOpModeNotActiveForDimmInterface = false;
        IgnoreLightSwitchIfOpModeNotActiveForExtSwitch = false;
        if (properties.HasFlag(Properties.ManualOverrideSwitchGroups))
        {
            IgnoreLightSwitchIfOpModeNotActiveForDimmInterface = device.IgnoreLightSwitchIfOpModeNotActiveForDimmInterface;
            IgnoreLightSwitchIfOpModeNotActiveForExtSwitch = device.IgnoreLightSwitchIfOpModeNotActiveForExtSwitch;
        }
        // Cleared first; only the four sensor types below yield settings, and any other external
        // device leaves it null.
        RadarSensorSettings = null;
        if ((properties & Properties.RadarConfiguration) > 0)
        {
            switch (device.ExternalDevice)
            {
                // Ralab sensors supply their own classification; Galvitor and Quazhar take the
                // hardware type from the device, and ASELight uses its config alone.
                case RalabMotionSensor ms:
                    RadarSensorSettings = new RadarSensorSettings(ms.Config, ms.Classification);
                    break;
                case GalvitorMotionSensor galvitorMotionSensorv1:
                    RadarSensorSettings = new RadarSensorSettings(galvitorMotionSensorv1.Config, device.ExternalDeviceHardwareType);
                    break;
                case QuazharMotionSensor qsensor:
                    RadarSensorSettings = new RadarSensorSettings(qsensor.Config, device.ExternalDeviceHardwareType);
                    break;
                case ASELightMotionSensor aslensor:
                    RadarSensorSettings = new RadarSensorSettings(aslensor.Config);
                    break;
            }
        }
        // Set whenever capabilities are known, regardless of the flags; otherwise the earlier
        // value stays, 0 on a new instance.
        if (device?.Capabilities != null)
            ChannelCount = device.Capabilities.SupportedChannelCount;
        // Left null when device.LedOperationMode is null, since the sync timeout is taken from it.
        BrightnessSensorConfig = properties.HasFlag(Properties.BrightnessSensor) && device.LedOperationMode != null ? new BrightnessSensorConfig(device.SensorConfig, device.LedOperationMode.EnvBrightnessSyncTimeout) : null;
        LightSwitchInputConfig = properties.HasFlag(Properties.LightSwitchInputs) ? new LightSwitchInputConfig(device.SensorConfig) : null;
        // Clones the device's external input configuration, so later edits on either side stay
        // separate.
        this.ExternalInputConfig = properties.HasFlag(Properties.ExternalInputConfig) ? device.ExternalInputConfiguration.Clone() : null;
        // Stamped with local time at each Read.
        this.CreationDate = DateTime.Now;
    }
}
