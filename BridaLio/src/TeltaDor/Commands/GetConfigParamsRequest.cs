using BridaLio.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BridaLio.TeltaDor.Commands
{

    /// <summary>
    /// This request is used to request current parameter settings and calibration data from device.
    /// </summary>  
    /// <remarks>
    /// The Request contain a list of 16-Bit selecting which set of parameter is request to inquiry. 
    /// There is a list of fixed(global, read-only) parameter and multiple instances of variabl parameters. 
    /// All variable parameters referred and selected by this request must be inquiryed by this request.
    /// </remarks>
    [Command(CommandTypes.Request, (Byte)CommandCodes.GetConfigParams,
                                   0x10, typeof(GetConfigParamsResponse), "GetConfigParams")]
    public class GetConfigParamsRequest : Command
    {
        /// <summary>
        /// List of 16-Bit selecting which configuration parameter data to be returned with the response.
        /// </summary>
        public UInt16[] DataSelect { get; set; }

        /// <summary>
        /// Konvertiert die Nutzdaten der Kommandoklasse in einen Byte-Array
        /// </summary>
        /// <returns>Binär-Repräsentation der Kommandoklasse</returns>
        public override byte[] GetData()
        {
            // Each selector becomes 2 little-endian bytes in order. For example, {0x0102, 0x0003}
            // gives 02 01 03 00. A null DataSelect throws.
            byte[] data = new byte[0];
            foreach (UInt16 value in DataSelect)
            {
                if (data.Length == 0)
                    data = BitConverterLE.GetBytes(value);
                else
                    data = data.Concat(BitConverterLE.GetBytes(value)).ToArray();
            }
            return data;
        }

        /// <summary>
        /// Konvertiert einen Binär-Buffer in die Kommandoklasse.
        /// </summary>
        /// <param name="data">Binär-Buffer</param>
        protected override void DeserializeData(byte[] data)
        {
            List<UInt16> values = new List<UInt16>();
            // An empty or odd-length payload is dropped entirely and yields an empty DataSelect
            // rather than a partial one.
            if(data.Length >= 2 && data.Length % 2 == 0)
            {
                for(int x = 0; x < data.Length; x+=2)
                {
                    values.Add(BitConverterLE.ToUInt16(data, x));
                }
            }

            this.DataSelect = values.ToArray();
        }
    }
}
