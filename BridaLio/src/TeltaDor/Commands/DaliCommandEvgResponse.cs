namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// Send Raw Commands/Responses to the DALI EVG
    /// Implemented by <see cref="DaliCommandEvgResponse"/>.
    /// </summary>
    [CommandAttribute(CommandTypes.Request, 0x02, 0x8A, typeof(DaliCommandEvgResponse), "DaliCommandEvg")]
    public class DaliCommandEvgRequest : Command
    {
        /// <summary>
        /// Raw Data to send
        /// </summary>
        public byte[] Bytes { get; set; }
        public override byte[] GetData()
        {
            // Sent exactly as given; the array is neither checked nor copied.
            return Bytes;
        }
    }

    /// <summary>
    /// Send Raw Commands/Responses to the DALI EVG
    /// Implemented by <see cref="DaliCommandEvgRequest"/>.
    /// </summary>
    [CommandAttribute(CommandTypes.Response, 0x02, 0x8A, typeof(DaliCommandEvgRequest), "DaliCommandEvg")]
    public class DaliCommandEvgResponse : Command
    {
    }
}
