using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BridaLio;
using BridaLio.TeltaDor;
using BridaLio.TeltaDor.Commands;
using BridaLio.Utils;
using Xunit;

namespace DeviceStandIn.Tests
{
    /// <summary>
    /// The program's connection path (SLedApplicationController.ConnectNetwork) against the device
    /// stand-in on 127.0.0.1. The controller is a singleton, so these tests share one collection.
    /// </summary>
    [Collection("SLedApplicationController")]
    public class GatewayTests : IDisposable
    {
        const uint Entrance = 0x00A10001, CarPark = 0x00A10002;

        readonly SLedApplicationController controller = Singleton<SLedApplicationController>.Instance;
        readonly StandInDevice entrance = new StandInDevice { Address = "00A10001", HWType = HWDeviceTypes.iLight_MSX, Firmware = "0.111", Name = "Entrance", Brightness = 80 };
        readonly StandInServer standIn;

        public GatewayTests()
        {
            int port = FreePort();
            standIn = new StandInServer(port, new[]
            {
                new StandInDevice { Address = "F0000001", RfAddress = "00C0FFEE", HWType = HWDeviceTypes.USB_Stick, Firmware = "0.139", Name = "USB-Stick" },
                entrance,
                new StandInDevice { Address = "00A10002", HWType = HWDeviceTypes.iLight_MSX, Firmware = "0.111", Name = "Car park", Brightness = 30 },
            });
            standIn.Start();
            controller.ConnectNetwork("127.0.0.1", port, true);
        }

        public void Dispose()
        {
            controller.Disconnect();
            standIn.Dispose();
        }

        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static void WaitUntil(Func<bool> condition)
        {
            var sw = Stopwatch.StartNew();
            while (!condition() && sw.ElapsedMilliseconds < 20000)
                Thread.Sleep(50);
            Assert.True(condition());
        }

        slControlDevice Light(uint address)
        {
            var light = controller.KnownDevices[address] ?? controller.KnownDevicesManager.AddDeviceByAddress(address);
            Assert.True(light.CheckOnlineStatus());
            return light;
        }

        [Fact]
        public void ConnectInitialisesTheStickAndMovesToCrc8()
        {
            var stick = controller.USBDongle;
            Assert.True(controller.IOController.IsConnected);
            Assert.True(stick.IsActivated);
            Assert.Equal(HWDeviceTypes.USB_Stick, stick.HWDeviceType);
            Assert.Equal(new Version(0, 139), stick.FirmwareVersion);
            Assert.True(stick.StaticDataMinLoaded);
            Assert.Equal(Package.CRC8_PROTOCOL_VERSION, Package.DefaultProtocolVersion);
            Assert.Equal("USB-Stick", stick.Name);
        }

        [Fact]
        public void ScanFindsTheLights()
        {
            controller.KnownDevicesManager.NetScanner.TriggerScan(true);
            WaitUntil(() => controller.KnownDevices.ContainsDeviceAddress(Entrance) && controller.KnownDevices.ContainsDeviceAddress(CarPark));
            Assert.Equal(HWDeviceTypes.iLight_MSX, controller.KnownDevices[CarPark].HWDeviceType);
        }

        [Fact]
        public void RefreshReadsNameVersionAndBrightness()
        {
            var light = Light(CarPark);
            Assert.True(light.RefreshDeviceProperties(DeviceProperties.StaticDataMin | DeviceProperties.DeviceName | DeviceProperties.LedBrightness, true));
            Assert.Equal("Car park", light.Name);
            Assert.Equal(new Version(0, 111), light.FirmwareVersion);
            Assert.Equal(30, light.LedBrightnesses[0]);
        }

        [Fact]
        public void BrightnessAndNameAreReadBack()
        {
            var light = Light(Entrance);
            Assert.True(light.RefreshDeviceProperties(DeviceProperties.StaticDataMin | DeviceProperties.DeviceName | DeviceProperties.LedBrightness, true));

            light.Name = "Gate";
            light.LedBrightnesses = new byte[] { 120 };
            Assert.Equal(100, light.LedBrightnesses[0]);
            // The brightness goes out later on the refresh scheduler; a background online check
            // (GetLedBrightness) that comes first puts the old value back, so it is set again then.
            WaitUntil(() =>
            {
                if (light.LedBrightnesses[0] != 100)
                    light.LedBrightnesses = new byte[] { 100 };
                return entrance.Brightnesses[0] == 100;
            });

            Assert.True(light.RefreshDeviceProperties(DeviceProperties.DeviceName | DeviceProperties.LedBrightness, true));
            Assert.Equal(100, light.LedBrightnesses[0]);
            Assert.Equal("Gate", light.Name);
        }

        [Fact]
        public void UnknownRequestGetsAFailureReply()
        {
            Light(Entrance);
            Assert.True(controller.IOController.SendRequestPackage(new GetRoutingSettingsRequest(), Entrance).IsFailureResponse);
        }
    }

    [Collection("SLedApplicationController")]
    public class StickNotActivatedTests
    {
        [Fact]
        public void ConnectRefusesAStickThatIsNotActivated()
        {
            var controller = Singleton<SLedApplicationController>.Instance;
            int port = GatewayTests.FreePort();
            using (var standIn = new StandInServer(port, new[] { new StandInDevice { Address = "F0000001", HWType = HWDeviceTypes.USB_Stick, Firmware = "0.139", Status = 0 } }))
            {
                standIn.Start();
                try
                {
                    Assert.Throws<Exception>(() => controller.ConnectNetwork("127.0.0.1", port, true));
                    Assert.False(controller.USBDongle.IsActivated);
                }
                finally
                {
                    controller.Disconnect();
                }
            }
        }
    }
}
