using System;
using System.Linq;
using System.Text;
using BridaLio.TeltaDor.Commands;

namespace BridaLio.TeltaDor
{
    /// <summary>
    /// Default Exception class for command deserialization
    /// </summary>
    public class CommandDeserializeException : Exception
    {
        /// <summary>
        /// Command which caused the exception
        /// </summary>
        public readonly Command Command;

        /// <summary>
        /// Raw Data which caused the exception
        /// </summary>
        public readonly byte[] Data;

        /// <summary>
        /// a string containing the bytes formatted as a Hex-Value separated by space
        /// </summary>
        private string rawDataString = null;

        public string RawDataString
        {
            get
            {
                // The hex string is built once and cached. A later change to Data's contents is
                // not reflected.
                if (rawDataString != null)
                    return rawDataString;

                if (Data != null && Data.Length > 0)
                {
                    StringBuilder sb = new StringBuilder();

                    foreach (byte b in Data)
                    {
                        sb.Append(string.Format("{0:X2} ", b));
                    }

                    // Each byte is written as two uppercase hex digits followed by a space, and
                    // the final space is trimmed. For example, {0x0A, 0xFF} gives "0A FF".
                    rawDataString = sb.ToString().TrimEnd(' ');
                }
                else
                {
                    rawDataString = "";
                }

                return rawDataString;
            }
        }
        public CommandDeserializeException(Command cmd, byte[] data = null, string message = null) : base(message)
        {
            Command = cmd;
            Data = data;
        }

        public override string ToString()
        {
            return ToString(false);
        }

        public string ToString(bool includeRawData)
        {
            // Command must not be null here, because Name and Id are read without a check.
            return string.Format("Deserialization exception in command \"{0}\" ({1}): {2}{3}",
                                    Command.Name, Command.Id, Message != null ? Message : "",
                                    includeRawData ? " - Data:"+RawDataString : "");
        }
    }

    /// <summary>
    /// Base class for a command payload with a size out of the expected range
    /// </summary>
    public class CommandPayloadSizeOutOfRange : CommandDeserializeException
    {
        /// <summary>
        /// Size of the received data
        /// </summary>
        public int DataSize => Data?.Length ?? 0;

        public CommandPayloadSizeOutOfRange(Command cmd, byte[] data, string message) : base(cmd, data, message)
        {
        }
    }

    /// <summary>
    /// Exception class for a too small command payload
    /// </summary>
    public class CommandPayloadTooSmall : CommandPayloadSizeOutOfRange
    {
        /// <summary>
        /// Minimum data size which a command should have
        /// </summary>
        public readonly int MinDataSize;

        /// <summary>
        /// No message is passed, so the text comes only from the ToString override.
        /// </summary>
        public CommandPayloadTooSmall(Command cmd, byte[] data, int minDataSize) : base(cmd, data, null)
        {
            MinDataSize = minDataSize;
        }

        public override string ToString()
        {
            return string.Format("Deserialization exception in command \"{0}\" ({1}): Received data size ({2} Byte(s)) is too low (Expected min: {3} Byte(s)).",
                                    Command.Name, Command.Id, DataSize, MinDataSize);
        }
    }

    /// <summary>
    /// Exception class for a too large command payload
    /// </summary>
    public class CommandPayloadTooLarge : CommandPayloadSizeOutOfRange
    {
        /// <summary>
        /// Maximum data size which the command should have
        /// </summary>
        public readonly int MaxDataSize;

        public CommandPayloadTooLarge(Command cmd, byte[] data, int maxDataSize) : base(cmd, data, null)
        {
            MaxDataSize = maxDataSize;
        }

        public override string ToString()
        {
            return string.Format("Deserialization exception in command \"{0}\" ({1}): Received data size ({2} Byte(s)) is too big (Expected max: {3} Byte(s)).",
                                    Command.Name, Command.Id, DataSize, MaxDataSize);
        }
    }

    /// <summary>
    /// Exception class for the failure payload
    /// </summary>
    public class CommandFailureResponseException : CommandDeserializeException
    {
        /// <summary>
        /// Data stays null, so RawDataString is empty for failure responses.
        /// </summary>
        public CommandFailureResponseException(Command cmd, string message = null) : base(cmd, message: message)
        {

        }

        public override string ToString()
        {
            return string.Format("Command \"{0}\" ({1}): Failure response detected (Empty payload)", Command.Name, Command.Id);
        }
    }
}
