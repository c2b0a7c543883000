using BridaLio.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace BridaLio.TeltaDor.Commands
{
    #region CellularCommands
    /// <summary>
    /// Base class for all commands between GEN2 master and GEN2 CPU
    /// </summary>
    public abstract class CellularCommand : Command
    {
    }

    /// <summary>
    /// Request the settings of the network module which is integrated in the gen2 master.
    /// The response contains "cellular" protocol data.
    /// </summary>
    [CommandAttribute(CommandTypes.Request, 0x50, 0x01, typeof(GetNetworkInfoResponse), "GetNetworkInfo")]
    public class GetNetworkInfoRequest : CellularCommand
    {
    }

    /// <summary>
    /// Response of GetNetworkInfoRequest
    /// </summary>
    [CommandAttribute(CommandTypes.Response, 0x50, 0x01, typeof(GetNetworkInfoRequest), "GetNetworkInfo")]
    public class GetNetworkInfoResponse : CellularCommand
    {
        /// <summary>
        /// Deserialize data
        /// </summary>
        /// <param name="data">serialized data</param>
        protected override void DeserializeData(byte[] data)
        {
            // There are 9 fixed bytes: five state bytes, RSSI, a 2-byte error code and the
            // provider name length. The provider name follows.
            AssertDataSizeMin(data, 9);
            int startOffset = 0;
            Info.ModemState = data[startOffset++];
            Info.ModemSubState = data[startOffset++];
            Info.MemoryState = data[startOffset++];
            Info.RegistrationState = data[startOffset++];
            Info.NetworkMode = data[startOffset++];
            // RSSI is a signed byte, so values above 127 come out negative.
            Info.RssiQualtityForEMTC = (sbyte)data[startOffset++];
            Info.ModemErrorCode = BitConverterLE.ToUInt16(data, startOffset);
            startOffset += 2;
            int serviceTagLength = data[startOffset++];
            // The frame must be exactly the fixed part plus the name, with no trailing bytes.
            AssertDataSize(data, new int[] { 9 + serviceTagLength });
            // The name is decoded as UTF-8. The length byte counts bytes, not characters.
            Info.CellularProvider = Encoding.UTF8.GetString(data, startOffset, serviceTagLength);
        }

        /// <summary>
        /// Network information
        /// </summary>
        public Gen2Cellular.Info Info = new Gen2Cellular.Info();
    }

    /// <summary>
    /// Request the customer identity.
    /// Customer identity shall be unique for each Welvovio CPU and shall consists of a 3-character service tag and the last 5 digits of the device id.
    /// The response contains "cellular" protocol data.
    /// </summary>
    [CommandAttribute(CommandTypes.Request, 0x50, 0x04, typeof(GetCustomerIdentityResponse), "GetCustomerIdentity", true)]
    public class GetCustomerIdentityRequest : CellularCommand
    {
    }

    /// <summary>
    /// Response of GetCustomerIdentityRequest
    /// </summary>
    [CommandAttribute(CommandTypes.Response, 0x50, 0x04, typeof(GetCustomerIdentityRequest), "GetCustomerIdentity")]
    public class GetCustomerIdentityResponse : CellularCommand
    {
        /// <summary>
        /// Serialize command to binary
        /// </summary>
        /// <returns>serialized data</returns>
        public override byte[] GetData()
        {
            // BinaryWriter writes the uint little-endian, which matches the BitConverterLE read in
            // DeserializeData.
            MemoryStream memoryStream = new MemoryStream(4);
            BinaryWriter dataStream = new BinaryWriter(memoryStream);
            dataStream.Write(CustomerId);
            dataStream.Flush();
            return memoryStream.ToArray();
        }
        /// <summary>
        /// Deserialize command from binary
        /// </summary>
        /// <param name="data">binary data</param>
        protected override void DeserializeData(byte[] data)
        {
            // Exactly 4 bytes are accepted, no more and no fewer.
            AssertDataSize(data, new int[] { 4 });
            CustomerId = BitConverterLE.ToUInt32(data, 0);
        }
        /// <summary>
        /// CustomerId which is contained in the "CorePackages" which are transmitted via Cellular protocol
        /// </summary>
        public uint CustomerId = 0x00000000;
    }

    /// <summary>
    /// Command SetCustomerIdentityRequest
    /// </summary>
    [CommandAttribute(CommandTypes.Request, 0x50, 0x84, typeof(SetCustomerIdentityResponse), "SetCustomerIdentity", true)]
    public class SetCustomerIdentityRequest : GetCustomerIdentityResponse
    {
    }

    /// <summary>
    /// Response of SetCustomerIdentityRequest
    /// </summary>
    [CommandAttribute(CommandTypes.Response, 0x50, 0x84, typeof(SetCustomerIdentityRequest), "SetCustomerIdentity")]
    public class SetCustomerIdentityResponse : CellularCommand
    {
    }

    /// <summary>
    /// Request the cellular server selection.
    /// The response contains "cellular" protocol data.
    /// </summary>
    [CommandAttribute(CommandTypes.Request, 0x50, 0x05, typeof(GetServerSelectionResponse), "GetServerSelection", true)]
    public class GetServerSelectionRequest : CellularCommand
    {
    }

    /// <summary>
    /// Response of GetServerSelectionRequest
    /// </summary>
    [CommandAttribute(CommandTypes.Response, 0x50, 0x05, typeof(GetServerSelectionRequest), "GetServerSelection")]
    public class GetServerSelectionResponse : CellularCommand
    {
        /// <summary>
        /// Serialize command to binary
        /// </summary>
        /// <returns>serialized data</returns>
        public override byte[] GetData()
        {
            // The payload is the single selector byte, and both directions require exactly one
            // byte.
            return new byte[] { ServerSelector };
        }
        /// <summary>
        /// Deserialize command from binary
        /// </summary>
        /// <param name="data">binary data</param>
        protected override void DeserializeData(byte[] data)
        {
            AssertDataSize(data, new int[] { 1 });
            ServerSelector = data[0];
        }
        /// <summary>
        /// Server selection (see Gen2Cellular.ServerSelection)
        /// </summary>
        public byte ServerSelector;
    }

    /// <summary>
    /// Command SetServerSelectionRequest
    /// </summary>
    [CommandAttribute(CommandTypes.Request, 0x50, 0x85, typeof(SetServerSelectionResponse), "SetServerSelection", true)]
    public class SetServerSelectionRequest : GetServerSelectionResponse
    {
    }

    /// <summary>
    /// Response of SetServerSelectionRequest
    /// </summary>
    [CommandAttribute(CommandTypes.Response, 0x50, 0x85, typeof(SetServerSelectionRequest), "SetServerSelection")]
    public class SetServerSelectionResponse : CellularCommand
    {
    }

    /// <summary>
    /// Request the settings of a cellular server.
    /// The response contains "cellular" protocol data.
    /// </summary>
    [CommandAttribute(CommandTypes.Request, 0x50, 0x06, typeof(GetServerSettingsResponse), "GetServerSettings", true)]
    public class GetServerSettingsRequest : CellularCommand
    {
        /// <summary>
        /// the server id
        /// </summary>
        public byte ServerId { get; set; }
        /// <summary>
        /// Serialize command to binary
        /// </summary>
        /// <returns>serialized data</returns>
        public override byte[] GetData()
        {
            return new byte[] { ServerId };
        }
        /// <summary>
        /// Deserialize command from binary
        /// </summary>
        /// <param name="data">binary data</param>
        protected override void DeserializeData(byte[] data)
        {
            // An empty payload selects server 0.
            if (data.Length != 0)
            {
                ServerId = data[0];
            }
            else
            {
                ServerId = 0;
            }
        }
    }

    /// <summary>
    /// Response of GetServerSettingsRequest
    /// </summary>
    [CommandAttribute(CommandTypes.Response, 0x50, 0x06, typeof(GetServerSettingsRequest), "GetServerSettings")]
    public class GetServerSettingsResponse : CellularCommand
    {
        /// <summary>
        /// Serialize command to binary
        /// </summary>
        /// <returns>serialized data</returns>
        public override byte[] GetData()
        {
            // Server is null by default and must be set before serializing. The capacity is only
            // an initial size; the stream grows as needed.
            MemoryStream memoryStream = new MemoryStream(7 + Server.Url.Length + Server.User.Length + Server.Password.Length);
            BinaryWriter dataStream = new BinaryWriter(memoryStream);
            dataStream.Write(Server.Id);
            dataStream.Write(Server.AuthenticationSettings.ToByte());
            dataStream.Write(Server.Port);
            // Each string is preceded by a one-byte length, so the wire format cannot describe a
            // string longer than 255.
            dataStream.Write((byte)Encoding.UTF8.GetByteCount(Server.Url));
            if (Server.Url.Length > 0)
            {
                dataStream.Write(Encoding.UTF8.GetBytes(Server.Url));
            }

            dataStream.Write((byte)Encoding.UTF8.GetByteCount(Server.User));
            if (Server.User.Length > 0)
            {
                dataStream.Write(Encoding.UTF8.GetBytes(Server.User));
            }

            dataStream.Write((byte)Encoding.UTF8.GetByteCount(Server.Password));
            if (Server.Password.Length > 0)
            {
                dataStream.Write(Encoding.UTF8.GetBytes(Server.Password));
            }

            dataStream.Flush();
            return memoryStream.ToArray();
        }
        /// <summary>
        /// Deserialize command from binary
        /// </summary>
        /// <param name="data">binary data</param>
        protected override void DeserializeData(byte[] data)
        {
            // 7 bytes is the shortest frame: id, authentication, port (2) and three length bytes,
            // with all strings empty.
            AssertDataSizeMin(data, 7);
            int startOffset = 0;
            Server.Id = data[startOffset++];
            Server.AuthenticationSettings = new Gen2Cellular.AuthenticationSettings(data[startOffset++]);
            Server.Port = BitConverterLE.ToUInt16(data, startOffset);
            startOffset += 2;
            int urlLength = data[startOffset++];
            // Each check covers the fixed bytes plus all string lengths read so far, before the
            // next string is decoded.
            AssertDataSizeMin(data, 7 + urlLength);
            Server.Url = Encoding.UTF8.GetString(data, startOffset, urlLength);
            startOffset += urlLength;
            int userLength = data[startOffset++];
            AssertDataSizeMin(data, 7 + urlLength + userLength);
            Server.User = Encoding.UTF8.GetString(data, startOffset, userLength);
            startOffset += userLength;
            int passwordLength = data[startOffset++];
            // The total must match exactly, so trailing bytes are rejected.
            AssertDataSize(data, new int[] { 7 + urlLength + userLength + passwordLength });
            Server.Password = Encoding.UTF8.GetString(data, startOffset, passwordLength);
        }
        /// <summary>
        /// Server setting
        /// </summary>
        public Gen2Cellular.ServerSettings Server = default;
    }

    /// <summary>
    /// Command SetServerSettingsRequest
    /// </summary>
    [CommandAttribute(CommandTypes.Request, 0x50, 0x86, typeof(SetServerSettingsResponse), "SetServerSettings", true)]
    public class SetServerSettingsRequest : GetServerSettingsResponse
    {
    }

    /// <summary>
    /// Response of SetServerSettingsRequest
    /// </summary>
    [CommandAttribute(CommandTypes.Response, 0x50, 0x86, typeof(SetServerSettingsRequest), "SetServerSettings")]
    public class SetServerSettingsResponse : CellularCommand
    {
    }

    /// <summary>
    /// Request the subscribe topics.
    /// The response contains "cellular" protocol data.
    /// </summary>
    [CommandAttribute(CommandTypes.Request, 0x50, 0x07, typeof(GetMqttSubscribeTopicsResponse), "GetMqttSubscribeTopics", true)]
    public class GetMqttSubscribeTopicsRequest : CellularCommand
    {
        /// <summary>
        /// the offset of the topic list
        /// </summary>
        public byte TopicOffset { get; set; }
        /// <summary>
        /// Serialize command to binary
        /// </summary>
        /// <returns>serialized data</returns>
        public override byte[] GetData()
        {
            // The offset lets the list be fetched page by page. An empty payload is read back as
            // offset 0.
            return new byte[] { TopicOffset };
        }

        /// <summary>
        /// Deserialize command from binary
        /// </summary>
        /// <param name="data">binary data</param>
        protected override void DeserializeData(byte[] data)
        {
            if (data.Length != 0)
            {
                TopicOffset = data[0];
            }
            else
            {
                TopicOffset = 0;
            }
        }
    }

    /// <summary>
    /// Response of GetMqttSubscribeTopicsRequest
    /// </summary>
    [CommandAttribute(CommandTypes.Response, 0x50, 0x07, typeof(GetMqttSubscribeTopicsRequest), "GetMqttSubscribeTopics")]
    public class GetMqttSubscribeTopicsResponse : CellularCommand
    {
        /// <summary>
        /// Serialize command to binary
        /// </summary>
        /// <returns>serialized data</returns>
        public override byte[] GetData()
        {
            MemoryStream memoryStream = new MemoryStream(2 + 10 * 16);
            BinaryWriter dataStream = new BinaryWriter(memoryStream);
            // The layout is offset, count, then for each topic a 4-byte customer identity and the
            // name bytes. The reader expects each name to be exactly 4 bytes.
            dataStream.Write(TopicOffset);
            dataStream.Write(TopicCount);
            foreach (Gen2Cellular.SubscribeTopic topic in Topics)
            {
                dataStream.Write(topic.CustomerIdentity);
                dataStream.Write(Encoding.UTF8.GetBytes(topic.Name));
            }

            dataStream.Flush();
            return memoryStream.ToArray();
        }
        /// <summary>
        /// Deserialize command from binary
        /// </summary>
        /// <param name="data">binary data</param>
        protected override void DeserializeData(byte[] data)
        {
            AssertDataSizeMin(data, 2);
            int startOffset = 0;
            TopicOffset = data[startOffset++];
            TopicCount = data[startOffset++];
            // Entries follow only when the count is above the offset. At most 10 entries of 8
            // bytes each are in one message, e.g. count 15 with offset 10 gives 5 entries and a
            // 42-byte frame.
            if (TopicCount > TopicOffset)
            {
                AssertDataSize(data, new int[] { 2 + System.Math.Min(TopicCount - TopicOffset, 10) * 8 });
                for (int index = 0; index < System.Math.Min(TopicCount - TopicOffset, 10); index++)
                {
                    var topic = new Gen2Cellular.SubscribeTopic();
                    topic.CustomerIdentity = BitConverterLE.ToUInt32(data, startOffset);
                    topic.Name = Encoding.UTF8.GetString(data, startOffset + 4, 4);
                    // Topics are appended to the existing list, which is not cleared first.
                    Topics.Add(topic);
                    startOffset += 8;
                }
            }
        }
        /// <summary>
        /// the offset of the topic list
        /// </summary>
        public byte TopicOffset = 0;
        /// <summary>
        /// the number of topics in the list (there can be multiple messages containing theses topics)
        /// </summary>
        public byte TopicCount = 0;
        /// <summary>
        /// contains a list of subscribe topics (see Gen2Cellular.SubscribeTopic)
        /// </summary>
        public List<Gen2Cellular.SubscribeTopic> Topics = new List<Gen2Cellular.SubscribeTopic>();
    }

    /// <summary>
    /// Command SetMqttSubscribeTopicsRequest
    /// </summary>
    [CommandAttribute(CommandTypes.Request, 0x50, 0x87, typeof(SetMqttSubscribeTopicsResponse), "SetMqttSubscribeTopics", true)]
    public class SetMqttSubscribeTopicsRequest : GetMqttSubscribeTopicsResponse
    {
    }

    /// <summary>
    /// Response of SetMqttSubscribeTopicsRequest
    /// </summary>
    [CommandAttribute(CommandTypes.Response, 0x50, 0x87, typeof(SetMqttSubscribeTopicsRequest), "SetMqttSubscribeTopics")]
    public class SetMqttSubscribeTopicsResponse : CellularCommand
    {
    }

    /// <summary>
    /// Request the publish topics.
    /// The response contains "cellular" protocol data.
    /// </summary>
    [CommandAttribute(CommandTypes.Request, 0x50, 0x08, typeof(GetMqttPublishTopicsResponse), "GetMqttPublishTopics", true)]
    public class GetMqttPublishTopicsRequest : CellularCommand
    {
        /// <summary>
        /// the offset of the topic list
        /// </summary>
        public byte TopicOffset { get; set; }
        /// <summary>
        /// Serialize command to binary
        /// </summary>
        /// <returns>serialized data</returns>
        public override byte[] GetData()
        {
            return new byte[] { TopicOffset };
        }

        /// <summary>
        /// Deserialize command from binary
        /// </summary>
        /// <param name="data">binary data</param>
        protected override void DeserializeData(byte[] data)
        {
            if (data.Length != 0)
            {
                TopicOffset = data[0];
            }
            else
            {
                TopicOffset = 0;
            }
        }
    }

    /// <summary>
    /// Response of GetMqttPublishTopicsRequest
    /// </summary>
    [CommandAttribute(CommandTypes.Response, 0x50, 0x08, typeof(GetMqttPublishTopicsRequest), "GetMqttPublishTopics")]
    public class GetMqttPublishTopicsResponse : CellularCommand
    {
        /// <summary>
        /// Serialize command to binary
        /// </summary>
        /// <returns>serialized data</returns>
        public override byte[] GetData()
        {
            MemoryStream memoryStream = new MemoryStream(2 + 8 * 20);
            BinaryWriter dataStream = new BinaryWriter(memoryStream);
            dataStream.Write(TopicOffset);
            dataStream.Write(TopicCount);
            foreach (Gen2Cellular.PublishTopic topic in Topics)
            {
                // Each publish entry is 10 bytes: identity (4), name (4) and configuration (2).
                dataStream.Write(topic.CustomerIdentity);
                dataStream.Write(Encoding.UTF8.GetBytes(topic.Name));
                dataStream.Write(topic.Configuration);
            }

            dataStream.Flush();
            return memoryStream.ToArray();
        }
        /// <summary>
        /// Deserialize command from binary
        /// </summary>
        /// <param name="data">binary data</param>
        protected override void DeserializeData(byte[] data)
        {
            AssertDataSizeMin(data, 2);
            int startOffset = 0;
            TopicOffset = data[startOffset++];
            TopicCount = data[startOffset++];
            // At most 8 entries are in one message, e.g. count 12 with offset 0 gives 8 entries
            // and an 82-byte frame. Otherwise only the two header bytes are present.
            if (TopicCount > TopicOffset)
            {
                AssertDataSize(data, new int[] { 2 + System.Math.Min(TopicCount - TopicOffset, 8) * 10 });
                for (int index = 0; index < System.Math.Min(TopicCount - TopicOffset, 8); index++)
                {
                    var topic = new Gen2Cellular.PublishTopic();
                    topic.CustomerIdentity = BitConverterLE.ToUInt32(data, startOffset);
                    topic.Name = Encoding.UTF8.GetString(data, startOffset + 4, 4);
                    topic.Configuration = BitConverterLE.ToUInt16(data, startOffset + 4 + 4);
                    Topics.Add(topic);
                    startOffset += 10;
                }
            }
        }
        /// <summary>
        /// the offset of the topic list
        /// </summary>
        public byte TopicOffset = 0;
        /// <summary>
        /// the number of topics in the list (there can be multiple messages containing theses topics)
        /// </summary>
        public byte TopicCount = 0;
        /// <summary>
        /// contains a list of publish topics (see Gen2Cellular.PublishTopic)
        /// </summary>
        public List<Gen2Cellular.PublishTopic> Topics = new List<Gen2Cellular.PublishTopic>();
        /// <summary>
        /// unused
        /// </summary>
        public ushort Configuration = 0;
    }

    /// <summary>
    /// Command SetMqttPublishTopicsRequest
    /// </summary>
    [CommandAttribute(CommandTypes.Request, 0x50, 0x88, typeof(SetMqttPublishTopicsResponse), "SetMqttPublishTopics", true)]
    public class SetMqttPublishTopicsRequest : GetMqttPublishTopicsResponse
    {
    }

    /// <summary>
    /// Response of SetMqttPublishTopicsRequest
    /// </summary>
    [CommandAttribute(CommandTypes.Response, 0x50, 0x88, typeof(SetMqttPublishTopicsRequest), "SetMqttPublishTopics")]
    public class SetMqttPublishTopicsResponse : CellularCommand
    {
    }

    /// <summary>
    /// Request the combi (e.g. show a list with possible static combies)
    /// The response contains "cellular" protocol data.
    /// </summary>
    [CommandAttribute(CommandTypes.Request, 0x6E, 0x01, typeof(GetStaticCombiResponse), "GetStaticCombi")]
    public class GetStaticCombiRequest : Command
    {
    }
    #endregion
}
