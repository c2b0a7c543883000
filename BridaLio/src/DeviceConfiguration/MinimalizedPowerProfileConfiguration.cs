/*
 * An XML document holding a named minimalized power profile; the parameterless constructor sets
 * file version 1.0, and the profile overload chains to it.
 */
using BridaLio.OperationMode;
using System;
using System.Xml.Serialization;

namespace BridaLio.DeviceConfiguration;

public class MinimalizedPowerProfileConfiguration : XmlConfiguration<MinimalizedPowerProfileConfiguration>
{
    [XmlElement("Name")]
    public string Name { get; set; }

    [XmlElement("PowerProfile")]
    public MinimalizedPowerProfile PowerProfile { get; set; }

    public MinimalizedPowerProfileConfiguration() : base(new Version("1.0")) { }

    public MinimalizedPowerProfileConfiguration(MinimalizedPowerProfile powerProfile) : this()
    {
        this.PowerProfile = powerProfile;
    }
}
