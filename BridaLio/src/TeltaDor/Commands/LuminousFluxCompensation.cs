/*
 * Transfers four compensation settings as four single bytes in a fixed order. The Set request
 * inherits this layout from the Get response.
 */
using System;

namespace BridaLio.TeltaDor.Commands
{
    [CommandAttribute(CommandTypes.Request, 0x02, 0x24, typeof(GetLuminousFluxCompensationResponse), "GetLuminousFluxCompensation")]
    public class GetLuminousFluxCompensationRequest : Command
    {
    }

    [CommandAttribute(CommandTypes.Response, 0x02, 0x24, typeof(GetLuminousFluxCompensationRequest), "GetLuminousFluxCompensation")]
    public class GetLuminousFluxCompensationResponse : Command
    {
        public LuminousFluxCompensationProperties Properties;

        public override byte[] GetData()
        {
            // Values are written exactly as stored; only parsing applies limits.
            return new byte[]
            {
                Properties.Lifetime,
                Properties.EolOutput,
                Properties.LimitingFactor,
                Properties.CurveGamma
            };
        }

        protected override void DeserializeData(byte[] data)
        {
            // Bytes beyond the first four are ignored.
            AssertDataSizeMin(data, 4);
            Properties.Lifetime = data[0];
            // The last three values are capped at 100 while Lifetime is taken unchanged. For
            // example, a received EolOutput of 150 becomes 100.
            Properties.EolOutput = Math.Min(data[1], (byte)100);
            Properties.LimitingFactor = Math.Min(data[2], (byte)100);
            Properties.CurveGamma = Math.Min(data[3], (byte)100);
        }
    }

    [CommandAttribute(CommandTypes.Request, 0x02, 0xa4, typeof(SetLuminousFluxCompensationResponse), "SetLuminousFluxCompensation", true)]
    public class SetLuminousFluxCompensationRequest : GetLuminousFluxCompensationResponse
    {
    }

    [CommandAttribute(CommandTypes.Response, 0x02, 0xa4, typeof(SetLuminousFluxCompensationRequest), "SetLuminousFluxCompensation")]
    public class SetLuminousFluxCompensationResponse : Command
    {
    }
}
