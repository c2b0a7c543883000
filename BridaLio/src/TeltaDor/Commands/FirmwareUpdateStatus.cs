/*
 * Firmware update outcomes; CRCError is 0, so a default value reads as CRCError.
 */
namespace BridaLio.TeltaDor.Commands
{
    public enum FirmwareUpdateStatus
	{
		CRCError,
		Successful,
		BootloaderInitFailure,
		BootloaderNoAnswer,
		TransmissionError,
		TransmissionAborted,
		NoSensorAck,
	}
}
