// Stand-in for the USB radio stick / network gateway and the lights behind it: no device is here.
// It listens on 127.0.0.1 with BridaLio's own framing (SLedDefaultFramingDataLink) and packages,
// answers as the stick and as the lights of its data file, keeps their state (a Set changes what
// the next Get returns), answers each request in the protocol version it came in (so it follows the
// host's change to CRC8/CRC32), and sends a failure reply (sub 0xFF) to every request it does not
// know. It is a plain stand-in of a device, not a rebuilt firmware.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Serialization;
using BridaLio;
using BridaLio.FirmwareUpdate;
using BridaLio.OperationMode;
using BridaLio.TeltaDor;
using BridaLio.TeltaDor.Commands;
using BridaLio.TeltaDor.DataLink;
using BridaLio.Utils.Compression;

namespace DeviceStandIn
{
    /// <summary>
    /// One device behind the gateway (or the stick itself), as the data file gives it, with its
    /// current state.
    /// </summary>
    public class StandInDevice
    {
        [XmlAttribute] public string Address { get; set; }
        /// <summary>The radio address the stick reports for itself (GetDeviceAddress).</summary>
        [XmlAttribute] public string RfAddress { get; set; } = "00000000";
        [XmlAttribute] public HWDeviceTypes HWType { get; set; }
        [XmlAttribute] public string Firmware { get; set; } = "0.111";
        [XmlAttribute] public string Hardware { get; set; } = "1.0";
        [XmlAttribute] public string Bootloader { get; set; } = "1.0";
        [XmlAttribute] public string Name { get; set; } = "";
        [XmlAttribute] public byte Status { get; set; } = (byte)DeviceStates.Activated;
        [XmlAttribute] public byte Brightness { get; set; }
        [XmlAttribute] public OperationModes OperationMode { get; set; }
        [XmlAttribute] public byte EnvBrightness { get; set; }
        [XmlAttribute] public float PcbTemperature { get; set; }
        [XmlAttribute] public bool Motion { get; set; }
        /// <summary>Signal strength at which the stick sees this light.</summary>
        [XmlAttribute] public sbyte Rssi { get; set; } = -70;
        /// <summary>Sensitivity of the light's motion sensor (its SensorSensitivity config parameter).</summary>
        [XmlAttribute] public byte Sensitivity { get; set; }

        /// <summary>The clock of the light: it runs with this computer's clock from the time last set.</summary>
        [XmlIgnore] public DateTime Clock => DateTime.Now + ClockOffset;
        internal TimeSpan ClockOffset;

        /// <summary>The brightness of each output now (from Brightness, then as the host sets it).</summary>
        [XmlIgnore] public byte[] Brightnesses { get; internal set; }
        [XmlIgnore] public ushort WirelessPassword { get; internal set; }
        internal byte WirelessChannel;
        /// <summary>A firmware upload in progress: its header and the blocks received so far.</summary>
        /// <summary>The other parts of the operation mode (times, ambient light, dim and motion times) as last set, by their reply.</summary>
        internal readonly Dictionary<CommandId, byte[]> OpModeParts = new Dictionary<CommandId, byte[]>();
        internal SetFWHeaderInfoRequest UploadHeader;
        internal MemoryStream Upload;

        public uint AddressValue => uint.Parse(Address, System.Globalization.NumberStyles.HexNumber);
    }

    [XmlRoot("Devices")]
    public class StandInData
    {
        [XmlElement("Device")] public List<StandInDevice> Devices { get; set; } = new List<StandInDevice>();

        public static StandInData Load(string path)
        {
            using (var stream = File.OpenRead(path))
                return (StandInData)new XmlSerializer(typeof(StandInData)).Deserialize(stream);
        }
    }

    /// <summary>
    /// One host connection, framed by BridaLio's SLedDefaultFramingDataLink. (BridaLio's
    /// NetworkDataLinkServer is not used: its connections keep reading in a loop once the host has
    /// closed, and its Close leaves them open.)
    /// </summary>
    class StandInConnection : SLedDefaultFramingDataLink
    {
        readonly TcpClient client;
        readonly NetworkStream stream;

        public StandInConnection(TcpClient client)
        {
            this.client = client;
            stream = client.GetStream();
        }

        public override void Open() => new Thread(Read) { IsBackground = true }.Start();

        void Read()
        {
            var buffer = new byte[128];
            try
            {
                int count;
                while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                    ProcessReceivedData(buffer, 0, count);
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            Dispose();
        }

        protected override void SendFrame(byte[] frame) => stream.Write(frame, 0, frame.Length);

        public override bool IsOpen => client.Connected;

        public override void Close() => client.Close();
    }

    public class StandInServer : IDisposable
    {
        readonly TcpListener listener;
        readonly List<StandInConnection> connections = new List<StandInConnection>();
        readonly Dictionary<uint, StandInDevice> devices;
        readonly StandInDevice stick;
        readonly TextWriter trace;

        public StandInServer(int port, IEnumerable<StandInDevice> devices, TextWriter trace = null)
        {
            this.devices = devices.ToDictionary(d => d.AddressValue);
            foreach (var d in this.devices.Values)
                d.Brightnesses = new[] { d.Brightness };
            stick = this.devices[IOHub.USBDONGLE_ADDRESS];
            this.trace = trace;
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        void Accept()
        {
            try
            {
                while (true)
                {
                    var connection = new StandInConnection(listener.AcceptTcpClient());
                    connection.OnPackageReceived += Link_OnPackageReceived;
                    lock (connections)
                        connections.Add(connection);
                    connection.Open();
                }
            }
            catch (SocketException) { } // listener stopped
            catch (ObjectDisposedException) { }
        }

        public void Dispose()
        {
            listener.Stop();
            lock (connections)
                connections.ForEach(c => c.Dispose());
        }

        void Link_OnPackageReceived(ISLedDataLink link, Package package)
        {
            if (!package.IsRequest || (package.HasCRC && !package.IsCRCValid))
                return;

            if (package.DestinationAddress == IOHub.BROADCAST_ADDRESS)
            {
                // every light in range answers a broadcast
                foreach (var light in devices.Values.Where(d => d != stick))
                    Answer(link, light, package);
            }
            else if (devices.TryGetValue(package.DestinationAddress, out var device))
            {
                Answer(link, device, package);
            }
        }

        void Answer(ISLedDataLink link, StandInDevice device, Package package)
        {
            Command request = Command.GetCommandInstance(package);
            Command reply;
            lock (device)
                reply = request.IsInvalid ? null : Reply(device, request);
            if (reply == null)
                reply = new FailureReplyCommand(request.Id.GetFailureResponseCommandId());

            var replyPackage = new Package(reply, package.SourceAddress, package.PackageId)
            {
                SourceAddress = device.AddressValue,
                Version = package.Version,
            };
            trace?.WriteLine("{0:X8} {1} -> {2}", device.AddressValue, request, reply);
            link.SendPackage(replyPackage);
        }

        /// <summary>
        /// The reply of the device to a request, or null for what it does not know.
        /// </summary>
        Command Reply(StandInDevice d, Command request)
        {
            switch (request)
            {
                case GetHWTypeRequest _:
                    return new GetHWTypeResponse { HWType = d.HWType };
                case GetVersionRequest _:
                    return new GetVersionResponse { SWVersion = new Version(d.Firmware), HWVersion = new Version(d.Hardware) };
                case GetBootloaderVersionRequest _:
                    return new GetBootLoaderVersionResponse { BootloaderVersion = new Version(d.Bootloader) };
                case GetMacAddressRequest _:
                    return new GetMacAddressResponse { Mac = BitConverter.GetBytes((ulong)d.AddressValue) };
                case GetPCBSerialNumberRequest _:
                    return new GetPCBSerialNumberResponse { SerialNumber = "SN" + d.Address };
                case GetDeviceStatusRequest _:
                    return new GetDeviceStatusResponse { DeviceStatus = d.Status };
                case GetDeviceNameRequest _:
                    return new GetDeviceNameResponse { DeviceName = d.Name, MaxLength = 63 };
                case SetDeviceNameRequest r:
                    d.Name = r.DeviceName;
                    return new SetDeviceNameResponse();
                case GetWirelessPWRequest _:
                    return new GetWirelessPWResponse { Password = d.WirelessPassword };
                case SetWirelessPWRequest r:
                    d.WirelessPassword = r.Password;
                    return new SetWirelessPWResponse();
                case GetWirelessChannelRequest _:
                    return new GetWirelessChannelResponse { Channel = d.WirelessChannel };
                case SetWirelessChannelRequest r:
                    d.WirelessChannel = r.Channel;
                    return new SetWirelessChannelResponse();
                case LinkOKRequest _:
                    return new LinkOKResponse();
                // replies leave with the full TTL (no hops): the host counts hops from this value
                case GetInitReplyTTLRequest _:
                    return new GetInitReplyTTLResponse { InitReplyTTL = Package.DEFAULT_TTL };
                // firmware upload: the header starts it, the data blocks follow in order, and the
                // status request flashes the image: from then on the device reports its version
                case SetFWHeaderInfoRequest r:
                    d.UploadHeader = r;
                    d.Upload = new MemoryStream();
                    return new SetFWHeaderInfoResponse();
                case SetFWDataRequest r when d.Upload != null:
                    d.Upload.Write(r.Data, 0, r.Data.Length);
                    return new SetFWDataResponse { NumberOfReceivedBlocks = (ushort)((d.Upload.Length + 63) / 64) };
                case FWStatusRequest _ when d.Upload != null:
                    return new FWStatusResponse { Status = Flash(d) };
            }

            if (d == stick)
            {
                var inRange = devices.Values.Where(l => l != stick)
                    .Select(l => new DeviceInRangeInfo { Address = l.AddressValue, RSSI = l.Rssi }).ToArray();
                switch (request)
                {
                    case GetDeviceAddressRequest _:
                        return new GetDeviceAddressResponse { Address = uint.Parse(d.RfAddress, System.Globalization.NumberStyles.HexNumber) };
                    case GetInRangeDevicesRequest _:
                        return new GetInRangeDevicesResponse { InRangeDevices = inRange };
                    case GetInRangeDevicesExRequest r:
                        const int pageSize = 17, tableSize = 250;
                        return new GetInRangeDevicesExResponse
                        {
                            CurrentPage = r.Page,
                            TotalItemCount = (byte)inRange.Length,
                            EmptyItemCount = (byte)(tableSize - inRange.Length),
                            InRangeDevices = inRange.Skip(r.Page * pageSize).Take(pageSize).ToArray(),
                        };
                }
                return null;
            }

            switch (request)
            {
                case GetLedBrightnessRequest _:
                    return new GetLedBrightnessResponse { Brightnesses = d.Brightnesses };
                case SetLedBrightnessRequest r:
                    d.Brightnesses = r.Brightnesses;
                    return new SetLedBrightnessResponse();
                case GetLedOperationModeRequest _:
                    return new GetLedOperationModeResponse { OperationMode = d.OperationMode };
                case SetLedOperationModeRequest r:
                    d.OperationMode = r.OperationMode;
                    return new SetLedOperationModeResponse();
                // each Set of an operation mode part is the Get reply with its values: kept as it came,
                // and what the next Get returns (the defaults before the first Set)
                case LedOperationModeCommand r when r.GetType().Name.StartsWith("SetLedOpMode"):
                    d.OpModeParts[((Command)Activator.CreateInstance(r.GetType().BaseType)).Id] = r.GetData();
                    return new RawReply(r.Id.GetResponseCommandId());
                case LedOperationModeCommand r when r.GetType().Name.StartsWith("GetLedOpMode"):
                    return d.OpModeParts.TryGetValue(r.Id.GetResponseCommandId(), out byte[] part) ? new RawReply(r.Id.GetResponseCommandId(), part)
                        : (Command)Activator.CreateInstance(r.Descriptor.RelatedCommandType);
                // a factory reset forgets what was set: default channel and password, manual mode
                case FactoryResetRequest _:
                    d.WirelessChannel = 0;
                    d.WirelessPassword = 0;
                    d.OperationMode = OperationModes.Manual;
                    d.OpModeParts.Clear();
                    return new FactoryResetResponse();
                case GetEnvBrightnessRequest _:
                    return new GetEnvBrightnessResponse { EnvironmentBrightness = d.EnvBrightness };
                case GetPCBTempRequest _:
                    return new GetPCBTempResponse { PCBTemperature = d.PcbTemperature };
                case GetMotionDetectorStateRequest _:
                    return new GetMotionDetectorStateResponse { LocalMotionActivity = d.Motion };
                case GetDateTimeRequest _:
                    return new GetDateTimeResponse { DateTime = d.Clock };
                case SetDateTimeRequest r:
                    d.ClockOffset = r.DateTime - DateTime.Now;
                    return new SetDateTimeResponse();
                // of the config parameters only the sensor sensitivity is known
                case GetConfigParamsRequest r when r.DataSelect.Contains((ushort)SpecificConfigSubCommands.SensorSensitivity):
                    return new GetConfigParamsResponse
                    {
                        SensorSensitivity = new SensorSensitivityConfiguration { Sensitivity = d.Sensitivity },
                        CommandsToSend = { SpecificConfigSubCommands.SensorSensitivity },
                    };
                case SetConfigParamsRequest r when r.SensorSensitivity != null:
                    d.Sensitivity = r.SensorSensitivity.Sensitivity;
                    // the reply carries the number of parameters taken
                    return new RawReply(r.Id.GetResponseCommandId(), 1);
            }
            return null;
        }

        /// <summary>
        /// A reply given by its payload bytes.
        /// </summary>
        class RawReply : Command
        {
            readonly byte[] data;

            public RawReply(CommandId id, params byte[] data) : base(new CommandDescriptor(id))
            {
                this.data = data;
            }

            public override byte[] GetData() => data;

            protected override void DeserializeData(byte[] data)
            {
            }
        }

        /// <summary>
        /// Takes the uploaded image if its checksum is the header's: the device then runs the
        /// version the image carries (read with BridaLio's own firmware reader).
        /// </summary>
        static FirmwareUpdateStatus Flash(StandInDevice d)
        {
            byte[] image = d.Upload.ToArray();
            if (d.UploadHeader.CompressedUpload == true)
                image = TinyCompress.Decompress(image);
            d.Upload = null;
            if (Crc16.ComputeChecksum(new MemoryStream(image)) != d.UploadHeader.Checksum)
                return FirmwareUpdateStatus.CRCError;
            var firmware = new slControlDeviceFirmware();
            firmware.CreateFromRawImage(new MemoryStream(image));
            d.Firmware = firmware.Version.Major + "." + firmware.Version.Minor;
            return FirmwareUpdateStatus.Successful;
        }
    }
}
