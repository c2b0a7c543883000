/*
 * Converts a configuration reply to and from a byte stream of back-to-back sub-commands. Each
 * sub-command is a two-byte little-endian id followed by a payload whose size is either fixed or
 * given by a count or length byte. GetData checks the sections in one fixed order and writes a
 * section only when its backing property holds usable data and its id is listed in CommandsToSend,
 * bumping the shared static LastRequestCount for each section written. DeserializeData reads ids
 * until the data runs out, fills the matching properties and records each id in ReceivedCommands.
 * The ids written for MotionSensorConfiguration and FourChannelMotionSensorConfiguration each
 * carry either a sensor layout or an external-input layout, told apart by bit 7 of the first
 * payload byte, and the parser sets a placeholder for the unused alternative that GetData's guards
 * then test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using BridaLio.Calendar;
using BridaLio.Colors;
using BridaLio.OperationMode;

namespace BridaLio.TeltaDor.Commands
{
  /// <summary>
  /// The attribute tags the class as a response and names GetConfigParamsRequest as its request
  /// type, together with two byte arguments and a display name.
  /// </summary>
  [Command(CommandTypes.Response, 0x6e, 0x10, typeof(GetConfigParamsRequest), "GetConfigParams")]
  public class GetConfigParamsResponse : Command
  {
    /// <summary>
    /// This is a static field, so every instance shares it and the last GetData call on any
    /// instance sets its value. It counts the sub-commands written, not bytes.
    /// </summary>
    public static byte LastRequestCount;
    /// <summary>
    /// Only the Evg case of DeserializeData fills this array, and GetData never writes it, so
    /// within this class it only travels from the wire into memory.
    /// </summary>
    public EvgTypeFunction[] EvgTypeFunctions { get; set; }

    /// <summary>
    /// A null value leaves the single-channel operation mode section out of GetData even when its
    /// id is selected. The parser sets it from one byte, with no check that the byte is a defined
    /// enum value.
    /// </summary>
    public OperationModes? OperationMode { get; set; }
    public OpModeProfileModes? ProfileMode { get; set; }
    /// <summary>
    /// One object feeds four different sections. GetData picks among them by the lengths of
    /// Brightness and the threshold arrays and by whether Timeout is set. Each parser case replaces
    /// the whole object, so the last ambient sub-command in the stream wins.
    /// </summary>
    public OperationModeAmbient OpModeAmbient { get; set; }
    /// <summary>
    /// A Brightness array of length 1 selects the single-channel on/off section. Length 4 selects
    /// the four-channel one. Any other length writes neither.
    /// </summary>
    public OperationModeGlobalOnOff OpModeGlobalOnOff { get; set; }
    public OperationModeProfileMode OpModeProfileMode { get; set; } = null;
    public AstroClockOffsetsInMinutes AstroClockOffsets { get; set; }
    public AstroClockFallbackOffsetTimeWindow AstroClockFallback { get; set; }
    public SensorSensitivityConfiguration SensorSensitivity { get; set; }
    /// <summary>
    /// This shares wire ids with MotionSensorConfiguration and
    /// FourChannelMotionSensorConfiguration. GetData writes the input layout under an id only while
    /// the matching sensor property is null, and the parser fills the other property with a
    /// placeholder to record which layout arrived.
    /// </summary>
    public ExternalInputConfiguration ExternalInputConfiguration { get; set; } = null;
    /// <summary>
    /// FadeTimes[0] travels in the DimmInterfaceConfig section together with the output type.
    /// Entries 1 to 3 travel in the four-channel section, which is written only when the array
    /// holds exactly four entries.
    /// </summary>
    public DimmInterfaceConfiguration DimmInterfaceConfig { get; set; }
    public MotionSensorConfiguration MotionSensorConfiguration { get; set; } = null;
    public FourChannelMotionSensorConfiguration FourChannelMotionSensorConfiguration { get; set; } = null;
    /// <summary>
    /// The four-channel mode arrays are written only when they hold exactly four elements, one byte
    /// per channel in array order, and the parser always rebuilds them with four elements.
    /// </summary>
    public OperationModes[] FourChannelOperationMode { get; set; }
    public OpModeProfileModes[] FourChannelProfileMode { get; set; }
    /// <summary>
    /// This object is split over five sub-commands: two parts for channel 0 and one each for
    /// channels 1 to 3. The parser creates it on the first part that arrives, fills in the parts as
    /// they come, and records each part in the profile's own RececivedCommands list.
    /// </summary>
    public OperationModeMultiChannelDimmingProfile FourChannelDimmProfile { get; set; }
    /// <summary>
    /// The wire form holds at most eight step items. GetData ignores StepItems beyond the eighth,
    /// and the parser keeps only the slots that are not padding.
    /// </summary>
    public MotionVolumeControlConfig OpModeVolumeProfile { get; set; } = null;
    public ChannelOutputDescription[] ChannelDescription { get; set; } = null;
    public OperationMode.ColorDefinition CustomColors { get; set; }
    /// <summary>
    /// The keys are channel numbers. GetData looks up only keys 0 to 3, so entries under any other
    /// key are never written.
    /// </summary>
    public Dictionary<int, Colors.ChannelColorConfig> ChannelColors { get; set; }
    /// <summary>
    /// Calendars go out in blocks of at most 12 over two sub-commands, and assignments go out in
    /// one block of at most 24. Parsing appends to both lists instead of replacing them.
    /// </summary>
    public Calendar.CalendarConfig CalendarConfig { get; set; }

    /// <summary>
    /// This works as a filter, not a queue. Each section tests it with Contains, so the order of
    /// the ids and any repeats make no difference, and the output order comes from the order of the
    /// if blocks in GetData.
    /// </summary>
    public List<SpecificConfigSubCommands> CommandsToSend { get; set; } = new();
    /// <summary>
    /// Only DeserializeData fills this list, and GetData never reads it. To write the same sections
    /// back, their ids must also be put in CommandsToSend.
    /// </summary>
    public List<SpecificConfigSubCommands> ReceivedCommands { get; set; } = new();

    /// <summary>
    /// If no section qualifies, the result is an empty array. Several ids are reachable from more
    /// than one block, such as the FourChannelMotionSensorConfiguration id, but the guards on those
    /// blocks exclude each other, so at most one of them runs.
    /// </summary>
    public override byte[] GetData()
    {
      // The 100 is only the initial capacity. MemoryStream grows as the writer appends, so larger
      // payloads such as long calendar lists still fit.
      MemoryStream ms = new MemoryStream(100);
      // BinaryWriter writes multi-byte values little-endian, so an id of 0x0013 goes out as the
      // bytes 13 00. UInt16 fields such as HoldTime or fade times are written the same way, which
      // is the order the parser's ReadUInt16 expects.
      BinaryWriter writer = new BinaryWriter(ms);

      // Reset here so the count reflects only this serialization.
      LastRequestCount = 0;

      // The payload is a single byte, the enum value cast to byte, so with the two id bytes the
      // section takes three bytes.
      if (OperationMode.HasValue && CommandsToSend.Contains(SpecificConfigSubCommands.OperationMode))// << 0x0001
      {
        writer.Write((ushort)SpecificConfigSubCommands.OperationMode);
        writer.Write((byte)OperationMode.Value);
        LastRequestCount++;
      }

      // This has the same three-byte shape as the operation mode section: the id, then one byte
      // for the profile mode enum.
      if (ProfileMode.HasValue && CommandsToSend.Contains(SpecificConfigSubCommands.ProfileMode)) // << 0x0002
      {
        writer.Write((ushort)SpecificConfigSubCommands.ProfileMode);
        writer.Write((byte)ProfileMode.Value);
        LastRequestCount++;
      }

      // Sub-command 0x0003 is the single-channel form with no timeout. 0x0004 below is chosen
      // instead when a timeout is set, so at most one of the two is written for the same data.
      if (OpModeAmbient != null && OpModeAmbient.TurnOnThresholds.Length == 1 && !OpModeAmbient.Timeout.HasValue && OpModeAmbient.Brightness.Length == 1 && CommandsToSend.Contains(SpecificConfigSubCommands.OpModeAmbient)) // << 0x0003
      {
        // The payload order is brightness, turn-on threshold, then turn-off threshold, one byte
        // each. This matches the three reads in the parser's OpModeAmbient case. TurnOffThresholds
        // is not length-checked here, so it must hold at least one entry or First throws.
        writer.Write((ushort)SpecificConfigSubCommands.OpModeAmbient);
        writer.Write(OpModeAmbient.Brightness.First());
        writer.Write(OpModeAmbient.TurnOnThresholds.First());
        writer.Write(OpModeAmbient.TurnOffThresholds.First());
        LastRequestCount++;
      }

      // The guard already requires Timeout to have a value, so the ternary's zero branch further
      // down never runs in this block. The payload is four bytes: the three ambient bytes plus the
      // timeout byte.
      if (OpModeAmbient != null && OpModeAmbient.TurnOnThresholds.Length == 1 && OpModeAmbient.Timeout.HasValue && OpModeAmbient.Brightness.Length == 1 && CommandsToSend.Contains(SpecificConfigSubCommands.OpModeAmbient2)) // << 0x0004
      {
        writer.Write((ushort)SpecificConfigSubCommands.OpModeAmbient2);
        writer.Write(OpModeAmbient.Brightness.First());
        writer.Write(OpModeAmbient.TurnOnThresholds.First());
        writer.Write(OpModeAmbient.TurnOffThresholds.First());
        // The timeout goes on the wire in 30-second units in one byte: 90 s is written as 3, and
        // 95 s is truncated to 3 as well. Any value above 7650 s, 255 × 30, wraps around when cast
        // to byte.
        writer.Write(OpModeAmbient.Timeout.HasValue ? (byte)((int)OpModeAmbient.Timeout.Value.TotalSeconds / 30) : (byte)0);
        LastRequestCount++;
      }

      // Five payload bytes follow: brightness, then turn-on hour and minute, then turn-off hour
      // and minute. TimeSpan.Hours is only the hours component, so 07:30 is written as 07 1E, and
      // a span of one day and two hours is written with hour 2.
      if (OpModeGlobalOnOff != null && OpModeGlobalOnOff.Brightness.Length == 1 && CommandsToSend.Contains(SpecificConfigSubCommands.OpModeGlobalOnOff)) // << 0x0005
      {
        writer.Write((ushort)SpecificConfigSubCommands.OpModeGlobalOnOff);
        writer.Write(OpModeGlobalOnOff.Brightness.First());
        writer.Write((byte)OpModeGlobalOnOff.TurnOnTime.Hours);
        writer.Write((byte)OpModeGlobalOnOff.TurnOnTime.Minutes);
        writer.Write((byte)OpModeGlobalOnOff.TurnOffTime.Hours);
        writer.Write((byte)OpModeGlobalOnOff.TurnOffTime.Minutes);
        LastRequestCount++;
      }

      if (AstroClockOffsets != null && CommandsToSend.Contains(SpecificConfigSubCommands.AstroClockOffsets)) // << 0x0008
      {
        // Both offsets are read back by the parser as one signed byte each, so a sunrise offset of
        // -15 minutes travels as 0xF1.
        writer.Write((ushort)SpecificConfigSubCommands.AstroClockOffsets);

        writer.Write(AstroClockOffsets.Sunrise);
        writer.Write(AstroClockOffsets.Sunset);
        LastRequestCount++;
      }

      if (MotionSensorConfiguration != null && CommandsToSend.Contains(SpecificConfigSubCommands.MotionSensorConfiguration)) // << 0x000D Motion Sensor
      {
        // The id written here is MotionSensorConfiguration. The parser decodes it in its
        // ExternalInputs case and uses bit 7 of the next byte to tell the sensor layout apart from
        // the input layout.
        writer.Write((ushort)SpecificConfigSubCommands.MotionSensorConfiguration);

        // Bit 0 is Enabled, bit 1 DisableLocalSensor, bit 2 DisableDebouncing and bit 3
        // MotionWhileLowSignal, so Enabled together with MotionWhileLowSignal gives 0x09. Bit 7
        // stays clear, and that is what sends the parser into its sensor branch.
        writer.Write((byte)((MotionSensorConfiguration.Enabled ? 0x01 : 0x00) | (MotionSensorConfiguration.DisableLocalSensor ? 0x02 : 0x00) | (MotionSensorConfiguration.DisableDebouncing ? 0x04 : 0x00) | (MotionSensorConfiguration.MotionWhileLowSignal ? 0x08 : 0x00)));
        // HoldTime is read back with ReadUInt16 and LedBrightness with ReadByte. Together with the
        // flag byte and the four time bytes, the payload comes to 1 + 2 + 1 + 4 = 8 bytes, the
        // minimum the parser checks for.
        writer.Write(MotionSensorConfiguration.HoldTime);
        writer.Write(MotionSensorConfiguration.LedBrightness);

        writer.Write((byte)MotionSensorConfiguration.TurnOnTime.Hours);
        writer.Write((byte)MotionSensorConfiguration.TurnOnTime.Minutes);

        writer.Write((byte)MotionSensorConfiguration.TurnOffTime.Hours);
        writer.Write((byte)MotionSensorConfiguration.TurnOffTime.Minutes);
        LastRequestCount++;
      }


      // ExternalInputs 
      if (ExternalInputConfiguration != null && MotionSensorConfiguration == null && CommandsToSend.Contains(SpecificConfigSubCommands.ExternalInputs))  // << 0x000D External Inputs
      {
        // This block runs only when MotionSensorConfiguration is null, so at most one of the two
        // 0x000D layouts is written in a single GetData call.
        writer.Write((ushort)SpecificConfigSubCommands.ExternalInputs);

        // Starting from 0x80 sets bit 7, which marks the input layout for the parser. Item i sets
        // bit i, so with items 0 and 2 inverted the byte is 0x85. The parser keeps only bits 0 to
        // 2 and reads exactly three items.
        byte invertedBitmask = 0x80;
        for (int i = 0; i < ExternalInputConfiguration.Items.Length; i++)
        {
          if (ExternalInputConfiguration.Items[i].IsInverted)
            invertedBitmask |= (byte)(1 << i);
        }
        writer.Write(invertedBitmask);
        // Each item adds five bytes, its mode byte followed by four config bytes, so three items
        // fill the 15 bytes the parser's input branch requires.
        for (int i = 0; i < ExternalInputConfiguration.Items.Length; i++)
        {
          writer.Write(ExternalInputConfiguration.Items[i].InputMode);
          // Exactly the first four bytes of InputModeDependentConfig are written, so every item
          // needs an array of at least four bytes. Any further bytes are not sent.
          writer.Write(ExternalInputConfiguration.Items[i].InputModeDependentConfig, 0, 4);
        }
        LastRequestCount++;
      }

      // When FadeTimes is null, FadeTimes?.Length is null, and null > 0 evaluates to false, so a
      // missing array skips this block without an exception.
      if (DimmInterfaceConfig != null && DimmInterfaceConfig.FadeTimes?.Length > 0 && CommandsToSend.Contains(SpecificConfigSubCommands.DimmInterfaceConfig)) // << 0x000D Dimm
      {
        writer.Write((ushort)SpecificConfigSubCommands.DimmInterfaceConfig);


        // The payload is the output type as one byte, then fade-off and fade-on time of entry 0 as
        // two bytes each. This is the five-byte order the parser's DimmInterfaceConfig case reads
        // back.
        writer.Write((byte)DimmInterfaceConfig.OutputType);
        DimmInterfaceConfiguration.FadeTime dimmIntData = DimmInterfaceConfig.FadeTimes[0];
        writer.Write(dimmIntData.FadeOffTime);
        writer.Write(dimmIntData.FadeOnTime);
        LastRequestCount++;
      }

      // Four payload bytes follow, one per channel, in array order. The parser reads them back
      // into a new four-element array.
      if (FourChannelOperationMode != null && FourChannelOperationMode.Length == 4 && CommandsToSend.Contains(SpecificConfigSubCommands.FourChannelOperationMode))// << 0x000F
      {
        writer.Write((ushort)SpecificConfigSubCommands.FourChannelOperationMode);
        foreach (OperationModes x in FourChannelOperationMode)
        {
          writer.Write((byte)x);
        }
        LastRequestCount++;
      }
      // This mirrors the four-channel operation mode block: exactly four elements are required,
      // each is cast to one byte, and the parser rebuilds a four-element array.
      if (FourChannelProfileMode != null && FourChannelProfileMode.Length == 4 && CommandsToSend.Contains(SpecificConfigSubCommands.FourChannelProfileMode))// << 0x0010
      {
        writer.Write((ushort)SpecificConfigSubCommands.FourChannelProfileMode);
        foreach (OpModeProfileModes x in FourChannelProfileMode)
        {
          writer.Write((byte)x);
        }
        LastRequestCount++;
      }

      // The four-channel form writes every brightness byte but only the first threshold pair. The
      // reader expects exactly four brightness bytes, so Brightness must hold four entries to
      // round-trip.
      if (OpModeAmbient != null && OpModeAmbient.TurnOnThresholds.Length >= 1 && OpModeAmbient.Brightness.Length >= 1 && CommandsToSend.Contains(SpecificConfigSubCommands.OpModeAmbientFourChannel)) // << 0x0011
      {
        // With four brightness entries the payload is 4 + 1 + 1 + 1 = 7 bytes, which is the
        // parser's minimum. A null Timeout is written as 0, and the parser reads that back as a
        // zero TimeSpan rather than as null.
        writer.Write((ushort)SpecificConfigSubCommands.OpModeAmbientFourChannel);
        foreach (byte x in OpModeAmbient.Brightness)
        {
          writer.Write(x);
        }
        writer.Write(OpModeAmbient.TurnOnThresholds.First());
        writer.Write(OpModeAmbient.TurnOffThresholds.First());
        writer.Write(OpModeAmbient.Timeout.HasValue ? (byte)((int)OpModeAmbient.Timeout.Value.TotalSeconds / 30) : (byte)0);
        LastRequestCount++;
      }

      // The payload is eight bytes: four brightness bytes, then the same hour and minute pairs as
      // the single-channel form. It is chosen only when Brightness has exactly four entries.
      if (OpModeGlobalOnOff != null && OpModeGlobalOnOff.Brightness.Length == 4 && CommandsToSend.Contains(SpecificConfigSubCommands.OpModeGlobalOnOffFourChannel)) // << 0x0012
      {
        writer.Write((ushort)SpecificConfigSubCommands.OpModeGlobalOnOffFourChannel);
        foreach (byte x in OpModeGlobalOnOff.Brightness)
        {
          writer.Write(x);
        }
        writer.Write((byte)OpModeGlobalOnOff.TurnOnTime.Hours);
        writer.Write((byte)OpModeGlobalOnOff.TurnOnTime.Minutes);
        writer.Write((byte)OpModeGlobalOnOff.TurnOffTime.Hours);
        writer.Write((byte)OpModeGlobalOnOff.TurnOffTime.Minutes);
        LastRequestCount++;
      }

      // The guard requires ExternalInputConfiguration to be null, so this sensor block and the
      // input block below exclude each other under the same id.
      if (FourChannelMotionSensorConfiguration != null && ExternalInputConfiguration == null && CommandsToSend.Contains(SpecificConfigSubCommands.FourChannelMotionSensorConfiguration)) // << 0x0013 FourChannelMotionSensor
      {
        writer.Write((ushort)SpecificConfigSubCommands.FourChannelMotionSensorConfiguration);

        // The flag bits are laid out as in the single-channel sensor byte, and bit 7 stays clear
        // to select the parser's sensor branch, which then expects 2 + 4 + 4 = 10 more bytes.
        writer.Write((byte)((FourChannelMotionSensorConfiguration.Enabled ? 0x01 : 0x00) | (FourChannelMotionSensorConfiguration.DisableLocalSensor ? 0x02 : 0x00) | (FourChannelMotionSensorConfiguration.DisableDebouncing ? 0x04 : 0x00) | (FourChannelMotionSensorConfiguration.MotionWhileLowSignal ? 0x08 : 0x00)));
        writer.Write(FourChannelMotionSensorConfiguration.HoldTime);
        // Missing channels are padded with 0xFF up to four bytes, so an array of two bytes becomes
        // {a, b, FF, FF}. An array longer than four makes the repeat count negative, and
        // Enumerable.Repeat throws.
        byte[] ledBrightnessExtended = FourChannelMotionSensorConfiguration.LedBrightness.Concat(Enumerable.Repeat((byte)0xFF, 4 - FourChannelMotionSensorConfiguration.LedBrightness.Length)).ToArray();
        // The four LED bytes follow the hold time, so the layout is flags, HoldTime, four LED
        // bytes, then turn-on and turn-off hour and minute, 11 bytes in all.
        writer.Write(ledBrightnessExtended);

        writer.Write((byte)FourChannelMotionSensorConfiguration.TurnOnTime.Hours);
        writer.Write((byte)FourChannelMotionSensorConfiguration.TurnOnTime.Minutes);

        writer.Write((byte)FourChannelMotionSensorConfiguration.TurnOffTime.Hours);
        writer.Write((byte)FourChannelMotionSensorConfiguration.TurnOffTime.Minutes);
        LastRequestCount++;
      }

      // ExternalInputs 
      if (ExternalInputConfiguration != null && FourChannelMotionSensorConfiguration == null && CommandsToSend.Contains(SpecificConfigSubCommands.FourChannelMotionSensorConfiguration)) // << 0x0013 External Inputs
      {
        // The input layout goes out under the same id as the four-channel sensor. The parser
        // separates the two by bit 7 of the byte that follows.
        writer.Write((ushort)SpecificConfigSubCommands.FourChannelMotionSensorConfiguration);

        // Each item is paired with its position, so the index drives both the inverted bit and the
        // group offset in the loop below.
        var config = ExternalInputConfiguration.Items.Select((item, i) => new KeyValuePair<int, ExternalInputConfigItem>(i, item));
        byte invertedBitmask = 0x80;
        // The buffer is always three groups of five bytes. Groups without an item stay zero, so a
        // single item leaves bytes 5 to 14 at 0x00, and the payload is always 1 + 15 = 16 bytes.
        int fullLength = 3 * 5; // Total size
        byte[] data = new byte[fullLength];

        foreach (var kv in config)
        {
          int index = kv.Key;
          int offset = index * 5;
          ExternalInputConfigItem item = kv.Value;

          // Set bitmask
          invertedBitmask |= (byte)(System.Convert.ToByte(item.IsInverted) << index);

          // Fill in the 5-byte group
          data[offset] = item.InputMode;
          for (int j = 0; j < 4; j++)
            data[offset + j + 1] = item.InputModeDependentConfig[j];
        }
        writer.Write(invertedBitmask);
        writer.Write(data, 0, fullLength);
        LastRequestCount++;
      }

      // This block and the four profile blocks after it check only that FourChannelDimmProfile is
      // set, so each selected part is written even when its own array is empty. An empty part
      // writes length 1 and the count byte.
      if (FourChannelDimmProfile != null && CommandsToSend.Contains(SpecificConfigSubCommands.OpModeMultiChannelDimmingProfile_Part1)) // << 0x0014 Dimm Profile Channel 0 - Part 1
      {
        writer.Write((ushort)SpecificConfigSubCommands.OpModeMultiChannelDimmingProfile_Part1);

        // The length byte takes seven bytes per item, so it assumes that BrightnessItem.WriteData
        // emits seven bytes. The parser divides by the same 7 to count the items.
        int count = FourChannelDimmProfile.Channel0_Part1 != null ? FourChannelDimmProfile.Channel0_Part1.Length : 0;

        // The length counts one count byte plus seven bytes per item, so 3 items give 1 + 21 = 22.
        // The reader recovers the item count as (len - 1) / 7.
        writer.Write((byte)(1 + count * 7));

        // This byte holds the total count of the combined list, not the count for this part. The
        // reader skips it as misc.
        writer.Write((byte)FourChannelDimmProfile.CombinedList.Count);

        foreach (BrightnessItem item in FourChannelDimmProfile.Channel0_Part1)
        {
          item.WriteData(writer);
        }
        LastRequestCount++;
      }

      if (FourChannelDimmProfile != null && CommandsToSend.Contains(SpecificConfigSubCommands.OpModeMultiChannelDimmingProfile_Part2)) // << 0x0015 Dimm Profile Channel 0 - Part 2
      {
        // Part 2 has the same layout as part 1: a length byte of 1 + 7n, the combined-list count
        // byte, and then the items written by WriteData.
        writer.Write((ushort)SpecificConfigSubCommands.OpModeMultiChannelDimmingProfile_Part2);
        int count = FourChannelDimmProfile.Channel0_Part2 != null ? FourChannelDimmProfile.Channel0_Part2.Length : 0;

        writer.Write((byte)(1 + count * 7));

        writer.Write((byte)FourChannelDimmProfile.CombinedList.Count);

        foreach (BrightnessItem item in FourChannelDimmProfile.Channel0_Part2)
        {
          item.WriteData(writer);
        }
        LastRequestCount++;
      }

      if (OpModeVolumeProfile != null && CommandsToSend.Contains(SpecificConfigSubCommands.OpModeVolume)) // << Motion Volume Control
      {
        // The payload starts with the config flags as one byte, then Interval, then StreetNumber,
        // which the parser reads back as one byte, one byte and a two-byte UInt16.
        writer.Write((ushort)SpecificConfigSubCommands.OpModeVolume);

        writer.Write((byte)OpModeVolumeProfile.Config);

        writer.Write(OpModeVolumeProfile.Interval);

        writer.Write(OpModeVolumeProfile.StreetNumber);

        // The format always holds exactly eight slots: first eight two-byte volumes, then eight
        // brightness bytes. Unused slots get volume 0xFFFF and brightness 0, so 1 + 1 + 2 + 16 + 8
        // = 28 bytes follow the id.
        for (int i = 0; i < 8; i++)
        {
          // Only the first eight StepItems are sent. Any items after the eighth never reach the
          // wire.
          if (OpModeVolumeProfile.StepItems.Count > i)
            writer.Write(OpModeVolumeProfile.StepItems[i].CounterVolume);
          else
            writer.Write((ushort)0xFFFF);
        }

        for (int i = 0; i < 8; i++)
        {
          if (OpModeVolumeProfile.StepItems.Count > i)
            writer.Write(OpModeVolumeProfile.StepItems[i].Brightness);
          else
            writer.Write((byte)0x00);
        }
        LastRequestCount++;
      }

      if (FourChannelDimmProfile != null && CommandsToSend.Contains(SpecificConfigSubCommands.OpModeMultiChannelDimmingProfile_Channel1)) // << 0x0017 Dimm Profile Channel 1
      {
        // Each item adds two bytes, brightness and then motion brightness, so three items give a
        // length byte of 6 followed by six bytes. The parser recovers the count as len / 2.
        writer.Write((ushort)SpecificConfigSubCommands.OpModeMultiChannelDimmingProfile_Channel1);
        int count = FourChannelDimmProfile.Channel1 != null ? FourChannelDimmProfile.Channel1.Length : 0;

        // The length is two bytes per item. The foreach below is not guarded, so a null channel
        // array throws even though count treats it as 0.
        writer.Write((byte)(count * 2));

        foreach (AdditionalBrightnessItem item in FourChannelDimmProfile.Channel1)
        {
          writer.Write(item.Brightness);
          writer.Write(item.MotionBrightness);
        }
        LastRequestCount++;
      }

      if (FourChannelDimmProfile != null && CommandsToSend.Contains(SpecificConfigSubCommands.OpModeMultiChannelDimmingProfile_Channel2)) // << 0x0018 Dimm Profile Channel 2
      {
        // Channel 2 uses the same layout as channel 1: a length byte of two per item, then
        // brightness and motion-brightness pairs.
        writer.Write((ushort)SpecificConfigSubCommands.OpModeMultiChannelDimmingProfile_Channel2);
        int count = FourChannelDimmProfile.Channel2 != null ? FourChannelDimmProfile.Channel2.Length : 0;

        writer.Write((byte)(count * 2));

        foreach (AdditionalBrightnessItem item in FourChannelDimmProfile.Channel2)
        {
          writer.Write(item.Brightness);
          writer.Write(item.MotionBrightness);
        }
        LastRequestCount++;
      }

      if (FourChannelDimmProfile != null && CommandsToSend.Contains(SpecificConfigSubCommands.OpModeMultiChannelDimmingProfile_Channel3)) // << 0x0019 Dimm Profile Channel 3
      {
        // Channel 3 repeats the channel 1 layout, with its length byte equal to twice the item
        // count.
        writer.Write((ushort)SpecificConfigSubCommands.OpModeMultiChannelDimmingProfile_Channel3);
        int count = FourChannelDimmProfile.Channel3 != null ? FourChannelDimmProfile.Channel3.Length : 0;

        writer.Write((byte)(count * 2));

        foreach (AdditionalBrightnessItem item in FourChannelDimmProfile.Channel3)
        {
          writer.Write(item.Brightness);
          writer.Write(item.MotionBrightness);
        }
        LastRequestCount++;
      }

      // The Length == 4 guard means Take(4) always takes the whole array here, so the payload is
      // exactly four bytes, as the parser expects.
      if (ChannelDescription != null && ChannelDescription.Length == 4 && CommandsToSend.Contains(SpecificConfigSubCommands.ChannelDescription))// << 0x001A
      {
        writer.Write((ushort)SpecificConfigSubCommands.ChannelDescription);
        // Cast<byte> on an enum array relies on ChannelOutputDescription having byte as its
        // underlying type; any other underlying type makes the cast throw at run time.
        writer.Write(ChannelDescription.Take(4).Cast<byte>().ToArray());
        LastRequestCount++;
      }

      if (DimmInterfaceConfig != null && DimmInterfaceConfig.FadeTimes?.Length == 4 && CommandsToSend.Contains(SpecificConfigSubCommands.DimmInterfaceConfig4Channel)) // << 0x001B
      {
        // Three entries of two UInt16 values each make 12 payload bytes, which is exactly the
        // parser's minimum for this id.
        writer.Write((ushort)SpecificConfigSubCommands.DimmInterfaceConfig4Channel);

        // Entry 0 belongs to 0x000D. This block carries only entries 1 to 3, each as off time then
        // on time.
        foreach (var item in DimmInterfaceConfig.FadeTimes.Skip(1).Take(3))
        {
          writer.Write(item.FadeOffTime);
          writer.Write(item.FadeOnTime);
        }
        LastRequestCount++;
      }

      if (OpModeAmbient != null && OpModeAmbient.TurnOnThresholds.Length == 4 && OpModeAmbient.TurnOffThresholds.Length == 4 && OpModeAmbient.TurnOffThresholds.Length == 4 && CommandsToSend.Contains(SpecificConfigSubCommands.OpModeAmbientFourChannel2)) // << 0x001C
      {
        // The payload is four brightness bytes, then the thresholds interleaved as on0, off0, on1,
        // off1 and so on, then one timeout byte, 13 bytes in all. The parser splits the eight
        // threshold bytes back by even and odd index.
        writer.Write((ushort)SpecificConfigSubCommands.OpModeAmbientFourChannel2);
        writer.Write(OpModeAmbient.Brightness.Take(4).ToArray());

        foreach (int i in Enumerable.Range(0, 4))
        {
          writer.Write(OpModeAmbient.TurnOnThresholds[i]);
          writer.Write(OpModeAmbient.TurnOffThresholds[i]);
        }
        // Here the division is done on the double TotalSeconds before the cast. For 95 s this
        // gives 3.17, which is truncated to 3, the same byte as the integer form used above.
        writer.Write(OpModeAmbient.Timeout.HasValue ? (byte)(OpModeAmbient.Timeout.Value.TotalSeconds / 30) : (byte)0);
        LastRequestCount++;
      }

      // Four payload bytes follow. The parser reads the two offsets as signed bytes and the two
      // time windows as unsigned bytes.
      if (AstroClockFallback != null && CommandsToSend.Contains(SpecificConfigSubCommands.AstroClockFallbackOffsetValues))// << 0x001D
      {
        writer.Write((ushort)SpecificConfigSubCommands.AstroClockFallbackOffsetValues);

        writer.Write(AstroClockFallback.SunriseOffset);
        writer.Write(AstroClockFallback.SunsetOffset);
        writer.Write(AstroClockFallback.SunriseTimeWindow);
        writer.Write(AstroClockFallback.SunsetTimeWindow);
        LastRequestCount++;
      }

      if (SensorSensitivity != null && CommandsToSend.Contains(SpecificConfigSubCommands.SensorSensitivity))// << 0x0020
      {
        // Two payload bytes follow: the mode cast to a byte, then the sensitivity value.
        writer.Write((ushort)SpecificConfigSubCommands.SensorSensitivity);
        writer.Write((byte)SensorSensitivity.Mode);
        writer.Write(SensorSensitivity.Sensitivity);
        LastRequestCount++;
      }

      // If ChannelColors is null, the ?. yields null and null == true is false, so the block is
      // skipped. A missing key also skips it. The payload layout comes from
      // ChannelColorConfigToBytes, and the parser needs at least seven bytes for it.
      if (ChannelColors?.TryGetValue(0, out Colors.ChannelColorConfig channel0) == true && CommandsToSend.Contains(SpecificConfigSubCommands.ChannelColorConfig_Channel0))// << 0x0021
      {
        writer.Write((ushort)SpecificConfigSubCommands.ChannelColorConfig_Channel0);
        writer.ChannelColorConfigToBytes(channel0);
        LastRequestCount++;
      }

      // Channel 1 follows the same rule as channel 0: it is written only when key 1 exists and its
      // id is selected.
      if (ChannelColors?.TryGetValue(1, out Colors.ChannelColorConfig channel1) == true && CommandsToSend.Contains(SpecificConfigSubCommands.ChannelColorConfig_Channel1))// << 0x0022
      {
        writer.Write((ushort)SpecificConfigSubCommands.ChannelColorConfig_Channel1);
        writer.ChannelColorConfigToBytes(channel1);
        LastRequestCount++;
      }

      // Channel 2 is looked up under key 2, and its config is written with the same extension
      // method as the other channels.
      if (ChannelColors?.TryGetValue(2, out Colors.ChannelColorConfig channel2) == true && CommandsToSend.Contains(SpecificConfigSubCommands.ChannelColorConfig_Channel2))// << 0x0023
      {
        writer.Write((ushort)SpecificConfigSubCommands.ChannelColorConfig_Channel2);
        writer.ChannelColorConfigToBytes(channel2);
        LastRequestCount++;
      }

      // Key 3 is the last channel GetData looks up, so dictionary entries under higher keys are
      // not written.
      if (ChannelColors?.TryGetValue(3, out Colors.ChannelColorConfig channel3) == true && CommandsToSend.Contains(SpecificConfigSubCommands.ChannelColorConfig_Channel3))// << 0x0024
      {
        writer.Write((ushort)SpecificConfigSubCommands.ChannelColorConfig_Channel3);
        writer.ChannelColorConfigToBytes(channel3);
        LastRequestCount++;
      }

      if (CustomColors != null && CommandsToSend.Contains(SpecificConfigSubCommands.CustomColor))// << 0x0025
      {
        writer.Write((ushort)SpecificConfigSubCommands.CustomColor);
        // Mode goes first, then a count byte and four bytes per RGBW colour, then a count byte and
        // two bytes per AF colour. With two RGBW colours and one AF colour, the payload is 1 + 1 +
        // 8 + 1 + 2 = 13 bytes.
        writer.Write(CustomColors.Mode);

        int rgbCount = CustomColors.RGBWColors.Length;
        writer.Write((byte)rgbCount);
        for (int i = 0; i < rgbCount; i++)
        {
          // RGBW values are written big-endian after the FF to FE mapping, and the reader applies
          // the reverse mapping. AF colours are written little-endian, so the two lists use
          // opposite byte orders.
          writer.Write(Utils.BitConverterBE.GetBytes(CustomColors.RGBWColors[i].SwitchFFtoFE()));
        }

        // The AF count byte comes after all RGBW values, so the parser can read it only after it
        // has consumed rgbCount × 4 bytes.
        int afCount = CustomColors.AFColors.Length;
        writer.Write((byte)afCount);
        for (int i = 0; i < afCount; i++)
        {
          writer.Write(Utils.BitConverterLE.GetBytes(CustomColors.AFColors[i]));
        }
        LastRequestCount++;
      }

      if (CalendarConfig != null && CommandsToSend.Contains(SpecificConfigSubCommands.CalendarItemsPart1))// << 0x0026
      {
        // Casting the id to Int16 puts the same two little-endian bytes on the wire as the ushort
        // cast used by the other sections.
        writer.Write((Int16)SpecificConfigSubCommands.CalendarItemsPart1);
        // The count and the data are both capped at 12 items, and items 13 to 24 go out in part 2.
        // The reader appends both parts to the same list, so a parsed config with more than 12
        // calendars writes them back in two blocks.
        writer.Write((byte)Math.Min(CalendarConfig.Calendars.Count, 12));
        // Each calendar's ToBytes output is concatenated with no separators. The parser splits the
        // data back with BytesToCalendarItem, so the size of one item is fixed by those two
        // methods.
        byte[] first12Bytes = CalendarConfig.Calendars.Take(12).SelectMany(c => c.ToBytes()).ToArray();
        writer.Write(first12Bytes);
        LastRequestCount++;
      }

      // With 15 calendars, part 1 carries items 0 to 11 with count 12, and part 2 carries items 12
      // to 14 with count 3. The Math.Max lower bound never takes effect here, because the guard
      // already requires more than 12.
      if (CalendarConfig != null && CalendarConfig.Calendars.Count > 12 && CommandsToSend.Contains(SpecificConfigSubCommands.CalendarItemsPart2)) // << 0x0027
      {
        writer.Write((Int16)SpecificConfigSubCommands.CalendarItemsPart2);
        // Only sent when there are more than 12 calendars. This count is capped at 12, so anything
        // past 24 is silently dropped.
        writer.Write((byte)Math.Min(Math.Max(0,CalendarConfig.Calendars.Count - 12), 12));
        byte[] second12Bytes = CalendarConfig.Calendars.Skip(12).Take(12).SelectMany(c => c.ToBytes()).ToArray();
        writer.Write(second12Bytes);
        LastRequestCount++;
      }

      if (CalendarConfig != null && CommandsToSend.Contains(SpecificConfigSubCommands.CalendarAssignments))// << 0x0028
      {
        writer.Write((Int16)SpecificConfigSubCommands.CalendarAssignments);
        // Up to 24 assignments fit in one block, and the count byte always matches the number
        // serialized.
        writer.Write((byte)Math.Min(CalendarConfig.Assignments.Count, 24));
        // Each assignment's ToBytes output is concatenated in list order, and the parser reads it
        // back with BytesToCalendarAssignment.
        byte[] assignmentBytes = CalendarConfig.Assignments.Take(24).SelectMany(c => c.ToBytes()).ToArray();
        writer.Write(assignmentBytes);
        LastRequestCount++;
      }

      // Flush makes sure everything the writer holds has reached the stream before ToArray copies
      // the bytes.
      writer.Flush();

      // ToArray returns only the bytes written, not the stream's spare capacity.
      return ms.ToArray();
    }

    /// <summary>
    /// Properties whose ids are missing from the data keep their earlier values. Most cases replace
    /// their whole object, but the dimm interface config, channel colours, calendars and
    /// four-channel dimm profile are merged into existing objects.
    /// </summary>
    protected override void DeserializeData(byte[] data)
    {
      AssertDataSizeMin(data, 2);

      // Both fields are reset here because the 0x000D and 0x0013 branches assign each other a
      // placeholder. Without the reset, values from an earlier parse would suppress or duplicate
      // the matching sections in GetData.
      ExternalInputConfiguration = null;
      MotionSensorConfiguration = null;

      // The stream is opened read-only directly over data. Position therefore indexes data, and
      // every case finds the bytes left as data.Length - Position.
      using (MemoryStream ms = new MemoryStream(data, false))
      {
        using (BinaryReader reader = new BinaryReader(ms))
        {
          bool conditionMet = true;
          // The loop runs only while at least one byte remains after a two-byte id would be read;
          // a trailing id with no payload is never read. conditionMet stops the parse at the first
          // unknown id or short payload. Fields read before that point stay set, and later
          // sub-commands are dropped.
          while ((reader.BaseStream.Position + (sizeof(UInt16) * 1)) < data.Length && conditionMet)
          {
            // The sub-command id is read little-endian through BitConverterLE. That matches what
            // BinaryWriter produces for the ushort ids in GetData, so a stream built by GetData
            // parses back here.
            UInt16 subcommand = Utils.BitConverterLE.ToUInt16(reader.ReadBytes(sizeof(UInt16)), 0);
            // The id is recorded before its payload is checked, so an unknown or truncated
            // sub-command still appears in ReceivedCommands. The list is never cleared here, so
            // calling Deserialize again appends to it.
            ReceivedCommands.Add((SpecificConfigSubCommands)subcommand);
            // Each case checks the bytes left before it reads. On too few bytes it sets
            // conditionMet to false, which ends the loop after the current id.
            switch ((SpecificConfigSubCommands)subcommand)
            {
              // Only the count byte is checked first. The entry data is checked in a second step
              // once the count is known.
              case SpecificConfigSubCommands.Evg: // 0x000E  APP_CONFIG_PARAM_DALI_EVG_PGM_GET_SHORT_ADDRESSES 
                if ((data.Length - reader.BaseStream.Position) >= sizeof(byte)) // Len
                {
                  // The count is one byte, so at most 255 entries arrive, which needs 255 × 6 =
                  // 1530 bytes.
                  byte entryCount = reader.ReadByte();
                  // Each entry is 6 bytes: index, address, status, a two-byte type, and
                  // functionalities. For example, 5 entries need 30 bytes.
                  int dataLength = entryCount * (sizeof(byte) + sizeof(byte) + sizeof(byte) + sizeof(UInt16) + sizeof(byte));

                  if ((data.Length - reader.BaseStream.Position) >= dataLength)
                  {
                    // Object initializers run their assignments in the order written, so Index,
                    // Address, Status, Type and Functionalities take consecutive bytes. Reordering
                    // the lines would change which byte goes where. ToArray runs the lazy Select,
                    // so the reads happen here, in entry order.
                    EvgTypeFunctions = Enumerable.Range(0, entryCount).Select(_ => new EvgTypeFunction()
                    {
                      Index = reader.ReadByte(),
                      Address = (EvgAddress)reader.ReadByte(),
                      Status = (Dali2EvgStatus)reader.ReadByte(),
                      Type = (Dali2EvgTypes)(Utils.BitConverterLE.ToUInt16(reader.ReadBytes(sizeof(UInt16)), 0)),
                      Functionalities = (Dali2Functionalities)reader.ReadByte()
                    }
                    ).ToArray();
                  }
                  else
                  {
                    conditionMet = false;
                  }
                }
                else
                {
                  conditionMet = false;
                }

                break;

              case SpecificConfigSubCommands.OperationMode: // 0x0001
                if ((data.Length - reader.BaseStream.Position) >= sizeof(byte)) // Len
                {
                  // The byte is cast to the enum without range checks, so an undefined value is
                  // kept as its number.
                  OperationMode = (OperationModes)reader.ReadByte();
                }
                else
                {
                  conditionMet = false;
                }
                break;

              case SpecificConfigSubCommands.ProfileMode: // 0x0002
                if ((data.Length - reader.BaseStream.Position) >= sizeof(byte)) // Len
                {
                  ProfileMode = (OpModeProfileModes)reader.ReadByte();
                }
                else
                {
                  conditionMet = false;
                }
                break;

              case SpecificConfigSubCommands.OpModeAmbient: // 0x0003
                if ((data.Length - reader.BaseStream.Position) >= (sizeof(byte) * 3))
                {
                  // Timeout is set to null to mark the short form. GetData uses that null to
                  // choose the 0x0003 id again rather than 0x0004.
                  OpModeAmbient = new OperationModeAmbient()
                  {
                    Brightness = new[] { reader.ReadByte() },
                    TurnOnThresholds = new[] { reader.ReadByte() },
                    TurnOffThresholds = new[] { reader.ReadByte() },
                    Timeout = null
                  };
                }
                else
                {
                  conditionMet = false;
                }
                break;

              case SpecificConfigSubCommands.OpModeAmbient2: // 0x0004
                if ((data.Length - reader.BaseStream.Position) >= (sizeof(byte) * 4))
                {
                  // The timeout byte counts 30-second steps, so 3 gives 90 s. The cast to long
                  // keeps the tick product from overflowing an int: 255 × 30 × 10,000,000 ticks is
                  // about 7.65 × 10^10.
                  OpModeAmbient = new OperationModeAmbient()
                  {
                    Brightness = new[] { reader.ReadByte() },
                    TurnOnThresholds = new[] { reader.ReadByte() },
                    TurnOffThresholds = new[] { reader.ReadByte() },
                    Timeout = TimeSpan.FromTicks((long)reader.ReadByte() * 30 * TimeSpan.TicksPerSecond)
                  };
                }
                else
                {
                  conditionMet = false;
                }
                break;

              case SpecificConfigSubCommands.OpModeGlobalOnOff: // 0x0005
                if ((data.Length - reader.BaseStream.Position) >= (sizeof(byte) * 5))
                {
                  // The initializer reads brightness, then the hour and minute bytes in turn. The
                  // bytes 07 1E give 07:30. The TimeSpan constructor carries over large values, so
                  // a minute byte of 75 adds 1 h 15 min.
                  OpModeGlobalOnOff = new OperationModeGlobalOnOff
                  {
                    Brightness = new[] { reader.ReadByte() },
                    TurnOnTime = new TimeSpan(reader.ReadByte(), reader.ReadByte(), 0),
                    TurnOffTime = new TimeSpan(reader.ReadByte(), reader.ReadByte(), 0)
                  };
                }
                else
                {
                  conditionMet = false;
                }
                break;

              // 0x0008 PROFILE_MODE_COMMAND_SCHEDULING_ASTRO_CLOCK
              case SpecificConfigSubCommands.AstroClockOffsets:
                if ((data.Length - reader.BaseStream.Position) >= (sizeof(sbyte) * 2))
                {
                  // Each offset is one signed byte, so 0xF1 becomes -15 minutes and 0x0F becomes
                  // +15.
                  AstroClockOffsets = new AstroClockOffsetsInMinutes()
                  {
                    Sunrise = reader.ReadSByte(),
                    Sunset = reader.ReadSByte()
                  };
                }
                else
                {
                  conditionMet = false;
                }
                break;

              // 0x000D Motion Sensor -OR- InputOutPut 
              case SpecificConfigSubCommands.ExternalInputs:
                // The minimum of 8 bytes is the smaller sensor layout: flags, a two-byte hold
                // time, brightness, and two hh:mm pairs. The input layout then needs 15 more bytes
                // after the flag byte.
                if ((data.Length - reader.BaseStream.Position) >= (sizeof(byte) * 8))
                {
                  // Bit 7 picks the layout for the rest of this payload. The remaining bits are
                  // read differently in each branch.
                  byte flags = reader.ReadByte(); // upper 1 bit is set for InputOutPut 

                  if ((flags & 0x80) > 0)
                  {
                    // 15 bytes are three input groups of five: a mode byte and four config bytes
                    // each.
                    if ((data.Length - reader.BaseStream.Position) >= (sizeof(byte) * 15))
                    {
                      // Only bits 0 to 2 are kept as per-input inverted flags; bit 7 selected this
                      // branch and bits 3 to 6 are ignored.
                      byte invertionOutputFlag = (byte)(flags & 0b0111); // Lower 3 bits are the inverted flag for the output

                      // Items is then indexed 0 to 2 directly, so the array made by this
                      // constructor must have at least three slots.
                      ExternalInputConfiguration = new ExternalInputConfiguration();

                      for (int i = 0; i < 3; i++)
                        ExternalInputConfiguration.Items[i] = new ExternalInputConfigItem()
                        {
                          IsInverted = ((invertionOutputFlag >> i) & 1) > 0,
                          InputMode = reader.ReadByte(),
                          InputModeDependentConfig = reader.ReadBytes(4),
                        };
                      // This placeholder marks that 0x000D carried input data rather than sensor
                      // data. Because GetData skips the 0x000D inputs block whenever
                      // MotionSensorConfiguration is set, a parsed inputs config will not
                      // re-serialize under 0x000D.
                      MotionSensorConfiguration = new MotionSensorConfiguration // fake to indicate later that ExternalInputs were there
                      {
                        Enabled = false,
                        DisableLocalSensor = false,
                        DisableDebouncing = false,
                        MotionWhileLowSignal = false,
                        HoldTime = 0,
                        LedBrightness = 0,
                        TurnOnTime = new TimeSpan(),
                        TurnOffTime = new TimeSpan()
                      };
                    }
                    else
                    {
                      conditionMet = false;
                    }
                  }
                  else
                  {
                    // Seven more bytes are needed after the flag byte: two for HoldTime, one for
                    // LedBrightness and four for the two hour and minute pairs.
                    if ((data.Length - reader.BaseStream.Position) >= (sizeof(byte) * 7))
                    {
                      MotionSensorConfiguration = new MotionSensorConfiguration();
                      byte flag = flags;
                      MotionSensorConfiguration.Enabled = (flag & 0x01) > 0;
                      MotionSensorConfiguration.DisableLocalSensor = (flag & 0x02) > 0;
                      MotionSensorConfiguration.DisableDebouncing = (flag & 0x04) > 0;
                      MotionSensorConfiguration.MotionWhileLowSignal = (flag & 0x08) > 0;
                      // ReadUInt16 reads little-endian, matching the two bytes BinaryWriter wrote
                      // for HoldTime in GetData.
                      MotionSensorConfiguration.HoldTime = reader.ReadUInt16();
                      MotionSensorConfiguration.LedBrightness = reader.ReadByte(); ;

                      // The hour is read first and the minute second, the same order GetData
                      // writes them. Locals are used here, so the order is set by statement order
                      // rather than by an initializer.
                      byte hourByte = reader.ReadByte();
                      byte minuteByte = reader.ReadByte();
                      MotionSensorConfiguration.TurnOnTime = new TimeSpan(hourByte, minuteByte, 0);

                      hourByte = reader.ReadByte();
                      minuteByte = reader.ReadByte();
                      MotionSensorConfiguration.TurnOffTime = new TimeSpan(hourByte, minuteByte, 0);

                      // This mirrors the placeholder in the input branch: three blank items record
                      // that 0x000D carried sensor data, so ExternalInputConfiguration is non-null
                      // after any successful parse of this id.
                      ExternalInputConfiguration = new ExternalInputConfiguration();

                      for (int i = 0; i < 3; i++)
                        ExternalInputConfiguration.Items[i] = new ExternalInputConfigItem()
                        {
                          IsInverted = false,
                          InputMode = 0x00,
                          InputModeDependentConfig = new byte[4],
                        };
                    }
                    else
                    {
                      conditionMet = false;
                    }
                  }
                }
                else
                {
                  conditionMet = false;
                }
                break;

              case SpecificConfigSubCommands.DimmInterfaceConfig:
                if ((data.Length - reader.BaseStream.Position) >= (sizeof(byte) + sizeof(UInt16) * 2))
                {
                  // The output type is read first, then fade-off before fade-on, the same order
                  // GetData writes for entry 0.
                  DeviceOutputTypes type = (DeviceOutputTypes)reader.ReadByte();
                  DimmInterfaceConfiguration.FadeTime time = new() { FadeOffTime = reader.ReadUInt16(), FadeOnTime = reader.ReadUInt16() };

                  // Existing fade entries 1 to 3, possibly set by 0x001B, are kept. Only slot 0
                  // and the output type come from this sub-command.
                  if (DimmInterfaceConfig == null)
                  {
                    // This is a fresh config with only slot 0. If a 0x001B arrives later, it
                    // appends entries 1 to 3 after this one.
                    DimmInterfaceConfig = new DimmInterfaceConfiguration(type,

                      new DimmInterfaceConfiguration.FadeTime[]
                      {
                            time
                      }
                      );
                  }
                  else
                  {
                    DimmInterfaceConfig.OutputType = type;
                    // An empty or missing array gets a one-entry array instead of an index write,
                    // because FadeTimes[0] would throw on an empty array.
                    if ((DimmInterfaceConfig.FadeTimes == null) || (DimmInterfaceConfig.FadeTimes.Length == 0))
                      DimmInterfaceConfig.FadeTimes =
                        new DimmInterfaceConfiguration.FadeTime[]
                        {
                            time
                        };
                    else
                      DimmInterfaceConfig.FadeTimes[0] = time;
                  }
                }
                else
                {
                  conditionMet = false;
                }
                break;

              case SpecificConfigSubCommands.FourChannelOperationMode: // 0x000F
                if ((data.Length - reader.BaseStream.Position) >= (sizeof(byte) * 4))
                {
                  // Array initializer elements are evaluated in order, so channel 0 takes the
                  // first payload byte and channel 3 the fourth.
                  FourChannelOperationMode = new OperationModes[]
                  {
                    (OperationModes)reader.ReadByte(),
                    (OperationModes)reader.ReadByte(),
                    (OperationModes)reader.ReadByte(),
                    (OperationModes)reader.ReadByte()
                  };
                }
                else
                {
                  conditionMet = false;
                }
                break;

              case SpecificConfigSubCommands.FourChannelProfileMode: // 0x0010
                if ((data.Length - reader.BaseStream.Position) >= sizeof(byte) * 4)
                {
                  // Like the four-channel operation mode, this reads four consecutive bytes into a
                  // new array, one per channel.
                  FourChannelProfileMode = new OpModeProfileModes[]
                  {
                    (OpModeProfileModes)reader.ReadByte(),
                    (OpModeProfileModes)reader.ReadByte(),
                    (OpModeProfileModes)reader.ReadByte(),
                    (OpModeProfileModes)reader.ReadByte()
                  };
                }
                else
                {
                  conditionMet = false;
                }
                break;

              case SpecificConfigSubCommands.OpModeAmbientFourChannel: // 0x0011 OpModeAmbient
                if ((data.Length - reader.BaseStream.Position) >= sizeof(byte) * (4 + 1 + 1 + 1))
                {
                  // Timeout is always set here, even for a zero byte, which gives TimeSpan.Zero.
                  // In GetData a non-null Timeout rules out the 0x0003 form for this object.
                  OpModeAmbient = new OperationModeAmbient()
                  {
                    Brightness = reader.ReadBytes(4),
                    TurnOnThresholds = new[] { reader.ReadByte() },
                    TurnOffThresholds = new[] { reader.ReadByte() },
                    Timeout = TimeSpan.FromTicks((long)reader.ReadByte() * 30 * TimeSpan.TicksPerSecond)
                  };
                }
                else
                {
                  conditionMet = false;
                }
                break;

              case SpecificConfigSubCommands.OpModeGlobalOnOffFourChannel: // 0x0012
                if ((data.Length - reader.BaseStream.Position) >= (sizeof(byte) * 8))
                {
                  // Eight bytes are read: four brightness bytes, then the on and off times as hour
                  // and minute pairs, matching the 0x0012 block in GetData.
                  OpModeGlobalOnOff = new OperationModeGlobalOnOff
                  {
                    Brightness = reader.ReadBytes(4),
                    TurnOnTime = new TimeSpan(reader.ReadByte(), reader.ReadByte(), 0),
                    TurnOffTime = new TimeSpan(reader.ReadByte(), reader.ReadByte(), 0)
                  };
                }
                else
                {
                  conditionMet = false;
                }
                break;

              // 0x0013 Motion Sensor 4 Kanal -OR- Counter 
              case SpecificConfigSubCommands.FourChannelMotionSensorConfiguration:
                // The minimum of 11 bytes is the sensor layout: flags, a two-byte hold time, four
                // brightness bytes, and two hh:mm pairs. That leaves 10 bytes after the flag byte.
                if ((data.Length - reader.BaseStream.Position) >= sizeof(byte) * 11)
                {
                  // As with 0x000D, bit 7 picks between the input layout and the sensor layout for
                  // the bytes that follow.
                  byte flags = reader.ReadByte(); // upper 1 bit is set for Output 

                  if ((flags & 0x80) != 0)
                  {
                    // The input branch needs three groups of five bytes, 15 in all, after the flag
                    // byte.
                    if ((data.Length - reader.BaseStream.Position) >= (sizeof(byte) * 15))
                    {
                      byte invertionOutputFlag = (byte)(flags & 0b0111); // Lower 3 bits are the inverted flag for the output

                      // ToArray runs the Select, so the three groups are read in order while Items
                      // is built. Unlike the 0x000D branch, this replaces Items with a new
                      // three-element array instead of filling slots in place.
                      ExternalInputConfiguration = new ExternalInputConfiguration()
                      {
                        Items = Enumerable.Range(0, 3).Select(i => new ExternalInputConfigItem
                        {
                          IsInverted = ((invertionOutputFlag >> i) & 1) > 0,
                          InputMode = reader.ReadByte(),
                          InputModeDependentConfig = reader.ReadBytes(4),
                        })
                        .ToArray(),
                      };
                      // This placeholder plays the same role for 0x0013: a non-null sensor config
                      // tells later code that this sub-command carried input data.
                      FourChannelMotionSensorConfiguration = new FourChannelMotionSensorConfiguration() // fake to indicate later that ExternalInputs were there
                      {
                        Enabled = false,
                        DisableLocalSensor = false,
                        DisableDebouncing = false,
                        MotionWhileLowSignal = false,
                        HoldTime = 0,
                        LedBrightness = Enumerable.Repeat((byte)0x00, 4).ToArray(),
                        TurnOnTime = new TimeSpan(),
                        TurnOffTime = new TimeSpan()
                      };
                    }
                    else
                    {
                      conditionMet = false;
                    }
                  }
                  else
                  {
                    // The sensor branch needs ten bytes after the flags: two for HoldTime, four
                    // LED bytes and four time bytes.
                    if ((data.Length - reader.BaseStream.Position) >= (sizeof(byte) * 10))
                    {
                      // The initializer order is the wire order: HoldTime, then the four LED
                      // bytes, then the turn-on and turn-off hour and minute pairs.
                      FourChannelMotionSensorConfiguration = new FourChannelMotionSensorConfiguration()
                      {
                        Enabled = (flags & 0x01) != 0,
                        DisableLocalSensor = (flags & 0x02) != 0,
                        DisableDebouncing = (flags & 0x04) != 0,
                        MotionWhileLowSignal = (flags & 0x08) != 0,
                        HoldTime = reader.ReadUInt16(),
                        LedBrightness = reader.ReadBytes(4),
                        TurnOnTime = new TimeSpan(reader.ReadByte(), reader.ReadByte(), 0),
                        TurnOffTime = new TimeSpan(reader.ReadByte(), reader.ReadByte(), 0)
                      };


                      // Enumerable.Repeat puts the same item instance in all three slots, so
                      // editing one slot's fields changes all three.
                      ExternalInputConfiguration = new()
                      {
                        Items = Enumerable.Repeat(new ExternalInputConfigItem()
                        {
                          IsInverted = false,
                          InputMode = 0x00,
                          InputModeDependentConfig = new byte[4],
                        }, 3).ToArray()
                      };
                    }
                    else
                    {
                      conditionMet = false;
                    }
                  }
                }
                else
                {
                  conditionMet = false;
                }
                break;

              case SpecificConfigSubCommands.OpModeMultiChannelDimmingProfile_Part1: // 0x0014 Four Channel Dimm - Channel 0 - Profile Part 1
                if ((data.Length - reader.BaseStream.Position) >= sizeof(byte)) // LENGTH is the first byte
                {
                  // The length covers the misc byte and the items but not the length byte itself,
                  // so the check below confirms the whole part is present before anything else is
                  // read.
                  byte len = reader.ReadByte();
                  if ((data.Length - reader.BaseStream.Position) >= len)
                  {
                    if (FourChannelDimmProfile == null)
                      FourChannelDimmProfile = new OperationModeMultiChannelDimmingProfile();

                    // This byte is the total-count byte written by the sender. It is counted in
                    // len, which is why 1 is subtracted before dividing by 7.
                    reader.ReadByte(); // misc
                    // With len 22 there are (22 - 1) / 7 = 3 items. Integer division drops any
                    // remainder, so len 24 still yields 3 items.
                    int entryCount = (len - 1) / 7;

                    BrightnessItem[] items = new BrightnessItem[entryCount];
                    // Each BrightnessItem reads its own bytes through ReadData, so the number of
                    // bytes consumed per item is decided there.
                    foreach (var i in Enumerable.Range(0, entryCount))
                    {
                      items[i] = new BrightnessItem();
                      items[i].ReadData(reader);
                    }

                    FourChannelDimmProfile.Channel0_Part1 = items;
                    // The profile keeps its own list of which parts arrived, separate from this
                    // class's ReceivedCommands.
                    FourChannelDimmProfile.RececivedCommands.Add(SpecificConfigSubCommands.OpModeMultiChannelDimmingProfile_Part1);
                  }
                  else
                  {
                    conditionMet = false;
                  }
                }
                else
                {
                  conditionMet = false;
                }

                break;

              case SpecificConfigSubCommands.OpModeMultiChannelDimmingProfile_Part2: // 0x0015 Four Channel Dimm - Channel 0 -  Profile Part 2
                if ((data.Length - reader.BaseStream.Position) >= sizeof(byte)) // LENGTH is the first byte
                {
                  // Part 2 uses the part 1 layout: a length byte, a misc byte, then (len - 1) / 7
                  // items read by ReadData.
                  byte len = reader.ReadByte();
                  if ((data.Length - reader.BaseStream.Position) >= len)
                  {
                    if (FourChannelDimmProfile == null)
                      FourChannelDimmProfile = new OperationModeMultiChannelDimmingProfile();

                    reader.ReadByte(); // misc
                    int entryCount = (len - 1) / 7;

                    BrightnessItem[] items = new BrightnessItem[entryCount];
                    foreach (var i in Enumerable.Range(0, entryCount))
                    {
                      items[i] = new BrightnessItem();
                      items[i].ReadData(reader);
                    }

                    FourChannelDimmProfile.Channel0_Part2 = items;
                    FourChannelDimmProfile.RececivedCommands.Add(SpecificConfigSubCommands.OpModeMultiChannelDimmingProfile_Part2);
                  }
                  else
                  {
                    conditionMet = false;
                  }
                }
                else
                {
                  conditionMet = false;
                }
                break;

              case SpecificConfigSubCommands.OpModeVolume: // Motion Volume Control
                // 28 bytes are the fixed block: config 1 + interval 1 + street number 2 + eight
                // volumes × 2 + eight brightness bytes.
                if ((data.Length - reader.BaseStream.Position) >= (sizeof(byte) * 28))
                {
                  OpModeVolumeProfile = new MotionVolumeControlConfig();
                  OpModeVolumeProfile.Config = (MotionVolumeControlConfig.ConfigFlags)reader.ReadByte();

                  OpModeVolumeProfile.Interval = reader.ReadByte();

                  OpModeVolumeProfile.StreetNumber = reader.ReadUInt16();

                  // The array starts with eight zeroed structs, and the two loops fill all volumes
                  // first, then all brightness bytes, the same order GetData writes.
                  MotionVolumeControlStepItem[] items = new MotionVolumeControlStepItem[8];
                  for (int i = 0; i < 8; i++)
                  {
                    items[i].CounterVolume = reader.ReadUInt16();
                  }

                  for (int i = 0; i < 8; i++)
                  {
                    items[i].Brightness = reader.ReadByte();
                  }

                  // Slots whose volume is 0xFFFF are padding and are dropped. Items is an array of
                  // structs, so the indexed assignments above write to the array elements in
                  // place.
                  OpModeVolumeProfile.StepItems.AddRange(items.Where(i => i.CounterVolume < 0xFFFF));
                }
                else
                {
                  conditionMet = false;
                }
                break;

              case SpecificConfigSubCommands.OpModeMultiChannelDimmingProfile_Channel1: // 0x0017 Four Channel Dimm - Channel 1
                if ((data.Length - reader.BaseStream.Position) >= sizeof(byte)) // LENGTH is the first byte
                {
                  byte len = reader.ReadByte();
                  if ((data.Length - reader.BaseStream.Position) >= len)
                  {
                    // With len 6 there are three pairs, so three items.
                    int entryCount = len / 2;
                    if (FourChannelDimmProfile == null)
                      FourChannelDimmProfile = new OperationModeMultiChannelDimmingProfile();

                    AdditionalBrightnessItem[] items = new AdditionalBrightnessItem[entryCount];
                    foreach (var i in Enumerable.Range(0, entryCount))
                    {
                      // C# evaluates arguments left to right, so the first payload byte becomes
                      // the first constructor argument and the second byte the second.
                      items[i] = new AdditionalBrightnessItem(reader.ReadByte(), reader.ReadByte());
                    }
                    FourChannelDimmProfile.Channel1 = items;
                    FourChannelDimmProfile.RececivedCommands.Add(SpecificConfigSubCommands.OpModeMultiChannelDimmingProfile_Channel1);
                  }
                  else
                  {
                    conditionMet = false;
                  }
                }
                else
                {
                  conditionMet = false;
                }
                break;

              case SpecificConfigSubCommands.OpModeMultiChannelDimmingProfile_Channel2: // 0x0018 Four Channel Dimm - Channel 2
                if ((data.Length - reader.BaseStream.Position) >= sizeof(byte)) // LENGTH is the first byte
                {
                  byte len = reader.ReadByte();
                  if ((data.Length - reader.BaseStream.Position) >= len)
                  {
                    // Channel 2 is parsed the same way as channel 1: len / 2 items, two bytes
                    // each.
                    int entryCount = len / 2;
                    if (FourChannelDimmProfile == null)
                      FourChannelDimmProfile = new OperationModeMultiChannelDimmingProfile();
                    AdditionalBrightnessItem[] items = new AdditionalBrightnessItem[entryCount];
                    foreach (var i in Enumerable.Range(0, entryCount))
                    {
                      items[i] = new AdditionalBrightnessItem(reader.ReadByte(), reader.ReadByte());
                    }
                    FourChannelDimmProfile.Channel2 = items;
                    FourChannelDimmProfile.RececivedCommands.Add(SpecificConfigSubCommands.OpModeMultiChannelDimmingProfile_Channel2);
                  }
                  else
                  {
                    conditionMet = false;
                  }
                }
                else
                {
                  conditionMet = false;
                }
                break;

              case SpecificConfigSubCommands.OpModeMultiChannelDimmingProfile_Channel3: // 0x0019 Four Channel Dimm - Channel 3
                if ((data.Length - reader.BaseStream.Position) >= sizeof(byte)) // LENGTH is the first byte
                {
                  byte len = reader.ReadByte();
                  if ((data.Length - reader.BaseStream.Position) >= len)
                  {
                    // Channel 3 uses the same pair layout, and the result is stored on the shared
                    // profile created by whichever part arrived first.
                    int entryCount = len / 2;
                    if (FourChannelDimmProfile == null)
                      FourChannelDimmProfile = new OperationModeMultiChannelDimmingProfile();
                    AdditionalBrightnessItem[] items = new AdditionalBrightnessItem[entryCount];
                    foreach (var i in Enumerable.Range(0, entryCount))
                    {
                      items[i] = new AdditionalBrightnessItem(reader.ReadByte(), reader.ReadByte());
                    }
                    FourChannelDimmProfile.Channel3 = items;
                    FourChannelDimmProfile.RececivedCommands.Add(SpecificConfigSubCommands.OpModeMultiChannelDimmingProfile_Channel3);
                  }
                  else
                  {
                    conditionMet = false;
                  }
                }
                else
                {
                  conditionMet = false;
                }
                break;

              case SpecificConfigSubCommands.ChannelDescription: // 0x001A
                if ((data.Length - reader.BaseStream.Position) >= (sizeof(byte) * 4))
                {
                  // Four bytes map to the four channels in order, cast without range checks.
                  ChannelDescription = new ChannelOutputDescription[]
                  {
                    (ChannelOutputDescription)reader.ReadByte(),
                    (ChannelOutputDescription)reader.ReadByte(),
                    (ChannelOutputDescription)reader.ReadByte(),
                    (ChannelOutputDescription)reader.ReadByte(),
                  };
                }
                else
                {
                  conditionMet = false;
                }
                break;

              case SpecificConfigSubCommands.DimmInterfaceConfig4Channel: // 0x001B - Read 3 Fade Times
                if ((data.Length - reader.BaseStream.Position) >= (sizeof(UInt16) * 2 * 3))
                {
                  // Each of the three entries reads fade-off before fade-on, four bytes per entry,
                  // matching GetData's 0x001B loop.
                  DimmInterfaceConfiguration.FadeTime[] times =
                  Enumerable.Range(0, 3)
                  .Select(i => new DimmInterfaceConfiguration.FadeTime { FadeOffTime = reader.ReadUInt16(), FadeOnTime = reader.ReadUInt16() })
                  .ToArray();

                  if (DimmInterfaceConfig == null)
                  {
                    // The one-element array gives a default slot 0 for the later merge to keep,
                    // and the output type stays Off until a 0x000D sub-command supplies the real
                    // one. After the merge the array holds four entries.
                    DimmInterfaceConfig = new DimmInterfaceConfiguration(DeviceOutputTypes.Off, new DimmInterfaceConfiguration.FadeTime[1]);
                  }
                  // Entry 0 is kept and entries 1 to 3 are replaced. If 0x000D arrives later, it
                  // overwrites only index 0.
                  DimmInterfaceConfig.FadeTimes = [.. DimmInterfaceConfig.FadeTimes.Take(1), .. times];
                }
                else
                {
                  conditionMet = false;
                }
                break;

              case SpecificConfigSubCommands.OpModeAmbientFourChannel2: // 0x001C OpModeAmbient
                if ((data.Length - reader.BaseStream.Position) >= (sizeof(byte) * (4 + (4 * 2) + 1)))
                {
                  byte[] b = reader.ReadBytes(4);
                  byte[] offsets = reader.ReadBytes(4 * 2);
                  byte timeout = reader.ReadByte();
                  // Even indexes of the eight threshold bytes are turn-on values and odd indexes
                  // are turn-off values. The bytes 10 20 11 21 12 22 13 23 give on {10,11,12,13}
                  // and off {20,21,22,23}. The timeout byte 255 gives 7650 s.
                  OpModeAmbient = new OperationModeAmbient()
                  {
                    Brightness = b,
                    TurnOnThresholds = offsets.Where((_, i) => !Convert.ToBoolean(i % 2)).ToArray(),
                    TurnOffThresholds = offsets.Where((_, i) => Convert.ToBoolean(i % 2)).ToArray(),
                    Timeout = TimeSpan.FromSeconds(timeout * 30),
                  };
                }
                else
                {
                  conditionMet = false;
                }
                break;

              case SpecificConfigSubCommands.AstroClockFallbackOffsetValues: // 0x001D
                if ((data.Length - reader.BaseStream.Position) >= (sizeof(sbyte) * 4))
                {
                  // Initializer order gives sunrise offset, sunset offset, sunrise window, then
                  // sunset window, one byte each.
                  AstroClockFallback = new AstroClockFallbackOffsetTimeWindow()
                  {
                    SunriseOffset = reader.ReadSByte(),
                    SunsetOffset = reader.ReadSByte(),
                    SunriseTimeWindow = reader.ReadByte(),
                    SunsetTimeWindow = reader.ReadByte()
                  };
                }
                else
                {
                  conditionMet = false;
                }
                break;

              case SpecificConfigSubCommands.SensorSensitivity: // 0x20
                if ((data.Length - reader.BaseStream.Position) >= sizeof(byte) * 2)
                {
                  // The mode byte is cast to the enum, and the second byte is kept as a raw
                  // sensitivity value.
                  SensorSensitivity = new SensorSensitivityConfiguration
                  {
                    Mode = (SensorSensitivityMode)reader.ReadByte(),
                    Sensitivity = reader.ReadByte()
                  };
                }
                else
                {
                  conditionMet = false;
                }
                break;

              case SpecificConfigSubCommands.ChannelColorConfig_Channel0: // 0x0021
                // Seven bytes is only the minimum checked here. BytesToChannelColorConfig decides
                // how many bytes it actually consumes.
                if ((data.Length - reader.BaseStream.Position) >= sizeof(byte) * 7)
                {
                  // The dictionary is created on the first colour sub-command. The indexer then
                  // adds the channel or overwrites an earlier entry for it.
                  if (ChannelColors == null)
                    ChannelColors = new();
                  ChannelColors[0] = reader.BytesToChannelColorConfig();
                }
                else
                {
                  conditionMet = false;
                }
                break;

              case SpecificConfigSubCommands.ChannelColorConfig_Channel1: // 0x0022
                if ((data.Length - reader.BaseStream.Position) >= sizeof(byte) * 7)
                {
                  if (ChannelColors == null)
                    ChannelColors = new();
                  // Channel 1 is stored under key 1, the key GetData looks up for the
                  // ChannelColorConfig_Channel1 id.
                  ChannelColors[1] = reader.BytesToChannelColorConfig();
                }
                else
                {
                  conditionMet = false;
                }
                break;

              case SpecificConfigSubCommands.ChannelColorConfig_Channel2: // 0x0023
                if ((data.Length - reader.BaseStream.Position) >= sizeof(byte) * 7)
                {
                  if (ChannelColors == null)
                    ChannelColors = new();
                  // The same lazy creation and overwrite rules apply to channel 2 under key 2.
                  ChannelColors[2] = reader.BytesToChannelColorConfig();
                }
                else
                {
                  conditionMet = false;
                }
                break;

              case SpecificConfigSubCommands.ChannelColorConfig_Channel3: // 0x0024
                if ((data.Length - reader.BaseStream.Position) >= sizeof(byte) * 7) 
                {
                  if (ChannelColors == null)
                    ChannelColors = new();
                  // Channel 3 is stored under key 3, the highest key GetData writes back.
                  ChannelColors[3] = reader.BytesToChannelColorConfig();
                }
                else
                {
                  conditionMet = false;
                }
                break;

              case SpecificConfigSubCommands.CustomColor: // 0x0025
                // Only mode and the two count bytes are length-checked. A short stream makes
                // ReadBytes return fewer bytes, and the converters then read past the array.
                if ((data.Length - reader.BaseStream.Position) >= sizeof(byte) * 3)
                {
                  byte mode = reader.ReadByte();
                  byte rgbCount = reader.ReadByte();
                  uint[] rgbwColors = new uint[rgbCount];
                  // With a zero count nothing is read, and the RGBW list is an empty array rather
                  // than null.
                  if (rgbCount > 0)
                  {
                    // Two colours take 2 × 4 = 8 bytes, each read big-endian from offset i × 4 and
                    // passed through SwitchFEtoFF.
                    byte[] rawData = reader.ReadBytes(rgbCount * sizeof(uint));
                    for (int i = 0; i < rgbCount; i++)
                    {
                      rgbwColors[i] = BridaLio.Utils.BitConverterBE.ToUInt32(rawData, i * 4).SwitchFEtoFF();
                    }
                  }

                  // The AF count byte is read only after the whole RGBW block has been consumed.
                  byte afCount = reader.ReadByte();
                  UInt16[] afColors = new UInt16[afCount];
                  if (afCount > 0)
                  {
                    // Each AF colour takes two bytes, read little-endian, so one colour stored as
                    // 34 12 becomes 0x1234.
                    byte[] rawData = reader.ReadBytes(afCount * sizeof(UInt16));
                    for (int i = 0; i < afCount; i++)
                    {
                      afColors[i] = BridaLio.Utils.BitConverterLE.ToUInt16(rawData, i * 2);
                    }
                  }

                  // The whole colour definition is replaced, so a second 0x0025 in the stream wins
                  // over the first.
                  CustomColors = new OperationMode.ColorDefinition()
                  {
                    Mode = mode,
                    RGBWColors = rgbwColors,
                    AFColors = afColors
                  };
                }
                else
                {
                  conditionMet = false;
                }
                break;
              case SpecificConfigSubCommands.CalendarItemsPart1: //0x0026
                if ((data.Length - reader.BaseStream.Position) >= sizeof(byte) * 1)
                {
                  // 0x0026, 0x0027 and 0x0028 all share this lazily created config, so parts can
                  // arrive in any order and still land in one object.
                  if (CalendarConfig == null)
                    CalendarConfig = new();

                  byte calendarItemCount = reader.ReadByte();
                  // Items are appended, not replaced, which lets parts 1 and 2 build one list. A
                  // repeated sub-command or a second parse therefore duplicates entries.
                  for (int i = 0; i < calendarItemCount; i++)
                  {
                    CalendarConfig.Calendars.Add(reader.BytesToCalendarItem());
                  }
                }
                else
                {
                  conditionMet = false;
                }
                break;
              case SpecificConfigSubCommands.CalendarItemsPart2: //0x0027
                if ((data.Length - reader.BaseStream.Position) >= sizeof(byte) * 1)
                {
                  if (CalendarConfig == null)
                    CalendarConfig = new();

                  // Part 2 appends to the same list as part 1, after whatever part 1 added.
                  byte calendarItemCount = reader.ReadByte();
                  for (int i = 0; i < calendarItemCount; i++)
                  {
                    CalendarConfig.Calendars.Add(reader.BytesToCalendarItem());
                  }
                }
                else
                {
                  conditionMet = false;
                }
                break;
              case SpecificConfigSubCommands.CalendarAssignments: //0x0028
                if ((data.Length - reader.BaseStream.Position) >= sizeof(byte) * 1)
                {
                  if (CalendarConfig == null)
                    CalendarConfig = new();

                  // Assignments are appended to their own list. With a count of 0 nothing is read
                  // and the list stays as it was.
                  byte calendarItemCount = reader.ReadByte();
                  for (int i = 0; i < calendarItemCount; i++)
                  {
                    CalendarConfig.Assignments.Add(reader.BytesToCalendarAssignment());
                  }
                }
                else
                {
                  conditionMet = false;
                }
                break;
              default:
                // An unknown id has no known length, so parsing cannot find the next id and stops
                // here.
                conditionMet = false;
                break;
            }
          }
        }
      }
    }
  }
}
