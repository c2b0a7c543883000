/*
 * Sends a link-OK request with one byte of suppress time in seconds, 10 unless it is set or
 * decoded otherwise; the response has no fields.
 */
namespace BridaLio.TeltaDor.Commands
{
    [Command(CommandTypes.Request, 0x07, 0x82, typeof(LinkOKResponse), "LinkOK")]
    public class LinkOKRequest : Command
    {
        public byte SuppressTimeSeconds = 10;

        public override byte[] GetData() => new byte[] { SuppressTimeSeconds };

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSizeMin(data, 1);

            SuppressTimeSeconds = data[0];
        }
    }

    [Command(CommandTypes.Response, 0x07, 0x82, typeof(LinkOKRequest), "LinkOK")]
    public class LinkOKResponse : Command
    { }
}
