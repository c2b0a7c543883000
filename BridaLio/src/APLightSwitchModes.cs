namespace BridaLio
{
    /// <summary>
    /// <para>Available AP light switch operation modes</para>
    /// <list type="bullet">
    /// <item>LightSwitchOnly: Consists of DefaultLightSwitchBehaviorSingle &amp; DefaultLightSwitchBehaviorBox. One device works as local switch actor or gateway. Part of the LightSwitch Box.</item>
    /// <item>ConstantBrightnessControl: Consists of ConstantBrightnessControlSetpoint &amp; ConstantBrightnessControlSingle.</item>
    /// </list>
    /// </summary>
    public enum APLightSwitchModes : byte
    {
        /// <summary>
        /// The values are implicit, so LightSwitchOnly is 0 and ConstantBrightnessControl is 1;
        /// inserting a member would shift them.
        /// </summary>
        LightSwitchOnly,
        ConstantBrightnessControl,
    }
}
