using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BridaLio;
using BridaLio.DeviceConfiguration;
using BridaLio.DeviceList;
using BridaLio.TeltaDor.Commands;
using BridaLio.Utils;
using DeviceStandIn;
using evraZo.WinForms.LedOperationMode;
using evraZo.WinForms.LightSwitch;
using evraZo.WinForms.Progress;
using SLedConfigurator.GroupProperties;
using SLedConfigurator.LoadSaveConfiguration;
using SLedConfigurator.TaskProgress;
using Xunit;
using static SLedConfigurator.Tests.UI;

namespace SLedConfigurator.Tests
{
    /// <summary>
    /// The jobs on several lights of the device stand-in: the group view's operation mode and
    /// configuration load on the lights of a group, and the manual override switch window (/s).
    /// </summary>
    [Collection("SLedApplicationController")]
    public class GroupTests : IDisposable
    {
        readonly SLedApplicationController controller = Singleton<SLedApplicationController>.Instance;
        // two lights in manual override switch group 1, one in group 2
        readonly StandInDevice entrance = new StandInDevice { Address = "00A40001", HWType = HWDeviceTypes.iLight_MSX, Firmware = "0.150", Name = "Entrance", Brightness = 10, SwitchGroups = 1 };
        readonly StandInDevice carPark = new StandInDevice { Address = "00A40002", HWType = HWDeviceTypes.SLC_Core, Firmware = "0.150", Name = "Car park", Brightness = 10, SwitchGroups = 1 };
        readonly StandInDevice path = new StandInDevice { Address = "00A40003", HWType = HWDeviceTypes.iLight_MSX, Firmware = "0.150", Name = "Path", Brightness = 10, SwitchGroups = 2 };
        readonly StandInServer standIn;

        public GroupTests()
        {
            int port = FreePort();
            standIn = StandIn(port, entrance, carPark, path);
            controller.ConnectNetwork("127.0.0.1", port, true);
        }

        public void Dispose()
        {
            Settle();
            controller.Disconnect();
            controller.KnowDevicesTree.Nodes.Clear();
            standIn.Dispose();
        }

        /// <summary>A group of the first two lights, loaded as the program loads each light.</summary>
        slControlGroupTreeNode Street()
        {
            var street = controller.KnowDevicesTree.AddSubGroup("Street");
            foreach (var light in new[] { entrance, carPark })
            {
                OnlineDevice(light.AddressValue, true);
                street.AddDevice(controller.KnownDevices.GetItem(light.AddressValue));
            }
            return street;
        }

        /// <summary>
        /// Clicks a button of the group view and answers its dialogs: the given input, the task
        /// list closed once its tasks have run, any other box (an info box) with OK.
        /// </summary>
        void RunGroupCommand(string button, Func<Form, bool> input)
        {
            using (var form = new Form())
            using (var view = new GroupPropertiesControl { Dock = DockStyle.Fill })
            {
                form.Controls.Add(view);
                form.Show();
                view.Group = Street();
                Answering(form, () => Find<Button>(view, button).PerformClick(), dialog =>
                {
                    if (!input(dialog) && !AnswerTaskList(dialog))
                        dialog.DialogResult = DialogResult.OK;
                });
                // the window lets go of the group before the view goes
                view.Group = null;
            }
        }

        /// <summary>
        /// Whether the dialog is the task list, which is closed once its tasks have run (closed
        /// before, it stops them).
        /// </summary>
        static bool AnswerTaskList(Form dialog)
        {
            if (!(dialog is TaskProgressDialog tasks))
                return false;
            if (tasks.TaskManager.OverallProgress == 100)
                Find<Button>(tasks, "btnClose").PerformClick();
            return true;
        }

        [Fact]
        public void GroupOperationModeReachesEachLightOfTheGroup()
        {
            RunGroupCommand("btnOperationMode", dialog =>
            {
                if (!(dialog is LedOperationModeDialog))
                    return false;
                Find<MediaSlider.MediaSlider>(dialog, "tbMotionHoldTime").Value = 120;
                Find<Button>(dialog, "btnOK").PerformClick();
                return true;
            });

            // sent after the external switch mode, which each light takes first
            Assert.Equal(new ushort[] { 120, 120 }, new[] { entrance, carPark }.Select(l => l.Setting<GetLedOpModeMotionTimeResponse>().HoldTime));
        }

        [Fact]
        public void GroupViewShowsTheEnergyTotalOfTheGroupAfterItsReset()
        {
            // 5 kWh on the one light of the two that measures its energy
            entrance.EnergyUsage = 5000;
            using (var form = new Form())
            using (var view = new GroupPropertiesControl { Dock = DockStyle.Fill })
            {
                form.Controls.Add(view);
                form.Show();
                view.Group = Street();
                var total = Find<Label>(view, "lblCumulatedUsedEnergy");
                WaitUntil(() => total.Text == "5.000 kWh", () => total.Text);

                Answering(form, () => Find<Button>(view, "btnResetEnergyUsageCounter").PerformClick(), dialog =>
                {
                    if (!AnswerTaskList(dialog))
                        dialog.DialogResult = DialogResult.Yes;
                });

                WaitUntil(() => total.Text == "0.000 kWh", () => total.Text);
                view.Group = null;
            }
        }

        [Fact]
        public void LoadConfigurationWritesTheOperationModeOfTheFileToEachLight()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".iLightOpMode");
            new LedOperationModeConfiguration(new BridaLio.OperationMode.LedOperationMode { MotionDetectionEnabled = true, MotionHoldTime = 150 }, ExtSwitchOperationMode.Default.Clone(), false).Save(file);
            try
            {
                RunGroupCommand("btnUploadSettings", dialog =>
                {
                    if (dialog.GetType().Name == "DialogForm")
                    {
                        // the file dialog: the file's name, then Open
                        var label = All(dialog).OfType<Label>().Single(l => l.Text == "File name:");
                        All(dialog).OfType<ComboBox>().Single(c => c.Top == label.Top).Text = file;
                        All(dialog).OfType<Button>().Single(b => b.Text == "Open").PerformClick();
                    }
                    // the dialog shows while it asks for its file (Mono), then with the file's content
                    else if (dialog is LoadDeviceConfigurationDialog && Find<TextBox>(dialog, "txbFileName").Text == file)
                    {
                        Find<Button>(dialog, "btnSelectAll").PerformClick();
                        Find<Button>(dialog, "btnLoad").PerformClick();
                    }
                    return dialog.GetType().Name == "DialogForm" || dialog is LoadDeviceConfigurationDialog;
                });
            }
            finally
            {
                File.Delete(file);
            }

            Assert.Equal(new ushort[] { 150, 150 }, new[] { entrance, carPark }.Select(l => l.Setting<GetLedOpModeMotionTimeResponse>().HoldTime));
        }

        [Fact]
        public void SwitchWindowButtonSwitchesTheLightsOfItsGroup()
        {
            // as the program creates it for /s
            using (var window = new LightSwitchDialog { MultiChannelSupport = true })
            {
                window.Show();
                All(window).OfType<ComboBox>().Single().SelectedIndex = 1;
                All(window).OfType<NumericUpDown>().First().Value = 60;
                All(window).OfType<Button>().Single(b => b.Text == "+").PerformClick();
                All(window).OfType<Button>().Single(b => b.Text.Contains(": 60/")).PerformClick();

                WaitUntil(() => entrance.Brightnesses[0] == 60 && carPark.Brightnesses[0] == 60);
            }
            Assert.Equal(APLightSwitchOnlyModes.BrightnessAbsolute, entrance.SwitchMode);
            Assert.Equal(10, path.Brightnesses[0]);
            Assert.Equal(APLightSwitchOnlyModes.Off, path.SwitchMode);
        }
    }
}
