/*
 * Defines get and set commands for a 16-bit init reply TTL, and the set request reuses the get
 * response's little-endian encoding.
 */
using System;
using System.Text;
using BridaLio.Utils;

namespace BridaLio.TeltaDor.Commands
{
	[Command(CommandTypes.Request, 111, 9, typeof(GetInitReplyTTLResponse), "GetInitReplyTTL")]
	public class GetInitReplyTTLRequest : Command
	{
	}

	[Command(CommandTypes.Response, 111, 9, typeof(GetInitReplyTTLRequest), "GetInitReplyTTL")]
	public class GetInitReplyTTLResponse : Command
	{
		public UInt16 InitReplyTTL { get; set; }

		public override byte[] GetData()
		{
			return BitConverterLE.GetBytes(InitReplyTTL);
		}

		protected override void DeserializeData(byte[] data)
		{
			this.AssertDataSizeMin(data, 1);

			// A one-byte payload is taken as the value itself, so 0x0A gives 10. A longer payload
			// is read as its first two bytes, little-endian, and the rest is ignored.
			if (data.Length == 1)
                InitReplyTTL = data[0]; // Old implementation
			else
			    InitReplyTTL = BitConverterLE.ToUInt16(data, 0);
		}
	}

	[Command(CommandTypes.Request, 111, 137, typeof(SetInitReplyTTLResponse), "SetInitReplyTTL", true)]
	public class SetInitReplyTTLRequest : GetInitReplyTTLResponse
	{
	}

	[Command(CommandTypes.Response, 111, 137, typeof(SetInitReplyTTLRequest), "SetInitReplyTTL")]
	public class SetInitReplyTTLResponse : Command
	{
	}
}
