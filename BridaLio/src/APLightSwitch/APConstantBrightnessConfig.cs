/*
 * Holds an immutable pair of a target brightness in lux and a control parameter byte, with value
 * equality over both fields and a Clone that builds a new instance from them.
 */
using System;

namespace BridaLio.APLightSwitch
{
    public class APConstantBrightnessConfig : ICloneable<APConstantBrightnessConfig>
    {
        public ushort TargetBrightnessLux { get; }
        public byte ControlParameter { get; }

        public APConstantBrightnessConfig(ushort targetBrightnessLux, byte controlParameter)
        {
            TargetBrightnessLux = targetBrightnessLux;
            ControlParameter = controlParameter;
        }


        /// <summary>
        /// Puts the lux value in the upper 16 bits and the parameter in the low byte, so distinct
        /// pairs never collide; e.g. 300 lux with parameter 5 gives 300 × 65536 + 5 = 19660805.
        /// </summary>
        public override int GetHashCode() => TargetBrightnessLux << 16 | ControlParameter;

        public override bool Equals(object obj)
        {
            if (obj is not APConstantBrightnessConfig config)
                return false;
            return config.TargetBrightnessLux == this.TargetBrightnessLux && config.ControlParameter == this.ControlParameter;
        }

        public APConstantBrightnessConfig Clone()
            => new APConstantBrightnessConfig(TargetBrightnessLux, ControlParameter);
    }
}
