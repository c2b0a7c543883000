/*
 * Command direction values marked as flags; FailureResponse 0xFF also contains the 0x80 bit.
 */
using System;
namespace BridaLio.TeltaDor.Commands
{
      [Flags]
	public enum CommandTypes : int
	{
		Request =					0x00,
		Response =					0x80,
		FailureResponse =			0xFF
	}
}
