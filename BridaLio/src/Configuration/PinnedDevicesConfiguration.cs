using System;
using System.Collections.Generic;

namespace BridaLio.Configuration
{
    /// <summary>
    /// Configuration item descriping pinned devices.
    /// </summary>
    [Serializable]
    public class PinnedDeviceConfigurationItem
    {
        /// <summary>
        /// Gets/Sets the address of the device.
        /// </summary>
        public UInt32 Address { get; set; }
        /// <summary>
        /// Gets/Sets the device type.
        /// </summary>
        public UInt16 DeviceType { get; set; }
        /// <summary>
        /// Gets/Sets the user defined name of the device.
        /// </summary>
        public String Name { get; set; }
        /// <summary>
        /// Gets/Sets if the device is pinned to the device tree.
        /// </summary>
        public Boolean isPinned { get; set; }
        /// <summary>
        /// Lattitude of the device location.
        /// </summary>
        public Nullable<Single> Lattitude { get; set; }
        /// <summary>
        /// Longitude of the device location
        /// </summary>
        public Nullable<Single> Longitude { get; set; }
    }

    /// <summary>
    /// Pinned devices configuration.
    /// </summary>
    [Serializable]
    public class PinnedDevicesConfiguration
    {
        /// <summary>
        /// List of pinned devices configuration items.
        /// </summary>
        public PinnedDeviceConfigurationItem[] Items { get; set; }

        /// <summary>
        /// The device tree configuration.
        /// </summary>
        public TreeNodeConfiguration Tree { get; set; }
    }
}
