namespace BridaLio
{
    /// <summary>
    /// Possible directions of a DIO
    /// </summary>
	public enum ExtDIODirection : byte
	{
		/// <summary>
		/// The byte values are 0 and 1.
		/// </summary>
		Input = 0,
		Output = 1
	}
}
