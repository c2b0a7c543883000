using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BridaLio;
using BridaLio.DeviceConfiguration;
using BridaLio.Utils;
using DeviceStandIn;
using evraZo.WinForms.BrightnessSensor;
using evraZo.WinForms.LedOperationMode;
using evraZo.WinForms.LedOperationMode.MultiChannelView;
using Xunit;

namespace evraZo.WinForms.Tests
{
    public class LedOperationModeDialogTests
    {
        /// <summary>
        /// The device stand-in on 127.0.0.1 and a free port: the USB stick and the light.
        /// </summary>
        static StandInServer StandIn(StandInDevice light, out int port)
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The USB stick is always listed first, next to the light the test passes in.
            var standIn = new StandInServer(port, new[]
            {
                new StandInDevice { Address = "F0000001", RfAddress = "00C0FFEE", HWType = HWDeviceTypes.USB_Stick, Firmware = "0.139", Name = "USB-Stick" },
                light,
            });
            standIn.Start();
            return standIn;
        }

        [Fact]
        public void LoadsTheModeOfALightAndSavesAChangedValueBack()
        {
            var controller = Singleton<SLedApplicationController>.Instance;
            using (var standIn = StandIn(new StandInDevice { Address = "00A10001", HWType = HWDeviceTypes.iLight_MSX, Firmware = "0.111", Name = "Entrance" }, out int port))
            {
                controller.ConnectNetwork("127.0.0.1", port, true);
                try
                {
                    var light = controller.KnownDevicesManager.AddDeviceByAddress(0x00A10001);
                    Assert.True(light.CheckOnlineStatus());
                    light.RefreshDeviceProperties(slControlDevice.AutoLoadDeviceProperties, true);
                    // The test sets a mode with hold time 90 and refreshes that property, after
                    // which the dialog is expected to show 90.
                    light.LedOperationMode = new BridaLio.OperationMode.LedOperationMode { MotionDetectionEnabled = true, MotionHoldTime = 90 };
                    light.RefreshDeviceProperties(DeviceProperties.LedOperationMode, true);

                    using (var dialog = new LedOperationModeDialog(light) { ShowNotSavedWarning = false })
                    {
                        dialog.Show();
                        var holdTime = (MediaSlider.MediaSlider)dialog.Controls.Find("tbMotionHoldTime", true).Single();
                        Assert.Equal(90, holdTime.Value);

                        // The changed slider value must reach the light through OK, and the
                        // refresh below reads back 120.
                        holdTime.Value = 120;
                        ((Button)dialog.Controls.Find("btnOK", true).Single()).PerformClick();
                        Assert.Equal(DialogResult.OK, dialog.DialogResult);
                    }

                    light.RefreshDeviceProperties(DeviceProperties.LedOperationMode, true);
                    Assert.Equal(120, light.LedOperationMode.MotionHoldTime);
                }
                finally
                {
                    controller.Disconnect();
                }
            }
        }

        [Fact]
        public void BrightnessSensorDialogStaysOpenWhenTheLightTakesNoChange()
        {
            var controller = Singleton<SLedApplicationController>.Instance;
            // The server is not in a using block because it is disposed in the middle of the test
            // to make the light stop answering. It is disposed again in finally, which also covers
            // a failure before that point.
            var standIn = StandIn(new StandInDevice { Address = "00A10002", HWType = HWDeviceTypes.iLight_MSX, Firmware = "0.150", Name = "Corridor" }, out int port);
            controller.ConnectNetwork("127.0.0.1", port, true);
            try
            {
                var light = controller.KnownDevicesManager.AddDeviceByAddress(0x00A10002);
                Assert.True(light.CheckOnlineStatus());
                light.RefreshDeviceProperties(slControlDevice.AutoLoadDeviceProperties, true);

                using (var dialog = new BrightnessSensorDialog(light, false))
                {
                    dialog.Show();
                    ((ComboBox)dialog.Controls.Find("cboEnvSensorMode", true).Single()).SelectedValue = BrightnessSensorControl.EnvBrightnessSensorConfig.Master;
                    // the light no longer answers
                    standIn.Dispose();
                    // the error's message box is closed as the user closes it
                    using (var done = new System.Threading.ManualResetEventSlim())
                    {
                        // PerformClick on OK blocks while the error's message box is modal. Until
                        // done is set, this thread posts a call to the dialog's UI thread every 50
                        // ms, and that call sets OK on every open form whose type is nested in
                        // MessageBox. The modal loop runs the posted call and the box closes.
                        var closer = new System.Threading.Thread(() =>
                        {
                            while (!done.Wait(50))
                                dialog.BeginInvoke(new Action(() =>
                                {
                                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().DeclaringType == typeof(MessageBox)).ToArray())
                                        box.DialogResult = DialogResult.OK;
                                }));
                        });
                        closer.Start();
                        ((Button)dialog.Controls.Find("btnOk", true).Single()).PerformClick();
                        // Once the click has returned, done stops the loop, and Join waits for the
                        // thread before the dialog is disposed.
                        done.Set();
                        closer.Join();
                    }

                    // A DialogResult of None shows the dialog stayed open after the failed write.
                    Assert.Equal(DialogResult.None, dialog.DialogResult);
                }
            }
            finally
            {
                standIn.Dispose();
                controller.Disconnect();
            }
        }

        [Fact]
        public void ClearedSwitchPointBoxGetsItsLastValueBack()
        {
            using (var page = new MultiChannelSingleTabPage { BrightnessSwitchOnPoint = 66 })
            {
                ((TextBox)page.Controls.Find("tbxSwitchOn", true).Single()).Text = "";

                // Emptying the box must leave the property at its last value, 66, rather than
                // clearing it.
                Assert.Equal(66u, page.BrightnessSwitchOnPoint);
            }
        }

        [Fact]
        public void LoadsAModeFileAndGivesTheChangedModeOnOk()
        {
            // A new GUID in the temp folder gives each run its own file, which is deleted in
            // finally.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".iLightOpMode");
            var mode = new BridaLio.OperationMode.LedOperationMode { MotionDetectionEnabled = true, MotionHoldTime = 90 };
            new LedOperationModeConfiguration(mode, ExtSwitchOperationMode.Default.Clone(), false).Save(file);
            try
            {
                using (var dialog = new LedOperationModeDialog { ShowOkCancelButton = true, ShowNotSavedWarning = false })
                {
                    dialog.Show();
                    // The Load menu asks for the file; its handler loads it like this.
                    typeof(LedOperationModeDialog).GetMethod("LoadFromFile", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { file });
                    var holdTime = (MediaSlider.MediaSlider)dialog.Controls.Find("tbMotionHoldTime", true).Single();
                    Assert.Equal(90, holdTime.Value);

                    holdTime.Value = 120;
                    ((Button)dialog.Controls.Find("btnOK", true).Single()).PerformClick();

                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                    // No device is involved here, so the changed hold time and the unchanged
                    // motion detection flag are both read from the dialog's own LedOperationMode.
                    Assert.Equal(120, dialog.LedOperationMode.MotionHoldTime);
                    Assert.True(dialog.LedOperationMode.MotionDetectionEnabled);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
