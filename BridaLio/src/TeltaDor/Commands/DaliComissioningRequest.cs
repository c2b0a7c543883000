namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
	/// Turn DALI Comissiong On/Off
	/// Implemented by <see cref="DaliComissioningResponse"/>.
	/// </summary>
	[CommandAttribute(CommandTypes.Request, 0x09, 0x87, typeof(DaliComissioningResponse), "DaliComissioning")]
    public class DaliComissioningRequest : Command
    {
        public ushort Password { get; set; } = 0x5689;
        public DaliComissioiningMode Mode { get; set; }
        public override byte[] GetData()
        {
            // The password is sent little-endian, e.g. 0x5689 becomes 0x89 0x56, followed by the
            // mode byte.
            return new byte[] { (byte)(Password & 0xFF), (byte)(Password >> 8), (byte)Mode };
        }
    }

    /// <summary>
    /// Turn DALI Comissiong On/Off
    /// Implemented by <see cref="DaliComissioningRequest"/>.
    /// </summary>
    [CommandAttribute(CommandTypes.Response, 0x09, 0x87, typeof(DaliComissioningRequest), "DaliComissioning")]
    public class DaliComissioningResponse : Command
    {
    }
}
