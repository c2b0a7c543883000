namespace BridaLio.TeltaDor.Commands
{
	/// <summary> Query the time only item </summary>
	[Command(CommandTypes.Request, (byte)(CommandClasses.LEDOperatingMode), (byte)(CommandsLEDOperatingMode.GetLedModeTime), typeof(GetLedOpModeTimeResponse), "GetLedModeTime")]
	public class GetLedOpModeTimeRequest : LedOperationModeCommand
	{
	}

	/// <summary> Query the time only item </summary>
	[Command(CommandTypes.Response, (byte)(CommandClasses.LEDOperatingMode), (byte)(CommandsLEDOperatingMode.GetLedModeTime), typeof(GetLedOpModeTimeRequest), "GetLedModeTime")]
	public class GetLedOpModeTimeResponse : LedOperationModeCommand
	{
		public byte LedBrightness;
		public System.TimeSpan TurnOnTime;
		public System.TimeSpan TurnOffTime;

		/// <summary>
		/// Five bytes: brightness, then the on hour and minute, then the off hour and minute.
		/// Seconds and days are dropped.
		/// </summary>
		public override byte[] GetData()
		{
			return new byte[] { LedBrightness, (byte)TurnOnTime.Hours, (byte)TurnOnTime.Minutes, (byte)TurnOffTime.Hours, (byte)TurnOffTime.Minutes };
		}

		protected override void DeserializeData(byte[] data)
		{
			AssertDataSize(data, 5);
			LedBrightness = data[0];

			// TimeSpan checks neither field: a minute above 59 rolls into the hours, and hours
			// above 23 roll into days.
			TurnOnTime = new System.TimeSpan(data[1], data[2], 0);
			TurnOffTime = new System.TimeSpan(data[3], data[4], 0);
		}
	}

	/// <summary> Set the time only item </summary>
	[Command(CommandTypes.Request, (byte)(CommandClasses.LEDOperatingMode), (byte)(CommandsLEDOperatingMode.SetLedModeTime), typeof(SetLedOpModeTimeResponse), "SetLedModeTime", true)]
	public class SetLedOpModeTimeRequest : GetLedOpModeTimeResponse
	{
	}

	/// <summary> Set the time only item </summary>
	[Command(CommandTypes.Response, (byte)(CommandClasses.LEDOperatingMode), (byte)(CommandsLEDOperatingMode.SetLedModeTime), typeof(SetLedOpModeTimeRequest), "SetLedModeTime")]
	public class SetLedOpModeTimeResponse : LedOperationModeCommand
	{
	}
}
