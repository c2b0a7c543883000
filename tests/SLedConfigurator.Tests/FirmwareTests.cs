using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using BridaLio;
using BridaLio.FirmwareUpdate;
using BridaLio.Utils;
using DeviceStandIn;
using SLedConfigurator.FirmwareManagement;
using SLedConfigurator.FirmwareUpdate;
using SLedConfigurator.FirmwareUpdate.AutoUpdater;
using SLedConfigurator.Properties;
using SLedConfigurator.TaskProgress;
using Xunit;
using static SLedConfigurator.Tests.UI;

namespace SLedConfigurator.Tests
{
    /// <summary>
    /// The saved firmware of these tests lives under a folder of their own: the program keeps it
    /// below the user's data folder (XDG_DATA_HOME under Mono), which is pointed there before the
    /// program first looks. Files are written before the download controller reads the folder.
    /// </summary>
    public class FirmwareFixture : IDisposable
    {
        /// <summary>
        /// Keeps the caller's value so Dispose can put it back; when it was unset this is null, and
        /// setting null in Dispose removes the variable again.
        /// </summary>
        readonly string dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

        public FirmwareFixture()
        {
            // The "N" format gives 32 hex digits without hyphens, so each fixture gets its own
            // folder.
            Root = Path.Combine(Path.GetTempPath(), "sled-fw-" + Guid.NewGuid().ToString("N"));
            // Must come before FirmwareDirectory is read on the next line, or the saved firmware
            // would be looked up below the real data folder.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Root);
            Directory = FirmwareVersionHelper.FirmwareDirectory;
            // The two generation 1 files give the auto updater a choice: a light on 0.125 must end
            // on 0.128, not 0.126.
            FirmwareTests.WriteFirmware(Directory, "Gen1_EU_0.126.iLightFW", false, 126);
            FirmwareTests.WriteFirmware(Directory, "Gen1_EU_0.128.iLightFW", false, 128);
            FirmwareTests.WriteFirmware(Directory, "Gen2_ID1_1.50.iLightFW", true, 50);
            FirmwareTests.WriteFirmware(Directory, "Gen2_ID2_1.50.iLightFW", true, 50);
            FirmwareTests.WriteFirmware(Directory, "USBStick_EU_0.139.iLightFW", false, 139);
            // should the download controller have read another folder already, it reads again
            foreach (var field in new[] { "m_allInstalledFirmware", "m_latestInstalledFirmware" })
                typeof(FirmwareDownloadController).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(FirmwareDownloadController.Instance, null);
        }

        /// <summary>The saved firmware of the program.</summary>
        public string Directory { get; private set; }

        /// <summary>Everything of these tests is below this folder.</summary>
        public string Root { get; private set; }

        /// <summary>
        /// Runs once after every test of the collection, since xUnit disposes a collection fixture
        /// at the end.
        /// </summary>
        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
            // Recursive, so the server folder and the wizard files written below Root go with it.
            System.IO.Directory.Delete(Root, true);
        }
    }

    /// <summary>
    /// SLedApplicationController is a singleton: each test connects it to its own device
    /// stand-in and disconnects at the end.
    /// </summary>
    [CollectionDefinition("Firmware")]
    public class FirmwareCollection : ICollectionFixture<FirmwareFixture> { }

    /// <summary>
    /// xUnit runs the tests of one collection one after another, so they never share the singleton
    /// controller at the same moment.
    /// </summary>
    [Collection("Firmware")]
    public class FirmwareTests : IDisposable
    {
        readonly SLedApplicationController controller = Singleton<SLedApplicationController>.Instance;
        readonly FirmwareFixture fixture;
        StandInServer standIn;

        public FirmwareTests(FirmwareFixture fixture)
        {
            this.fixture = fixture;
        }

        public void Dispose()
        {
            if (standIn != null)
            {
                controller.Disconnect();
                standIn.Dispose();
            }
        }

        /// <summary>
        /// A firmware file of the program's format holding a small image for iLight MSX lights
        /// (generation 1) or generation 2 lights, of version 0.minor or 1.minor.
        /// </summary>
        internal static string WriteFirmware(string directory, string name, bool gen2, int minor)
        {
            // Bytes not set below stay zero.
            var image = new byte[5000];
            // The minor number goes to offset 657 for generation 2 and to 0x1301 for generation 1;
            // the other bytes are fixed values that do not depend on the arguments.
            if (gen2)
            {
                image[656] = 1;
                image[657] = (byte)minor;
                BitConverter.GetBytes((ushort)0x100).CopyTo(image, 658);
                BitConverter.GetBytes((ushort)0x2FF).CopyTo(image, 660);
            }
            else
            {
                image[0] = image[256] = 0x32;
                for (int i = 1; i < 16; i++)
                    image[i] = image[256 + i] = 0xFF;
                image[4896] = 0x5B;
                image[4897] = 0x24;
                image[0x1301] = (byte)minor;
                // The device type is written twice, at 0x1302 and 0x1304, so a generation 1 file
                // only fits iLight_MSX lights.
                BitConverter.GetBytes((ushort)HWDeviceTypes.iLight_MSX).CopyTo(image, 0x1302);
                BitConverter.GetBytes((ushort)HWDeviceTypes.iLight_MSX).CopyTo(image, 0x1304);
            }
            var firmware = new slControlDeviceFirmware();
            // The raw image becomes a firmware object, which Save then writes in the program's
            // file format under the given name.
            firmware.CreateFromRawImage(new MemoryStream(image));
            string path = Path.Combine(directory, name);
            firmware.Save(path);
            return path;
        }

        /// <summary>
        /// A page counts as shown only when it is both attached to a parent and visible.
        /// </summary>
        static bool Active(Wizard.UI.WizardSheet wizard, int page)
        {
            return wizard.Pages[page].Parent != null && wizard.Pages[page].Visible;
        }

        StandInDevice Light(string address, string firmware)
        {
            return new StandInDevice { Address = address, HWType = HWDeviceTypes.iLight_MSX, Firmware = firmware, Name = "Light " + address };
        }

        void StartStandIn(params StandInDevice[] lights)
        {
            int port = FreePort();
            standIn = StandIn(port, lights);
            controller.ConnectNetwork("127.0.0.1", port, true);
        }

        [Fact]
        public void WizardUploadsTheFirmwareFileAndTheDeviceRunsTheNewVersion()
        {
            // a generation 2 light with the cellular modem
            var light = new StandInDevice { Address = "00A20001", HWType = HWDeviceTypes.SLC_Hub203C, Firmware = "1.45", Name = "Hub" };
            StartStandIn(light);
            var device = OnlineDevice(light.AddressValue);
            // Written below Root rather than the saved firmware folder, so the auto updater test
            // does not see a 1.61 file.
            string file = WriteFirmware(fixture.Root, "wizard-test.iLightFW", true, 61);

            using (var wizard = new FirmwareUpdateDialog(device))
            {
                // a file that fits the device: the wizard starts at the summary
                wizard.SetFirmwareFileName(file);
                wizard.Show();
                // Page 1 is the summary; a file that does not fit sends the wizard to page 4
                // instead (see the test below).
                WaitUntil(() => Active(wizard, 1));
                wizard.PressButton(Wizard.UI.WizardButtons.Next);
                WaitUntil(() => Active(wizard, 3));
                wizard.PressButton(Wizard.UI.WizardButtons.Finish);
                Assert.Equal(DialogResult.OK, wizard.DialogResult);
            }

            Assert.Equal("1.61", light.Firmware);
            Assert.Equal(new Version(1, 61), device.FirmwareVersion);
        }

        [Fact]
        public void SecondGenerationGalvitorImageIsComparedWithTheVersionOfTheRunningSensor()
        {
            // a Galvitor One that runs its application, firmware 1.0
            var light = new StandInDevice { Address = "00A50001", HWType = HWDeviceTypes.iLight_MSX, Firmware = "0.175", Name = "Radar", Sensor = ExternalDeviceType.GalvitorOne };
            StartStandIn(light);
            // Loaded as the program loads a device, so the sensor type and its version are known
            // before the comparison.
            var device = OnlineDevice(light.AddressValue, true);
            // Version 2.0 against the sensor's 1.0: newer is true and older is false.
            var image = new BridaLio.Sensors.Galvitor2Firmware { VersionString = "2.0" };
            try
            {
                Assert.True(image.IsNewerFirmware(device));
                Assert.False(image.IsOlderFirmware(device));
            }
            finally
            {
                // the auto updater of another test would take it for a light of its own
                controller.KnownDevices.Remove(device);
            }
        }

        [Fact]
        public void WizardGoesToTheErrorPageForAFileOfAnotherDeviceType()
        {
            // A generation 1 light on 0.111 is given a generation 2 file of 1.60.
            var light = Light("00A10001", "0.111");
            StartStandIn(light);
            var device = OnlineDevice(light.AddressValue);
            string file = WriteFirmware(fixture.Root, "gen2-test.iLightFW", true, 60);

            using (var wizard = new FirmwareUpdateDialog(device))
            {
                wizard.SetFirmwareFileName(file);
                wizard.Show();
                // the file page shows the file; Next checks it against the device
                WaitUntil(() => Active(wizard, 0));
                wizard.PressButton(Wizard.UI.WizardButtons.Next);
                WaitUntil(() => Active(wizard, 4));
                // The error page must show the incompatible-type text itself, not just any error.
                Assert.Contains(wizard.Pages[4].Controls.OfType<Label>(), l => l.Text == FirmwareUpdateResources.IncompatibleDeviceType);
                wizard.Close();
            }
            // Unchanged, so nothing was sent to the light.
            Assert.Equal("0.111", light.Firmware);
        }

        [Fact]
        public void AutoUpdaterUpdatesEachDeviceToTheNewestFirmwareOfItsType()
        {
            // 0.125 is older than both saved generation 1 files, and the hub's 1.45 is older than
            // the saved 1.50.
            var gen1 = Light("00A20003", "0.125");
            var gen2 = new StandInDevice { Address = "00A20002", HWType = HWDeviceTypes.SLC_Hub203C, Firmware = "1.45", Name = "Hub" };
            StartStandIn(gen1, gen2);
            // the updater waits until the program has loaded what it loads of each device
            foreach (var light in new[] { gen1, gen2 })
                OnlineDevice(light.AddressValue).RefreshDevicePropertiesAsync(slControlDevice.AutoLoadDeviceProperties, false);
            // the updater gives a task to each light online whose type is known when it opens
            WaitUntil(() => new[] { gen1, gen2 }.All(l => controller.KnownDevices[l.AddressValue].HWDeviceClass != HWDeviceClasses.Unknown));

            using (var dialog = new FWAutoUpdaterDialog(false))
            {
                dialog.Show();
                // "update all to the latest" is checked from the start
                ((Button)dialog.Controls["btnStart"]).PerformClick();
                // The list is taken once, right after the click, so both tasks must exist by then;
                // the wait only follows their states and prints each task's state text when it
                // fails.
                var tasks = ((TaskProgressList)dialog.Controls["taskProgressList"]).TaskManager.Tasks.Cast<DeviceUpdateTask>().ToList();
                WaitUntil(() => tasks.Count == 2 && tasks.All(t => t.State == Task.TaskStates.Successful), () => string.Join(" / ", tasks.Select(t => t.GetStateText())));
                dialog.Close();
            }

            // 0.128, not the older 0.126 of the same type
            Assert.Equal("0.128", gen1.Firmware);
            // Both generation 2 files in the fixture are 1.50, so 1.50 is expected either way.
            Assert.Equal("1.50", gen2.Firmware);
        }

        [Fact]
        public void DownloadFetchesNewerFirmwareOfTheRegionIntoTheSavedFirmware()
        {
            // Below Root, so the fixture's Dispose deletes it.
            string serverFolder = Path.Combine(fixture.Root, "server");
            Directory.CreateDirectory(serverFolder);
            // Of the server's files, only this one should be fetched: 0.138 is older than the
            // saved 0.139, AS is another region, 1.49 is older than the saved 1.50, and the text
            // file is not firmware.
            WriteFirmware(serverFolder, "USBStick_EU_0.141.iLightFW", false, 141);
            WriteFirmware(serverFolder, "USBStick_EU_0.138.iLightFW", false, 138);
            WriteFirmware(serverFolder, "USBStick_AS_0.150.iLightFW", false, 150);
            WriteFirmware(serverFolder, "Gen2_ID1_1.49.iLightFW", true, 49);
            File.WriteAllText(Path.Combine(serverFolder, "readme.txt"), "not firmware");

            using (var server = new FirmwareServer.FirmwareServer(FreePort(), serverFolder))
            {
                server.Start();
                // Both settings must be set before Start for the controller to use this server and
                // download.
                Settings.Default.FirmwareFtpUrl = server.Url;
                Settings.Default.AutoDownloadFirmware = true;
                var results = new System.Collections.Generic.List<FirmwareDownloadController.FirmwareDownloadResultType>();
                // Collects each check's result in order; the assertion below relies on Start
                // having raised the event before it returns.
                FirmwareDownloadController.FirmwareDownloadEndedDelegate ended = (s, r) => results.Add(r.Type);
                FirmwareDownloadController.Instance.FirmwareCheckEnded += ended;
                try
                {
                    FirmwareDownloadController.Instance.Start();
                    // A second check right after the first finds 0.141 already saved, so it
                    // reports UpToDate instead of Downloaded.
                    FirmwareDownloadController.Instance.Start();
                }
                finally
                {
                    // Removed so checks by later tests do not add to this list.
                    FirmwareDownloadController.Instance.FirmwareCheckEnded -= ended;
                    Settings.Default.AutoDownloadFirmware = false;
                }

                Assert.Equal(new[] { FirmwareDownloadController.FirmwareDownloadResultType.Downloaded, FirmwareDownloadController.FirmwareDownloadResultType.UpToDate }, results.ToArray());
            }

            Assert.True(File.Exists(Path.Combine(fixture.Directory, "USBStick_EU_0.141.iLightFW")));
            Assert.False(File.Exists(Path.Combine(fixture.Directory, "USBStick_AS_0.150.iLightFW")));
            Assert.False(File.Exists(Path.Combine(fixture.Directory, "Gen2_ID1_1.49.iLightFW")));
            // The controller's latest USB stick firmware now reflects the new file, not only the
            // folder.
            Assert.Equal(new Version(0, 141), FirmwareDownloadController.Instance.GetFirmware(HWDeviceClasses.USB_Stick).Version);
            Assert.Equal(new Version(0, 141), slControlDeviceFirmware.LoadFromFile(Path.Combine(fixture.Directory, "USBStick_EU_0.141.iLightFW")).Version);
        }

        [Fact]
        public void TaskProgressDialogRunsTheJobOfEachItemAndFailsThoseThatThrow()
        {
            using (var dialog = new TaskProgressDialog())
            {
                // Item "a" returns normally, "b" throws and "c" marks itself failed, which covers
                // the three outcomes.
                dialog.ExecuteTask += (s, task) =>
                {
                    if ((string)task.Item == "b")
                        throw new Exception("no answer");
                    if ((string)task.Item == "c")
                        task.SetStateFailed("not supported");
                };
                var tasks = new[] { "a", "b", "c" }.Select(item => dialog.AddNewTask(item)).ToList();
                dialog.Show();
                // Waits until no task is pending or in progress; failed tasks count as finished.
                WaitUntil(() => tasks.All(t => t.State != Task.TaskStates.Pending && t.State != Task.TaskStates.InProgress));

                Assert.Equal(new[] { Task.TaskStates.Successful, Task.TaskStates.Failed, Task.TaskStates.Failed }, tasks.Select(t => t.State).ToArray());
                // A thrown exception's message becomes the task's message.
                Assert.Equal("no answer", tasks[1].Message);
                // Overall progress reaches 100 even though two of the three tasks failed.
                Assert.Equal(100, dialog.TaskManager.OverallProgress);
            }
        }
    }
}
