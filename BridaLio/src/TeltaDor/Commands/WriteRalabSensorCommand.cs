/*
 * Declares the 0x08/0x86 write request and its response, each taking its payload layout unchanged
 * from the external-device write command types.
 */
namespace BridaLio.TeltaDor.Commands
{
    [Command(CommandTypes.Request, 0x8, 0x86, typeof(WriteRalabSensorCommandResponse), "WriteRalabCmd", true)]
    public class WriteRalabSensorCommandRequest : WriteExternalDeviceCommandRequest { }
    [Command(CommandTypes.Response, 0x8, 0x86, typeof(WriteRalabSensorCommandRequest), "WriteRalabCmd")]
    public class WriteRalabSensorCommandResponse : WriteExternalDeviceCommandResponse { }
}
