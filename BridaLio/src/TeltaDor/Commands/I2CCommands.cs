/*
 * Defines the request and response for reading a range of registers from an I2C slave. The request
 * sends four bytes, and the response repeats flags, address and start register ahead of the
 * register data.
 */
using System;
using BridaLio.Utils;

namespace BridaLio.TeltaDor.Commands
{
	[Command(CommandTypes.Request, 8, 9, typeof(ReadI2CCommandResponse), "ReadI2C")]
	public class ReadI2CCommandRequest : Command
	{
		public byte Flags { get; set; }
		public byte SlaveAddress { get; set; }
		public byte StartRegister { get; set; }
		public byte RegisterCount { get; set; }

		public override byte[] GetData()
		{
			return new byte[] { Flags, SlaveAddress, StartRegister, RegisterCount };
		}
	}

	[Command(CommandTypes.Response, 8, 9, typeof(ReadI2CCommandRequest), "ReadI2C")]
	public class ReadI2CCommandResponse : Command
	{
		public byte Flags { get; set; }
		public byte SlaveAddress { get; set; }
		public byte StartRegister { get; set; }
		public byte[] Reply { get; set; }

		protected override void DeserializeData(byte[] data)
		{

			this.AssertDataSizeMin(data, 3);

			Flags = data[0];
			SlaveAddress = data[1];
			StartRegister = data[2];
			// Everything after the three header bytes is the reply, so a three-byte payload gives
			// an empty array.
			Reply = new byte[data.Length - 3];
			if (Reply.Length > 0)
				Array.Copy(data, 3, Reply, 0, Reply.Length);
		}
	}
}
