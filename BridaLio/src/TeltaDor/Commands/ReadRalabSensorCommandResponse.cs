/*
 * Declares the 0x08/0x06 response, which takes its whole layout from
 * ReadExternalDeviceCommandResponse.
 */
namespace BridaLio.TeltaDor.Commands
{
    [Command(CommandTypes.Response, 0x8, 0x06, typeof(ReadRalabSensorCommandRequest), "ReadRalabCmd")]
    public class ReadRalabSensorCommandResponse : ReadExternalDeviceCommandResponse { }
}
