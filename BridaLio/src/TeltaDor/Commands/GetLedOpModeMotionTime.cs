/*
 * Carries the motion-triggered LED item as an 8-byte payload: a flag byte, a two-byte hold time in
 * seconds, brightness, then the on and off hour and minute. The Get response and the Set request,
 * which inherits it, share GetData and DeserializeData, so both directions use the same layout,
 * and DeserializeData reads fields in the order GetData writes them. The file also holds two
 * configuration holders, one for motion volume control with a clamped interval and a master flag
 * bit, and one for light switch dim steps and switch items, each with a Clone. It also holds the
 * profile-mode query request, which sends a one-byte payload.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace BridaLio.TeltaDor.Commands
{
	/// <summary> Query the motion only item </summary>
	[Command(CommandTypes.Request, (byte)(CommandClasses.LEDOperatingMode), (byte)(CommandsLEDOperatingMode.GetLedModeMotionTime), typeof(GetLedOpModeMotionTimeResponse), "GetLedModeMotionTime")]
	public class GetLedOpModeMotionTimeRequest : LedOperationModeCommand
	{
	}

	/// <summary> Query the motion only item </summary>
	[Command(CommandTypes.Response, (byte)(CommandClasses.LEDOperatingMode), (byte)(CommandsLEDOperatingMode.GetLedModeMotionTime), typeof(GetLedOpModeMotionTimeRequest), "GetLedModeMotionTime")]
	public class GetLedOpModeMotionTimeResponse : LedOperationModeCommand
	{
		public bool Enabled;
		public bool DisableLocalSensor;
		public bool DisableDebouncing;
		public bool MotionWhileLowSignal;
		public ushort HoldTime;			// in seconds
		public byte LedBrightness;
		public System.TimeSpan TurnOnTime;
		public System.TimeSpan TurnOffTime;

		/// <summary>
		/// Writes 1 flag byte, HoldTime as two bytes, brightness and the on and off hour and
		/// minute, 8 bytes in all.
		/// </summary>
		public override byte[] GetData()
		{
			MemoryStream stream = new MemoryStream(8);
			BinaryWriter data = new BinaryWriter(stream);
			// Each set option ORs its MotionFlags bit into the first byte; cleared options
			// contribute 0.
			data.Write((byte)(
				(Enabled ? (byte)MotionFlags.Enabled : 0) |
				(DisableLocalSensor ? (byte)MotionFlags.DisableLocalSensor : 0) |
				(DisableDebouncing ? (byte)MotionFlags.DisableDebouncing : 0) |
				(MotionWhileLowSignal ? (byte)MotionFlags.ReactMotionWhileLowSignal : 0)));
			// BinaryWriter stores the ushort little-endian, low byte first, so a hold time of 300
			// seconds goes out as 0x2C 0x01.
			data.Write(HoldTime);
			data.Write(LedBrightness);
			data.Write((byte)TurnOnTime.Hours);
			data.Write((byte)TurnOnTime.Minutes);
			data.Write((byte)TurnOffTime.Hours);
			data.Write((byte)TurnOffTime.Minutes);

			// ToArray returns only the written bytes, not the stream's capacity.
			return stream.ToArray();
		}

		protected override void DeserializeData(byte[] data)
		{
			// Bytes beyond the first 8 are accepted and ignored.
			AssertDataSizeMin(data, 8);
			BinaryReader treader = new BinaryReader(new MemoryStream(data, false));

			byte value = treader.ReadByte();
			// Each flag is true when its bit is set in the first byte, whatever other bits are
			// present.
			Enabled = (value & (byte)MotionFlags.Enabled) > 0;
			DisableLocalSensor = (value & (byte)MotionFlags.DisableLocalSensor) > 0;
			DisableDebouncing = (value & (byte)MotionFlags.DisableDebouncing) > 0;
			MotionWhileLowSignal = (value & (byte)MotionFlags.ReactMotionWhileLowSignal) > 0;

			HoldTime = treader.ReadUInt16();
			LedBrightness = treader.ReadByte();
			byte hh = treader.ReadByte();
			byte mm = treader.ReadByte();
			// A received minute above 59 rolls into the hours; the TimeSpan constructor does not
			// throw.
			TurnOnTime = new System.TimeSpan(hh, mm, 0);

			// Unlike the dim items, these times are not clamped: hours above 23 roll into days.
			hh = treader.ReadByte();
			mm = treader.ReadByte();
			TurnOffTime = new System.TimeSpan(hh, mm, 0);
		}
	}

	/// <summary> Set the motion only item </summary>
	[Command(CommandTypes.Request, (byte)(CommandClasses.LEDOperatingMode), (byte)(CommandsLEDOperatingMode.SetLedModeMotionTime), typeof(SetLedOpModeMotionTimeResponse), "SetLedModeMotionTime", true)]
	public class SetLedOpModeMotionTimeRequest : GetLedOpModeMotionTimeResponse
	{
	}

	/// <summary> Set the motion only item </summary>
	[Command(CommandTypes.Response, (byte)(CommandClasses.LEDOperatingMode), (byte)(CommandsLEDOperatingMode.SetLedModeMotionTime), typeof(SetLedOpModeMotionTimeRequest), "SetLedModeMotionTime")]
	public class SetLedOpModeMotionTimeResponse : LedOperationModeCommand
	{
	}

    public class MotionVolumeControlConfig
    {
        [Flags]
        public enum ConfigFlags
        {
            Enabled = (1 << 0),
			IsMaster = (1 << 1),
        }

        [XmlElement("Config")]
        public ConfigFlags Config { get; set; }

        [XmlIgnore]
        public const int MaxStepItemCount = 8;

        [XmlArray("StepItems")]
        public System.Collections.Generic.List<MotionVolumeControlStepItem> StepItems { get; } = new System.Collections.Generic.List<MotionVolumeControlStepItem>(MaxStepItemCount);

        private byte interval = 1;

        [XmlElement("Interval")]
        public byte Interval
        {
            get
            {
                return interval;
            }
            set
            {
                // Keeps the interval between 1 and 240; for a byte the <= 0 test only catches 0,
                // so 0 becomes 1 and 250 becomes 240.
                if (value > 240)
                    value = 240;
                else if (value <= 0)
                    value = 1;

                interval = value;
            }
        }

        [XmlElement("StreetNumber")]
        public ushort StreetNumber { get; set; }

        /// <summary>
        /// Setting true ORs in the IsMaster bit and false masks it out, leaving Enabled as it was.
        /// </summary>
        [XmlIgnore]
        public bool IsMaster { get => Config.HasFlag(ConfigFlags.IsMaster); set => Config = value ? Config | ConfigFlags.IsMaster : Config & ~ConfigFlags.IsMaster; }

        /// <summary>
        /// The clone gets its own StepItems list, filled with the entries of this one; interval is
        /// copied past the setter.
        /// </summary>
        public MotionVolumeControlConfig Clone()
        {
            MotionVolumeControlConfig config = new MotionVolumeControlConfig
            {
                interval = interval,
                Config = Config,
                StreetNumber = StreetNumber,
            };

            config.StepItems.AddRange(StepItems);

            return config;
        }

    }

    public class LightSwitchConfig
    {
        /// <summary>
        /// Derived from the list on each read and truncated to a byte.
        /// </summary>
        public byte DimStepsCount => (byte)DimStepItems.Count;

        /// <summary>
        /// Sets the initial capacity of DimStepItems.
        /// </summary>
        public static byte MaxDimSteps { get => 6; }

        public List<LedOpModeDimItem> DimStepItems { get; } = new List<LedOpModeDimItem>(MaxDimSteps);

        public List<LightSwitchItem> LightSwitchItems { get; } = new List<LightSwitchItem>(2);

        /// <summary>
        /// Each slot holds its own instance, so the switches can be changed independently.
        /// </summary>
        public void AddDefaultLightSwitchItems()
        {
            LightSwitchItem defaultItem = new LightSwitchItem();

            // Clearing first means repeated calls leave exactly two items.
            LightSwitchItems.Clear();
            LightSwitchItems.Add(defaultItem);
            LightSwitchItems.Add(new LightSwitchItem());
        }

        /// <summary>
        /// The clone has new lists, but DimStepItems holds the same LedOpModeDimItem objects as
        /// this config, so changing an item changes both; LedOpModeDimItem.Clone is not used here.
        /// </summary>
        public LightSwitchConfig Clone()
        {
            LightSwitchConfig config = new LightSwitchConfig();
            config.DimStepItems.AddRange(this.DimStepItems);
            config.LightSwitchItems.Clear();
            config.LightSwitchItems.AddRange(LightSwitchItems);

            return config;
        }
    }

	/// <summary> Query the current operation preset profile </summary>
	[Command(CommandTypes.Request, (byte)(CommandClasses.LEDOperatingMode), (byte)(CommandsLEDOperatingMode.GetLedOpProfileMode), typeof(GetLedOpProfileModeResponse), "GetLedOpProfileMode")]
	public class GetLedOpProfileModeRequest : LedOperationModeCommand
	{
		public override byte[] GetData()
		{
			// return a dummy parameter to enable the response
			return new byte[] { 1 };
		}
	}
}
