/*
 * Passes raw register reads and writes through to an external device. Each payload starts with a
 * start register byte. Reads add a register count on the request and return the remaining bytes as
 * the reply. Writes send the data bytes and get back a status byte. The Ralab request reuses the
 * read-request layout under its own command codes.
 */
using System;

namespace BridaLio.TeltaDor.Commands
{
    [CommandAttribute(CommandTypes.Request, 0x08, 0x0B, typeof(ReadExternalDeviceCommandResponse), "ReadExternalDeviceCmd", true)]
    public class ReadExternalDeviceCommandRequest : Command
    {
        public byte StartRegister { get; set; }
        public byte RegisterCount { get; set; }

        public override byte[] GetData()
        {
            return new byte[] { StartRegister, RegisterCount };
        }

        protected override void DeserializeData(byte[] data)
        {
            // Only the first two bytes are used; extra bytes are ignored.
            AssertDataSizeMin(data, 2);
            StartRegister = data[0];
            RegisterCount = data[1];
        }
    }

    [CommandAttribute(CommandTypes.Response, 0x08, 0x0B, typeof(ReadExternalDeviceCommandRequest), "ReadExternalDeviceCmd")]
    public class ReadExternalDeviceCommandResponse : Command
    {
        public byte StartRegister { get; set; }
        public byte[] Reply { get; set; }

        public override byte[] GetData()
        {
            // A null Reply serializes to just the start register. Parsing that back yields an
            // empty, non-null array.
            byte[] data = new byte[Reply != null ? Reply.Length + 1 : 1];
            data[0] = StartRegister;
            if (Reply != null)
                Reply.CopyTo(data, 1);
            return data;
        }

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSizeMin(data, 1);
            StartRegister = data[0];
            // Every byte after the start register becomes the reply, which may be empty.
            Reply = new byte[data.Length - 1];
            if (Reply.Length > 0)
                Array.Copy(data, 1, Reply, 0, Reply.Length);
        }
    }

    [CommandAttribute(CommandTypes.Request, 0x08, 0x8B, typeof(WriteExternalDeviceCommandResponse), "WriteExternalDeviceCmd", true)]
    public class WriteExternalDeviceCommandRequest : Command
    {
        public byte StartRegister { get; set; }
        public byte[] Data { get; set; }

        public override byte[] GetData()
        {
            if (Data == null)
            {
                // A null Data array sends only the start register.
                return new byte[] { StartRegister };
            }

            byte[] data = new byte[Data.Length + 1];
            data[0] = StartRegister;
            Data.CopyTo(data, 1);
            return data;
        }

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSizeMin(data, 1);
            StartRegister = data[0];
            // A one-byte payload yields an empty Data array rather than null.
            Data = new byte[data.Length - 1];
            Array.Copy(data, 1, Data, 0, Data.Length);
        }
    }

    [CommandAttribute(CommandTypes.Response, 0x08, 0x8B, typeof(WriteExternalDeviceCommandRequest), "WriteExternalDeviceCmd")]
    public class WriteExternalDeviceCommandResponse : Command
    {
        public byte StartRegister { get; set; }
        public bool Status { get; set; }

        public override byte[] GetData()
        {
            return new byte[] { StartRegister, (byte)(Status ? 0x01 : 0x00) };
        }

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSizeMin(data, 2);
            StartRegister = data[0];
            // Any nonzero status counts as success; for example, 0x02 is read as true but written
            // back as 0x01.
            Status = data[1] >= 0x01;
        }
    }

    [CommandAttribute(CommandTypes.Request, 0x08, 0x06, typeof(ReadRalabSensorCommandResponse), "ReadRalabCmd", true)]
    public class ReadRalabSensorCommandRequest : ReadExternalDeviceCommandRequest
    {
    }
}
