/*
 * Carries an output type byte followed by three little-endian floats: fade-off time, fade-on time
 * and minimum dim step. The Get response always uses the full 13 bytes. The Set request may send
 * only the type byte, with the timings wrapped in an optional struct that is present only in the
 * full form.
 */
using System.IO;
using BridaLio.Utils;

namespace BridaLio.TeltaDor.Commands
{
    [CommandAttribute(CommandTypes.Request, 0x02, 0x23, typeof(GetOutputConfigResponse), "GetOutputConfig")]
    public class GetOutputConfigRequest : Command
    {
    }

    [CommandAttribute(CommandTypes.Response, 0x02, 0x23, typeof(GetOutputConfigRequest), "GetOutputConfig")]
    public class GetOutputConfigResponse : Command
    {
        public byte OutputType;
        public float FadeOffTime;
        public float FadeOnTime;
        public float MinDimStep;

        public override byte[] GetData()
        {
            // The 13 bytes are 1 type byte plus three 4-byte floats. BinaryWriter writes floats
            // little-endian, which matches the BitConverterLE reads below.
            MemoryStream ms = new MemoryStream(13);
            BinaryWriter bw = new BinaryWriter(ms);
            bw.Write(OutputType);
            bw.Write(FadeOffTime);
            bw.Write(FadeOnTime);
            bw.Write(MinDimStep);
            bw.Flush();
            return ms.ToArray();
        }

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSize(data, 13);
            OutputType = data[0];
            // The float offsets are 1, 5 and 9, directly after the type byte.
            FadeOffTime = BitConverterLE.ToSingle(data, 1);
            FadeOnTime = BitConverterLE.ToSingle(data, 5);
            MinDimStep = BitConverterLE.ToSingle(data, 9);
        }
    }

    [CommandAttribute(CommandTypes.Request, 0x02, 0xa3, typeof(SetOutputConfigResponse), "SetOutputConfig", true)]
    public class SetOutputConfigRequest : Command
    {
        public byte OutputType;
        public FadeTiminig? FadeTimings;

        public struct FadeTiminig
        {
            public float FadeOffTime;
            public float FadeOnTime;
            public float MinDimStep;
        }

        public override byte[] GetData()
        {
            MemoryStream ms = new MemoryStream(13);
            BinaryWriter bw = new BinaryWriter(ms);
            bw.Write(OutputType);
            // When no timings are set, the payload is the single type byte.
            if (FadeTimings.HasValue)
            {
                bw.Write(FadeTimings.Value.FadeOffTime);
                bw.Write(FadeTimings.Value.FadeOnTime);
                bw.Write(FadeTimings.Value.MinDimStep);
            }
            bw.Flush();
            return ms.ToArray();
        }

        protected override void DeserializeData(byte[] data)
        {
            // Only exactly 13 bytes yields timings; any other accepted length leaves FadeTimings
            // null.
            AssertDataSize(data, 1, 13);
            OutputType = data[0];
            if (data.Length == 13)
            {
                FadeTiminig fadeTimings = new FadeTiminig();
                fadeTimings.FadeOffTime = BitConverterLE.ToSingle(data, 1);
                fadeTimings.FadeOnTime = BitConverterLE.ToSingle(data, 5);
                fadeTimings.MinDimStep = BitConverterLE.ToSingle(data, 9);
                FadeTimings = fadeTimings;
            }
            else
                FadeTimings = null;
        }
    }

    [CommandAttribute(CommandTypes.Response, 0x02, 0xa3, typeof(SetOutputConfigRequest), "SetOutputConfig")]
    public class SetOutputConfigResponse : Command
    {
    }
}
