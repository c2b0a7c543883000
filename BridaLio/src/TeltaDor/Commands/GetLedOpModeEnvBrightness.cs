using System;
using BridaLio.TeltaDor.Commands;

namespace BridaLio.TeltaDor.Commands
{
	/// <summary> Query the env brightness values, supported since 2.2.x. </summary>
	[Command(CommandTypes.Response, (byte)(CommandClasses.LEDOperatingMode), (byte)(CommandsLEDOperatingMode.GetLedModeEnvBrighness), typeof(GetLedOpModeEnvBrightnessRequest), "GetLedModeEnvBrighness")]
	public class GetLedOpModeEnvBrightnessResponse : LedOperationModeCommand
	{
		public byte LedBrightness;
		public byte TurnOnEnvBrightnessThreshold;
		public byte TurnOffEnvBrightnessThreshold;
		public TimeSpan? SynchronizationTimeout;

		/// <summary>
		/// The frame is 3 bytes without a timeout and 4 with one, so the receiver can tell from the
		/// length alone whether the timeout is present.
		/// </summary>
		public override byte[] GetData()
		{
			byte[] data;
			int i = 0;

			if (!SynchronizationTimeout.HasValue)
				data = new byte[3];
			else
				data = new byte[4];

			data[i++] = LedBrightness;
			data[i++] = TurnOnEnvBrightnessThreshold;
			data[i++] = TurnOffEnvBrightnessThreshold;
			// the synchronization timeout is issend in units of 30 seconds!!
			if (SynchronizationTimeout.HasValue)
				data[i++] = (byte)(((int)SynchronizationTimeout.Value.TotalSeconds) / 30);			
			return data;
		}

		protected override void DeserializeData(byte[] data)
		{
			AssertDataSizeMin(data, 3);
			int i = 0;

			LedBrightness = data[i++];
			TurnOnEnvBrightnessThreshold = data[i++];
			TurnOffEnvBrightnessThreshold = data[i++];

			// Older frames of 3 bytes leave SynchronizationTimeout untouched, so it stays null on
			// a fresh object.
			if (data.Length >= 4) {
				// the synchronization timeout is issend in units of 30 seconds!!
				long val = ((long)data[i++]) * 30;
				SynchronizationTimeout = new TimeSpan(val * TimeSpan.TicksPerSecond);
			}
		}
	}

	/// <summary> Set the env brightness values, supported since 2.2.x. </summary>
	[Command(CommandTypes.Request, (byte)(CommandClasses.LEDOperatingMode), (byte)(CommandsLEDOperatingMode.SetLedModeEnvBrighness), typeof(SetLedOpModeEnvBrightnessResponse), "SetLedModeEnvBrighness", true)]
	public class SetLedOpModeEnvBrightnessRequest : GetLedOpModeEnvBrightnessResponse
	{
	}

	/// <summary> Set the env brightness values, supported since 2.2.x. </summary>
	[Command(CommandTypes.Response, (byte)(CommandClasses.LEDOperatingMode), (byte)(CommandsLEDOperatingMode.SetLedModeEnvBrighness), typeof(SetLedOpModeEnvBrightnessRequest), "SetLedModeEnvBrighness", true)]
	public class SetLedOpModeEnvBrightnessResponse : LedOperationModeCommand
	{
	}
}
