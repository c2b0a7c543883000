using System;

namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// The low four bits are separate dim-state flags, and SwitchStateDimMask selects them.
    /// SwitchStateDimAllOn has the same value as the mask. The mode bits live in bits 12 to 15.
    /// </summary>
    [Flags]
    public enum ExtSwitchConfig : ushort
    {
        None = 0,
        SwitchStateDimMask = 0x0F,
        SwitchStateDim0 = 0x01,
        SwitchStateDim1 = 0x02,
        SwitchStateDim2 = 0x04,
        SwitchStateDim3 = 0x08,
        SwitchStateDimAllOn = 0x0F,

        /// <summary>
        /// This bit is set when no brightness value matched with received broadcast
        /// </summary>
        SwitchOffIfRxBrightnessDiverses = 1 << 12,

        /// <summary>
        /// This bit is set for broadcast mode, in case no env brightness sync is received
        /// </summary>
        SwitchDefaultStateOn = 1 << 13,

        /// <summary>
        /// This bit is set when motion detection is used to switch dim
        /// </summary>
        MotionDetector = 1 << 14,

        /// <summary>
        /// This bit is set when broadcast mode is used
        /// </summary>
        BroadcastMode = 1 << 15,
    }
}
