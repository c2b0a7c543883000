using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BridaLio;
using BridaLio.Utils;
using DeviceStandIn;
using SLedConfigurator.Export;
using SLedConfigurator.Properties;
using SLedConfigurator.WirelessChannelMigration;
using SLedConfigurator.WirelessPasswordMigration;
using Xunit;
using static SLedConfigurator.Tests.UI;

namespace SLedConfigurator.Tests
{
    /// <summary>
    /// Screens the settings and the group view open, created as they create them.
    /// </summary>
    [Collection("SLedApplicationController")]
    public class ToolTests
    {
        /// <summary>
        /// One controller for the whole process, so connections, known devices and groups persist
        /// between tests unless reset.
        /// </summary>
        readonly SLedApplicationController controller = Singleton<SLedApplicationController>.Instance;

        [Fact]
        public void PasswordMigrationGivesTheOnlineLightsAndTheStickTheNewPassword()
        {
            int port = FreePort();
            var light = new StandInDevice { Address = "00A10001", HWType = HWDeviceTypes.iLight_MSX, Firmware = "0.111" };
            using (StandIn(port, light))
            using (var wizard = new MigrateWirelessPasswordWizard())
            {
                try
                {
                    controller.ConnectNetwork("127.0.0.1", port, true);
                    // Marked online before the wizard opens, because the password is expected to
                    // reach online lights.
                    OnlineDevice(light.AddressValue);
                    wizard.Show();
                    // Every text box gets the same value, so the test does not depend on how many
                    // password boxes the wizard has.
                    foreach (TextBox box in All(wizard).OfType<TextBox>())
                        box.Text = "4711";

                    // Pressing Finish runs the migration; a success caption among the collected
                    // captions shows it completed.
                    var captions = Answering(wizard, () => wizard.PressButton(Wizard.UI.WizardButtons.Finish));

                    Assert.Contains(Resources.MsgBox_Caption_SystemPasswordChangeSuccess, captions);
                    Assert.Equal(4711, light.WirelessPassword);
                    Assert.Equal(4711, controller.WirelessPassword);
                    Assert.Equal(4711, SystemPasswordHelper.CurrentPassword);
                }
                finally
                {
                    controller.Disconnect();
                    // Settings.Default.Save writes to disk, so clearing the password keeps it from
                    // leaking into later tests or runs.
                    Settings.Default.SystemPassword = null;
                    Settings.Default.Save();
                }
            }
        }

        [Fact]
        public void ChannelMigrationToAChannelThatALightLacksSwitchesNoLightNorTheStickNorTheSetting()
        {
            int port = FreePort();
            // channel 5: the first light's firmware has 4 channels, the second's 8
            var lacking = new StandInDevice { Address = "00A10001", HWType = HWDeviceTypes.iLight_MSX, Firmware = "0.111" };
            var able = new StandInDevice { Address = "00A10002", HWType = HWDeviceTypes.iLight_MSX, Firmware = "0.134" };
            using (StandIn(port, lacking, able))
            {
                try
                {
                    controller.ConnectNetwork("127.0.0.1", port, true);
                    // The returned devices are kept so their channels can be read back after the
                    // wizard closes.
                    var lights = new[] { OnlineDevice(lacking.AddressValue, true), OnlineDevice(able.AddressValue, true) };
                    using (var wizard = new MigrateWirelessChannelWizard())
                    {
                        wizard.Show();
                        // Index 5 asks for channel 5, beyond the first light's four channels but
                        // within the second's eight.
                        All(wizard).OfType<ComboBox>().Single().SelectedIndex = 5;

                        var captions = Answering(wizard, () => wizard.PressButton(Wizard.UI.WizardButtons.Finish));

                        // The only box shown carries the wizard's own caption and no success
                        // caption, so the migration is refused as a whole.
                        Assert.Equal(new[] { wizard.Text }, captions);
                    }
                    // the channels of the lights and the stick, read back from the stand-in
                    foreach (var device in lights.Append(controller.USBDongle))
                    {
                        // Every device, the capable light and the stick included, must still
                        // report Channel0: nothing is switched partially.
                        Assert.True(device.GetWirelessChannel(out WirelessChannels channel));
                        Assert.Equal(WirelessChannels.Channel0, channel);
                    }
                    // The saved channel setting also stays at 0.
                    Assert.Equal(0, Settings.Default.WirelessChannel);
                }
                finally
                {
                    controller.Disconnect();
                }
            }
        }

        [Fact]
        public void GroupExportWritesTheGroupsAndTheirDevicesToTheChosenFile()
        {
            // Builds a two-level tree: Street holds one device and a Car park subgroup that holds
            // the other.
            controller.KnownDevicesManager.AddDeviceByAddress(0x00B20001);
            controller.KnownDevicesManager.AddDeviceByAddress(0x00B20002);
            var street = controller.KnowDevicesTree.AddSubGroup("Street");
            street.AddDevice(controller.KnownDevices.GetItem(0x00B20001));
            street.AddSubGroup("Car park").AddDevice(controller.KnownDevices.GetItem(0x00B20002));
            // A GUID name means no file of that name exists yet.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            try
            {
                using (var dialog = new ExportGroupDataDialog(street))
                {
                    dialog.Show();
                    // Unchecked so the finished export does not open the file afterwards.
                    Find<CheckBox>(dialog, "ckbOpenApplicationAfterExport").Checked = false;
                    // Export opens a save dialog; the third argument fills its empty file-name box
                    // and presses Save.
                    Answering(dialog, () => Find<Button>(dialog, "btnExport").PerformClick(), saveAs =>
                    {
                        // the file name box is the empty one
                        All(saveAs).OfType<ComboBox>().Single(c => c.Text == "").Text = file;
                        // Located by its button text "Save", so this depends on the dialog's
                        // English caption.
                        All(saveAs).OfType<Button>().Single(b => b.Text == "Save").PerformClick();
                    });
                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                }

                // name, type and address of each row: the columns chosen (of the hidden ones, the group flag and the device type come before them)
                Assert.Equal(new[] { "Name;Type;Address", "Street;Group;", ";Device;00B20001", "Car park;Group;", ";Device;00B20002" },
                    File.ReadAllLines(file).Select(line => string.Join(";", line.Split(';').Take(3))));
            }
            finally
            {
                // Clearing the tree's nodes gives the next test an empty tree; the known devices
                // stay registered.
                controller.KnowDevicesTree.Nodes.Clear();
                File.Delete(file);
            }
        }

        [Fact]
        public void GroupExportListsTheDevicesAgainWhenTheyAreCheckedAgain()
        {
            controller.KnownDevicesManager.AddDeviceByAddress(0x00B20003);
            var street = controller.KnowDevicesTree.AddSubGroup("Street");
            street.AddDevice(controller.KnownDevices.GetItem(0x00B20003));
            try
            {
                using (var dialog = new ExportGroupDataDialog(street))
                {
                    dialog.Show();
                    // The test turns devices off, changes the indent to a tab, then turns devices
                    // on again. The preview must list the device row again after that round trip.
                    var devices = Find<CheckBox>(dialog, "ckbExportDevices");
                    devices.Checked = false;
                    Find<ComboBox>(dialog, "cboSubGroupIndent").Text = "<TAB>";
                    devices.Checked = true;

                    // the group's row and its device's row
                    Assert.Equal(2, Find<DataGridView>(dialog, "tableViewPreview").Rows.Count);
                }
            }
            finally
            {
                controller.KnowDevicesTree.Nodes.Clear();
            }
        }
    }
}
