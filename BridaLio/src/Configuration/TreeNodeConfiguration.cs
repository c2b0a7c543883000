using System;

namespace BridaLio.Configuration
{
    /// <summary>
    /// Saved form of a group of the device tree: its name, its sub groups and the addresses of
    /// its devices.
    /// </summary>
    [Serializable]
    public class TreeNodeConfiguration
    {
        public String Name { get; set; }

        public TreeNodeConfiguration[] Nodes { get; set; }

        public UInt32[] Devices { get; set; }
    }
}
