/*
 * Declares the request and response classes for reading and writing the LED operation mode, and a
 * request for the ambient-brightness setting. Each Command attribute names its partner type: a
 * request names its response, and a response names its request.
 */
using BridaLio.OperationMode;

namespace BridaLio.TeltaDor.Commands
{
    public abstract class LedOperationModeCommand : Command 
    {
    }

    [Command(CommandTypes.Request, 2, 2, typeof(GetLedOperationModeResponse), "GetLedMode")]
    public class GetLedOperationModeRequest : LedOperationModeCommand
	{
	}

	[Command(CommandTypes.Response, 2, 2, typeof(GetLedOperationModeRequest), "GetLedMode")]
    public class GetLedOperationModeResponse : LedOperationModeCommand
	{
        public OperationModes OperationMode;
	
		/// <summary>
		/// The payload is a single byte, the operation mode cast to byte.
		/// </summary>
		public override byte[] GetData()
		{
			return new byte[] {(byte)OperationMode};
		}

		protected override void DeserializeData(byte[] data)
		{
			// The payload size is asserted before data[0] is read.
			this.AssertDataSize(data, 1);
            this.OperationMode = (OperationModes)data[0];
		}
	}

	/// <summary>
	/// Inherits the OperationMode field and its one-byte GetData and DeserializeData from
	/// GetLedOperationModeResponse, so the set request carries the same payload that the get
	/// response returns.
	/// </summary>
	[Command(CommandTypes.Request, 2, 130, typeof(SetLedOperationModeResponse), "SetLedMode", true)]
    public class SetLedOperationModeRequest : GetLedOperationModeResponse
	{
    }

    /// <summary>
    /// Declares no payload code of its own.
    /// </summary>
    [Command(CommandTypes.Response, 2, 130, typeof(SetLedOperationModeRequest), "SetLedMode", true)]
    public class SetLedOperationModeResponse : LedOperationModeCommand
	{
    }

    [Command(CommandTypes.Request, (byte)(CommandClasses.LEDOperatingMode), (byte)(CommandsLEDOperatingMode.GetLedModeEnvBrighness), typeof(GetLedOpModeEnvBrightnessResponse), "GetLedModeEnvBrighness")]
    public class GetLedOpModeEnvBrightnessRequest : LedOperationModeCommand
    {
        /// <summary>
        /// False by default, which sends the plain form with no payload.
        /// </summary>
        public bool ExtendedRequest { get; set; }

        /// <summary>
        /// The extended form is marked by a single 0x01 byte; the plain form has no payload.
        /// </summary>
        public override byte[] GetData()
        {
            return ExtendedRequest ? new byte[] { 0x01 }:new byte[0];
        }
    }
}
