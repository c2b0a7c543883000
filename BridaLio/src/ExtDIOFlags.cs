/*
 * Turns each ExtDIOPin number into one bit: P0_0 and its alias CoreDIO0 are 1, CoreDIO3 is 8, and
 * All, 15, selects all four pins.
 */
using System;

namespace BridaLio
{
    /// <summary>
    /// Possible Pins to set
    /// </summary>
    [Flags]
	public enum ExtDIOFlags : byte
	{
		None			= 0,
		P0_0			= 1 << (byte)ExtDIOPin.P0_0,
        CoreDIO0		= 1 << (byte)ExtDIOPin.P0_0,
        CoreDIO1		= 1 << (byte)ExtDIOPin.CoreDIO1,
        CoreDIO2		= 1 << (byte)ExtDIOPin.CoreDIO2,
        CoreDIO3		= 1 << (byte)ExtDIOPin.CoreDIO3,

        All = P0_0 | CoreDIO1 | CoreDIO2 | CoreDIO3
    }
}
