using System.Text;

namespace BridaLio.TeltaDor.DataLink
{
    /// <summary>
    /// Implements a data-link for debugging purpose. Sent frames are formatted as hex text and not transmitted.
    /// </summary>
    public class DebugDataLink : SLedDefaultFramingDataLink
    {

        /// <summary>
        /// Builds a hex string such as "7E 01 7D " but sends nothing.
        /// </summary>
        protected override void SendFrame(byte[] data)
        {
            StringBuilder strBuilder = new StringBuilder(data.Length * 3);
            for (int i = 0; i < data.Length; i++)
            {
                strBuilder.AppendFormat("{0:X02}", data[i]);
                strBuilder.Append(" ");
            }
        }

    }
}
