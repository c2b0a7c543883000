using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using BridaLio.TeltaDor.Commands;
using BridaLio.TeltaDor.DataLink;
using BridaLio.Utils;
using DeviceStandIn;
using Xunit;

namespace BridaLio.Tests
{
    /// <summary>
    /// BridaLio's connection to a network gateway (SLedApplicationController.ConnectNetwork),
    /// with the device stand-in as the gateway on 127.0.0.1. The controller is a singleton, so
    /// these tests are one class and run one after the other.
    /// </summary>
    public class ConnectionTests
    {
        readonly SLedApplicationController controller = Singleton<SLedApplicationController>.Instance;

        /// <summary>A port on 127.0.0.1 that nothing listens on.</summary>
        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        StandInServer StandIn(byte stickStatus, out int port, params StandInDevice[] lights)
        {
            port = FreePort();
            var stick = new StandInDevice { Address = "F0000001", HWType = HWDeviceTypes.USB_Stick, Firmware = "0.139", Status = stickStatus };
            var standIn = new StandInServer(port, new[] { stick }.Concat(lights));
            standIn.Start();
            return standIn;
        }

        [Fact]
        public void ConnectRefusesAStickThatIsNotActivated()
        {
            using (StandIn(0, out int port))
            {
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

        [Fact]
        public void RefreshOfAPropertyTheDeviceRefusesFailsAndLeavesItUnloaded()
        {
            // lights ask for their routing settings from firmware 0.118; the stand-in gives the failure reply
            const uint address = 0x00A10001;
            using (StandIn((byte)DeviceStates.Activated, out int port, new StandInDevice { Address = "00A10001", HWType = HWDeviceTypes.iLight_MSX, Firmware = "0.125" }))
            {
                try
                {
                    controller.ConnectNetwork("127.0.0.1", port, true);
                    var light = controller.KnownDevicesManager.AddDeviceByAddress(address);
                    Assert.True(light.CheckOnlineStatus() && light.RefreshDeviceProperties(DeviceProperties.StaticDataMin, true));

                    Assert.False(light.RefreshDeviceProperties(DeviceProperties.RoutingSettings, true));
                    Assert.Equal(DeviceProperties.None, light.LoadedProperties & DeviceProperties.RoutingSettings);
                }
                finally
                {
                    controller.Disconnect();
                }
            }
        }

        [Fact]
        public void OperationModeWriteWithoutNewConfigParamCommandsCarriesTheAstroClockOffsets()
        {
            // a generation 2 light with the astro clock before the new config parameter commands
            using (StandIn((byte)DeviceStates.Activated, out int port, new StandInDevice { Address = "00A10005", HWType = HWDeviceTypes.SLC_Hub203, Firmware = "1.30" }))
            {
                try
                {
                    controller.ConnectNetwork("127.0.0.1", port, true);
                    var light = controller.KnownDevicesManager.AddDeviceByAddress(0x00A10005);
                    Assert.True(light.CheckOnlineStatus() && light.RefreshDeviceProperties(DeviceProperties.StaticDataMin, true));
                    Assert.True(light.RefreshDeviceProperties(DeviceProperties.LedOperationMode, true));
                    var mode = light.LedOperationMode.Clone();
                    mode.AstroClockSunriseOffset = -25;
                    mode.AstroClockSunsetOffset = 40;

                    light.LedOperationMode = mode;

                    Assert.True(light.RefreshDeviceProperties(DeviceProperties.LedOperationMode, true));
                    Assert.Equal(-25, light.LedOperationMode.AstroClockSunriseOffset);
                    Assert.Equal(40, light.LedOperationMode.AstroClockSunsetOffset);
                }
                finally
                {
                    controller.Disconnect();
                }
            }
        }
    }

    public class NetworkDataLinkServerTests
    {
        [Fact]
        public void ClientsThatDisconnectLeaveTheServer()
        {
            int port = ConnectionTests.FreePort();
            var server = new NetworkDataLinkServer(IPAddress.Loopback, port);
            server.Open();
            try
            {
                for (int i = 0; i < 3; i++)
                    new TcpClient("127.0.0.1", port).Close();
                System.Threading.Thread.Sleep(1000);

                var clients = (System.Collections.ICollection)typeof(NetworkDataLinkServer).GetField("clients", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(server);
                Assert.Empty(clients);
            }
            finally
            {
                server.Close();
            }
        }
    }
}
