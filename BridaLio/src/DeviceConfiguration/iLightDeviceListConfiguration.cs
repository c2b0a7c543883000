/*
 * An XML document, version 1.3, holding an array of pinned device entries and a tree
 * configuration.
 */
using BridaLio.Configuration;
using System;
using System.Xml.Serialization;

namespace BridaLio.DeviceConfiguration;

[XmlRoot("iLightDeviceList")]
public class iLightDeviceListConfiguration : XmlConfiguration<iLightDeviceListConfiguration>
{
    public iLightDeviceListConfiguration() : base(new Version("1.3")) { }

    [XmlArray("Devices")]
    public PinnedDeviceConfigurationItem[] Devices { get; set; }

    [XmlElement("Tree")]
    public TreeNodeConfiguration Tree { get; set; }
}
