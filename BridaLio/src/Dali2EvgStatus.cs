namespace BridaLio
{
    /// <summary>
    /// Status of dali2 enabled device
    /// </summary>
    public enum Dali2EvgStatus : byte
    {
        /// <summary>
        /// EVG not detected or not functional
        /// </summary>
        NotConnected = 0,

        /// <summary>
        /// EVG initialization is still ongoing
        /// </summary>
        Init,

        /// <summary>
        /// Initialized, waiting for command
        /// </summary>
        Idle,

        /// <summary>
        /// EVG still connected, but not functional anymore
        /// </summary>
        Failure,
    }
}
