/*
 * An XML document named iLightLedOperationMode holds an LED operation mode, an external switch
 * operation mode and the light switch input settings. The base class stamps it with file version
 * 1.5.
 */
using BridaLio.OperationMode;
using System;
using System.Xml.Serialization;

namespace BridaLio.DeviceConfiguration;

[XmlRoot("iLightLedOperationMode")]
public class LedOperationModeConfiguration : XmlConfiguration<LedOperationModeConfiguration>
{
    public static readonly Version CURRENT_FILE_VERSION = new("1.5");

    [XmlElement("Name")]
    public string Name { get; set; }

    [XmlElement("OperationMode")]
    public LedOperationMode OperationMode { get; set; }

    [XmlElement("ExtSwitchOperationMode")]
    public ExtSwitchOperationMode ExtSwitchOperationMode { get; set; }

    [XmlElement("LightSwitchInputs")]
    public LightSwitchInputConfig LightSwitchInputConfig { get; set; }

    public LedOperationModeConfiguration() : base(CURRENT_FILE_VERSION)
    { }

    /// <summary>
    /// Chains to this() so the version is set. LightSwitchInputConfig is still null at that point,
    /// so a new one is created, and only its UseSwitchInsteadButton is taken from the flag.
    /// </summary>
    public LedOperationModeConfiguration(LedOperationMode ledOperationMode, ExtSwitchOperationMode extSwitchOperationMode, bool lightSwitchInputMode) : this()
    {
        this.OperationMode = ledOperationMode;
        this.ExtSwitchOperationMode = extSwitchOperationMode;
        if (this.LightSwitchInputConfig == null)
            this.LightSwitchInputConfig = new LightSwitchInputConfig();
        this.LightSwitchInputConfig.UseSwitchInsteadButton = lightSwitchInputMode;
    }

}
