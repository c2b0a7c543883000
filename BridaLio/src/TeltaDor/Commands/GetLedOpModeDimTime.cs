namespace BridaLio.TeltaDor.Commands
{
	/// <summary> Query the dim only item </summary>
	[Command(CommandTypes.Request, (byte)(CommandClasses.LEDOperatingMode), (byte)(CommandsLEDOperatingMode.GetLedModeDimTime), typeof(GetLedOpModeDimTimeResponse), "GetLedModeDimTime")]
	public class GetLedOpModeDimTimeRequest : LedOperationModeCommand
	{
	}

	/// <summary> Query the dim only item </summary>
	[Command(CommandTypes.Response, (byte)(CommandClasses.LEDOperatingMode), (byte)(CommandsLEDOperatingMode.GetLedModeDimTime), typeof(GetLedOpModeDimTimeRequest), "GetLedModeDimTime")]
	public class GetLedOpModeDimTimeResponse : LedOperationModeCommand
	{
		public byte LedBrightness;
		public System.TimeSpan TurnOnTime;
		public System.TimeSpan TurnOffTime;

		/// <summary>
		/// This uses the same five-byte layout as the time-only item: brightness, on hh:mm, off
		/// hh:mm. Seconds and days are not sent.
		/// </summary>
		public override byte[] GetData()
		{
			return new byte[] { LedBrightness, (byte)TurnOnTime.Hours, (byte)TurnOnTime.Minutes, (byte)TurnOffTime.Hours, (byte)TurnOffTime.Minutes };
		}

		protected override void DeserializeData(byte[] data)
		{
			AssertDataSize(data, 5);
			LedBrightness = data[0];

			// A minute byte above 59 rolls into the hours; the TimeSpan constructor does not throw.
			TurnOnTime = new System.TimeSpan(data[1], data[2], 0);
			TurnOffTime = new System.TimeSpan(data[3], data[4], 0);
		}
	}

	/// <summary> Set the dim only item </summary>
	[Command(CommandTypes.Request, (byte)(CommandClasses.LEDOperatingMode), (byte)(CommandsLEDOperatingMode.SetLedModeDimTime), typeof(SetLedOpModeDimTimeResponse), "GetLedModeDimTime", true)]
	public class SetLedOpModeDimTimeRequest : GetLedOpModeDimTimeResponse
	{
	}

	/// <summary> Set the dim only item </summary>
	[Command(CommandTypes.Response, (byte)(CommandClasses.LEDOperatingMode), (byte)(CommandsLEDOperatingMode.SetLedModeDimTime), typeof(SetLedOpModeDimTimeRequest), "GetLedModeDimTime")]
	public class SetLedOpModeDimTimeResponse : LedOperationModeCommand
	{
	}
}
