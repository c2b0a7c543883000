using System;
using BridaLio.TeltaDor.Commands;

namespace BridaLio
{
    /// <summary>
    /// Output type and fading of the LED output (GetOutputConfig / SetOutputConfig).
    /// </summary>
    public class DeviceOutputConfiguration : ICloneable<DeviceOutputConfiguration>
    {
        public DeviceOutputTypes OutputType { get; set; }
        public float FadeOnTime { get; set; }
        public float FadeOffTime { get; set; }
        public float MinDimStep { get; set; }

        public DeviceOutputConfiguration()
        {
        }

        public DeviceOutputConfiguration(GetOutputConfigResponse response)
        {
            OutputType = (DeviceOutputTypes)response.OutputType;
            FadeOnTime = response.FadeOnTime;
            FadeOffTime = response.FadeOffTime;
            MinDimStep = response.MinDimStep;
        }

        public DeviceOutputConfiguration Clone() => (DeviceOutputConfiguration)MemberwiseClone();
    }

    /// <summary>
    /// Output type and the fade times of each channel of the dimming interface (config
    /// parameters DimmInterfaceConfig and _4C_DimmInterfaceConfigFromC2).
    /// </summary>
    public class DimmInterfaceConfiguration : ICloneable<DimmInterfaceConfiguration>
    {
        public struct FadeTime
        {
            public ushort FadeOnTime { get; set; }
            public ushort FadeOffTime { get; set; }
        }

        public DeviceOutputTypes OutputType { get; set; }

        /// <summary>
        /// One entry per channel, channel 1 first.
        /// </summary>
        public FadeTime[] FadeTimes { get; set; }

        public DimmInterfaceConfiguration()
        {
        }

        public DimmInterfaceConfiguration(DeviceOutputTypes outputType, FadeTime[] fadeTimes)
        {
            OutputType = outputType;
            FadeTimes = fadeTimes;
        }

        public DimmInterfaceConfiguration Clone() => new DimmInterfaceConfiguration(OutputType, (FadeTime[])FadeTimes?.Clone());
    }
}
