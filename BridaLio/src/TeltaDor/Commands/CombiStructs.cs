/*
 * Configuration records for a device's motion sensors, light operation modes, astro clock offsets,
 * sensor sensitivity and external inputs. Several of the types have a Clone that makes a value
 * copy and an Equals that compares field by field, so a caller can keep an untouched copy and
 * later test whether an edited one differs. OperationModeProfileMode derives ProfileMode from
 * which of its two config objects is set, and setting either one clears the dim items and the
 * other config. ExternalInputConfiguration starts with three items, each with a four-byte
 * mode-dependent buffer, and its Clone and Equals walk those items by index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// Sensor settings with one LED brightness byte per channel; Clone copies the LedBrightness
    /// array, so editing the clone's brightness bytes does not change the original.
    /// </summary>
    public class FourChannelMotionSensorConfiguration : ICloneable<FourChannelMotionSensorConfiguration>, IEquatable<FourChannelMotionSensorConfiguration>
    {
        public bool Enabled { get; set; }

        public bool DisableLocalSensor { get; set; }

        public bool DisableDebouncing { get; set; }

        public bool MotionWhileLowSignal { get; set; }

        public ushort HoldTime { get; set; }

        public byte[] LedBrightness { get; set; }

        public TimeSpan TurnOnTime { get; set; }

        public TimeSpan TurnOffTime { get; set; }

        public FourChannelMotionSensorConfiguration Clone()
        {
            return new FourChannelMotionSensorConfiguration()
                {
                    Enabled = Enabled,
                    DisableLocalSensor = DisableLocalSensor,
                    DisableDebouncing = DisableDebouncing,
                    MotionWhileLowSignal = MotionWhileLowSignal,
                    HoldTime = HoldTime,
                    LedBrightness = (byte[]) LedBrightness.Clone(),
                    TurnOnTime = TurnOnTime,
                    TurnOffTime = TurnOffTime
                };
        }

        /// <summary>
        /// Two LedBrightness arrays match when they are the same reference, which includes both
        /// being null, or when both hold the same bytes in the same order; one null and one
        /// non-null array compare unequal. TimeSpan values compare by ticks.
        /// </summary>
        public bool Equals(FourChannelMotionSensorConfiguration other)
        {
            return Enabled == other.Enabled
                && DisableLocalSensor == other.DisableLocalSensor
                && DisableDebouncing == other.DisableDebouncing
                && MotionWhileLowSignal == other.MotionWhileLowSignal
                && HoldTime == other.HoldTime
                && (LedBrightness == other.LedBrightness
                    || (LedBrightness != null && other.LedBrightness != null && LedBrightness.SequenceEqual(other.LedBrightness)))
                && TurnOnTime == other.TurnOnTime
                && TurnOffTime == other.TurnOffTime;
        }
    }
    
    /// <summary>
    /// Single-channel counterpart of the four-channel configuration; every member is a value type,
    /// so the member-wise copy in Clone is already independent of the original.
    /// </summary>
    public class MotionSensorConfiguration: ICloneable<MotionSensorConfiguration>, IEquatable<MotionSensorConfiguration>
    {
        public bool Enabled { get; set; }

        public bool DisableLocalSensor { get; set; }

        public bool DisableDebouncing { get; set; }

        public bool MotionWhileLowSignal { get; set; }

        public ushort HoldTime { get; set; }

        public byte LedBrightness { get; set; }

        public TimeSpan TurnOnTime { get; set; }

        public TimeSpan TurnOffTime { get; set; }

        public MotionSensorConfiguration Clone()
        {
            return new MotionSensorConfiguration()
                {
                    Enabled = Enabled,
                    DisableLocalSensor = DisableLocalSensor, 
                    DisableDebouncing = DisableDebouncing, 
                    MotionWhileLowSignal = MotionWhileLowSignal,
                    HoldTime = HoldTime,
                    LedBrightness = LedBrightness,
                    TurnOnTime = TurnOnTime,
                    TurnOffTime = TurnOffTime
                };
        }

        public bool Equals(MotionSensorConfiguration other)
        {
            return Enabled == other.Enabled 
                && DisableLocalSensor == other.DisableLocalSensor
                && DisableDebouncing == other.DisableDebouncing
                && MotionWhileLowSignal == other.MotionWhileLowSignal
                && HoldTime == other.HoldTime
                && LedBrightness == other.LedBrightness
                && TurnOnTime == other.TurnOnTime
                && TurnOffTime == other.TurnOffTime;
        }
    }

    /// <summary>
    /// Ambient-mode values kept as raw byte arrays; Timeout is nullable, so it can be left unset.
    /// </summary>
    public class  OperationModeAmbient
    {
        public byte[] Brightness { get; set; }
        public byte[] TurnOnThresholds { get; set; }
        public byte[] TurnOffThresholds { get; set; }
        public TimeSpan? Timeout { get; set; }
    }   

    public class OperationModeGlobalOnOff
    {
        public byte[] Brightness { get; set; }

        public TimeSpan TurnOnTime { get; set; }
        public TimeSpan TurnOffTime { get; set; }
    }

    /// <summary>
    /// Profile settings held as a volume-control config, a light-switch config, or neither with the
    /// dim item list in use. The setters below keep at most one of the two configs non-null.
    /// </summary>
    public class OperationModeProfileMode
    {
        private MotionVolumeControlConfig motionVolumeControlConfig;
        private LightSwitchConfig lightSwitchConfig;
        /// <summary>
        /// The getter checks the volume-control config first, then the light-switch config, and
        /// falls back to DimItems when both are null.
        /// </summary>
        public OpModeProfileModes ProfileMode
        {
            get
            {
                if (MotionVolumeControlConfig != null)
                    return OpModeProfileModes.VolumeControl;
                if (LightSwitchConfig != null)
                    return OpModeProfileModes.LightSwitchMode;
                return OpModeProfileModes.DimItems;
            }
            set
            {
                if (value == OpModeProfileModes.VolumeControl)
                {
                    if (MotionVolumeControlConfig == null)
                    {
                        // Assigning through the property runs its setter, which already clears
                        // DimItems and the light-switch config; the two lines after the if repeat
                        // that for the case where a volume-control config already existed and is
                        // kept with its settings.
                        MotionVolumeControlConfig = new MotionVolumeControlConfig();
                    }
                    DimItems.Clear();
                    LightSwitchConfig = null;
                    return;
                }
                
                if (value == OpModeProfileModes.LightSwitchMode)
                {
                    if (LightSwitchConfig == null)
                    {
                        // A new light-switch config is seeded with default items; an existing one
                        // is kept unchanged.
                        LightSwitchConfig = new LightSwitchConfig();
                        LightSwitchConfig.AddDefaultLightSwitchItems();
                    }
                    DimItems.Clear();
                    MotionVolumeControlConfig = null;
                    return;
                }
                
                // Any other value, DimItems included, drops both configs but leaves the dim item
                // list as it is.
                MotionVolumeControlConfig = null;
                LightSwitchConfig = null;
            }
        }

        public MotionVolumeControlConfig MotionVolumeControlConfig
        {
            get
            {
                return motionVolumeControlConfig;
            }
            set
            {
                // The clearing below calls the LightSwitchConfig setter with null, which skips its
                // own clearing branch, so the two setters do not call each other in a loop.
                motionVolumeControlConfig = value;

                if (value != null)
                {
                    DimItems.Clear();
                    LightSwitchConfig = null;
                }
            }
        }

        /// <summary>
        /// Created once and never replaced, so callers change it in place; 14 is only the initial
        /// capacity, not a limit on the item count.
        /// </summary>
        public List<LedOpModeDimItem> DimItems { get; } = new List<LedOpModeDimItem>(14);
        public LightSwitchConfig LightSwitchConfig
        {
            get
            {
                return lightSwitchConfig;
            }
            set
            {
                // Mirrors the volume-control setter: a non-null value empties DimItems and sets
                // the other config to null, and that null assignment does not call back here.
                lightSwitchConfig = value;

                if (value != null)
                {
                    DimItems.Clear();
                    MotionVolumeControlConfig = null;
                }
            }
        }
    }

    /// <summary>
    /// Signed bytes, so each offset ranges from -128 to 127 minutes.
    /// </summary>
    public class AstroClockOffsetsInMinutes
    {
        public sbyte Sunrise { get; set; }
        public sbyte Sunset { get; set; }
    }   

    /// <summary>
    /// Offsets are signed bytes from -128 to 127; the two time windows are unsigned bytes from 0 to
    /// 255.
    /// </summary>
    public class AstroClockFallbackOffsetTimeWindow
    {
        public sbyte SunriseOffset { get; set; }
        public sbyte SunsetOffset { get; set; }
        public byte SunriseTimeWindow { get; set; }
        public byte SunsetTimeWindow { get; set; }
    }

    public class SensorSensitivityConfiguration
    {
        public SensorSensitivityMode Mode { get; set; }
        public byte Sensitivity { get; set; }
    }

    /// <summary>
    /// The Items array is serialized to XML under the element name ExternalInputConfigItems.
    /// </summary>
    public class ExternalInputConfiguration : ICloneable<ExternalInputConfiguration>, IEquatable<ExternalInputConfiguration>
    {
        [XmlArray("ExternalInputConfigItems")]
        public ExternalInputConfigItem[] Items { get; set; }

        /// <summary>
        /// Every item gets a four-byte InputModeDependentConfig, so default-constructed instances
        /// give Clone and Equals non-null buffers to copy and compare.
        /// </summary>
        public ExternalInputConfiguration()
        {
            Items = new ExternalInputConfigItem[3]
                {
                    new ExternalInputConfigItem(),
                    new ExternalInputConfigItem(),
                    new ExternalInputConfigItem()
                };

            foreach (ExternalInputConfigItem item in Items)
            {
                item.InputModeDependentConfig = new byte[4];
            }
        }

        /// <summary>
        /// The new instance already holds three default items, and each slot is overwritten with a
        /// deep clone taken by index over this instance's length, so the source must not hold more
        /// items than the target's three.
        /// </summary>
        public ExternalInputConfiguration Clone()
        {
            var config = new ExternalInputConfiguration();

            for (int i = 0; i < Items.Length; i++)
            {
                config.Items[i] = Items[i].Clone();
            }

            return config;
        }

        /// <summary>
        /// Items are compared pairwise by index over this instance's length: inversion flag, input
        /// mode, then the mode-dependent bytes in order. For example, buffers {1,0,0,0} and
        /// {1,0,0,0} match, while {1,0,0,0} and {0,1,0,0} do not.
        /// </summary>
        public bool Equals(ExternalInputConfiguration other)
        {
            if (other == null)
                return false;
            for (int i = 0; i < Items.Length; i++)
            {
                if (Items[i].IsInverted != other.Items[i].IsInverted)
                    return false;
                if (Items[i].InputMode != other.Items[i].InputMode)
                    return false;
                if (!Items[i].InputModeDependentConfig.SequenceEqual(other.Items[i].InputModeDependentConfig))
                    return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Clone copies the byte array, so changes to the clone's buffer do not reach the original; the
    /// XML attributes keep element names equal to the property names, with the array under
    /// InputModeDependentConfigItems.
    /// </summary>
    public class ExternalInputConfigItem : ICloneable<ExternalInputConfigItem>
    {
        [XmlElement("IsInverted")]
        public bool IsInverted { get; set; }

        [XmlElement("InputMode")]
        public byte InputMode { get; set; }

        [XmlArray("InputModeDependentConfigItems")]
        public byte[] InputModeDependentConfig { get; set; }

        public ExternalInputConfigItem Clone()
        {
            return new ExternalInputConfigItem()
                {
                    IsInverted = IsInverted,
                    InputMode = InputMode,
                    InputModeDependentConfig = (byte[]) InputModeDependentConfig.Clone()
                };
        }
    }

}
