using System.Text;

namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// Get the DALI EVG Name
    /// Implemented by <see cref="GetDaliEvgNameResponse"/>.
    /// </summary>
    [CommandAttribute(CommandTypes.Request, 0x09, 0x01, typeof(GetDaliEvgNameResponse), "GetDaliEVGName", true)]
    public class GetDaliEvgNameRequest : Command
    {
    }

    /// <summary>
    /// Get the DALI EVG Name
    /// Implemented by <see cref="GetDaliEvgNameRequest"/>
    /// </summary>
    [CommandAttribute(CommandTypes.Response, 0x09, 0x01, typeof(GetDaliEvgNameRequest), "GetDaliEVGName")]
    public class GetDaliEvgNameResponse : Command
    {
        public string EvgName;
        public override byte[] GetData()
        {
            // ASCII encoding turns any non-ASCII character into '?', so such names do not survive
            // a round trip.
            return Encoding.ASCII.GetBytes(EvgName);
        }
        protected override void DeserializeData(byte[] data)
        {
            if (data == null || data.Length == 0)
            {
                this.EvgName = string.Empty;
                return;
            }
            // The device may pad the name with NUL bytes, which are stripped; other trailing
            // characters are kept.
            EvgName = Encoding.ASCII.GetString(data).TrimEnd(new char[] { '\0' });
        }
    }
}
