/*
 * Carries the connected device's type id and its functionality flags in three bytes: a 16-bit type
 * id through BitConverterLE followed by one flags byte. Both directions use the same helper, so
 * the layout round-trips.
 */
using BridaLio.Utils;
using System;

namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// Get the DALI Functionalities for the connected device.
    /// Implemented by <see cref="GetDaliFunctionalityRequest"/>.
    /// </summary>
    [CommandAttribute(CommandTypes.Response, 0x09, 0x00, typeof(GetDaliFunctionalityRequest), "GetDALIFunctionalities")]
    public class GetDaliFunctionalityResponse : Command
    {
        public Dali2Functionalities DaliFunctionalities;
        public Dali2EvgTypes EvgTypeId;
        public override byte[] GetData()
        {
            byte[] buffer = new byte[3];
            BitConverterLE.GetBytes((UInt16)EvgTypeId).CopyTo(buffer, 0);
            buffer[2] = (byte)DaliFunctionalities;
            return buffer;
        }
        protected override void DeserializeData(byte[] data)
        {
            // Bytes after the third are accepted but never read.
            AssertDataSizeMin(data, 3);
            EvgTypeId = (Dali2EvgTypes)BitConverterLE.ToUInt16(data, 0);
            DaliFunctionalities = (Dali2Functionalities)data[2];
        }
    }
}
