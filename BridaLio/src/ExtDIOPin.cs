using System.ComponentModel;

namespace BridaLio
{
    /// <summary>
    /// LLI Core Module
    /// <para>Pin configuration for settings, multiple are not allowed</para>
    /// </summary>
    public enum ExtDIOPin : byte
    {
		/// <summary>
		/// The pin numbers are shift counts in ExtDIOFlags and must stay between 0 and 7 to fit in
		/// a byte.
		/// </summary>
		[Description("P0_0")]
		P0_0 = 00,

		[Description("DIO1")]
        CoreDIO1 = 01,

        [Description("DIO2")]
        CoreDIO2 = 02,

        [Description("DIO3")]
        CoreDIO3 = 03,
    }
}
