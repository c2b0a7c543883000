/*
 * Version request whose payload is a single zero byte, since a new one-byte array is zero-filled.
 */
namespace BridaLio.TeltaDor.Commands
{
    [Command(CommandTypes.Request, 0x01, 0x01, typeof(GetVersionResponse), "GetVersion")]
    public class GetVersionRequest : Command
    {
        public override byte[] GetData()
        {
            return new byte[1]; /* 1 byte do not know why */
        }
    }
}
