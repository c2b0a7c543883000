using System;

using static BridaLio.TeltaDor.Commands.GetConfigParamsResponse;

namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// Set user device configuration (probably for all new configuration parameters, which we are willing to rely on)
    /// </summary>
    [Command(CommandTypes.Request, 0x6E, 0b10010000, typeof(SetConfigParamsResponse), "SetConfigParams", true)]
    public class SetConfigParamsRequest : GetConfigParamsResponse
    {
    }

    [Command(CommandTypes.Response, 0x6E, 0b10010000, typeof(SetConfigParamsRequest), "SetConfigParams")]
    public class SetConfigParamsResponse : Command
    {
        protected override void DeserializeData(byte[] data)
        {
            AssertDataSize(data, 1);

            // A zero LastRequestCount skips the check, so any single count byte is accepted;
            // otherwise the echoed count must equal the number of parameters sent.
            if (LastRequestCount != 0 && data[0] != LastRequestCount)
            {
                throw new NotSupportedException("Not all config params have been applied to!");
            }

            // Cleared after a matching reply so a later response is not compared against this
            // request's count.
            LastRequestCount = 0;
        }
    }
}
