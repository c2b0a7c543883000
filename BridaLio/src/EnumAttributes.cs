using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using BridaLio.Utils;

namespace BridaLio
{
    /// <summary>
    /// Output power in dBm of a WirelessOutputPower value, either for every device (no hub type)
    /// or for one hub type and hardware version range.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class WirelessOutputPowerAttribute : Attribute
    {
        public double DBm { get; private set; }
        public HWDeviceTypes? HWDeviceType { get; private set; }
        public string MinHwVersion { get; private set; }
        public string MaxHwVersion { get; private set; }
        public bool MayAlsoBeCertified { get; private set; }

        public WirelessOutputPowerAttribute(double dBm)
        {
            DBm = dBm;
        }

        public WirelessOutputPowerAttribute(double dBm, HWDeviceTypes hwDeviceType, string minHw, string maxHw = null, bool mayAlsoBeCertified = false)
        {
            DBm = dBm;
            HWDeviceType = hwDeviceType;
            MinHwVersion = minHw;
            MaxHwVersion = maxHw;
            MayAlsoBeCertified = mayAlsoBeCertified;
        }
    }

    /// <summary>
    /// How an ExtDIOFunction is used and shown: direction, monitoring, notification type and the
    /// pictures and texts of the active and inactive state.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ExtDIOFunctionAttribute : Attribute
    {
        public ExtDIODirection Direction { get; private set; }
        public bool IsMonitored { get; private set; }
        public ExtDIOFunctionNotificationType NotifcationType { get; private set; }
        public bool IsAlwaysEnabled { get; private set; }
        public ExtDIOStatusPicture ActiveNotificationPicture { get; private set; }
        public ExtDIOStatusPicture InactiveNotificationPicture { get; private set; }
        public ExtDIOStatusText ActiveStatusText { get; private set; }
        public ExtDIOStatusText InactiveStatusText { get; private set; }

        public ExtDIODirection DefaultDirection => Direction;

        /// <summary>
        /// Only a monitored (custom) function may be used as input or output.
        /// </summary>
        public bool IsDirectionCustomizable => IsMonitored;

        /// <summary>
        /// Pin status that counts as active by default: high for a function with a notification.
        /// </summary>
        public bool DefaultNotificationActiveValue => NotifcationType != ExtDIOFunctionNotificationType.None;

        public ExtDIOFunctionAttribute(ExtDIODirection direction, bool isMonitored, ExtDIOFunctionNotificationType notificationType, bool isAlwaysEnabled,
            ExtDIOStatusPicture activePicture, ExtDIOStatusPicture inactivePicture, ExtDIOStatusText activeText, ExtDIOStatusText inactiveText)
        {
            Direction = direction;
            IsMonitored = isMonitored;
            NotifcationType = notificationType;
            IsAlwaysEnabled = isAlwaysEnabled;
            ActiveNotificationPicture = activePicture;
            InactiveNotificationPicture = inactivePicture;
            ActiveStatusText = activeText;
            InactiveStatusText = inactiveText;
        }
    }

    /// <summary>
    /// Voltage of a battery type at a BatteryPercentage value and the charge state it falls into.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class BatteryVoltageAttribute : Attribute
    {
        public string Battery { get; private set; }
        public double Voltage { get; private set; }
        public BatteryChargeStates ChargeState { get; private set; }

        public BatteryVoltageAttribute(string battery, double voltage, BatteryChargeStates chargeState)
        {
            Battery = battery;
            Voltage = voltage;
            ChargeState = chargeState;
        }
    }

    /// <summary>
    /// Frequency in MHz of a WirelessChannels value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ChannelFrequencyAttribute : Attribute
    {
        public int MHz { get; private set; }

        public ChannelFrequencyAttribute(int mhz)
        {
            MHz = mhz;
        }
    }

    /// <summary>
    /// Readers of the enum value attributes above.
    /// </summary>
    public static class EnumAttributeExtensions
    {
        static T GetAttribute<T>(Enum value) where T : Attribute
            => value.GetType().GetField(value.ToString())?.GetCustomAttributes(typeof(T), false).OfType<T>().FirstOrDefault();

        public static ExtDIOFunctionAttribute GetFunctionAttribute(this ExtDIOFunction function) => GetAttribute<ExtDIOFunctionAttribute>(function);

        /// <summary>
        /// Name of the function in the current UI language; null for an unused or unknown function.
        /// </summary>
        public static string GetFunctionName(this ExtDIOFunction function)
            => function == ExtDIOFunction.Undefined ? null : function.GetDescription(CultureInfo.CurrentUICulture);

        /// <summary>
        /// Frequency of the channel, e.g. "2.425 GHz"; null for a channel without frequency.
        /// </summary>
        public static string GetFrequencyStringGHz(this WirelessChannels channel)
        {
            ChannelFrequencyAttribute attribute = GetAttribute<ChannelFrequencyAttribute>(channel);
            return attribute == null ? null : (attribute.MHz / 1000.0).ToString("0.000", CultureInfo.CurrentCulture) + " GHz";
        }
    }

    /// <summary>
    /// Battery charge estimation from the BatteryVoltage attributes of BatteryPercentage.
    /// </summary>
    public static class BatteryPercentageExtensions
    {
        static BatteryVoltageAttribute GetVoltageAttribute(BatteryPercentage percentage, string battery)
            => typeof(BatteryPercentage).GetField(percentage.ToString())?.GetCustomAttributes(typeof(BatteryVoltageAttribute), false)
                .OfType<BatteryVoltageAttribute>().FirstOrDefault(a => a.Battery == battery);

        /// <summary>
        /// Highest percentage whose voltage for this battery is not above the given voltage.
        /// </summary>
        public static BatteryPercentage GetPercentage(string battery, double voltage)
        {
            BatteryPercentage result = BatteryPercentage.Percentage0;
            foreach (BatteryPercentage p in Enum.GetValues(typeof(BatteryPercentage)))
            {
                BatteryVoltageAttribute attribute = GetVoltageAttribute(p, battery);
                if (attribute != null && attribute.Voltage <= voltage && p > result)
                    result = p;
            }
            return result;
        }

        public static BatteryChargeStates GetChargeState(BatteryPercentage percentage, string battery)
            => GetVoltageAttribute(percentage, battery)?.ChargeState ?? BatteryChargeStates.Empty;
    }
}
