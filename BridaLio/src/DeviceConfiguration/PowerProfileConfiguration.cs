/*
 * An XML document holding a named power profile at file version 1.0; Name is stored under the
 * element nName, and the profile overload chains to the parameterless constructor.
 */
using BridaLio.OperationMode;
using System;
using System.Xml.Serialization;

namespace BridaLio.DeviceConfiguration;

public class PowerProfileConfiguration : XmlConfiguration<PowerProfileConfiguration>
{
    [XmlElement("nName")]
    public string Name { get; set; }

    [XmlElement("PowerProfile")]
    public PowerProfile PowerProfile { get; set; }

    public PowerProfileConfiguration() : base(new Version("1.0")) { }

    public PowerProfileConfiguration(PowerProfile powerProfile) : this()
    {
        this.PowerProfile = powerProfile;
    }
}
