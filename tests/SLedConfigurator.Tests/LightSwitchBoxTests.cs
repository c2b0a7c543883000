/*
 * Opens the light switch box dialog against a StandInServer holding the single device of
 * LightSwitchBox.xml. It checks that the dialog shows the box's stored values, changes values on
 * more than one tab, and checks that OK writes them to the box. The dialog normally finds the box
 * by scanning serial ports. ConnectAsThePortSelectionDoes instead ends that scan and gives the
 * dialog's IOHub a network link, reaching into private members by reflection, so it runs after the
 * dialog is shown and before any value is read.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BridaLio;
using BridaLio.TeltaDor;
using BridaLio.TeltaDor.DataLink;
using DeviceStandIn;
using SLedConfigurator.LightSwitchBoxConfig;
using Xunit;
using static SLedConfigurator.Tests.UI;

namespace SLedConfigurator.Tests
{
    /// <summary>
    /// The light switch box configuration with the stand-in's box of LightSwitchBox.xml. The box's
    /// installed firmware is in the firmware folder of the firmware tests (Gen1_EU_0.128).
    /// </summary>
    [Collection("Firmware")]
    public class LightSwitchBoxTests
    {
        [Fact]
        public void DialogShowsTheBoxValuesAndWritesTheChangesOfEachTab()
        {
            int port = FreePort();
            // Single throws unless the file holds exactly one device, the box every assert below
            // refers to.
            var box = StandInData.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LightSwitchBox.xml")).Devices.Single();
            using (var standIn = new StandInServer(port, new[] { box }))
            using (var dialog = new LightSwitchBoxConfigDialog())
            {
                standIn.Start();
                bool shown = false;
                // Waiting for Shown makes the connect step below work on a dialog that has
                // finished opening.
                dialog.Shown += (s, e) => shown = true;
                dialog.Show();
                WaitUntil(() => shown);
                ConnectAsThePortSelectionDoes(dialog, port);

                // Deferred: the check boxes are read only when Assert.Equal enumerates groups,
                // which is before btnAll changes them.
                var groups = Find<Panel>(dialog, "panChecks").Controls.OfType<CheckBox>().Take(3).Select(c => c.Checked);
                Assert.Equal("Switch box", Find<TextBox>(dialog, "txbDeviceName").Text);
                Assert.Equal(0, Find<ComboBox>(dialog, "cboWirelessChannel").SelectedIndex);
                Assert.Equal(new[] { true, false, true }, groups);
                Assert.True(Find<RadioButton>(dialog, "rbSwitchModeOnOff").Checked);
                Assert.Equal(new[] { 500m, 3m }, new[] { Find<NumericUpDown>(dialog, "nudConstantBrightnessTargetValue").Value, Find<NumericUpDown>(dialog, "nudPvalueOfPidController").Value });
                Assert.Equal(new[] { 80m, 300m }, new[] { Find<NumericUpDown>(dialog, "nupBrightness").Value, Find<NumericUpDown>(dialog, "nupTimeout").Value });

                Find<TextBox>(dialog, "txbDeviceName").Text = "Stairs box";
                var tabs = Find<TabControl>(dialog, "tpcTabs");
                tabs.SelectedTab = (TabPage)Find<Control>(dialog, "tpgSwitchGroups");
                // btnAll ticks every switch group, which the box afterwards holds as
                // ulong.MaxValue, all 64 bits set.
                Find<Button>(dialog, "btnAll").PerformClick();
                Find<NumericUpDown>(dialog, "nupBrightness").Value = 70;
                Find<RadioButton>(dialog, "rbSwitchModeConstantBrightness").Checked = true;
                Find<NumericUpDown>(dialog, "nudConstantBrightnessTargetValue").Value = 650;
                // Answering clicks OK and returns the captions of any message boxes that appeared;
                // an empty list means OK went through without one.
                var captions = Answering(dialog, () => Find<Button>(dialog, "btnOK").PerformClick());

                Assert.Empty(captions);
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                dialog.Close();
            }
            Assert.Equal("Stairs box", box.Name);
            Assert.Equal(ulong.MaxValue, box.SwitchGroups);
            Assert.Equal(APLightSwitchModes.ConstantBrightnessControl, box.APLightSwitchMode);
            Assert.Equal(DeviceSensorConfig.GatewayLightSwitchEnabled, box.SensorConfig);
            // 650 is the new target value; the control parameter keeps the 3 shown in
            // nudPvalueOfPidController, which the test did not change.
            Assert.Equal(new int[] { 650, 3 }, new int[] { box.TargetBrightnessLux, box.ControlParameter });
            Assert.Equal(new byte[] { 70, 1, 0x2C, 1, 0xFF, 0, 1 }, box.LightSwitchBoxConfiguration);
        }

        /// <summary>
        /// What the port button does once a port is chosen (the scan stopped, the box identified,
        /// the state Connected), through the network in place of the serial port.
        /// </summary>
        static void ConnectAsThePortSelectionDoes(LightSwitchBoxConfigDialog dialog, int port)
        {
            const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            object Field(string name) => typeof(LightSwitchBoxConfigDialog).GetField(name, flags).GetValue(dialog);
            // Ends the dialog's port scanning and then waits on scanFinishedEvent, so no scan is
            // still using ioHub when its data link is replaced below.
            typeof(LightSwitchBoxConfigDialog).GetField("abortScanning", flags).SetValue(dialog, true);
            ((System.Windows.Forms.Timer)Field("timCheckComPort")).Stop();
            ((ManualResetEventSlim)Field("scanFinishedEvent")).Wait();

            var link = new NetworkDataLinkClient("127.0.0.1", port) { MaxSupportedProtocolVersion = 1 };
            link.Open();
            ((IOHub)Field("ioHub")).DataLink = link;
            var box = (slControlDevice)Field("lightSwitchBox");
            // The box object is marked online and given a reply timeout of 300 before its static
            // data is read. RefreshDeviceProperties must report success with every StaticDataMin
            // flag set, and the type must be iLightAccessPointMSX, or the test stops here.
            box.SetIsOnline();
            box.ResetDynReplyTimeout(300);
            Assert.True(box.RefreshDeviceProperties(BridaLio.DeviceProperties.StaticDataMin, true, false, out var result));
            Assert.True(result.AllFlagsSet(BridaLio.DeviceProperties.StaticDataMin));
            Assert.Equal(HWDeviceTypes.iLightAccessPointMSX, box.HWDeviceType);

            typeof(LightSwitchBoxConfigDialog).GetProperty("SelectedComPort", flags).SetValue(dialog, "127.0.0.1:" + port);
            var states = typeof(LightSwitchBoxConfigDialog).GetNestedType("ComPortSelectionStates", BindingFlags.NonPublic);
            typeof(LightSwitchBoxConfigDialog).GetProperty("ComPortSelectionState", flags).SetValue(dialog, Enum.Parse(states, "Connected"));
        }
    }
}
