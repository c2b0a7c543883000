/*
 * Adds CRC-checked variants of the static and volatile combi commands in group 110 (ids 3, 4 and
 * 6). The request classes add nothing to their base requests. Each response class reuses its base
 * layout. GetData passes the base bytes through Crc32.AppendCRC32Bytes. DeserializeData runs
 * Crc32.CheckAppendedCRC32 first and hands only the bytes it returns to the base parser, so the
 * base class never parses bytes that failed the check.
 */
using BridaLio.Utils;

namespace BridaLio.TeltaDor.Commands
{
    [Command(CommandTypes.Request, 110, 3, typeof (GetStaticCombiCRCResponse), "GetStaticCombiCRC")]
    public class GetStaticCombiCRCRequest : GetStaticCombiRequest
    {
    }

    [Command(CommandTypes.Response, 110, 3, typeof (GetStaticCombiCRCRequest), "GetStaticCombiCRC")]
    public class GetStaticCombiCRCResponse : GetStaticCombiResponse
    {
        /// <summary>
        /// This is paired with DeserializeData below: the checksum bytes added here are what that
        /// method checks and strips, so a change to one side must be matched on the other.
        /// </summary>
        public override byte[] GetData() => Crc32.AppendCRC32Bytes(base.GetData());

        protected override void DeserializeData(byte[] data)
        {
            byte[] bytes;
            // When the check fails, the exception ends deserialization; otherwise only the bytes
            // returned through the out parameter, not the raw input, reach the base parser.
            if (!Crc32.CheckAppendedCRC32(data, out bytes))
                throw new CommandFailureResponseException(this, "Invalid static combi command CRC!");
            base.DeserializeData(bytes);
        }
    }

    [Command(CommandTypes.Request, 110, 4, typeof (GetVolatileCombiCRCResponse), "GetVolatileCombiCRC")]
    public class GetVolatileCombiCRCRequest : GetVolatileCombiRequest
    {
    }

    [Command(CommandTypes.Response, 110, 4, typeof (GetVolatileCombiCRCRequest), "GetVolatileCombiCRC")]
    public class GetVolatileCombiCRCResponse : GetVolatileCombiResponse
    {
        public override byte[] GetData() => Crc32.AppendCRC32Bytes(base.GetData());

        protected override void DeserializeData(byte[] data)
        {
            byte[] bytes;
            if (!Crc32.CheckAppendedCRC32(data, out bytes))
                throw new CommandFailureResponseException(this, "Invalid volatile combi command CRC!");
            base.DeserializeData(bytes);
        }
    }

    [Command(CommandTypes.Request, 110, 6, typeof (GetVolatileCombi2CRCResponse), "GetVolatileCombi2")]
    public class GetVolatileCombi2CRCRequest : GetVolatileCombi2Request
    {
    }

    [Command(CommandTypes.Response, 110, 6, typeof (GetVolatileCombi2CRCRequest), "GetVolatileCombi2")]
    public class GetVolatileCombi2CRCResponse : GetVolatileCombi2Response
    {
        /// <summary>
        /// Same wrapping as the two responses above, so the CRC handling of all three stays
        /// identical.
        /// </summary>
        public override byte[] GetData() => Crc32.AppendCRC32Bytes(base.GetData());

        protected override void DeserializeData(byte[] data)
        {
            byte[] bytes;
            if (!Crc32.CheckAppendedCRC32(data, out bytes))
                throw new CommandFailureResponseException(this, "Invalid volatile combi command CRC!");
            base.DeserializeData(bytes);
        }
    }
}
