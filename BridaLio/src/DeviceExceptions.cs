using System;

namespace BridaLio
{
    /// <summary>
    /// The device gave no (or no valid) reply to a request.
    /// </summary>
    public class DeviceNotRespondingException : Exception
    {
        public slControlNetDeviceBase Device { get; private set; }

        public DeviceNotRespondingException(slControlNetDeviceBase device)
            : base(string.Format("Device {0:X8} does not respond!", device?.Address ?? 0))
        {
            Device = device;
        }
    }

    /// <summary>
    /// The property is not supported by the device or its firmware version.
    /// </summary>
    public class DeviceFWPropertyNotSupportedException : NotSupportedException
    {
        public slControlNetDeviceBase Device { get; private set; }
        public string PropertyName { get; private set; }

        public DeviceFWPropertyNotSupportedException(slControlNetDeviceBase device, string propertyName)
            : base(string.Format("Property \"{0}\" is not supported by the device {1:X8} or its firmware version!", propertyName, device?.Address ?? 0))
        {
            Device = device;
            PropertyName = propertyName;
        }
    }

    /// <summary>
    /// The requested action is not supported by the device.
    /// </summary>
    public class DeviceNotSupportedException : NotSupportedException
    {
        public slControlNetDeviceBase Device { get; private set; }

        public DeviceNotSupportedException(slControlNetDeviceBase device, string message) : base(message)
        {
            Device = device;
        }
    }

    /// <summary>
    /// The USB stick refuses to change the wireless password.
    /// </summary>
    public class WirelessPasswordChangeBlockedException : Exception
    {
        public WirelessPasswordChangeBlockedException() : base("The wireless password change is blocked by the device!") { }
    }
}
