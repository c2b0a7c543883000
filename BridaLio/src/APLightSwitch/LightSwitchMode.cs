namespace BridaLio.APLightSwitch
{
    /// <summary>
    /// How a light switch box switches its lights on (LightSwitchBoxConfiguration.Mode). Replies
    /// without a mode byte read as 1, the fixed brightness of the boxes that know no other mode.
    /// </summary>
    public enum LightSwitchMode : byte
    {
        FixBrightness = 1,
        Flashing = 2,
    }
}
