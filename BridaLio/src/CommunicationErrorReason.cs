namespace BridaLio
{
    /// <summary>
    /// occurrences of communication issues, mapped to: <see cref="SLEDTransceiver.CommunicationOccurred"/>
    /// </summary>
    public enum CommunicationErrorReason
    {
		/// <summary>
		/// There is no communication line available (e.g. USB cable is currently no longer connected)
		/// </summary>
		NotConnected,

		/// <summary>
		/// The device did not respond during a specified timeout period.
		/// <para>Sometimes, the OS caches the communication-port and a previously connected device might return false, but in fact it is no longer there.</para>
		/// <para>Is mapped to an GUI error "Device not responding"</para>
		/// </summary>
		DeviceNotResponding,
    }
}
