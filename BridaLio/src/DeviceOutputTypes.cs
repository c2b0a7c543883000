/*
 * Numbers the output drive modes from 0 to 10, each with a display text in its Description
 * attribute; Off is 0 and so the default of the type.
 */
using System.ComponentModel;

namespace BridaLio
{
    /// <summary>
    /// Available device output types
    /// </summary>
    public enum DeviceOutputTypes : byte
    {
        [Description("Off")]
        Off = 0,
        
        [Description("Analog (0-10V)")]
        Analog = 1,

        [Description("Analog inverted (10-0V)")]
        Analog_Inverted = 2,

        [Description("PWM")]
        PWM = 3,

        [Description("PWM inverted")]
        PWM_Inverted = 4,

        [Description("PWM S3")]
        PWM_S3 = 5,

        [Description("PWM S5")]
        PWM_M5 = 6,

        [Description("PWM S3 linear")]
        PWM_S3_Linear = 7,

        /// <summary>
        /// DALI output spans 8 to 10; per their texts, 8 uses the logarithmic curve and 9 the
        /// linear one.
        /// </summary>
        [Description("DALI (Default: Logarithmic)")]
        DALI = 8,

        [Description("DALI Linear")]        //DALI-1 Dimming curve in linear mode
        DALI_Linear = 9,

        [Description("DALI Application Controller Disabled")]
        DALI_APP_CTR_Disabled = 10,
    }
}
