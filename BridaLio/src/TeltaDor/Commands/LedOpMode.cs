/*
 * Serializes and parses the LED operating-mode profile payload, which carries one of three shapes:
 * a dim-item list, a motion volume-control config or a light-switch config. The mode is never
 * stored; ProfileMode derives it from which config object is non-null. The setters keep only one
 * shape populated. GetData writes a mode byte followed by the layout for that mode, and
 * DeserializeData clears all three shapes before reading the mode byte and the matching layout.
 * The Set request inherits this whole layout from the Get response.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BridaLio.Utils;
using static BridaLio.TeltaDor.Commands.MotionVolumeControlConfig;

namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// Holds at most one config object at a time; when both configs are null, the dim-item list is
    /// the active shape.
    /// </summary>
    [CommandAttribute(CommandTypes.Response, (byte)(CommandClasses.LEDOperatingMode), (byte)(CommandsLEDOperatingMode.GetLedOpProfileMode), typeof(GetLedOpProfileModeRequest), "GetLedOpProfileMode")]
    public class GetLedOpProfileModeResponse : LedOperationModeCommand
    {
        private MotionVolumeControlConfig motionVolumeControlConfig;
        private LightSwitchConfig lightSwitchConfig;

        /// <summary>
        /// The getter checks the volume config first, then the light-switch config, and otherwise
        /// reports dim items. The setter switches shapes, reusing a config object that already
        /// exists instead of replacing it.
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
                        MotionVolumeControlConfig = new MotionVolumeControlConfig();
                    // DimItems is publicly mutable, so items may have been added after the config
                    // was set; clearing here keeps the one-shape rule even when no new config is
                    // assigned.
                    DimItems.Clear();
                    LightSwitchConfig = null;
                    return;
                }
                if (value == OpModeProfileModes.LightSwitchMode)
                {
                    if (LightSwitchConfig == null)
                    {
                        LightSwitchConfig = new LightSwitchConfig();
                        // Default light-switch items are added only to a freshly created config,
                        // so an existing config keeps its items.
                        LightSwitchConfig.AddDefaultLightSwitchItems();
                    }
                    DimItems.Clear();
                    MotionVolumeControlConfig = null;
                    return;
                }
                // Switching to dim items drops both configs but keeps whatever dim items the list
                // already holds.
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
            // Assigning a non-null config clears the other two shapes. Assigning null clears
            // nothing else. Setting LightSwitchConfig to null does not call back into this setter,
            // so the two setters cannot recurse endlessly.
            set
            {
                motionVolumeControlConfig = value;
                if (value != null)
                {
                    DimItems.Clear();
                    LightSwitchConfig = null;
                }
            }
        }

        public LightSwitchConfig LightSwitchConfig
        {
            get
            {
                return lightSwitchConfig;
            }
            set
            {
                lightSwitchConfig = value;
                if (value != null)
                {
                    DimItems.Clear();
                    MotionVolumeControlConfig = null;
                }
            }
        }

        /// <summary>
        /// The 14 is only the initial list capacity, not a limit on the item count.
        /// </summary>
        public List<LedOpModeDimItem> DimItems { get; } = new List<LedOpModeDimItem>(14);

        public override byte[] GetData()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            // The mode byte always comes first; DeserializeData branches on it.
            bw.Write((byte)ProfileMode);
            
            if (ProfileMode == OpModeProfileModes.DimItems)
            {
                // A one-byte count precedes the items. Every item is written in its extended form
                // (true), which the parser recognises by a length of exactly count*7+2.
                bw.Write((byte)DimItems.Count);
                foreach (LedOpModeDimItem dimItem in DimItems)
                    dimItem.WriteData(bw, true);
            }
            else if (ProfileMode == OpModeProfileModes.VolumeControl)
            {
                // The fixed layout is: config byte, interval, street number, then 8 counter
                // volumes and 8 brightness bytes. Slots without a step item are padded with 65535
                // and 0, and the parser drops slots holding 65535. Step items beyond the eighth
                // are not written.
                bw.Write((byte)MotionVolumeControlConfig.Config);
                bw.Write(MotionVolumeControlConfig.Interval);
                bw.Write(MotionVolumeControlConfig.StreetNumber);
                for (int i = 0; i < 8; i++)
                {
                    if (MotionVolumeControlConfig.StepItems.Count > i)
                        bw.Write(MotionVolumeControlConfig.StepItems[i].CounterVolume);
                    else
                        bw.Write((ushort)65535);
                }
                for (int i = 0; i < 8; i++)
                {
                    if (MotionVolumeControlConfig.StepItems.Count > i)
                        bw.Write(MotionVolumeControlConfig.StepItems[i].Brightness);
                    else
                        bw.Write((byte)0);
                }
            }
            else if (ProfileMode == OpModeProfileModes.LightSwitchMode)
            {
                // The layout is the dim-step count, the dim steps in extended form, and then 16
                // bytes per light-switch item. With the two items the parser expects, this gives
                // 34 + steps*7 bytes.
                bw.Write(LightSwitchConfig.DimStepsCount);
                foreach (LedOpModeDimItem dimItem in LightSwitchConfig.DimStepItems)
                    dimItem.WriteData(bw, true);
                foreach (LightSwitchItem opItem in LightSwitchConfig.LightSwitchItems)
                {
                    byte lightswitchDefinesFirstByte = (byte)(opItem.EnableLightSwitch ? 0x01 : 0x00);
                    // Bit 0 holds the enable flag and bits 1 to 7 hold the brightness. For
                    // example, brightness 50 with the switch enabled gives (50<<1)|1 = 101 (0x65).
                    // A brightness above 127 loses its top bit.
                    lightswitchDefinesFirstByte |= (byte)((opItem.Brightness << 1) & 0xFE);
                    bw.Write(lightswitchDefinesFirstByte);

                    ushort lightswitchDefinesTimings = (ushort)(opItem.EnableToggleModeForPushButton ? 0x01 : 0x00);
                    // Bit 0 holds the toggle flag and bits 1 to 15 hold the timeout. For example,
                    // timeout 300 with toggle on gives 601, which is written as two little-endian
                    // bytes.
                    lightswitchDefinesTimings |= (ushort)((opItem.DeactivationTimeout << 1) & 0xFFFE);
                    bw.Write(BitConverterLE.GetBytes(lightswitchDefinesTimings));

                    // These bytes are written reversed, and the parser rebuilds the selection from
                    // 8 bytes with its reverse flag set, which mirrors this write.
                    bw.Write(opItem.GroupSelection.GetRawBytesReversed());
                    bw.Write((byte)opItem.LightSwitchMode);

                    // The variable is reused for the second flag byte: bit 0 holds retrigger and
                    // bit 1 holds brightness override.
                    lightswitchDefinesFirstByte = (byte)(opItem.EnableRetrigger ? 0x01 : 0x00);
                    lightswitchDefinesFirstByte |= (byte)(opItem.EnableBrightnessOverride ? 0x02 : 0x00);
                    bw.Write(lightswitchDefinesFirstByte);

                    // Three zero padding bytes complete the 16-byte item; the parser skips them.
                    bw.Write((byte)0x00);
                    bw.Write((byte)0x00);
                    bw.Write((byte)0x00);
                }
            }

            bw.Flush();
            return ms.ToArray();
        }

        protected override void DeserializeData(byte[] data)
        {
            // Two bytes is the smallest payload: the mode byte plus a count or first field.
            AssertDataSizeMin(data, 2);

            MemoryStream ms = new MemoryStream(data, false);
            BinaryReader br = new BinaryReader(ms);

            // All shapes are reset first, so a previous parse cannot leave stale items behind. The
            // config setters keep the shapes consistent along the way.
            DimItems.Clear();
            MotionVolumeControlConfig = null;
            LightSwitchConfig = null;
            var itemValue = (OpModeProfileModes)br.ReadByte();
            if (itemValue == OpModeProfileModes.DimItems)
            {
                int count = br.ReadByte();

                // Each item is 6 or 7 bytes long. For example, count 3 needs 20 bytes in the short
                // form or 23 in the extended form.
                AssertDataSize(data, count * 6 + 2, count * 7 + 2);
                // Only an exact extended-form length selects 7-byte items; any other accepted
                // length is read as 6-byte items.
                bool includesMinMaxOverride = data.Length == count * 7 + 2;
                for (int i = 0; i < count; i++)
                {
                    LedOpModeDimItem dimItem = new LedOpModeDimItem();
                    dimItem.ReadData(br, includesMinMaxOverride);
                    DimItems.Add(dimItem);
                }
            }
            else if (itemValue == OpModeProfileModes.VolumeControl)
            {
                // The layout needs 29 bytes: the mode byte, 1 + 1 + 2 header bytes, 8 ushorts and
                // 8 bytes.
                AssertDataSizeMin(data, 29);

                MotionVolumeControlConfig = new MotionVolumeControlConfig();
                MotionVolumeControlConfig.Config = (ConfigFlags)br.ReadByte();
                MotionVolumeControlConfig.Interval = br.ReadByte();
                MotionVolumeControlConfig.StreetNumber = br.ReadUInt16();
                var steps = new MotionVolumeControlStepItem[8];
                for (int i = 0; i < 8; i++)
                {
                    steps[i].CounterVolume = br.ReadUInt16();
                }
                for (int i = 0; i < 8; i++)
                {
                    steps[i].Brightness = br.ReadByte();
                }
                // Every slot holding 65535 is filtered out, not only trailing ones, so a marker in
                // the middle shifts the later steps forward.
                MotionVolumeControlConfig.StepItems.AddRange(steps.Where(i => i.CounterVolume < 65535));
            }
            else if (itemValue == OpModeProfileModes.LightSwitchMode)
            {
                // The size is checked once against the fixed part, then rechecked once the
                // dim-step count is known.
                AssertDataSizeMin(data, 34);

                LightSwitchConfig = new LightSwitchConfig();
                byte dimStepsCount = br.ReadByte();
                AssertDataSizeMin(data, 34 + dimStepsCount * 7);

                // The step and item lists are cleared so that only parsed entries remain in the
                // new config.
                LightSwitchConfig.DimStepItems.Clear();
                for (int i = 0; i < dimStepsCount; i++)
                {
                    LedOpModeDimItem dimItem = new LedOpModeDimItem();
                    dimItem.ReadData(br, true);
                    LightSwitchConfig.DimStepItems.Add(dimItem);
                }
                LightSwitchConfig.LightSwitchItems.Clear();
                // Exactly two light-switch items are read, matching the 34-byte fixed part.
                for (int i = 0; i < 2; i++)
                {
                    LightSwitchItem opItem = new LightSwitchItem();
                    byte lightswitchDefinesFirstByte = br.ReadByte();
                    opItem.EnableLightSwitch = (lightswitchDefinesFirstByte & 0x01) > 0;
                    // This reverses the packing in GetData: bit 0 holds the enable flag, and the
                    // top 7 bits hold the brightness.
                    opItem.Brightness = (byte)((lightswitchDefinesFirstByte >> 1) & 0x7F);

                    ushort lightswitchDefinesTimings = BitConverterLE.ToUInt16(br.ReadBytes(2), 0);
                    opItem.EnableToggleModeForPushButton = (lightswitchDefinesTimings & 0x01) > 0;
                    opItem.DeactivationTimeout = (ushort)((lightswitchDefinesTimings >> 1) & 0x7FFF);

                    opItem.GroupSelection = new ManualOverrideSwitchGroupSelection(br.ReadBytes(8), true);
                    
                    opItem.LightSwitchMode = (APLightSwitchOnlyModes)br.ReadByte();

                    lightswitchDefinesFirstByte = br.ReadByte();
                    opItem.EnableRetrigger = (lightswitchDefinesFirstByte & 0x01) > 0;
                    opItem.EnableBrightnessOverride = (lightswitchDefinesFirstByte & 0x02) > 0;

                    // These three reads skip the padding bytes.
                    br.ReadByte();
                    br.ReadByte();
                    br.ReadByte();

                    LightSwitchConfig.LightSwitchItems.Add(opItem);
                }
            }
        }
    }

    /// <summary>
    /// The request sends the same payload as the Get response through inheritance.
    /// </summary>
    [CommandAttribute(CommandTypes.Request, 0x02, 0xa7, typeof(SetLedOpProfileModeResponse), "SetLedOpProfileMode", true)]
    public class SetLedOpProfileModeRequest : GetLedOpProfileModeResponse
    {
    }

    [CommandAttribute(CommandTypes.Response, 0x02, 0xa7, typeof(SetLedOpProfileModeRequest), "SetLedOpProfileMode")]
    public class SetLedOpProfileModeResponse : LedOperationModeCommand
    {
    }
}
