using System;

namespace BridaLio
{
	/// <summary>
	/// <para>Possible states of a device</para>
	/// It is recommended to keep the same data type (byte)
	/// </summary>
	[Flags()]
	public enum DeviceStates : byte
	{
		/// <summary>
		/// Initial state, in case the FW Version does not support providing the states
		/// </summary>
		Unknown							= 0x00,

        /// <summary>
        /// Is activated and dimming
        /// </summary>
        Activated						= 0x01,		//corresponds to DeviceStates.OK
        /// <summary>
        /// OK has the same value (0x01) as Activated, so converting the value to a string yields
        /// only one of the two names.
        /// </summary>
        OK								= 0x01,
        
        GPSHardwareFailure				= 0x02,
        RTCHardwareFailure				= 0x04,
        
        TempSensorFailure				= 0x08,
        TempHighWarning					= 0x10,
        
        PeripheralHWFailure				= 0x20,

        AuthenticationFailure			= 0x40,

        /// <summary>
        /// Set for a device created with a known hardware type (e.g. from the pinned list) before
        /// its status was read
        /// </summary>
        Added							= 0x80,


		/// <summary>
		/// Bits 0x02, 0x04, 0x08, 0x20 and 0x40 combine to 0x6E. AND a state with this mask to test
		/// for any hardware failure.
		/// </summary>
		HWFailures						= GPSHardwareFailure | RTCHardwareFailure | TempSensorFailure | PeripheralHWFailure | AuthenticationFailure,	//to be used as mask
		/// <summary>
		/// The mask is 0x10. Activated/OK (0x01) is in neither mask.
		/// </summary>
		Warnings						= TempHighWarning	//to be used as mask
	}
}
