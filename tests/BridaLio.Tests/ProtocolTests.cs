/*
 * Tests the host side of the framed protocol and the command classes. ProtocolTests joins an IOHub
 * through a NetworkDataLinkClient to a loopback TcpListener whose accepted socket plays the
 * device. The tests read the host's frames byte by byte and unescape them into a Package, and they
 * write replies that are framed and escaped by hand, so framing, escaping, addressing and CRC
 * checks are seen as they are on the wire. xUnit builds a new instance for each test, so each test
 * gets its own listener, link and hub. CommandTests needs no socket: it turns commands into bytes
 * and rebuilds them, checking that each field comes back with its type and in its order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BridaLio.TeltaDor;
using BridaLio.TeltaDor.Commands;
using BridaLio.TeltaDor.DataLink;
using Xunit;

namespace BridaLio.Tests
{
    /// <summary>
    /// The host side as the program joins it (IOHub on a NetworkDataLinkClient) against a raw TCP
    /// socket that plays the device.
    /// </summary>
    public class ProtocolTests : IDisposable
    {
        /// <summary>
        /// The address goes on the wire as the bytes 02 01 7D 7E, so both delimiter bytes appear in
        /// every package to or from the device and must be escaped.
        /// </summary>
        const uint DeviceAddress = 0x7E7D0102;

        /// <summary>
        /// Port 0 lets the system pick a free port; the constructor reads it back from
        /// LocalEndpoint.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        readonly IOHub hub = new IOHub();
        readonly NetworkDataLinkClient link;
        readonly TcpClient device;
        readonly NetworkStream deviceStream;

        public ProtocolTests()
        {
            listener.Start();
            // The link is created before AcceptTcpClient, because the accept blocks until a client
            // connects and this thread is the only one that could connect it.
            link = new NetworkDataLinkClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            device = listener.AcceptTcpClient();
            deviceStream = device.GetStream();
            // Without the timeout a frame that never comes would hang ReadByte; with it the read
            // throws after 5000 ms and the test fails.
            deviceStream.ReadTimeout = 5000;
            // The hub gets its data link only once the device end of the socket is accepted and
            // has its stream.
            hub.DataLink = link;
        }

        public void Dispose()
        {
            // Disposed in reverse order of setup: the hub, then the device socket, then the
            // listener.
            hub.Dispose();
            device.Close();
            listener.Stop();
        }

        /// <summary>Reads one frame as sent on the wire, both 0x7E delimiters included.</summary>
        byte[] ReadRawFrame()
        {
            var frame = new List<byte>();
            while (true)
            {
                int b = deviceStream.ReadByte();
                // ReadByte returns -1 when the host closes the connection, which fails the test
                // instead of looping forever.
                Assert.NotEqual(-1, b);
                // A 0x7E closes the frame only once bytes are collected; the first 0x7E opens it
                // and is kept as the frame's first byte.
                if (b == 0x7E && frame.Count > 0) { frame.Add(0x7E); return frame.ToArray(); }
                // Bytes before the opening 0x7E are skipped; for example the stream 00 7E 01 7E
                // yields the frame 7E 01 7E.
                if (b == 0x7E || frame.Count > 0) frame.Add((byte)b);
            }
        }

        static byte[] Unescape(byte[] frame)
        {
            var data = new List<byte>();
            // Index 0 and the last index are the delimiters and are skipped; a 0x7D is dropped and
            // ++i takes the next byte XORed with 0x20, so 7D 5E becomes 7E and 7D 5D becomes 7D.
            for (int i = 1; i < frame.Length - 1; i++)
                data.Add(frame[i] == 0x7D ? (byte)(frame[++i] ^ 0x20) : frame[i]);
            return data.ToArray();
        }

        static byte[] Escape(byte[] package)
        {
            var frame = new List<byte> { 0x7E };
            foreach (byte b in package)
            {
                // The inverse of Unescape: 0x7E becomes 7D 5E and 0x7D becomes 7D 5D, every other
                // byte passes unchanged, and 0x7E is put on both ends.
                if (b == 0x7E || b == 0x7D) { frame.Add(0x7D); frame.Add((byte)(b ^ 0x20)); }
                else frame.Add(b);
            }
            frame.Add(0x7E);
            return frame.ToArray();
        }

        void SendFromDevice(Command reply, byte version, bool breakCrc = false)
        {
            // Destination 0 is the source address the hub puts on its requests, as the framing
            // test asserts, so the reply goes back to the host; the version is the CRC8 or CRC32
            // one the theory passes.
            var package = new Package(reply, 0) { SourceAddress = DeviceAddress, Version = version };
            byte[] raw = package.Serialize();
            if (breakCrc)
                raw[raw.Length - 1] ^= 0x55;
            byte[] frame = Escape(raw);
            deviceStream.Write(frame, 0, frame.Length);
        }

        [Fact]
        public void RequestIsFramedWithEscapedBytesAndCarriesTheCommand()
        {
            var request = new Package(new GetLedOpModeMotionTimeRequest(), DeviceAddress) { Version = Package.CRC8_PROTOCOL_VERSION };
            hub.SendPackage(request);

            byte[] frame = ReadRawFrame();
            // The address holds 0x7E and 0x7D: on the wire they appear only escaped.
            Assert.Equal(-1, Array.IndexOf(frame, (byte)0x7E, 1, frame.Length - 2));
            // Counted from the opening delimiter at index 0, the destination address starts at
            // index 5, and its four bytes 02 01 7D 7E take six bytes on the wire.
            Assert.Equal(new byte[] { 0x02, 0x01, 0x7D, 0x5D, 0x7D, 0x5E }, new ArraySegment<byte>(frame, 5, 6));

            // Unescape drops both delimiters, so the Package constructor gets the same bytes that
            // Serialize produced on the host.
            var package = new Package(Unescape(frame));
            Assert.True(package.IsCRCValid);
            Assert.Equal(DeviceAddress, package.DestinationAddress);
            Assert.Equal(0u, package.SourceAddress);
            Assert.Equal(IOHub.DEFAULT_MAX_TTL, package.TimeToLive);
            Assert.IsType<GetLedOpModeMotionTimeRequest>(Command.GetCommandInstance(package));
        }

        [Theory]
        [InlineData(Package.CRC8_PROTOCOL_VERSION)]
        [InlineData(Package.CRC32_PROTOCOL_VERSION)]
        public void ReplyWithValidCrcAnswersTheRequest(byte version)
        {
            // The device side runs on its own thread because SendRequestPackage blocks this one;
            // the thread reads the request first, so its reply can only come after the request was
            // sent.
            var reply = new Thread(() =>
            {
                ReadRawFrame();
                // HoldTime 0x7E7D puts both delimiter bytes into the payload as well, so the
                // reply's data is escaped too and not only its address.
                SendFromDevice(new GetLedOpModeMotionTimeResponse { Enabled = true, HoldTime = 0x7E7D, LedBrightness = 55 }, version);
            });
            reply.Start();

            var answer = hub.SendRequestPackage(new GetLedOpModeMotionTimeRequest(), DeviceAddress, 3000, 1) as GetLedOpModeMotionTimeResponse;
            // Join waits for the device thread to finish before the asserts run and before Dispose
            // closes its socket.
            reply.Join();

            Assert.NotNull(answer);
            Assert.True(answer.Enabled);
            Assert.Equal(0x7E7D, answer.HoldTime);
            Assert.Equal(55, answer.LedBrightness);
        }

        [Theory]
        [InlineData(Package.CRC8_PROTOCOL_VERSION)]
        [InlineData(Package.CRC32_PROTOCOL_VERSION)]
        public void ReplyWithBadCrcIsDropped(byte version)
        {
            var invalid = new ManualResetEventSlim();
            // The hub sets the event from its own receive path, so the test later waits on it
            // rather than checking at once.
            hub.OnInvalidCRCPackageReceived += (s, p, c) => invalid.Set();
            var reply = new Thread(() =>
            {
                ReadRawFrame();
                SendFromDevice(new GetLedOpModeMotionTimeResponse(), version, breakCrc: true);
            });
            reply.Start();

            // The hub drops the broken reply, so the request stays unanswered and
            // SendRequestPackage returns null.
            var answer = hub.SendRequestPackage(new GetLedOpModeMotionTimeRequest(), DeviceAddress, 1000, 1);
            reply.Join();

            Assert.Null(answer);
            // Wait returns false if the CRC event has not fired within 1000 ms.
            Assert.True(invalid.Wait(1000));
        }
    }

    public class CommandTests
    {
        [Fact]
        public void CommandIsRebuiltFromItsPackageThroughTheAttributeTable()
        {
            // Every flag except DisableLocalSensor is set, so a shifted or swapped bit shows up as
            // a wrong flag; HoldTime 300 is larger than a byte, so both of its bytes are checked.
            var sent = new GetLedOpModeMotionTimeResponse
            {
                Enabled = true,
                DisableDebouncing = true,
                MotionWhileLowSignal = true,
                HoldTime = 300,
                LedBrightness = 80,
                TurnOnTime = new TimeSpan(18, 30, 0),
                TurnOffTime = new TimeSpan(6, 15, 0),
            };

            // The command goes through Serialize and the byte-array Package constructor, then
            // GetCommandInstance picks the command class for the package, just as for a package
            // read from the wire.
            var received = Command.GetCommandInstance(new Package(new Package(sent, 0x12345678u).Serialize()));

            var cmd = Assert.IsType<GetLedOpModeMotionTimeResponse>(received);
            Assert.False(cmd.IsInvalid);
            // The expected values are boxed with the property types (ushort, byte), because
            // Assert.Equal on object arrays compares each pair with Equals, and a boxed int does
            // not equal a boxed ushort.
            Assert.Equal(new object[] { true, false, true, true, (ushort)300, (byte)80, new TimeSpan(18, 30, 0), new TimeSpan(6, 15, 0) },
                new object[] { cmd.Enabled, cmd.DisableLocalSensor, cmd.DisableDebouncing, cmd.MotionWhileLowSignal, cmd.HoldTime, cmd.LedBrightness, cmd.TurnOnTime, cmd.TurnOffTime });
        }

        [Fact]
        public void ExtSwitchTimeSliceStatesComeBackInTheirOrder()
        {
            var on = new ExtSwitchTimeSlice(new TimeSpan(18, 0, 0), new TimeSpan(22, 0, 0), WeekDays.Everyday, false, true);
            var off = new ExtSwitchTimeSlice(new TimeSpan(22, 0, 0), new TimeSpan(6, 0, 0), WeekDays.Everyday, false, false);
            var sent = new ExtSwitchOperationMode { Mode = ExtSwitchOperationMode.ExtSwitchModes.Time, TimeSlices = new[] { on, off, off } };

            var read = new ExtSwitchOperationMode();
            // Each command from GetUpdateCommands is applied in turn to a fresh mode; the output
            // states must come back as true, false, false, in the order they were sent.
            foreach (ExtSwitchCommand cmd in sent.GetUpdateCommands())
                read.SetParamsFromCommand(cmd);

            Assert.Equal(new[] { true, false, false }, Array.ConvertAll(read.TimeSlices, slice => slice.OutputState));
        }

        [Fact]
        public void SingleChannelVolumeControlWithoutItsConfigIsWrittenAsDimItems()
        {
            var mode = new OperationMode.LedOperationMode { Mode = OperationMode.OperationModes.Time, ProfileMode = OpModeProfileModes.VolumeControl };

            // GetUpdateCommands changes ProfileMode while it builds the commands, so the mode is
            // checked only after the call.
            Assert.NotEmpty(mode.GetUpdateCommands(true, true, true, true, true, true, true, true, false, true));
            Assert.Equal(OpModeProfileModes.DimItems, mode.ProfileMode);
        }

        [Fact]
        public void PersistentLightSwitchThatIsNotPermanentKeepsItsTimerAndLevels()
        {
            // size 15: mode (not permanent), main level, timer, date, three alternate levels
            var reply = new ReadPersistentLightSwitchConfigurationResponse();
            // SetData returns true when the data is accepted; after the size byte 15, the 50 is
            // the main level, 18 and 30 the timer start read back as 18:30, and 20, 30 and 40 the
            // three alternate levels.
            Assert.True(reply.SetData(new byte[] { 15, (byte)APLightSwitchOnlyModes.BrightnessAbsolute, 50, 18, 30, 6, 0, 0x7F, 1, 4, 30, 9, 30, 20, 30, 40 }));

            var setting = reply.LsConfig;
            Assert.Equal(new TimeSpan(18, 30, 0), setting.TimeConfig.Start);
            // ModeConfig holds the main level first and then the three alternates, so the
            // brightnesses read 50, 20, 30, 40.
            Assert.Equal(new byte?[] { 50, 20, 30, 40 }, setting.ModeConfig.Select(m => m.Brightness));
        }

        [Fact]
        public void ServerSettingsWithNonAsciiTextComeBackAsSent()
        {
            var sent = new SetServerSettingsRequest();
            sent.Server = new Gen2Cellular.ServerSettings { Id = 1, AuthenticationSettings = new Gen2Cellular.AuthenticationSettings(), Port = 8883, Url = "mqtt.example.com", User = "Jörg", Password = "Passwört" };

            var received = new SetServerSettingsRequest();
            // The bytes from GetData of one request are fed to SetData of a new one; the ö in the
            // user and the password checks that non-ASCII text comes back unchanged.
            Assert.True(received.SetData(sent.GetData()));

            Assert.Equal(new[] { "mqtt.example.com", "Jörg", "Passwört" }, new[] { received.Server.Url, received.Server.User, received.Server.Password });
        }

        [Fact]
        public void DefaultLightSwitchItemsAreSetIndependently()
        {
            var config = new LightSwitchConfig();
            config.AddDefaultLightSwitchItems();

            // If the default items shared one instance, this change would also show on item 0,
            // whose brightness must stay 0.
            config.LightSwitchItems[1].Brightness = 80;

            Assert.Equal(0, config.LightSwitchItems[0].Brightness);
        }

        [Fact]
        public void ConfigParamsReadOnAfterAnEmptyPeripheryError()
        {
            // The PeripheryError entry is followed by a 0 and nothing else; the FirmwareId entry
            // after it must still be read.
            var config = new ConfigParams(new byte[] { (byte)ConfigParams.ConfigParameterId.PeripheryError, 0, (byte)ConfigParams.ConfigParameterId.FirmwareId, 1, 0 });

            Assert.Null(config.PeripheryError);
            Assert.Equal(FirmwareIdentification.Gen2Cellular, config.FirmwareId);
        }

        [Fact]
        public void SunriseAndSunsetFallOnTheRequestedDay()
        {
            // Sunrise and sunset come back nullable, and .Value throws if either is missing; both
            // must fall on the same UTC date as the requested day.
            Utils.AstroClockCalculator.CalculateSunriseSunsetUniversalTime(new DateTime(2020, 6, 21, 12, 0, 0), 8.5065, 47.38162, out var sunrise, out var sunset);

            Assert.Equal(new DateTime(2020, 6, 21), sunrise.Value.ToUniversalTime().Date);
            Assert.Equal(new DateTime(2020, 6, 21), sunset.Value.ToUniversalTime().Date);
        }
    }
}
