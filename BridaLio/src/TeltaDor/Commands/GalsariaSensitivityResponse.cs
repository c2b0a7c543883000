/*
 * Builds a sensor sensitivity read or write payload from fixed byte prefixes and decodes the
 * reply. The request's RequestType picks the prefix, and a write also appends the checked
 * Sensitivity byte. The response tells a read reply from a write reply only by its length: one
 * byte is a read, two bytes are a write, and any other length is rejected.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// Read/Write Galsaria Sensitivity from the DALI Surface Sensor
    /// Implemented by <see cref="GalsariaSensitivityResponse"/>.
    /// </summary>
    [CommandAttribute(CommandTypes.Request, 0x09, 0x85, typeof(GalsariaSensitivityResponse), "GalsariaSensitivity")]
    public class GalsariaSensitivityRequest : Command
    {
        /// <summary>
        /// Fixed payload prefixes per request type, shared by all instances. GetData returns the
        /// read entry itself, while a write builds a new array with Concat and leaves this entry
        /// unchanged.
        /// </summary>
        private static readonly Dictionary<CommandRequestType, byte[]> s_requestData = new Dictionary<CommandRequestType, byte[]>
        {
            [CommandRequestType.Read] = new byte[]{0xC7, 0x02, 0x03, 0xFF, 0xFE, 0x3C},
            [CommandRequestType.Write] = new byte[]{0xC1, 0x31, 0x02, 0xC1, 0x30, 0x02, 0xFF, 0xFE, 0x15, 0xFF, 0xFE, 0x15, 0xC1, 0x20, 0x55, 0xC1, 0x20}
        };
        public enum CommandRequestType
        {
            Read,
            Write
        }
        public CommandRequestType RequestType { get; set; }
        public byte Sensitivity { get; set; }

        public override byte[] GetData()
        {
            switch (RequestType)
            {
                case CommandRequestType.Read: return s_requestData[CommandRequestType.Read];
                case CommandRequestType.Write:
                    // Only 0 to 100 passes; for example, 101 throws before any payload is built.
                    if (Sensitivity < 0 || Sensitivity > 100)
                    {
                        throw new ArgumentOutOfRangeException("Sensitivity");
                    }
                    // The write payload is the 17 fixed bytes followed by the sensitivity, 18
                    // bytes in all; with Sensitivity 40 the last byte is 0x28.
                    return s_requestData[CommandRequestType.Write].Concat(new byte[] { Sensitivity }).ToArray();
            }
            // Reached only for a RequestType outside the two named values, such as an integer cast
            // to the enum.
            throw new ArgumentOutOfRangeException("RequestType");
        }
    }

    /// <summary>
    /// Read/Write Galsaria Sensitivity from the DALI Surface Sensor
    /// Implemented by <see cref="GalsariaSensitivityRequest"/>.
    /// </summary>
    [CommandAttribute(CommandTypes.Response, 0x09, 0x85, typeof(GalsariaSensitivityRequest), "GalsariaSensitivity")]
    public class GalsariaSensitivityResponse : Command
    {
        /// <summary>
        /// Reply lengths in bytes, used to tell which kind of request a reply answers.
        /// </summary>
        private enum ReponseLengths
        {
            Read = 1,
            Write = 2
        }
        public GalsariaSensitivityRequest.CommandRequestType RequestType { get; private set; }
        public byte Sensitivity { get; private set; }

        protected override void DeserializeData(byte[] data)
        {
            switch (data.Length)
            {
                case (int)ReponseLengths.Read:
                    Sensitivity = data[0];
                    RequestType = GalsariaSensitivityRequest.CommandRequestType.Read;
                    break;
                case (int)ReponseLengths.Write:
                    // A write reply carries the value in the second of its two bytes; the first
                    // byte is not read.
                    Sensitivity = data[1];
                    RequestType = GalsariaSensitivityRequest.CommandRequestType.Write;
                    break;
                default:
                    throw new CommandFailureResponseException(this);
            }
        }
    }
}
