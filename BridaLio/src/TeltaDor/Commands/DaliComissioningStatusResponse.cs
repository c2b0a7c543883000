namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
	/// Get the DALI Comissioning Status
	/// Implemented by <see cref="DaliComissioningStatusResponse"/>.
	/// </summary>
	[CommandAttribute(CommandTypes.Request, 0x09, 0x07, typeof(DaliComissioningStatusResponse), "DaliComissioningStatus")]
    public class DaliComissioningStatusRequest : Command
    {
    }

    /// <summary>
    /// Get the DALI Comissioning Status
    /// Implemented by <see cref="DaliComissioningStatusRequest"/>.
    /// </summary>
    [CommandAttribute(CommandTypes.Response, 0x09, 0x07, typeof(DaliComissioningStatusRequest), "DaliComissioningStatus")]
    public class DaliComissioningStatusResponse : Command
    {
        /// <summary>
        /// Is Comissioning Active
        /// </summary>
        public bool ComissioningActive { get; private set; }
        /// <summary>
        /// The Comissioning Mode
        /// </summary>
        public DaliComissioiningMode Mode { get; private set; }
        /// <summary>
        /// The Comissioned Device Count
        /// </summary>
        public byte ComissionedDeviceCount { get; private set; }
        protected override void DeserializeData(byte[] data)
        {
            // The payload must be exactly three bytes: flags, mode and count.
            AssertDataSize(data, 3);
            // Only bit 0 is used; other bits in byte 0 are ignored.
            ComissioningActive = (data[0x00] & 0x01) == 0x01;
            Mode = (DaliComissioiningMode)data[0x01];
            ComissionedDeviceCount = data[0x02];
        }
    }
}
