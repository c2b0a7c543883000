/*
 * Get and set GPS position commands. Latitude and longitude travel as two 32-bit floats in
 * degrees-and-minutes form and are converted to decimal degrees in the properties.
 */
using System;
using System.IO;
using System.Linq;

namespace BridaLio.TeltaDor.Commands
{
    [Command(CommandTypes.Request, 0x03, 0x01, typeof(GetGPSPositionResponse), "GetGPSPos")]
    public class GetGPSPositionRequest : Command
    {
    }

    [Command(CommandTypes.Response, 0x03, 0x01, typeof(GetGPSPositionRequest), "GetGPSPos")]
    public class GetGPSPositionResponse : Command
    {
        public float Lattitude { get; set; }
        public float Longitude { get; set; }

        /// <summary>
        /// Splits ddmm.mmm into degrees and minutes: 4807.038 gives 48.07038, floor 48 plus 0.07038
        /// / 0.6 = 0.1173, so 48.1173. The sign of the input is kept.
        /// </summary>
        private double DecodeNmeaFormat(double nmea)
        {
            double deg = Math.Abs(nmea) * 0.01;
            double result = Math.Floor(deg) + (deg - Math.Floor(deg)) / 0.6;
            return result * Math.Sign(nmea);
        }

        /// <summary>
        /// Inverse of the decoder: 48.1173 gives 4800 plus 0.1173 × 60 = 7.038, so 4807.038, with
        /// the sign restored.
        /// </summary>
        private double EncodeNmeaFormat(double deg)
        {
            double degAbs = Math.Abs(deg);
            double dig = Math.Floor(degAbs) * 100d;
            double mins = (degAbs - Math.Floor(degAbs)) * 60d;
            return (dig + mins) * Math.Sign(deg);
        }

        public override byte[] GetData()
        {
            // Writes latitude then longitude, four bytes each through BinaryWriter, which writes
            // little-endian, for 8 bytes in all.
            var ms = new MemoryStream(8);
            var writer = new BinaryWriter(ms);

            writer.Write((float)EncodeNmeaFormat(this.Lattitude));
            writer.Write((float)EncodeNmeaFormat(this.Longitude));

            return ms.ToArray();
        }

        protected override void DeserializeData(byte[] data)
        {
            // Requires exactly 8 bytes, read in the same order they are written.
            AssertDataSize(data, 8);
            var reader = new BinaryReader(new MemoryStream(data, false));
            this.Lattitude = (float)DecodeNmeaFormat(reader.ReadSingle());
            this.Longitude = (float)DecodeNmeaFormat(reader.ReadSingle());
        }
    }

    [Command(CommandTypes.Request, 0x03, 0x81, typeof(SetGPSPositionResponse), "SetGPSPos", isFlashWriteCommand: true)]
    public class SetGPSPositionRequest : GetGPSPositionResponse
    {
    }

    [Command(CommandTypes.Response, 0x03, 0x81, typeof(SetGPSPositionRequest), "SetGPSPos")]
    public class SetGPSPositionResponse : Command
    {
    }
}
