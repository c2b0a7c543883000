namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// Behaviour of one light switch input in the light switch profile mode.
    /// </summary>
    public class LightSwitchItem
    {
        public bool EnableLightSwitch { get; set; }

        /// <summary>
        /// Brightness in percent (7 bits on the wire).
        /// </summary>
        public byte Brightness { get; set; }

        public bool EnableToggleModeForPushButton { get; set; }

        /// <summary>
        /// Seconds after which the light switch is deactivated, 0 for never (15 bits on the wire).
        /// </summary>
        public ushort DeactivationTimeout { get; set; }

        public ManualOverrideSwitchGroupSelection GroupSelection { get; set; } = new ManualOverrideSwitchGroupSelection();

        public APLightSwitchOnlyModes LightSwitchMode { get; set; }

        public bool EnableRetrigger { get; set; }

        public bool EnableBrightnessOverride { get; set; }

        public LightSwitchItem Clone()
        {
            LightSwitchItem item = (LightSwitchItem)MemberwiseClone();
            item.GroupSelection = new ManualOverrideSwitchGroupSelection(GroupSelection);
            return item;
        }
    }
}
