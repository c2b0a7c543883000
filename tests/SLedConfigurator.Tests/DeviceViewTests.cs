using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using BridaLio;
using BridaLio.DeviceConfiguration;
using BridaLio.OperationMode;
using BridaLio.Sensors;
using BridaLio.TeltaDor.Commands;
using BridaLio.TimeZone;
using BridaLio.Utils;
using DeviceStandIn;
using evraZo.WinForms.AselightMotionDetector;
using evraZo.WinForms.BrightnessSensor;
using evraZo.WinForms.DaliMotionSensor;
using evraZo.WinForms.GalvitorMotionDetector;
using evraZo.WinForms.Gen2Cellular;
using evraZo.WinForms.Gen2ExternalInputs;
using evraZo.WinForms.LightSwitch;
using evraZo.WinForms.Progress;
using evraZo.WinForms.RalabMotionDetector;
using SLedConfigurator.DateTimeSettings;
using SLedConfigurator.DeviceProperties;
using SLedConfigurator.LoadSaveConfiguration;
using SLedConfigurator.NeighborDevices;
using SLedConfigurator.PowerGraph;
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
        /// <summary>
        /// Each address constant matches the Address string of the device below with the same name,
        /// so OnlineDevice, SendRequestPackage and the neighbour list can name a device by number.
        /// </summary>
        const uint Entrance = 0x00A10001, Hub = 0x00A10002, Pure = 0x00A10003, Path = 0x00A30001, Switch = 0x00A40001, Ralab = 0x00A40002, Photinus = 0x00A40003, Aselight = 0x00A40004, Remote = 0x00A40005;

        readonly SLedApplicationController controller = Singleton<SLedApplicationController>.Instance;
        /// <summary>
        /// Entrance backs the shared light: its firmware, name, brightness of 80 and environmental
        /// brightness of 40 are what the view tests read back, and its energy counters are what the
        /// reset test clears.
        /// </summary>
        readonly StandInDevice entrance = new StandInDevice { Address = "00A10001", HWType = HWDeviceTypes.iLight_MSX, Firmware = "0.150", Name = "Entrance", Brightness = 80, EnvBrightness = 40, EnergyUsage = 5000, OperatingMinutes = 600 };
        // a generation 2 light: it has the standardised sensor sensitivity, a weather station and a DALI-2 ballast
        readonly StandInDevice hub = new StandInDevice { Address = "00A10002", HWType = HWDeviceTypes.SLC_Hub203, Firmware = "0.111", Name = "Hub", Sensitivity = 30,
            EnvironmentalSensor = new System.Xml.XmlDocument { InnerXml = "<EnvironmentalSensor SensorType='ThebenWeatherStation' BrightnessSouth='12000' BrightnessWest='8500' BrightnessEast='9800' Temperature='18.5' WindSpeed='3.2' Rain='false' />" }.DocumentElement,
            Ballasts = { new StandInBallast { Type = Dali2EvgTypes.OsramOT40, Functions = Dali2Functionalities.DT8Tc } } };
        // a light with a Galvitor Pure motion sensor: its five settings are registers 0x1C to 0x20
        readonly StandInDevice pure = new StandInDevice { Address = "00A10003", HWType = HWDeviceTypes.iLight_MSX, Firmware = "0.175", Name = "Pure", OperationMode = OperationModes.Time, Sensor = ExternalDeviceType.GalvitorPure };
        // a generation 2 light with the cellular modem
        readonly StandInDevice path = new StandInDevice { Address = "00A30001", HWType = HWDeviceTypes.SLC_Hub203C, Firmware = "1.45", Name = "Path",
            Servers = { new Gen2Cellular.ServerSettings { Id = 0, Port = 8883, Url = "broker.example.net", User = "path", Password = "" } },
            PublishTopics = { new Gen2Cellular.PublishTopic { Name = "sta1" } } };
        // a switch with external inputs, of a type without the cellular modem (the view shows the
        // modem's status by the licence), and lights with other external sensors
        readonly StandInDevice switchOne = new StandInDevice { Address = "00A40001", HWType = HWDeviceTypes.SLC_Switch_One, Firmware = "0.20", Name = "Switch" };
        /// <summary>
        /// These three carry the external sensors whose dialogs write into SensorRegisters; the
        /// tests set and read registers by offset.
        /// </summary>
        readonly StandInDevice ralab = new StandInDevice { Address = "00A40002", HWType = HWDeviceTypes.iLight_MSX, Firmware = "0.175", Name = "Radar", Sensor = ExternalDeviceType.Ralab };
        readonly StandInDevice photinus = new StandInDevice { Address = "00A40003", HWType = HWDeviceTypes.iLight_MSX, Firmware = "0.175", Name = "Solar", Sensor = ExternalDeviceType.PhotinusPilg };
        readonly StandInDevice aselight = new StandInDevice { Address = "00A40004", HWType = HWDeviceTypes.iLight_MSX, Firmware = "0.175", Name = "Ase", Sensor = ExternalDeviceType.AsetronicsAselight };
        // a remote switch of three channels
        readonly StandInDevice remote = new StandInDevice { Address = "00A40005", HWType = HWDeviceTypes.SLC_RC203C, Firmware = "1.50", Name = "Remote" };
        /// <summary>
        /// Created anew for each test, since xUnit builds a new instance per test, so every test
        /// starts from the device values declared above.
        /// </summary>
        readonly StandInServer standIn;
        /// <summary>
        /// The entrance as the controller sees it; most tests change it and then check the entrance
        /// StandInDevice.
        /// </summary>
        readonly slControlDevice light;

        public DeviceViewTests()
        {
            // The server has to be listening on the port before ConnectNetwork is called, hence
            // this order.
            int port = FreePort();
            standIn = StandIn(port, entrance, hub, pure, path, switchOne, ralab, photinus, aselight, remote);
            controller.ConnectNetwork("127.0.0.1", port, true);

            light = OnlineDevice(Entrance, true);
        }

        public void Dispose()
        {
            // The controller outlives the test, so it is disconnected here; otherwise the next
            // test's ConnectNetwork would meet a controller still tied to this test's server.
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

                // Setting Device fills the view without blocking, so the test waits for the name
                // before checking the rest.
                WaitUntil(() => Find<Control>(view, "btnDeviceName").Text == "Entrance");
                Assert.Equal("0.150", Find<Label>(view, "label11").Text);
                // Built with the same ValueToLux conversion the view uses, so the expected text
                // follows the entrance's EnvBrightness of 40 rather than a fixed number.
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
                // The padding around the name is there to check that it is trimmed: both the
                // device and the controller's object end up with "Hall".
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
            var hubLight = OnlineDevice(Hub, true);
            decimal shown = 0;
            // The dialog has a single number box; its first value must come from the hub's
            // Sensitivity of 30 before it is changed to 55.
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
            SLedTimeZoneInfo zone = null;

            var result = ShowAndDo(new DateTimeDialog(light), dialog =>
            {
                All(dialog).OfType<DateTimePicker>().Single().Value = time;
                var zones = All(dialog).OfType<ComboBox>().Single();
                // The chosen zone is kept so its Id can be compared with the time zone the
                // entrance stores.
                zones.SelectedItem = zone = zones.Items.Cast<SLedTimeZoneInfo>().First(z => z.UtcOffset == 60);
                All(dialog).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });

            Assert.Equal(DialogResult.OK, result);
            // The entrance's clock keeps running after it is set, so up to ten seconds past the
            // entered time is accepted.
            Assert.InRange(entrance.Clock - time, TimeSpan.Zero, TimeSpan.FromSeconds(10));
            Assert.Equal(zone.Id, entrance.Setting<GetTimeZoneResponse>().TimeZoneInfo.Id);
        }

        [Fact]
        public void EnergyResetClearsTheCountersOfTheLight()
        {
            using (var form = new Form())
            using (var view = new DevicePropertiesControl { Dock = DockStyle.Fill })
            {
                form.Controls.Add(view);
                form.Show();
                view.Device = light;

                // the question is answered Yes; the progress dialog runs by itself
                Answering(form, view.ResetEnergyUsageCounters, dialog => dialog.DialogResult = DialogResult.Yes);

                Assert.Equal(0, entrance.EnergyUsage);
                Assert.Equal(0u, entrance.OperatingMinutes);
                Settle();
            }
        }

        [Fact]
        public void SensorPanelShowsTheValuesOfTheSensorStatus()
        {
            // the status block starts at register 0x10, the solar panel's voltage (in 0.1 V) at offset 6
            photinus.SensorRegisters[0x16] = 185;
            // The register holds tenths of a volt, so 185 is shown as "18.5 V".
            InView(OnlineDevice(Photinus), view =>
                WaitUntil(() => Find<Label>(view, "lblPanelVoltageValue").Text == "18.5 V", () => Find<Label>(view, "lblPanelVoltageValue").Text));
        }

        [Fact]
        public void EnvironmentalSensorPanelShowsTheValuesOfTheLight()
        {
            InView(OnlineDevice(Hub), view =>
            {
                // The panel for the hub's weather station must become visible, with the
                // temperature of 18.5 and the south brightness of 12000 taken from the XML of the
                // hub's EnvironmentalSensor.
                WaitUntil(() => Find<Control>(view, "panThebenWeatherStation").Visible && Find<Label>(view, "label97").Text == "18.5 °C", () => Find<Label>(view, "label97").Text);
                Assert.Equal("12000 Lux", Find<Label>(view, "label79").Text);
            });
        }

        [Fact]
        public void LightSwitchStatusShowsTheTimeoutOfTheLightsOwnMode()
        {
            // the light's last manual override switch setting: fixed brightness for 60 s
            typeof(StandInDevice).GetProperty(nameof(StandInDevice.SwitchMode)).SetValue(pure, APLightSwitchOnlyModes.BurningFixed);
            typeof(StandInDevice).GetField("SwitchTimeout", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(pure, (ushort)60);
            InView(OnlineDevice(Pure, true), view =>
            {
                WaitUntil(() => Find<Label>(view, "lblLightSwitchStatusTimeoutValue").Text == "60 s", () => Find<Label>(view, "lblLightSwitchStatusTimeoutValue").Text);
                var table = Find<TableLayoutPanel>(view, "tlpLightSwitchStatus");
                // Checking the row height as well shows that the row holding the timeout is laid
                // out, not only that its value label has text.
                Assert.Equal(20f, table.RowStyles[table.GetRow(Find<Label>(view, "lblLightSwitchStatusTimeoutText"))].Height);
            });
        }

        [Fact]
        public void EvgPowerUsageComesBackWhenAReadingArrivesAfterBothWereEmpty()
        {
            InView(OnlineDevice(Hub), view =>
            {
                // No device reading takes part here: the table's visibility follows the text of
                // the two labels, hidden when both read "-" and shown again once the power label
                // reads "12 W".
                Find<Label>(view, "lblEVGSecVoltageCurrent").Text = "-";
                Find<Label>(view, "lblEVGPowerUsage").Text = "-";
                Assert.False(Find<TableLayoutPanel>(view, "tblEvgPowerUsage").Visible);

                Find<Label>(view, "lblEVGPowerUsage").Text = "12 W";
                Assert.True(Find<TableLayoutPanel>(view, "tblEvgPowerUsage").Visible);
            });
        }

        [Fact]
        public void DeviceViewShowsTheDali2BallastOfTheLight()
        {
            InView(OnlineDevice(Hub), view =>
            {
                // Channel 1 shows the ballast declared on the hub, with its functions written as
                // DT8Tc.
                WaitUntil(() => Find<Label>(view, "lblEVGTypeNameC1").Text == "OSRAM OT 40", () => Find<Label>(view, "lblEVGTypeNameC1").Text);
                Assert.Equal("DT8Tc", Find<Label>(view, "lblEvgFuncsC1").Text);
            });
        }

        [Fact]
        public void DeviceViewListsTheStoredFirmwareOfTheLight()
        {
            // Added before the hub comes online, so the firmware list the view reads includes it;
            // the version is the third column.
            hub.StoredFirmware.Add(new StandInFirmware { Id = 1, Type = ExternalDeviceType.FenvozoInternal, FirmwareId = 1, Version = "1.58", SizeKB = 212 });
            InView(OnlineDevice(Hub, true), view =>
            {
                var list = All(view).OfType<ListView>().Single(l => l.Parent.Name == "storedFirmware");
                WaitUntil(() => list.Items.Count == 1);
                Assert.Equal("1.58", list.Items[0].SubItems[2].Text);
            });
        }

        [Fact]
        public void PowerGraphDialogUploadsTheEditedProfile()
        {
            // in service mode, as the view opens it there
            var result = ShowAndDo(new PowerGraphDialog(light) { ReadOnly = false }, dialog =>
            {
                var grid = Find<DataGridView>(dialog, "grid");
                // Row 11 of the grid maps to entry 11 of the profile the entrance stores.
                grid.Rows[11].Cells["Power"].Value = 42f;
                Find<Button>(dialog, "btnOK").PerformClick();
            });

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(42f, entrance.Setting<GetPowerProfileResponse>().ProfileDataPoints[11]);
        }

        [Fact]
        public void NeighborDevicesDialogSavesTheCheckedNeighbours()
        {
            // The hub is brought online first so it is listed as a neighbour; its entry is found
            // by its address text.
            OnlineDevice(Hub, true);

            var result = ShowAndDo(new NeighborDevicesDialog(light), dialog =>
            {
                var neighbours = All(dialog).OfType<CheckedListBox>().Single();
                neighbours.SetItemChecked(neighbours.Items.Cast<string>().ToList().FindIndex(n => n.Contains("00A10002")), true);
                All(dialog).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });

            Assert.Equal(DialogResult.OK, result);
            // The entrance must store exactly the hub, and no other device.
            Assert.Equal(new[] { Hub }, entrance.Setting<GetNeighborDevicesResponse>().NeighborDevices);
        }

        [Fact]
        public void SwitchGroupsDialogSavesTheCheckedGroups()
        {
            var result = ShowAndDo(new DeviceManualOverrideSwitchGroupsDialog(light), dialog =>
            {
                // Checking item 2 sets bit 2 of the switch group mask: 1 << 2 is 4.
                All(dialog).OfType<CheckedListBox>().Single().SetItemChecked(2, true);
                All(dialog).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(1ul << 2, entrance.SwitchGroups);
        }

        [Fact]
        public void BrightnessSensorDialogMakesTheLightTheMaster()
        {
            var result = ShowAndDo(new BrightnessSensorDialog(light, false), dialog =>
            {
                Find<ComboBox>(dialog, "cboEnvSensorMode").SelectedValue = BrightnessSensorControl.EnvBrightnessSensorConfig.Master;
                Find<Button>(dialog, "btnOk").PerformClick();
            });

            Assert.Equal(DialogResult.OK, result);
            // The flag is waited for rather than asserted at once, because the write reaches the
            // entrance after the dialog has closed.
            WaitUntil(() => entrance.Setting<GetSensorConfigResponse>().SensorConfig.HasFlag(DeviceSensorConfig.IsEnvBrightnessMaster));
        }

        [Fact]
        public void CellularDialogShowsTheServerOfTheLightAndSavesItsChanges()
        {
            var pathLight = OnlineDevice(Path, true);
            string shown = null;

            // as the view opens it: after the refresh of the cellular settings, here for a licence
            // of a resale owner (who sees the servers)
            Assert.True(pathLight.RefreshDeviceProperties(BridaLio.DeviceProperties.CellularConfig, true));
            var result = ShowAndDo(new CellularConfigDialog(pathLight, false, true), dialog =>
            {
                var url = Find<TextBox>(dialog, "tbServerUrl1");
                shown = url.Text;
                url.Text = "mqtt.example.org";
                Find<TopicLister>(dialog, "tlTopicsPublish").Topics = "sta2";
                Find<Button>(dialog, "btnOK").PerformClick();
            });

            Assert.Equal("broker.example.net", shown);
            Assert.Equal(DialogResult.OK, result);
            // The publish topics are replaced by "sta2", and the URL of server 0 changes.
            WaitUntil(() => path.PublishTopics.Select(t => t.Name).SequenceEqual(new[] { "sta2" }));
            Assert.Equal("mqtt.example.org", path.Servers.Single(s => s.Id == 0).Url);
        }

        [Fact]
        public void GalvitorPureDialogWritesNewSensitivitiesToTheSensor()
        {
            // Set before the light comes online, so the dialog starts from 20.
            pure.SensorRegisters[0x1C] = 20;
            var pureLight = OnlineDevice(Pure, true);
            decimal? shown = null;
            InView(pureLight, view => Answering(view, view.ShowGalvitorMotionDetectorConfigDialog, dialog =>
            {
                // Answering may pass other dialogs and the same dialog again; only the first
                // GalvitorPureDialog is filled in, and shown doubles as the guard.
                if (!(dialog is GalvitorPureDialog) || shown != null)
                    return;
                shown = Find<NumericUpDown>(dialog, "nudApproachSensitivity").Value;
                Find<NumericUpDown>(dialog, "nudApproachSensitivity").Value = 55;
                Find<NumericUpDown>(dialog, "nudLeaveSensitivity").Value = 45;
                Find<Button>(dialog, "btnOK").PerformClick();
            }));

            Assert.Equal(20, shown);
            // Approach and leave sensitivity land in registers 0x1C and 0x1D.
            Assert.Equal(new byte[] { 55, 45 }, pure.SensorRegisters.Skip(0x1C).Take(2));
        }

        [Fact]
        public void ExternalInputsDialogOfASwitchWritesTheModesOfItsInputs()
        {
            var switchLight = OnlineDevice(Switch, true);
            InView(switchLight, view =>
            {
                Answering(view, view.ShowExternalInputConfigDialog, dialog =>
                {
                    if (!(dialog is Gen2ExternalInputsDialog))
                        return;
                    Find<ComboBox>(dialog, "coboIn1Mode").SelectedValue = Gen2ExternalInputsDialog.ExternalInputInputModes.ManualSwitchControl;
                    Find<ComboBox>(dialog, "coboIn2Mode").SelectedValue = Gen2ExternalInputsDialog.ExternalInputInputModes.BrightnessReferenceValue;
                    Find<Button>(dialog, "btnOk").PerformClick();
                });
                // Input 2 reports mode 2 once the write has gone through, which is waited for
                // before the view closes.
                WaitUntil(() => switchLight.ExternalInputConfiguration.Items[1].InputMode == 2);
            });

            // The configuration is read straight from the switch, so the check covers what the
            // device holds, not the controller's cached object; input 3 keeps mode 0.
            var held = (GetConfigParamsResponse)controller.IOController.SendRequestPackage(new GetConfigParamsRequest { DataSelect = new[] { (ushort)SpecificConfigSubCommands.ExternalInput } }, Switch);
            Assert.Equal(new byte[] { 1, 2, 0 }, held.ExternalInputConfiguration.Items.Select(i => i.InputMode));
        }

        [Fact]
        public void AselightDialogWritesTheSensitivitiesToTheSensor()
        {
            ShowSensorDialog(Aselight, view => Find<Button>(view, "btnAselightConfig").PerformClick(), dialog =>
            {
                Number(dialog, "Sensitivity main sensor").Value = 70;
                Number(dialog, "Sensitivity right sensor").Value = 90;
            });

            // Main and right sensitivity land in registers 0x21 and 0x22.
            Assert.Equal(new byte[] { 70, 90 }, aselight.SensorRegisters.Skip(0x21).Take(2));
        }

        [Fact]
        public void RalabDialogWritesTheSensitivityAndSwitchOffTime()
        {
            ShowSensorDialog(Ralab, view => view.ShowRalabMotionDetectorConfigDialog(), dialog =>
            {
                Number(dialog, "Sensitivity [%]").Value = 0;
                Number(dialog, "Switch off time").Value = 42;
            });

            // the sensitivity is the bin, the high nibble of register 18: 0 % is bin 15
            Assert.Equal(15, ralab.SensorRegisters[18] >> 4);
            // The switch-off time is stored as is in register 21.
            Assert.Equal(42, ralab.SensorRegisters[21]);
        }

        /// <summary>
        /// Opens a sensor's dialog from the device view of the light, as the user does, and enters
        /// the input there before OK.
        /// </summary>
        void ShowSensorDialog(uint address, Action<DevicePropertiesControl> open, Action<Form> input)
        {
            // The light is brought online, the view opened with it, and every dialog raised by
            // open gets the input and then OK.
            InView(OnlineDevice(address, true), view => Answering(view, () => open(view), dialog =>
            {
                input(dialog);
                All(dialog).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            }));
        }

        /// <summary>
        /// The device view of the light in a window, for what the user does and sees there; the
        /// view's device jobs end before it goes.
        /// </summary>
        static void InView(slControlDevice device, Action<DevicePropertiesControl> use)
        {
            // Disposing the form and view without Settle would end them while the view's device
            // jobs may still run.
            using (var form = new Form())
            using (var view = new DevicePropertiesControl { Dock = DockStyle.Fill })
            {
                form.Controls.Add(view);
                form.Show();
                view.Device = device;
                use(view);
                Settle();
            }
        }

        [Fact]
        public void PhotinusDialogFromTheViewWritesTheHighestDimmingItOffers()
        {
            ShowSensorDialog(Photinus, view => view.ShowPhotinusPilgConfigDialog(), dialog =>
            {
                var dimming = Number(dialog, "Dimming [%]");
                // The box's own maximum is used, and the register shows that it is 20.
                dimming.Value = dimming.Maximum;
                Number(dialog, "Charging peak [V]").Value = 14.4m;
            });

            // the controller takes 1 to 20 %
            Assert.Equal(20, photinus.SensorRegisters[48 + 3]);
            // The charging peak is stored in tenths of a volt: 14.4 V becomes 144.
            Assert.Equal(144, BitConverter.ToUInt16(photinus.SensorRegisters, 48 + 4));
        }

        /// <summary>The number box in the row of the label of a configuration dialog.</summary>
        static NumericUpDown Number(Form dialog, string label)
        {
            // The label text must occur exactly once, and its parent must be a TableLayoutPanel,
            // or this throws.
            var row = All(dialog).OfType<Label>().Single(l => l.Text == label);
            var table = (TableLayoutPanel)row.Parent;
            // The number box sits in column 1 of the label's row.
            return (NumericUpDown)table.GetControlFromPosition(1, table.GetRow(row));
        }

        [Fact]
        public void ConfigurationSavedWithTheDefaultChoicesLoadsIntoAnotherLight()
        {
            // A fresh file name, so runs do not collide; it is deleted in finally even when a step
            // fails.
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".iLightConfig");
            var pureLight = OnlineDevice(Pure, true);
            try
            {
                using (var owner = new Form())
                {
                    owner.Show();
                    // The entrance's configuration is saved first, then loaded into the pure light
                    // from the same file, each dialog answered through FileDialogAnswer.
                    foreach (var (dialog, button) in new (Form, string)[] { (new SaveDeviceConfigurationDialog(light), "btnSave"), (new LoadDeviceConfigurationDialog(pureLight), "btnLoad") })
                    {
                        Answering(owner, () => Assert.Equal(DialogResult.OK, ShowAndDo(dialog, d =>
                        {
                            Find<Button>(d, button).PerformClick();
                            // If the button left the dialog open, it is closed so ShowAndDo
                            // returns and the test fails instead of hanging.
                            if (d.DialogResult == DialogResult.None)
                                d.Close();
                        })), FileDialogAnswer(file));
                    }
                }
            }
            finally
            {
                File.Delete(file);
            }

            // the name as the program knows the light (another test may have renamed it)
            Assert.Equal(light.Name, pure.Name);
            Assert.Equal(entrance.OperationMode, pure.OperationMode);
        }

        /// <summary>
        /// Answers the file dialog with the file's name, then Save or Open; a message box is closed.
        /// </summary>
        static Action<Form> FileDialogAnswer(string file) => box =>
        {
            // Message boxes are recognised as types nested in MessageBox and are acknowledged;
            // file dialogs are found by their form type's name, and any other form is left alone.
            if (box.GetType().DeclaringType == typeof(MessageBox))
                box.DialogResult = DialogResult.OK;
            else if (box.GetType().Name == "DialogForm")
            {
                var label = All(box).OfType<Label>().Single(l => l.Text == "File name:");
                // The file name box is the combo box level with the "File name:" label.
                All(box).OfType<ComboBox>().Single(c => c.Top == label.Top).Text = file;
                All(box).OfType<Button>().Single(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            }
        };

        [Fact]
        public void OperationModeFileLoadsIntoARemoteSwitchAtOnePercentOnEachChannel()
        {
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".iLightOpMode");
            // Base brightness 50 on the main and three extra channels; after the load each extra
            // channel of the remote must read 1.
            var mode = new LedOperationMode { BaseLedBrightness = 50, XtraChannels = new ExtraChannelAdditions { BaseLedBrightness = new byte[] { 50, 50, 50 } } };
            new LedOperationModeConfiguration(mode, ExtSwitchOperationMode.Default.Clone(), false).Save(file);
            var remoteLight = OnlineDevice(Remote, true);
            LoadAll(remoteLight, file);

            Assert.Equal(new byte[] { 1, 1, 1 }, remoteLight.LedOperationMode.XtraChannels.BaseLedBrightness);
        }

        [Fact]
        public void FileOfFourChannelsWithASmartWireChannelLoadsIntoASingleChannelLight()
        {
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".iLightConfig");
            // the third channel in a smart-wire mode, which the light does not support
            var mode = new LedOperationMode { Mode = OperationModes.Time, XtraChannels = new ExtraChannelAdditions { Mode = new[] { OperationModes.Off, OperationModes.JaldetiaSmartWire, OperationModes.Off } } };
            new iLightDeviceConfiguration { OperationMode = mode, ChannelCount = 4 }.Save(file);
            var pureLight = OnlineDevice(Pure, true);
            LoadAll(pureLight, file);

            // The four-channel file, with its third channel in a smart-wire mode, must leave the
            // single-channel light with no extra channels.
            Assert.Null(pureLight.LedOperationMode.XtraChannels);
        }

        /// <summary>
        /// Loads every part of the file into the light through the load dialog, and deletes the file.
        /// </summary>
        static void LoadAll(slControlDevice device, string file)
        {
            try
            {
                using (var owner = new Form())
                {
                    owner.Show();
                    Answering(owner, () => Assert.Equal(DialogResult.OK, ShowAndDo(new LoadDeviceConfigurationDialog(device), d =>
                    {
                        // Select all first, so every part of the file is loaded.
                        Find<Button>(d, "btnSelectAll").PerformClick();
                        Find<Button>(d, "btnLoad").PerformClick();
                        if (d.DialogResult == DialogResult.None)
                            d.Close();
                    })), FileDialogAnswer(file));
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void OlderDeviceViewShowsFirmwareAndLedBrightness()
        {
            using (var form = new Form())
            using (var view = new SLedDeviceControl(light) { Dock = DockStyle.Fill })
            {
                form.Controls.Add(view);
                form.Show();

                WaitUntil(() => Find<Label>(view, "lblSoftwareVersion").Text == "0.150");
                // The older view takes the light in its constructor and shows the entrance's
                // firmware and its brightness of 80 as a percentage.
                Assert.Equal("80 %", Find<Label>(view, "lblBrightnessPercentage").Text);
            }
        }
    }
}
