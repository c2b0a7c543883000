// Stand-in for the USB radio stick / network gateway and the lights behind it: no device is here.
// It listens on 127.0.0.1 with BridaLio's own framing (SLedDefaultFramingDataLink) and packages,
// answers as the stick (or a light switch box) and as the lights of its data file, keeps their
// state (a Set changes what the next Get returns), answers each request in the protocol version it
// came in (so it follows the host's change to CRC8/CRC32), and sends a failure reply (sub 0xFF) to
// every request it does not know. It is a plain stand-in of a device, not a rebuilt firmware.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using BridaLio;
using BridaLio.FirmwareUpdate;
using BridaLio.OperationMode;
using BridaLio.Sensors;
using BridaLio.TeltaDor;
using BridaLio.TeltaDor.Commands;
using BridaLio.TeltaDor.DataLink;
using BridaLio.Utils;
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
        /// <summary>Sensitivity of the light's motion sensor (its SensorSensitivity config parameter; of a generation 1 light's DALI motion sensor, the Galsaria request).</summary>
        [XmlAttribute] public byte Sensitivity { get; set; }
        /// <summary>LED operating time and operation time in minutes, energy used (the counters the light reports).</summary>
        [XmlAttribute] public uint LedMinutes { get; set; }
        [XmlAttribute] public uint OperatingMinutes { get; set; }
        [XmlAttribute] public float EnergyUsage { get; set; }
        /// <summary>The periphery the light reports (its external sensor, environmental sensor and DALI-2 ballasts add theirs).</summary>
        [XmlAttribute] public AvailableExtPeriphery Periphery { get; set; }
        /// <summary>The external sensor on the light, whose registers are SensorRegisters.</summary>
        [XmlAttribute] public ExternalDeviceType Sensor { get; set; }

        /// <summary>The manual override switch groups of the light: bit n is group n + 1.</summary>
        [XmlAttribute]
        public ulong SwitchGroups
        {
            get => Setting<GetManualOverrideSwitchGroupsResponse>().Groups.RawValue;
            set => Keep(new SetManualOverrideSwitchGroupsRequest { Groups = new ManualOverrideSwitchGroupSelection(value) });
        }

        /// <summary>The sensor setting of the device (the light switch box's gateway light switch among its bits).</summary>
        [XmlAttribute]
        public DeviceSensorConfig SensorConfig
        {
            get => Setting<GetSensorConfigResponse>().SensorConfig;
            set => Keep(new SetSensorConfigRequest { SensorConfig = value });
        }

        /// <summary>
        /// A light switch box (an access point as F0000001): its switch mode, its constant
        /// brightness (target in lux, the P of its controller) and its box configuration (hex, as
        /// the box sends it: brightness, retrigger, timeout, channels, mode).
        /// </summary>
        [XmlAttribute]
        public APLightSwitchModes APLightSwitchMode
        {
            get => Setting<GetAPLightSwitchModeResponse>().Mode;
            set => Keep(new SetAPLightSwitchModeRequest { Mode = value });
        }
        [XmlAttribute]
        public ushort TargetBrightnessLux
        {
            get => Setting<GetAPConstantBrightnessConfigResponse>().TargetBrightnessLux;
            set => Keep(new SetAPConstantBrightnessConfigRequest { TargetBrightnessLux = value, ControlParam = ControlParameter });
        }
        [XmlAttribute]
        public byte ControlParameter
        {
            get => Setting<GetAPConstantBrightnessConfigResponse>().ControlParam;
            set => Keep(new SetAPConstantBrightnessConfigRequest { TargetBrightnessLux = TargetBrightnessLux, ControlParam = value });
        }
        [XmlAttribute(DataType = "hexBinary")] public byte[] LightSwitchBoxConfiguration { get; set; } = new byte[7];

        /// <summary>The mode of the last manual override switch setting for the light's groups, with its message id.</summary>
        [XmlIgnore] public APLightSwitchOnlyModes SwitchMode { get; internal set; }
        internal ushort SwitchMessageId, SwitchTimeout;
        internal bool SwitchPersistent;

        /// <summary>
        /// The cellular modem of the Gen2 "C" types: customer identity, server selection, the
        /// servers by their Id (0 and 1), the MQTT topics, and the provider of the network it is
        /// registered in.
        /// </summary>
        [XmlAttribute] public uint CustomerId { get; set; }
        [XmlAttribute] public byte ServerSelector { get; set; }
        [XmlAttribute] public string Provider { get; set; } = "";
        [XmlElement("Server")] public List<Gen2Cellular.ServerSettings> Servers { get; set; } = new List<Gen2Cellular.ServerSettings>();
        [XmlElement("SubscribeTopic")] public List<Gen2Cellular.SubscribeTopic> SubscribeTopics { get; set; } = new List<Gen2Cellular.SubscribeTopic>();
        [XmlElement("PublishTopic")] public List<Gen2Cellular.PublishTopic> PublishTopics { get; set; } = new List<Gen2Cellular.PublishTopic>();

        /// <summary>The registers of the external sensor (its identification block from 0, its settings after it).</summary>
        [XmlIgnore] public byte[] SensorRegisters { get; } = new byte[256];
        /// <summary>Starting values of the external sensor's registers (after its identification block is laid out).</summary>
        [XmlElement("Registers")] public List<StandInRegisters> Registers { get; set; } = new List<StandInRegisters>();

        /// <summary>
        /// The environmental sensor of the light: its SensorType and values as attributes named as
        /// BridaLio's EnvironmentalSensorStatus names them (arrays as lists).
        /// </summary>
        [XmlAnyElement("EnvironmentalSensor")] public XmlElement EnvironmentalSensor { get; set; }
        internal EnvironmentalSensorStatus Environment;
        /// <summary>The Adnexo sensor, whose status the light reports in its volatile data.</summary>
        public AdnexoSensorStatus AdnexoSensor { get; set; }
        /// <summary>The meter of a Switch One (on I2C).</summary>
        public SwitchOneMeter SwitchOneMeter { get; set; }
        /// <summary>The DALI-2 ballasts of the light.</summary>
        [XmlElement("Ballast")] public List<StandInBallast> Ballasts { get; set; } = new List<StandInBallast>();
        /// <summary>The firmware images the light holds: those its data names, and those uploaded to it.</summary>
        [XmlElement("StoredFirmware")] public List<StandInFirmware> StoredFirmware { get; set; } = new List<StandInFirmware>();
        /// <summary>What the tilt sensor reads on X, Y and Z (not given: the light stands level, 64 on Z).</summary>
        [XmlAttribute] public sbyte[] Acceleration { get; set; }
        /// <summary>The state of each input of the light (1 closed, 3 open), in its light switch status.</summary>
        [XmlAttribute(DataType = "hexBinary")] public byte[] Inputs { get; set; }

        /// <summary>The clock of the light: it runs with this computer's clock from the time last set.</summary>
        [XmlIgnore] public DateTime Clock => DateTime.Now + ClockOffset;
        internal TimeSpan ClockOffset;

        /// <summary>The brightness of each output now (from Brightness, then as the host sets it).</summary>
        [XmlIgnore] public byte[] Brightnesses { get; internal set; }
        [XmlIgnore] public ushort WirelessPassword { get; internal set; }
        internal byte WirelessChannel;
        /// <summary>What the light keeps as the host set it, by the Get reply that returns it.</summary>
        internal readonly Dictionary<Type, byte[]> Kept = new Dictionary<Type, byte[]>();
        /// <summary>How often the host changed the light's settings.</summary>
        internal uint Changes;
        /// <summary>The config parameters (Gen2) as the host set them, in BridaLio's own reply class.</summary>
        internal GetConfigParamsResponse ConfigParams = new GetConfigParamsResponse();
        /// <summary>A firmware upload in progress: its header and the blocks received so far.</summary>
        internal SetFWHeaderInfoRequest UploadHeader;
        internal MemoryStream Upload;

        public uint AddressValue => uint.Parse(Address, System.Globalization.NumberStyles.HexNumber);

        /// <summary>
        /// The reply the light gives now to the Get of T, read with BridaLio's own class: what the
        /// host set last, else the reply's defaults.
        /// </summary>
        public T Setting<T>() where T : Command, new()
        {
            var reply = new T();
            lock (this)
                if (Kept.TryGetValue(typeof(T), out byte[] data))
                    reply.SetData(data);
            return reply;
        }

        /// <summary>Keeps a Set request (BridaLio's Set requests derive from the Get reply whose values they carry).</summary>
        internal void Keep(Command set) => Kept[set.GetType().BaseType] = set.GetData();
    }

    /// <summary>Values of an external sensor's registers from Start on (hex).</summary>
    public class StandInRegisters
    {
        [XmlAttribute] public byte Start { get; set; }
        [XmlText(DataType = "hexBinary")] public byte[] Values { get; set; }
    }

    /// <summary>
    /// A DALI-2 ballast of a light: its entry in the light's list, maximum power (Wh at 100 %) and
    /// diagnostics (attributes named as BridaLio's Dali2Diagnostics names them).
    /// </summary>
    public class StandInBallast
    {
        [XmlAttribute] public byte Index { get; set; }
        [XmlAttribute] public byte Address { get; set; }
        [XmlAttribute] public Dali2EvgStatus Status { get; set; } = Dali2EvgStatus.Idle;
        [XmlAttribute] public Dali2EvgTypes Type { get; set; }
        [XmlAttribute] public Dali2Functionalities Functions { get; set; }
        [XmlAttribute] public ushort MaxPower { get; set; }
        [XmlAnyElement("Diagnostics")] public XmlElement Diagnostics { get; set; }
    }

    /// <summary>A firmware image a light holds, as it lists it.</summary>
    public class StandInFirmware
    {
        [XmlAttribute] public byte Id { get; set; }
        [XmlAttribute] public ExternalDeviceType Type { get; set; }
        [XmlAttribute] public ushort FirmwareId { get; set; }
        [XmlAttribute] public string Version { get; set; }
        [XmlAttribute] public ushort SubVersion { get; set; }
        [XmlAttribute] public ushort SizeKB { get; set; }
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
    /// closed.)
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
            {
                d.Brightnesses = new[] { d.Brightness };
                Identify(d);
                foreach (var registers in d.Registers)
                    registers.Values.CopyTo(d.SensorRegisters, registers.Start);
                d.Environment = d.EnvironmentalSensor == null ? null : Fill<EnvironmentalSensorStatus>(d.EnvironmentalSensor);
            }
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
            {
                reply = request.IsInvalid ? null : Reply(device, request, package.Data);
                // a request that writes (sub-command 0x80 and up) changes the light's settings
                if (reply != null && request.Id.SubCommand >= 0x80)
                    device.Changes++;
            }
            if (reply == NoReply)
                return;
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
        /// The Get replies whose values a light keeps as the host sets them: each Set request of
        /// BridaLio is the Get reply with its values (it derives from it), kept as it came and
        /// returned by the next Get (before the first Set: the reply's defaults).
        /// </summary>
        static readonly HashSet<Type> Kept = new HashSet<Type>
        {
            typeof(GetLedOpModeTimeResponse), typeof(GetLedOpModeEnvBrightnessResponse), typeof(GetLedOpModeDimTimeResponse),
            typeof(GetLedOpModeMotionTimeResponse), typeof(GetLedOpModeDimTimeExtResponse), typeof(GetLedOpProfileModeResponse),
            typeof(GetManualOverrideSwitchGroupsResponse), typeof(GetNeighborDevicesResponse), typeof(GetTimeZoneResponse),
            typeof(GetGPSPositionResponse), typeof(GetExtSwitchModeResponse), typeof(GetExtSwitchTimeSlicesResponse),
            typeof(GetPowerProfileResponse), typeof(GetSensorConfigResponse), typeof(GetMaxLedTemperatureResponse),
            typeof(GetLuminousFluxCompensationResponse), typeof(GetOutputConfigResponse), typeof(GetDeviceTypeNameResponse),
            typeof(GetExtDIOInitConfigResponse), typeof(GetAPLightSwitchModeResponse), typeof(GetAPConstantBrightnessConfigResponse),
        };

        /// <summary>The reply to a request that gets none (a broadcast the lights only take).</summary>
        static readonly Command NoReply = new FailureReplyCommand(new CommandId());

        /// <summary>
        /// The reply of the device to a request (with its payload as it came), or null for what it
        /// does not know.
        /// </summary>
        Command Reply(StandInDevice d, Command request, byte[] data)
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
                    return new GetMacAddressResponse { Mac = Mac(d) };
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
                // a channel the device's type does not have is refused
                case SetWirelessChannelRequest r when r.Channel < Capabilities(d).SupportedWirelessChannels:
                    d.WirelessChannel = r.Channel;
                    return new SetWirelessChannelResponse();
                case LinkOKRequest _:
                    return new LinkOKResponse();
                // replies leave with the full TTL (no hops): the host counts hops from this value
                case GetInitReplyTTLRequest _:
                    return new GetInitReplyTTLResponse { InitReplyTTL = Package.DEFAULT_TTL };
                // firmware upload: the header starts it, the data blocks follow in order, and the
                // status request flashes the image: from then on the device reports its version;
                // the radar status request stores it among the images the light holds
                case SetFWHeaderInfoRequest r:
                    d.UploadHeader = r;
                    d.Upload = new MemoryStream();
                    return new SetFWHeaderInfoResponse();
                case SetFWDataRequest r when d.Upload != null:
                    d.Upload.Write(r.Data, 0, r.Data.Length);
                    return new SetFWDataResponse { NumberOfReceivedBlocks = (ushort)((d.Upload.Length + 63) / 64) };
                case FWStatusRequest _ when d.Upload != null:
                    return new FWStatusResponse { Status = Flash(d) };
                case RadarFWStatusRequest _ when d.Upload != null:
                    return new RadarFWStatusResponse { Status = Store(d) };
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
                // a light switch box (an access point) answers as a light does, its own requests besides
                if (d.HWType.GetDeviceClass() != HWDeviceClasses.AccessPoint)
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
                case Command r when Kept.Contains(r.GetType().BaseType):
                    d.Keep(r);
                    return new RawReply(r.Id.GetResponseCommandId());
                case Command r when Kept.Contains(r.Descriptor.RelatedCommandType):
                    return d.Kept.TryGetValue(r.Descriptor.RelatedCommandType, out byte[] kept) ? new RawReply(r.Id.GetResponseCommandId(), kept)
                        : r is GetNeighborDevicesRequest ? new GetNeighborDevicesResponse { NeighborDevices = new uint[0] }
                        : r is GetDeviceTypeNameRequest ? new GetDeviceTypeNameResponse { DeviceTypeName = "" }
                        : (Command)Activator.CreateInstance(r.Descriptor.RelatedCommandType);
                // the combined replies of the static and the volatile data (with a CRC, as asked)
                case GetStaticCombiRequest r:
                    var combi = (GetStaticCombiResponse)Activator.CreateInstance(r.Descriptor.RelatedCommandType);
                    combi.SWVersion = new Version(d.Firmware);
                    combi.HWVersion = new Version(d.Hardware);
                    combi.BLVersion = new Version(d.Bootloader);
                    combi.HWType = d.HWType;
                    combi.SerialNumber = "SN" + d.Address;
                    combi.Mac = Mac(d);
                    combi.InitReplyTTL = Package.DEFAULT_TTL;
                    combi.StartupEnergyCounter = 0;
                    combi.AvailableExtPeriphery = Periphery(d);
                    // the first DALI-2 ballast (a light of one channel has one)
                    combi.EvgTypeId = d.Ballasts.FirstOrDefault()?.Type ?? Dali2EvgTypes.Undefined;
                    combi.DaliFunctionalities = d.Ballasts.FirstOrDefault()?.Functions ?? Dali2Functionalities.None;
                    combi.Flags = d.WirelessPassword != 0 ? GetStaticCombiResponse.StaticCombiFlags.WirelessPasswordSet : GetStaticCombiResponse.StaticCombiFlags.None;
                    combi.ExternalDeviceHwType = d.Sensor;
                    return combi;
                case GetVolatileCombiRequest r:
                    var volatileCombi = (GetVolatileCombiResponse)Activator.CreateInstance(r.Descriptor.RelatedCommandType);
                    volatileCombi.DeviceStatus = d.Status;
                    volatileCombi.TotalOperationTime = volatileCombi.LedOperationTime = TimeSpan.FromMinutes(d.LedMinutes);
                    volatileCombi.OperationTime = TimeSpan.FromMinutes(d.OperatingMinutes);
                    volatileCombi.EnergyUsage = d.EnergyUsage;
                    volatileCombi.LedBrightness = d.Brightnesses[0];
                    volatileCombi.DateTime = d.Clock;
                    volatileCombi.PCBTemperature = d.PcbTemperature;
                    volatileCombi.HasExtTempearatureSensor = false;
                    volatileCombi.EnvironmentBrightness = volatileCombi.RawEnvironmentBrightness = d.EnvBrightness;
                    volatileCombi.LocalMotionActivity = volatileCombi.RawLocalMotionActivity = d.Motion;
                    // the Adnexo sensor's status as a config parameter, after the fields before it
                    if (d.AdnexoSensor != null)
                    {
                        volatileCombi.LightSwitchTimeout = d.SwitchTimeout;
                        volatileCombi.MotionVolumeControlValue = 0;
                        volatileCombi.AnalogInputVoltage = 0;
                        volatileCombi.ConfigParams = new ConfigParams(new byte[0]) { AdnexoSensorStatus = d.AdnexoSensor };
                    }
                    return volatileCombi;
                case ReadLightSwitchBoxConfigurationRequest _ when d == stick:
                    return new ReadLightSwitchBoxConfigurationResponse { Reply = d.LightSwitchBoxConfiguration };
                case WriteLightSwitchBoxConfigurationRequest r when d == stick:
                    d.LightSwitchBoxConfiguration = r.Data;
                    return new WriteLightSwitchBoxConfigurationResponse();
                case GetAnalogInputVoltageRequest _:
                    return new GetAnalogInputVoltageResponse();
                // the first DALI-2 ballast's diagnostics or maximum power (data: memory bank); the
                // power big-endian, as BridaLio reads it (it writes it little-endian); without a
                // ballast the power is not known (0xFFFF)
                case GetDali2EvgRawRequest r when data[0] == (byte)GetDali2EvgMemoryBankRequest.EvgMemoryBank.Diagnostics && d.Ballasts.FirstOrDefault()?.Diagnostics != null:
                    return new GetDali2EvgRawResponse { Dali2Diagnostics = Fill<Dali2Diagnostics>(d.Ballasts[0].Diagnostics) };
                case GetDali2EvgRawRequest r:
                    return new RawReply(r.Id.GetResponseCommandId(), BitConverterBE.GetBytes(d.Ballasts.FirstOrDefault()?.MaxPower ?? 0xFFFF));
                case GetAvailableExtPeripheryRequest _:
                    return new GetAvailableExtPeripheryResponse { AvailableExtPeriphery = Periphery(d) };
                // the hashes follow the light's settings: its name and mode, what the host set, and
                // each change (so a light of another stand-in with other settings has other hashes)
                case GetConfigHashesRequest _:
                    var settings = new MemoryStream();
                    var writer = new BinaryWriter(settings);
                    writer.Write(d.AddressValue); writer.Write(d.Changes); writer.Write(d.Name); writer.Write((byte)d.OperationMode);
                    foreach (var setting in d.Kept.OrderBy(k => k.Key.Name))
                        writer.Write(setting.Value);
                    uint hash = Crc32.ComputeChecksum(settings.ToArray());
                    return new GetConfigHashesResponse
                    {
                        UserConfigHash = hash, DimRemoteDevicesHash = hash, OperationModeHash = hash, ExtSwitchConfigHash = hash,
                        PowerProfileHash = hash, ServiceConfigHash = hash, PeripheryDaliConfigHash = hash,
                    };
                // the registers of the external sensor
                case ReadExternalDeviceCommandRequest r when d.Sensor != ExternalDeviceType.None:
                    return new ReadExternalDeviceCommandResponse { StartRegister = r.StartRegister, Reply = d.SensorRegisters.Skip(r.StartRegister).Take(r.RegisterCount).ToArray() };
                case WriteExternalDeviceCommandRequest r when d.Sensor != ExternalDeviceType.None:
                    r.Data.CopyTo(d.SensorRegisters, r.StartRegister);
                    // a Ralab sensor clears its counters (0x30 on, 14 of 4 bytes) on 0xEE at 0x2F
                    if (d.Sensor == ExternalDeviceType.Ralab && r.StartRegister == 0x2F && r.Data[0] == 0xEE)
                        Array.Clear(d.SensorRegisters, 0x30, 0x38);
                    return new WriteExternalDeviceCommandResponse { StartRegister = r.StartRegister, Status = true };
                // a factory reset forgets what was set: default channel and password, manual mode
                case FactoryResetRequest _:
                    d.WirelessChannel = 0;
                    d.WirelessPassword = 0;
                    d.OperationMode = OperationModes.Manual;
                    d.Kept.Clear();
                    d.ConfigParams = new GetConfigParamsResponse();
                    return new FactoryResetResponse();
                // the manual override switch: the lights of its groups take its mode and brightness
                case SetManualOverrideSwitchMode r:
                    if ((r.LsConfig.Groups.RawValue & d.SwitchGroups) != 0)
                    {
                        d.SwitchMode = r.LsConfig.Mode;
                        d.SwitchPersistent = r.LsConfig.IsPermanent == true;
                        d.SwitchMessageId = r.MessageId;
                        d.SwitchTimeout = r.LsConfig.AutomaticDeactivationDelay;
                        if (r.LsConfig.Mode != APLightSwitchOnlyModes.Off)
                            d.Brightnesses = r.LsConfig.ModeConfig.Take(d.Brightnesses.Length).Select(m => m.Brightness ?? 0).ToArray();
                    }
                    return NoReply;
                // the light switch status: the last setting (with its deactivation delay), then a
                // block for each of the light's inputs (its state)
                case ReadLightSwitchStatusRequest _:
                    var status = new byte[d.Inputs == null ? 7 : 17];
                    status[0] = SwitchSetting(d);
                    BitConverter.GetBytes(d.SwitchMessageId).CopyTo(status, 1);
                    status[3] = d.Brightnesses[0];
                    BitConverter.GetBytes(d.SwitchTimeout).CopyTo(status, 4);
                    status[6] = 1;
                    for (int i = 0; i < Math.Min(d.Inputs?.Length ?? 0, 2); i++)
                        status[7 + 5 * i] = d.Inputs[i];
                    return new ReadLightSwitchStatusResponse { Reply = status };
                // the persistent setting in its shortest form: its mode only
                case ReadPersistentLightSwitchConfigurationRequest r:
                    return new RawReply(r.Id.GetResponseCommandId(), 1, SwitchSetting(d));
                // the counters: LED operating time, operation time, energy
                case GetLedTimeRequest _:
                    return new GetLedTimeResponse { Time = TimeSpan.FromMinutes(d.LedMinutes) };
                case SetLedTimeRequest r:
                    d.LedMinutes = (uint)r.Time.TotalMinutes;
                    return new SetLedTimeResponse();
                case GetLedEnergyUsageRequest _:
                    return new GetLedEnergyUsageResponse { LedEnergyUsage = d.EnergyUsage };
                case SetLedEnergyUsageRequest r:
                    d.EnergyUsage = r.LedEnergyHours;
                    return new SetLedEnergyUsageResponse();
                case ResetOperationTimeRequest _:
                    d.OperatingMinutes = 0;
                    return new ResetOperationTimeResponse();
                case GetCounterValuesRequest _:
                    return new GetCounterValuesResponse
                    {
                        TotalOperationTime = TimeSpan.FromMinutes(d.LedMinutes),
                        OperationTime = TimeSpan.FromMinutes(d.OperatingMinutes),
                        LedOperationTime = TimeSpan.FromMinutes(d.LedMinutes),
                        EnergyUsage = d.EnergyUsage,
                    };
                case GetEnvBrightnessRequest _:
                    return new GetEnvBrightnessResponse { EnvironmentBrightness = d.EnvBrightness };
                case GetRawLocalEnvBrightnessRequest _:
                    return new GetRawLocalEnvBrightnessResponse { EnvironmentBrightness = d.EnvBrightness };
                case GetPCBTempRequest _:
                    return new GetPCBTempResponse { PCBTemperature = d.PcbTemperature };
                case GetExtTempRequest _:
                    return new GetExtTempResponse { HasExtTempertureSensor = false };
                case GetMotionDetectorStateRequest _:
                    return new GetMotionDetectorStateResponse { LocalMotionActivity = d.Motion };
                case GetRawMotionDetectorStateRequest _:
                    return new GetRawMotionDetectorStateResponse { LocalMotionActivity = d.Motion };
                case GetDateTimeRequest _:
                    return new GetDateTimeResponse { DateTime = d.Clock };
                case SetDateTimeRequest r:
                    d.ClockOffset = r.DateTime - DateTime.Now;
                    return new SetDateTimeResponse();
                // the config parameters (Gen2): the light keeps what the host sets in one reply of
                // BridaLio, and answers the asked sections it has (an empty list where it has none of
                // them); the sensitivity and the operation mode are the light's own
                case GetConfigParamsRequest r:
                    var config = d.ConfigParams;
                    config.OperationMode = d.OperationMode;
                    config.SensorSensitivity = new SensorSensitivityConfiguration { Mode = config.SensorSensitivity?.Mode ?? 0, Sensitivity = d.Sensitivity };
                    // the output before the host sets it: 0-10 V on each of four channels, no fading
                    config.DimmInterfaceConfig = config.DimmInterfaceConfig ?? new DimmInterfaceConfiguration(DeviceOutputTypes.Analog, new DimmInterfaceConfiguration.FadeTime[4]);
                    // a switch's external inputs, unused before the host sets them
                    if (d.HWType.IsRcSwitch())
                        config.ExternalInputConfiguration = config.ExternalInputConfiguration ?? new ExternalInputConfiguration();
                    config.CommandsToSend = r.DataSelect.Select(id => (SpecificConfigSubCommands)id).ToList();
                    var sections = WithoutRequestCount(config.GetData);
                    // the DALI-2 ballasts: index, address, status, type, functions of each
                    // (BridaLio writes no such section)
                    if (r.DataSelect.Contains((ushort)SpecificConfigSubCommands.EvgTypeFunction))
                        sections = sections.Concat(new byte[] { (byte)SpecificConfigSubCommands.EvgTypeFunction, 0, (byte)d.Ballasts.Count })
                            .Concat(d.Ballasts.SelectMany(b => new[] { b.Index, b.Address, (byte)b.Status }.Concat(BitConverter.GetBytes((ushort)b.Type)).Concat(new[] { (byte)b.Functions }))).ToArray();
                    return new RawReply(r.Id.GetResponseCommandId(), sections);
                case SetConfigParamsRequest r:
                    config = d.ConfigParams;
                    // a sub-command replaces what the light had of it; the parser resets the inputs
                    // and the motion sensor, and adds calendar items to those it has
                    var inputs = config.ExternalInputConfiguration;
                    var motion = config.MotionSensorConfiguration;
                    if (r.ReceivedCommands.Contains(SpecificConfigSubCommands.CalendarItemsPart1))
                        config.CalendarConfig?.Calendars.Clear();
                    if (r.ReceivedCommands.Contains(SpecificConfigSubCommands.CalendarAssignments))
                        config.CalendarConfig?.Assignments.Clear();
                    config.SetData(data);
                    config.ReceivedCommands.Clear();
                    config.ExternalInputConfiguration = config.ExternalInputConfiguration ?? inputs;
                    config.MotionSensorConfiguration = config.MotionSensorConfiguration ?? motion;
                    // the same sub-commands carry a switch's inputs or a light's motion sensor, and
                    // the parser fills the other one with a placeholder
                    if (d.HWType.IsRcSwitch())
                    {
                        config.MotionSensorConfiguration = null;
                        config.FourChannelMotionSensorConfiguration = null;
                    }
                    else
                        config.ExternalInputConfiguration = null;
                    d.OperationMode = r.OperationMode ?? r.FourChannelOperationMode?[0] ?? d.OperationMode;
                    d.Sensitivity = r.SensorSensitivity?.Sensitivity ?? d.Sensitivity;
                    // the reply carries the number of parameters taken
                    return new RawReply(r.Id.GetResponseCommandId(), (byte)r.ReceivedCommands.Count);
                // the cellular modem of the Gen2 "C" types
                case CellularCommand r when d.HWType.IsGen2WithCellular():
                    return Cellular(d, r);
                // the tilt sensor
                case GetAccelerationDataRequest _:
                    return new GetAccelerationDataResponse { AccelerationData = d.Acceleration ?? new sbyte[] { 0, 0, 64 } };
                case GetEnvironmentalSensorStatusRequest r when d.Environment != null:
                    return Environmental(d.Environment, r);
                // the meter of a Switch One: its values as ten big-endian numbers, in the units
                // BridaLio's SwitchOneMeter reads (data: flags, I2C address, start register)
                case ReadI2CCommandRequest r when d.SwitchOneMeter != null && data[1] == SwitchOneMeter.REQ_SLAVE_ADDRESS:
                    var m = d.SwitchOneMeter;
                    var meter = new[] { m.Voltage * 1000, m.Current, m.Frequency * 1000, m.RealPower * 10000, m.ReactivePower * 10000, m.ApparentPower * 10000,
                        m.PowerFactor * 1000000, m.ActiveEnergyImport * 100, m.ActiveEnergyExport * 100, m.ReactiveEnergyImport * 100 };
                    return new RawReply(r.Id.GetResponseCommandId(), data.Take(3).Concat(meter.SelectMany(v => BitConverterBE.GetBytes((uint)(long)v))).ToArray());
                // the sensitivity of a DALI motion sensor (Galsaria) of a generation 1 light: read
                // (its value) or write (the request's last byte; the reply's second byte)
                case GalsariaSensitivityRequest r:
                    bool write = data.Length > 6;
                    if (write)
                        d.Sensitivity = data.Last();
                    return write ? new RawReply(r.Id.GetResponseCommandId(), 0, d.Sensitivity) : new RawReply(r.Id.GetResponseCommandId(), d.Sensitivity);
                // identify: the light blinks
                case LedBlinkRequest _:
                    trace?.WriteLine("{0:X8} {1} blinks", d.AddressValue, d.Name);
                    return new LedBlinkResponse();
                // the firmware images the light holds, from the offset asked
                case GetFirmwareInfoRequest r:
                    var infos = new MemoryStream();
                    var info = new BinaryWriter(infos);
                    var listed = d.StoredFirmware.Skip(r.Offset).Take(r.Count).ToList();
                    info.Write((byte)d.StoredFirmware.Count);
                    info.Write((byte)listed.Count);
                    foreach (var f in listed)
                    {
                        var version = new Version(f.Version);
                        info.Write(f.Id); info.Write(f.SizeKB); info.Write((ushort)f.Type); info.Write(f.FirmwareId);
                        info.Write((byte)version.Major); info.Write((byte)version.Minor); info.Write(f.SubVersion);
                    }
                    return new RawReply(r.Id.GetResponseCommandId(), infos.ToArray());
                // deletes all images (0) or the one of the id given (1, id); the reply counts them
                case DeleteExternalFirmwareRequest r:
                    return new RawReply(r.Id.GetResponseCommandId(), (byte)d.StoredFirmware.RemoveAll(f => data[0] == 0 || f.Id == data[1]));
            }
            return null;
        }

        /// <summary>
        /// The reply of the cellular modem: it keeps what the host sets and returns it (servers by
        /// their Id, topics from the offset asked, a page of 10 subscribe or 8 publish topics).
        /// </summary>
        static Command Cellular(StandInDevice d, CellularCommand request)
        {
            switch (request)
            {
                case GetNetworkInfoRequest r:
                    // modem idle, registered at home, eMTC, the light's signal, no error, provider
                    var provider = System.Text.Encoding.UTF8.GetBytes(d.Provider);
                    return new RawReply(r.Id.GetResponseCommandId(), new byte[] { (byte)Gen2Cellular.ModemStates.Idle, 0, 0,
                        (byte)Gen2Cellular.RegistrationStates.Home, (byte)Gen2Cellular.NetworkModes.eMTC, (byte)d.Rssi, 0, 0, (byte)provider.Length }.Concat(provider).ToArray());
                case GetCustomerIdentityRequest _:
                    return new GetCustomerIdentityResponse { CustomerId = d.CustomerId };
                case SetCustomerIdentityRequest r:
                    d.CustomerId = r.CustomerId;
                    return new SetCustomerIdentityResponse();
                case GetServerSelectionRequest _:
                    return new GetServerSelectionResponse { ServerSelector = d.ServerSelector };
                case SetServerSelectionRequest r:
                    d.ServerSelector = r.ServerSelector;
                    return new SetServerSelectionResponse();
                case GetServerSettingsRequest r:
                    var server = d.Servers.FirstOrDefault(s => s.Id == r.ServerId);
                    return new GetServerSettingsResponse
                    {
                        Server = new Gen2Cellular.ServerSettings
                        {
                            Id = r.ServerId, Port = server.Port, Url = server.Url ?? "", User = server.User ?? "", Password = server.Password ?? "",
                            AuthenticationSettings = server.AuthenticationSettings ?? new Gen2Cellular.AuthenticationSettings(),
                        },
                    };
                case SetServerSettingsRequest r:
                    d.Servers.RemoveAll(s => s.Id == r.Server.Id);
                    d.Servers.Add(r.Server);
                    return new SetServerSettingsResponse();
                case GetMqttSubscribeTopicsRequest r:
                    return new GetMqttSubscribeTopicsResponse { TopicOffset = r.TopicOffset, TopicCount = (byte)d.SubscribeTopics.Count, Topics = d.SubscribeTopics.Skip(r.TopicOffset).Take(10).ToList() };
                case SetMqttSubscribeTopicsRequest r:
                    d.SubscribeTopics = d.SubscribeTopics.Take(r.TopicOffset).Concat(r.Topics).ToList();
                    return new SetMqttSubscribeTopicsResponse();
                case GetMqttPublishTopicsRequest r:
                    return new GetMqttPublishTopicsResponse { TopicOffset = r.TopicOffset, TopicCount = (byte)d.PublishTopics.Count, Topics = d.PublishTopics.Skip(r.TopicOffset).Take(8).ToList() };
                case SetMqttPublishTopicsRequest r:
                    d.PublishTopics = d.PublishTopics.Take(r.TopicOffset).Concat(r.Topics).ToList();
                    return new SetMqttPublishTopicsResponse();
            }
            return null;
        }

        /// <summary>
        /// Serializes config parameters without touching BridaLio's count of the parameters last
        /// written, which the host (in the same process in tests) checks the Set reply against.
        /// </summary>
        static byte[] WithoutRequestCount(Func<byte[]> getData)
        {
            byte count = GetConfigParamsResponse.LastRequestCount;
            try
            {
                return getData();
            }
            finally
            {
                GetConfigParamsResponse.LastRequestCount = count;
            }
        }

        /// <summary>The light's manual override switch setting: its mode, bit 7 when persistent.</summary>
        static byte SwitchSetting(StandInDevice d) => (byte)((byte)d.SwitchMode | (d.SwitchPersistent ? 0x80 : 0));

        static AvailableExtPeriphery Periphery(StandInDevice d) =>
            d.Periphery | (d.Sensor != ExternalDeviceType.None ? AvailableExtPeriphery.ExternalDevice : 0)
            | (d.Environment != null ? AvailableExtPeriphery.EnvironmentalSensor : 0) | (d.Ballasts.Any() ? AvailableExtPeriphery.Dali2Evg : 0);

        /// <summary>The MAC address of the light: its address in the low bytes.</summary>
        static byte[] Mac(StandInDevice d) => BitConverter.GetBytes((ulong)d.AddressValue);

        /// <summary>
        /// BridaLio's capabilities of the device's type at its firmware, from a device object of
        /// BridaLio that is connected to nothing.
        /// </summary>
        static slControlDevice.DeviceCapabilities Capabilities(StandInDevice d)
        {
            var device = new slControlDevice(d.AddressValue, d.HWType, d.Name, null);
            typeof(slControlDevice).GetProperty(nameof(slControlDevice.FirmwareVersion)).SetValue(device, new Version(d.Firmware));
            return device.Capabilities;
        }

        /// <summary>
        /// The reply of the environmental sensor: as BridaLio writes it, and for the types whose
        /// values BridaLio does not write the values as it reads them.
        /// </summary>
        static Command Environmental(EnvironmentalSensorStatus s, GetEnvironmentalSensorStatusRequest request)
        {
            var values = new MemoryStream();
            var writer = new BinaryWriter(values);
            switch (s.SensorType)
            {
                case EnvironmentalSensorType.NoiseLevelSensor:
                    writer.Write(new[] { s.CurrentNoise.Value, s.MinNoise.Value, s.MaxNoise.Value });
                    break;
                // time (second first, year from 2000), voltage, minimum and maximum of each phase,
                // currents (1/100 A), powers (1/10 W), energies (100 Wh), switches (a bit each)
                case EnvironmentalSensorType.IskraPowerMeter:
                    var time = s.TimeStamp.Value;
                    writer.Write(new[] { (byte)time.Second, (byte)time.Minute, (byte)time.Hour, (byte)time.Day, (byte)time.Month, (byte)(time.Year - 2000) });
                    foreach (var voltage in s.Voltages)
                        writer.Write(new[] { voltage.Voltage, voltage.VoltageMin, voltage.VoltageMax });
                    foreach (var current in s.Currents)
                        writer.Write((ushort)Math.Round(current * 100));
                    foreach (var power in s.Powers)
                        writer.Write(power * 10);
                    foreach (var energy in s.Energies)
                        writer.Write((uint)(energy / 100));
                    writer.Write((byte)s.SwitchStates.Select((on, i) => on ? 1 << i : 0).Sum());
                    break;
                default:
                    return new GetEnvironmentalSensorStatusResponse { Status = s, DataSelect = request.DataSelect };
            }
            return new RawReply(request.Id.GetResponseCommandId(), new[] { (byte)s.SensorType, request.DataSelect }.Concat(values.ToArray()).ToArray());
        }

        /// <summary>
        /// Lays out the identification block of the light's external sensor as the reader of its
        /// type takes it: firmware 1.0, hardware 1.0, its type, serial number (the light's address).
        /// </summary>
        static void Identify(StandInDevice d)
        {
            byte[] r = d.SensorRegisters, type = BitConverter.GetBytes((ushort)d.Sensor), serial = BitConverter.GetBytes(d.AddressValue);
            switch (d.Sensor)
            {
                // a Galvitor One answers a command (the start register) with a status byte (no
                // error, no bootloader) and its data: version at 3 (hardware, firmware major and
                // minor), serial number at 4, identification at 5 (text, its type in hex); as
                // registers these blocks overlap
                case ExternalDeviceType.Galvitor:
                case ExternalDeviceType.GalvitorOne:
                    r[4] = r[5] = 1;
                    System.Text.Encoding.ASCII.GetBytes(((ushort)d.Sensor).ToString("X4")).CopyTo(r, 10);
                    return;
                // the Nordic converter: type and serial number big-endian, versions minor first
                // (hardware at 2, firmware at 4, battery firmware at 10)
                case ExternalDeviceType.NordicFireFlyConverter:
                    BitConverterBE.GetBytes((ushort)d.Sensor).CopyTo(r, 0);
                    BitConverterBE.GetBytes(d.AddressValue).CopyTo(r, 6);
                    r[3] = r[5] = r[11] = 1;
                    return;
            }
            // the others: firmware at 0, type at 3, hardware at 5, serial number at 7
            type.CopyTo(r, 3);
            serial.CopyTo(r, 7);
            switch (d.Sensor)
            {
                // firmware as a number (100: 1.0.0), hardware minor first
                case ExternalDeviceType.Ralab:
                    r[0] = 100;
                    r[6] = 1;
                    break;
                // versions minor first
                case ExternalDeviceType.QuazharERS:
                case ExternalDeviceType.QuazharIRS:
                    r[1] = r[6] = 1;
                    break;
                // the Galvitor Pure: firmware minor first, hardware major first, memory map version 1
                default:
                    r[1] = r[5] = r[11] = 1;
                    break;
            }
        }

        /// <summary>
        /// BridaLio's values object of type T with the values the data gives as attributes named as
        /// its properties (arrays as lists; voltages as voltage, minimum, maximum of each phase).
        /// </summary>
        static T Fill<T>(XmlElement data) where T : new()
        {
            var values = new T();
            foreach (XmlAttribute value in data.Attributes)
            {
                var property = typeof(T).GetProperty(value.Name);
                property.SetValue(values, Parse(property.PropertyType, value.Value));
            }
            return values;
        }

        static object Parse(Type type, string text)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(VoltagesSample[]))
            {
                var v = (byte[])Parse(typeof(byte[]), text);
                return Enumerable.Range(0, v.Length / 3).Select(i => new VoltagesSample { Voltage = v[3 * i], VoltageMin = v[3 * i + 1], VoltageMax = v[3 * i + 2] }).ToArray();
            }
            if (type.IsArray)
            {
                var items = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                var array = Array.CreateInstance(type.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++)
                    array.SetValue(Parse(type.GetElementType(), items[i]), i);
                return array;
            }
            return type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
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
            byte[] image = Uploaded(d);
            if (image == null)
                return FirmwareUpdateStatus.CRCError;
            var firmware = new slControlDeviceFirmware();
            firmware.CreateFromRawImage(new MemoryStream(image));
            d.Firmware = firmware.Version.Major + "." + firmware.Version.Minor;
            return FirmwareUpdateStatus.Successful;
        }

        /// <summary>
        /// Keeps the uploaded image if its checksum is the header's, as the header describes it,
        /// under the next free id.
        /// </summary>
        static FirmwareUpdateStatus Store(StandInDevice d)
        {
            var header = d.UploadHeader;
            if (Uploaded(d) == null)
                return FirmwareUpdateStatus.CRCError;
            d.StoredFirmware.Add(new StandInFirmware
            {
                Id = (byte)(d.StoredFirmware.Select(f => f.Id).DefaultIfEmpty().Max() + 1), Type = (ExternalDeviceType)header.Info, FirmwareId = header.FirmwareId ?? 0,
                Version = header.Version.ToString(2), SubVersion = header.SubVersion ?? 0, SizeKB = (ushort)((header.Size + 1023) / 1024),
            });
            return FirmwareUpdateStatus.Successful;
        }

        /// <summary>The uploaded image (decompressed), or null where its checksum is not the header's.</summary>
        static byte[] Uploaded(StandInDevice d)
        {
            byte[] image = d.Upload.ToArray();
            if (d.UploadHeader.CompressedUpload == true)
                image = TinyCompress.Decompress(image);
            d.Upload = null;
            return Crc16.ComputeChecksum(new MemoryStream(image)) == d.UploadHeader.Checksum ? image : null;
        }
    }
}
