/*
 * Defines the config-hash query: the request carries no payload, and the response holds six 32-bit
 * category hashes plus an optional seventh. GetData and DeserializeData use the same little-endian
 * field order. A 24-byte payload round-trips with PeripheryDaliConfigHash null, and a 28-byte one
 * round-trips with it set.
 */
using System;
using System.IO;

using static BridaLio.TeltaDor.Commands.GetConfigParamsResponse;

namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// Get hashes for each config related category
    /// </summary>
    [Command(CommandTypes.Request, 0x01, 13, typeof(GetConfigHashesResponse), "GetConfigHashes")]
    public class GetConfigHashesRequest : Command
    {
    }

    /// <summary>
    /// Response with hashes of each config category
    /// </summary>
    [Command(CommandTypes.Response, 0x01, 13, typeof(GetConfigHashesRequest), "GetConfigHashes")]
    public class GetConfigHashesResponse : Command
    {
        public UInt32 UserConfigHash;
        public UInt32 DimRemoteDevicesHash;
        public UInt32 OperationModeHash;
        public UInt32 ExtSwitchConfigHash;
        public UInt32 PowerProfileHash;
        public UInt32 ServiceConfigHash;
        /// <summary>
        /// Null when the payload has fewer than 28 bytes, and GetData then writes only 24 bytes.
        /// </summary>
        public UInt32? PeripheryDaliConfigHash;

        public override Byte[] GetData()
        {
            // The initial capacity of 28 bytes fits all seven fields; ToArray returns only what
            // was written.
            using (var ms = new MemoryStream(7 * sizeof(UInt32)))
            using (var bw = new BinaryWriter(ms))
            {
                bw.Write(UserConfigHash);
                bw.Write(DimRemoteDevicesHash);
                bw.Write(OperationModeHash);
                bw.Write(ExtSwitchConfigHash);
                bw.Write(PowerProfileHash);
                bw.Write(ServiceConfigHash);
                if (PeripheryDaliConfigHash.HasValue)
                {
                    bw.Write(PeripheryDaliConfigHash.Value);
                }

                return ms.ToArray();
            }
        }

        protected override void DeserializeData(byte[] data)
        {
            // Throws below 24 bytes. Lengths 25 to 27 leave the seventh hash null, and bytes past
            // the 28th are ignored.
            AssertDataSizeMin(data, 6 * sizeof(UInt32));

            using (MemoryStream ms = new MemoryStream(data, false))
            using (BinaryReader br = new BinaryReader(ms))
            {
                UserConfigHash = br.ReadUInt32();
                DimRemoteDevicesHash = br.ReadUInt32();
                OperationModeHash = br.ReadUInt32();
                ExtSwitchConfigHash = br.ReadUInt32();
                PowerProfileHash = br.ReadUInt32();
                ServiceConfigHash = br.ReadUInt32();

                if (data.Length >= 7 * sizeof(UInt32))
                {
                    PeripheryDaliConfigHash = br.ReadUInt32();
                }
                else PeripheryDaliConfigHash = null;
            }
        }
    }
}
