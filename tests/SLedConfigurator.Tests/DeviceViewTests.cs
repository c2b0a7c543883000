using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using BridaLio;
using BridaLio.Sensors;
using BridaLio.Utils;
using DeviceStandIn;
using evraZo.WinForms.DaliMotionSensor;
using SLedConfigurator.DateTimeSettings;
using SLedConfigurator.DeviceProperties;
using Xunit;
using static SLedConfigurator.Tests.UI;

namespace SLedConfigurator.Tests
{
    /// <summary>
    /// The device views and their dialogs on a light of the device stand-in. The application
    /// controller is a singleton, so these tests share its collection.
    /// </summary>
    [Collection("SLedApplicationController")]
    public class DeviceViewTests : IDisposable
    {
        const uint Entrance = 0x00A10001, Hub = 0x00A10002;

        readonly SLedApplicationController controller = Singleton<SLedApplicationController>.Instance;
        readonly StandInDevice entrance = new StandInDevice { Address = "00A10001", HWType = HWDeviceTypes.iLight_MSX, Firmware = "0.111", Name = "Entrance", Brightness = 80, EnvBrightness = 40 };
        // a generation 2 light: it has the standardised sensor sensitivity
        readonly StandInDevice hub = new StandInDevice { Address = "00A10002", HWType = HWDeviceTypes.SLC_Hub203, Firmware = "0.111", Name = "Hub", Sensitivity = 30 };
        readonly StandInServer standIn;
        readonly slControlDevice light;

        public DeviceViewTests()
        {
            int port = FreePort();
            standIn = StandIn(port, entrance, hub);
            controller.ConnectNetwork("127.0.0.1", port, true);

            light = Light(Entrance);
        }

        slControlDevice Light(uint address)
        {
            var light = controller.KnownDevices[address] ?? controller.KnownDevicesManager.AddDeviceByAddress(address);
            Assert.True(light.CheckOnlineStatus());
            light.RefreshDeviceProperties(slControlDevice.AutoLoadDeviceProperties, true);
            return light;
        }

        public void Dispose()
        {
            controller.Disconnect();
            standIn.Dispose();
        }

        [Fact]
        public void DevicePropertiesShowNameFirmwareAndBrightnessOfTheLight()
        {
            using (var form = new Form { Size = new System.Drawing.Size(480, 640) })
            using (var view = new DevicePropertiesControl { Dock = DockStyle.Fill })
            {
                form.Controls.Add(view);
                form.Show();
                view.Device = light;

                WaitUntil(() => Find<Control>(view, "btnDeviceName").Text == "Entrance");
                Assert.Equal("0.111", Find<Label>(view, "label11").Text);
                Assert.Equal($"{BrightnessSensor.ValueToLux(entrance.EnvBrightness)} Lux", Find<Label>(view, "label8").Text);
                Settle();
            }
        }

        [Fact]
        public void NameEnteredInTheViewReachesTheLight()
        {
            using (var form = new Form())
            using (var view = new DevicePropertiesControl { Dock = DockStyle.Fill })
            {
                form.Controls.Add(view);
                form.Show();
                view.Device = light;

                Find<Button>(view, "btnDeviceName").PerformClick();
                Find<TextBox>(view, "txbDeviceName").Text = "  Hall ";
                Find<Button>(view, "btnNameOk").PerformClick();

                Assert.Equal("Hall", entrance.Name);
                Assert.Equal("Hall", light.Name);
                Settle();
            }
        }

        [Fact]
        public void SensorDialogReadsAndWritesTheSensitivity()
        {
            var hubLight = Light(Hub);
            decimal shown = 0;
            var result = ShowAndDo(new DaliMotionSensorConfigDialog(hubLight), dialog =>
            {
                var sensitivity = All(dialog).OfType<NumericUpDown>().Single();
                shown = sensitivity.Value;
                sensitivity.Value = 55;
                All(dialog).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });

            Assert.Equal(30, shown);
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(55, hub.Sensitivity);
            Assert.Equal(55, hubLight.SensorSensitivity.Sensitivity);
        }

        [Fact]
        public void DateTimeDialogSetsTheClockOfTheLight()
        {
            var time = new DateTime(2030, 5, 6, 7, 8, 9);

            var result = ShowAndDo(new DateTimeDialog(light), dialog =>
            {
                All(dialog).OfType<DateTimePicker>().Single().Value = time;
                All(dialog).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });

            Assert.Equal(DialogResult.OK, result);
            Assert.InRange(entrance.Clock - time, TimeSpan.Zero, TimeSpan.FromSeconds(10));
        }

        [Fact]
        public void OlderDeviceViewShowsFirmwareAndLedBrightness()
        {
            using (var form = new Form())
            using (var view = new SLedDeviceControl(light) { Dock = DockStyle.Fill })
            {
                form.Controls.Add(view);
                form.Show();

                WaitUntil(() => Find<Label>(view, "lblSoftwareVersion").Text == "0.111");
                Assert.Equal("80 %", Find<Label>(view, "lblBrightnessPercentage").Text);
            }
        }
    }
}
