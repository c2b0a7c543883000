using System;
using BridaLio.FirmwareUpdate;

namespace BridaLio
{
    /// <summary>
    /// Flag tests for DeviceProperties and the grouping of HWDeviceTypes into device classes and
    /// hardware generations.
    /// </summary>
    public static class EnumExtensions
    {
        public static bool AllFlagsSet(this DeviceProperties value, DeviceProperties flags) => (value & flags) == flags;
        public static bool AnyFlagSet(this DeviceProperties value, DeviceProperties flags) => (value & flags) != 0;
        public static bool NoFlagsSet(this DeviceProperties value, DeviceProperties flags) => (value & flags) == 0;

        public static bool GetPinStatus(this ExtDIOFlags flags, ExtDIOPin pin) => ((byte)flags & (1 << (int)pin)) != 0;

        /// <summary>
        /// Type ranges: generation 1 light points below 0x100, generation 2 up to 0xFEFF, USB sticks
        /// and gateways from 0xFF00.
        /// </summary>
        public static slControlDeviceFirmware.HwDeviceTypeRange GetRangeGeneration1 => new slControlDeviceFirmware.HwDeviceTypeRange { min = 0x0000, max = 0x00FF };
        public static slControlDeviceFirmware.HwDeviceTypeRange GetRangeGeneration2 => new slControlDeviceFirmware.HwDeviceTypeRange { min = 0x0100, max = 0xFEFF };
        public static slControlDeviceFirmware.HwDeviceTypeRange GetRangeUsb => new slControlDeviceFirmware.HwDeviceTypeRange { min = 0xFF00, max = 0xFFFE };

        public static HWDeviceClasses GetDeviceClass(this HWDeviceTypes type)
        {
            switch (type)
            {
                case HWDeviceTypes.USB_Stick:
                case HWDeviceTypes.USB_Stick_Asia:
                    return HWDeviceClasses.USB_Stick;
                case HWDeviceTypes.iLightAccessPointMP:
                case HWDeviceTypes.iLightAccessPointMSX:
                case HWDeviceTypes.iLightAccessPointMP_Asia:
                case HWDeviceTypes.iLightAccessPointMSX_Asia:
                    return HWDeviceClasses.AccessPoint;
            }
            if (type.IsGen1()) return HWDeviceClasses.LightPoint;
            if (type.IsGen2()) return HWDeviceClasses.LightPointGen2;
            return HWDeviceClasses.Unknown;
        }

        public static bool IsGen1(this HWDeviceTypes type) => GetRangeGeneration1.IsWithin(type);
        public static bool IsGen2(this HWDeviceTypes type) => GetRangeGeneration2.IsWithin(type);

        /// <summary>
        /// Generation 2 types 0x100 to 0x1FF carry a cellular modem (the "C" models).
        /// </summary>
        public static bool IsGen2WithCellular(this HWDeviceTypes type) => (ushort)type >= 0x100 && (ushort)type <= 0x1FF;
        public static bool IsGen2NonCellular(this HWDeviceTypes type) => type.IsGen2() && !type.IsGen2WithCellular();

        /// <summary>
        /// Switch devices: their output is a relay switch, not a dimmable light.
        /// </summary>
        public static bool IsRcSwitch(this HWDeviceTypes type)
            => type == HWDeviceTypes.SLC_RC200C || type == HWDeviceTypes.SLC_RC203C || type == HWDeviceTypes.SLC_Switch_One;
    }
}
