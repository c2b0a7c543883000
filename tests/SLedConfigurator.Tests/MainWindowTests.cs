/*
 * Drives the program's main window, frmMain, through its menus, device tree, device list and
 * dialogs, with a StandInServer as network gateway wherever a device has to answer. Each test gets
 * a new window from the constructor, which first sets the settings the tests depend on. Dispose
 * closes the window and empties the shared controller's devices, tree and password, so the next
 * test starts from nothing. Private window commands are called by name through RunCommand, which
 * answers the dialogs they open from a queue and returns the message box captions. The drag and
 * drop test moves the X server's pointer from a second thread through libX11.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using BridaLio;
using BridaLio.Configuration;
using BridaLio.OperationMode;
using BridaLio.Utils;
using DeviceStandIn;
using evneRo;
using evraZo.WinForms.Progress;
using SLedConfigurator.DeviceListControl;
using SLedConfigurator.DeviceProperties;
using SLedConfigurator.GroupProperties;
using SLedConfigurator.Properties;
using Xunit;
using static SLedConfigurator.Tests.UI;

namespace SLedConfigurator.Tests
{
    /// <summary>
    /// The main window as the program creates it, with the device stand-in as the network
    /// gateway. The application controller is a singleton, so these tests share its collection.
    /// </summary>
    [Collection("SLedApplicationController")]
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Addresses of the two lights several tests use; written as hex text they are the
        /// StandInDevice addresses "00A10001" and "00A10002".
        /// </summary>
        const uint Entrance = 0x00A10001, CarPark = 0x00A10002;

        readonly SLedApplicationController controller = Singleton<SLedApplicationController>.Instance;
        readonly frmMain window;

        public MainWindowTests()
        {
            // All set before frmMain is created, because the constructor shows the window right
            // away.
            Settings.Default.ShowVersionInfoMsgBox = false;
            Settings.Default.NewDesignDeviceProperties = true;
            Settings.Default.ShowInRangeGroup = true;
            Settings.Default.PinnedDevices = null;
            // no channel scan: the stick stays on its channel
            Settings.Default.AutoWirelessChannel = false;
            window = new frmMain();
            window.Show();
        }

        public void Dispose()
        {
            Settle();
            window.Dispose();
            controller.Disconnect();
            // Both the tree's nodes and its device list are cleared; otherwise GroupNode and Light
            // would find what the previous test left.
            controller.KnowDevicesTree.Nodes.Clear();
            controller.KnowDevicesTree.Devices.Clear();
            Settings.Default.SystemPassword = null;
        }

        /// <summary>
        /// Runs a menu command of the window and answers the dialogs it opens: each input box takes
        /// the next answer; each message box is answered Yes where the next answer is "Yes", else
        /// closed, and its caption returned; progress dialogs run on.
        /// </summary>
        List<string> RunCommand(string command, params string[] answers)
        {
            // The command is a private parameterless method of frmMain looked up by name, e.g.
            // "ToggleServiceMode"; a misspelt name makes GetMethod return null and the Invoke call
            // throw.
            return RunCommand(() => typeof(frmMain).GetMethod(command, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, null), answers);
        }

        List<string> RunCommand(Action command, params string[] answers)
        {
            // Answers are used up in order by input boxes and by message boxes answered Yes; an
            // input box met with the queue empty makes Dequeue throw and fails the test.
            var queue = new Queue<string>(answers);
            var inputBoxes = new List<string>();
            var captions = Answering(window, command, form =>
            {
                if (form is InputBox box)
                {
                    inputBoxes.Add(box.Text);
                    box.Value = queue.Dequeue();
                    box.DialogResult = DialogResult.OK;
                }
                else
                    form.DialogResult = queue.Count > 0 && queue.Peek() == "Yes" && queue.Dequeue() != null ? DialogResult.Yes : DialogResult.Cancel;
            });
            // Removing the input boxes' captions from what Answering returned leaves the message
            // box captions the callers assert on; Remove takes out one occurrence per input box.
            inputBoxes.ForEach(caption => captions.Remove(caption));
            return captions;
        }

        slControlDevice Light(uint address)
        {
            // Returns the device the controller already knows at that address; only when there is
            // none is it added by address.
            return controller.KnownDevices[address] ?? controller.KnownDevicesManager.AddDeviceByAddress(address);
        }

        Control View
        {
            // The control shown in the right panel of splitMain: null when the panel is empty, and
            // an exception if it holds more than one.
            get { return Find<SplitContainer>(window, "splitMain").Panel2.Controls.Cast<Control>().SingleOrDefault(); }
        }

        GroupTreeViewNode GroupNode(string name)
        {
            // Searches only the top-level nodes of deviceTree, which are the groups added directly
            // under KnowDevicesTree; the ?. skips group nodes that have no iLightGroupTreeNode.
            return Find<TreeView>(window, "deviceTree").Nodes.OfType<GroupTreeViewNode>().SingleOrDefault(n => n.iLightGroupTreeNode?.Name == name);
        }

        [Fact]
        public void SelectingADeviceShowsItsPropertiesAndAGroupItsGroupView()
        {
            var light = Light(Entrance);
            var street = controller.KnowDevicesTree.AddSubGroup("Street");
            street.AddDevice(controller.KnownDevices.GetItem(Entrance));
            var tree = Find<TreeView>(window, "deviceTree");
            // The test waits until the Street node shows its one device before selecting anything
            // in the tree.
            WaitUntil(() => GroupNode("Street")?.Nodes.Count == 1);

            tree.SelectedNode = GroupNode("Street");
            // DoEvents lets the messages queued by the selection run, so View holds the new
            // control when it is read.
            Application.DoEvents();
            Assert.Same(street, Assert.IsType<GroupPropertiesControl>(View).Group);

            tree.SelectedNode = GroupNode("Street").Nodes[0];
            Application.DoEvents();
            Assert.Same(light, Assert.IsType<DevicePropertiesControl>(View).Device);
        }

        [Fact]
        public void ConnectingToTheNetworkGatewayFillsTheDeviceList()
        {
            int port = FreePort();
            using (StandIn(port,
                new StandInDevice { Address = "00A10001", HWType = HWDeviceTypes.iLight_MSX, Firmware = "0.111", Name = "Entrance" },
                new StandInDevice { Address = "00A10002", HWType = HWDeviceTypes.iLight_MSX, Firmware = "0.111", Name = "Car park" }))
            {
                // The two answers fill the host and port input boxes; an empty caption list means
                // no message box appeared while connecting.
                Assert.Empty(RunCommand("ConnectNetworkGateway", "127.0.0.1", port.ToString()));
                // A network scan is started, after which both addresses must appear in the list's
                // Address column.
                controller.KnownDevicesManager.NetScanner.TriggerScan();

                var list = Find<ListView>(Find<DeviceListControl.DeviceListControl>(window, "deviceList"), "listView");
                WaitUntil(() => new[] { "00A10001", "00A10002" }.All(a => list.Items.Cast<ListViewItem>().Any(i => i.SubItems["Address"].Text == a)));
                Assert.True(controller.IOController.IsConnected);
            }
        }

        [Fact]
        public void DeviceListMenuAddsADeviceByItsAddress()
        {
            var list = Find<ListView>(Find<DeviceListControl.DeviceListControl>(window, "deviceList"), "listView");
            var add = list.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "addDeviceManualToolStripMenuItem");
            // The menu is shown because a ToolStrip item's Visible reports false while its menu is
            // closed.
            list.ContextMenuStrip.Show(list, System.Drawing.Point.Empty);
            try
            {
                Assert.True(add.Visible);
                Answering(window, add.PerformClick, dialog =>
                {
                    // The add dialog is answered by typing the address and closing it with OK; the
                    // device must then be known at 0x00A10009.
                    Find<TextBox>(dialog, "txtAddress").Text = "00A10009";
                    dialog.DialogResult = DialogResult.OK;
                });
                Assert.NotNull(controller.KnownDevices[0x00A10009]);
            }
            finally
            {
                list.ContextMenuStrip.Close();
                // Removed again so the device does not carry over into other tests that share the
                // controller.
                controller.KnownDevices.Remove(controller.KnownDevices[0x00A10009]);
            }
        }

        [Fact]
        public void ConnectingToAGatewayThatDoesNotAnswerIsReported()
        {
            // FreePort gives a port nobody listens on, so the connection fails: exactly one
            // message box, NetworkConnectionFailed, and no connection.
            var captions = RunCommand("ConnectNetworkGateway", "127.0.0.1", FreePort().ToString());

            Assert.Equal(new[] { GlobalStrings.NetworkConnectionFailed }, captions);
            Assert.False(controller.IOController.IsConnected);
        }

        [Fact]
        public void ExportThenImportKeepsDevicesAndGroups()
        {
            Light(Entrance);
            Light(CarPark);
            var street = controller.KnowDevicesTree.AddSubGroup("Street");
            street.AddDevice(controller.KnownDevices.GetItem(Entrance));
            street.AddSubGroup("Car park").AddDevice(controller.KnownDevices.GetItem(CarPark));
            string file = Path.GetTempFileName();
            try
            {
                controller.KnownDevicesManager.Export(file);
                controller.KnowDevicesTree.Nodes.Clear();
                // CarPark is removed as a device, not only from the tree, so the import has to
                // bring back the device as well as both groups.
                controller.KnownDevices.Remove(controller.KnownDevices[CarPark]);

                controller.KnownDevicesManager.Import(file, false);

                WaitUntil(() => GroupNode("Street") != null);
                var streetNode = GroupNode("Street");
                // Street again holds Entrance as its only device and Car park as its only
                // subgroup, nested as before the export.
                Assert.Equal(Entrance, ((DeviceTreeViewNode)streetNode.Nodes.OfType<DeviceTreeViewNode>().Single()).Device.Device.Address);
                var carParkNode = streetNode.Nodes.OfType<GroupTreeViewNode>().Single();
                Assert.Equal("Car park", carParkNode.iLightGroupTreeNode.Name);
                Assert.Equal(CarPark, carParkNode.Nodes.OfType<DeviceTreeViewNode>().Single().Device.Device.Address);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ServiceModeTakesTheSystemPasswordOnly()
        {
            // 4711 becomes the system password that service mode checks answers against.
            Settings.Default.SystemPassword = new WirelessPassword(4711);
            // The menu item is found by its text, in which & marks the access key.
            var menu = window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Text == "Service &mode...");

            // Trace: "1234" is wrong and gives one message box with the wrong password title, then
            // the next input box takes "4711" and service mode turns on. The second command gets
            // no answers, so turning service mode off must ask for none.
            var captions = RunCommand("ToggleServiceMode", "1234", "4711");

            Assert.Equal(new[] { GlobalStrings.ServiceModePassword_WrongPasswordTitle }, captions);
            Assert.True(menu.Checked);
            RunCommand("ToggleServiceMode");
            Assert.False(menu.Checked);
        }

        [Fact]
        public void ServiceModeResetsTheSelectedDeviceToFactorySettings()
        {
            int port = FreePort();
            // The light starts in Time mode, so the reset shows as the change to Manual.
            var entrance = new StandInDevice { Address = "00A10001", HWType = HWDeviceTypes.iLight_MSX, Firmware = "0.111", Name = "Entrance", OperationMode = OperationModes.Time };
            using (StandIn(port, entrance))
            {
                controller.ConnectNetwork("127.0.0.1", port, true);
                var light = Light(Entrance);
                // The steps run in this order: the light answers, its properties are loaded, it is
                // placed in a group and selected in the tree, and service mode is turned on; only
                // then is the reset command run.
                Assert.True(light.CheckOnlineStatus());
                light.RefreshDeviceProperties(slControlDevice.AutoLoadDeviceProperties, true);
                controller.KnowDevicesTree.AddSubGroup("Street").AddDevice(controller.KnownDevices.GetItem(Entrance));
                WaitUntil(() => GroupNode("Street")?.Nodes.Count == 1);
                Find<TreeView>(window, "deviceTree").SelectedNode = GroupNode("Street").Nodes[0];
                Settings.Default.SystemPassword = new WirelessPassword(4711);
                RunCommand("ToggleServiceMode", "4711");

                // The one message box, titled DeviceResetMsgBox_Title, is answered with the "Yes".
                var captions = RunCommand("ResetDeviceToFactorySettings", "Yes");

                Assert.Equal(new[] { GlobalStrings.DeviceResetMsgBox_Title }, captions);
                Assert.Equal(OperationModes.Manual, entrance.OperationMode);
            }
        }

        [Fact]
        public void CheckForUpdateTellsOfANewerVersionInTheFeed()
        {
            string feed = Path.GetTempFileName();
            // The feed is a local temporary file, given to the update check as a file URI.
            Settings.Default.VersionInfoUrl = new Uri(feed).AbsoluteUri;
            // the update check takes the setting when it starts, as at the program's start
            typeof(AutoUpdate.AutoUpdateController).GetMethod("InitializeSparkle", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(AutoUpdate.AutoUpdateController.Instance, null);
            var menu = window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Text == "&Check for update");
            Version current = typeof(frmMain).Assembly.GetName().Version, newer = new Version(current.Major, current.Minor + 1);
            Func<Version[], List<string>> check = versions =>
            {
                // Each call writes an RSS feed with one item per version, carrying the version as
                // an attribute of the enclosure, then clicks the menu item and returns the
                // captions that appeared.
                File.WriteAllText(feed, "<rss version='2.0' xmlns:sparkle='http://www.andymatuschak.org/xml-namespaces/sparkle'><channel>"
                    + string.Concat(versions.Select(v => $"<item><enclosure url='http://127.0.0.1/{v}.exe' sparkle:version='{v}'/></item>")) + "</channel></rss>");
                return RunCommand(menu.PerformClick);
            };
            try
            {
                // With newer in the feed the answer is "Update available"; with only the current
                // version the success message box appears instead.
                Assert.Equal(new[] { "Update available" }, check(new[] { newer, current }));
                Assert.Equal(new[] { Resources.FinishedMsgBox_SuccessCaption }, check(new[] { current }));
            }
            finally
            {
                Settings.Default.VersionInfoUrl = null;
                File.Delete(feed);
            }
        }

        [Fact]
        public void RemoveTakesADeviceOutOfItsGroupAndAGroupOutOfTheTree()
        {
            Light(Entrance);
            var street = controller.KnowDevicesTree.AddSubGroup("Street");
            street.AddDevice(controller.KnownDevices.GetItem(Entrance));
            var tree = Find<TreeView>(window, "deviceTree");
            WaitUntil(() => GroupNode("Street")?.Nodes.Count == 1);

            var remove = window.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Text == "Re&move");

            // With the device's node selected, Remove takes the device out of Street only; with
            // the group's node selected, it removes the group itself and leaves the tree empty.
            tree.SelectedNode = GroupNode("Street").Nodes[0];
            remove.PerformClick();
            Assert.Empty(street.Devices);
            tree.SelectedNode = GroupNode("Street");
            remove.PerformClick();
            Assert.Empty(controller.KnowDevicesTree.Nodes);
        }

        [Fact]
        public void DraggingADeviceOntoAnotherGroupMovesIt()
        {
            Light(Entrance);
            var street = controller.KnowDevicesTree.AddSubGroup("Street");
            var park = controller.KnowDevicesTree.AddSubGroup("Park");
            street.AddDevice(controller.KnownDevices.GetItem(Entrance));
            var tree = Find<TreeView>(window, "deviceTree");
            WaitUntil(() => GroupNode("Street")?.Nodes.Count == 1 && GroupNode("Park") != null);
            // The middle of Park's node, turned into screen coordinates because the pointer is
            // moved on the screen.
            var target = GroupNode("Park").Bounds;
            var at = tree.PointToScreen(new System.Drawing.Point(target.X + target.Width / 2, target.Y + target.Height / 2));
            bool accepted = false;
            // The drop counts as accepted once the tree offers Copy while dragging over it; the
            // helper thread stops moving the pointer when it sees that.
            tree.DragOver += (s, e) => accepted = e.Effect == DragDropEffects.Copy;
            // The handle is read here, on the window's thread; the helper thread only uses the
            // value.
            IntPtr handle = tree.Handle;
            // while the drag runs, the user moves the pointer onto the middle of the group "Park"
            // (until the tree takes the drop there) and lets go of the button
            var user = new Thread(() =>
            {
                IntPtr display = X.XOpenDisplay(IntPtr.Zero), root = X.XDefaultRootWindow(display);
                var sw = Stopwatch.StartNew();
                // Runs for at most 10 seconds, every 50 ms, until the drop is accepted; x
                // alternates between at.X and at.X + 1, so each warp lands on a different pixel
                // from the one before.
                for (int i = 0; !accepted && sw.ElapsedMilliseconds < 10000; i++, Thread.Sleep(50))
                {
                    X.XWarpPointer(display, IntPtr.Zero, root, 0, 0, 0, 0, at.X + i % 2, at.Y);
                    X.XFlush(display);
                }
                // A release of button 1 at the drop point, sent straight to the tree's window; it
                // is sent whether or not the drop was accepted, so the drag ends either way.
                var release = new X.XButtonEvent { type = 5, send_event = 1, display = display, window = handle, root = root, x_root = at.X, y_root = at.Y, state = 1 << 8, button = 1, same_screen = 1 };
                X.XSendEvent(display, handle, false, (IntPtr)(1 << 3), ref release);
                X.XCloseDisplay(display);
            }) { IsBackground = true };
            user.Start();

            // the user drags the device's node: the tree's ItemDrag
            typeof(TreeView).GetMethod("OnItemDrag", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { new ItemDragEventArgs(MouseButtons.Left, GroupNode("Street").Nodes[0]) });
            // Join waits until the helper has sent the release before the groups are checked.
            user.Join();

            Assert.Empty(street.Devices);
            // Entrance ends up as Park's single device, and Street is left empty.
            Assert.Equal(Entrance, park.Devices.Cast<slControlDeviceListItem>().Single().Device.Address);
        }

        /// <summary>The X server's pointer and a button release, as the user moves and lets go of the mouse.</summary>
        static class X
        {
            [DllImport("libX11")] public static extern IntPtr XOpenDisplay(IntPtr name);
            [DllImport("libX11")] public static extern int XCloseDisplay(IntPtr display);
            [DllImport("libX11")] public static extern int XFlush(IntPtr display);
            [DllImport("libX11")] public static extern IntPtr XDefaultRootWindow(IntPtr display);
            [DllImport("libX11")] public static extern int XWarpPointer(IntPtr display, IntPtr src, IntPtr dest, int srcX, int srcY, uint srcWidth, uint srcHeight, int x, int y);
            [DllImport("libX11")] public static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, ref XButtonEvent e);

            /// <summary>XButtonEvent, in the size of an XEvent.</summary>
            [StructLayout(LayoutKind.Sequential, Size = 192)]
            public struct XButtonEvent
            {
                public int type;
                /// <summary>
                /// The fields follow the order of Xlib's XButtonEvent, with IntPtr standing in for
                /// its long and pointer fields so the offsets follow the platform's word size.
                /// </summary>
                public IntPtr serial;
                public int send_event;
                public IntPtr display, window, root, subwindow, time;
                public int x, y, x_root, y_root;
                public uint state, button;
                public int same_screen;
            }
        }

        [Fact]
        public void TheSavedChannelAndTTLAreInForceAfterARestart()
        {
            int port = FreePort();
            // Saved as channel 2 and TTL 50, then applied by ApplyConnectionSettings before
            // connecting, in the same order as at start-up.
            Settings.Default.WirelessChannel = 2;
            Settings.Default.MaxTTL = 50;
            try
            {
                using (StandIn(port))
                {
                    // as the program starts, before it creates the main or the light switch window
                    typeof(Program).GetMethod("ApplyConnectionSettings", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { controller });
                    controller.ConnectNetwork("127.0.0.1", port, true);

                    // the stick's channel, read back from the stand-in
                    Assert.True(controller.USBDongle.GetWirelessChannel(out WirelessChannels channel));
                    Assert.Equal(WirelessChannels.Channel2, channel);
                    Assert.Equal(50, controller.IOController.MaxTTL);
                }
            }
            finally
            {
                // Settings and controller are both set back to channel 0 and TTL 100, so later
                // tests see those values whether or not the asserts passed.
                Settings.Default.WirelessChannel = 0;
                Settings.Default.MaxTTL = 100;
                controller.WirelessChannel = WirelessChannels.Channel0;
                controller.IOController.MaxTTL = 100;
            }
        }

        [Fact]
        public void SettingsDialogSavesAChangedSetting()
        {
            bool autoConnect = Settings.Default.AutoConnect;
            var culture = Thread.CurrentThread.CurrentUICulture;
            // in a listed language the dialog opens with nothing changed (else it asks for a restart)
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            try
            {
                using (var dialog = new SettingsDialog(SettingsDialog.SettingsPage.Connection))
                {
                    dialog.Show();
                    // The check box is flipped from the current value, so the test works whichever
                    // value was saved before.
                    Find<CheckBox>(dialog, "ckbAutoConnect").Checked = !autoConnect;
                    Find<Button>(dialog, "btnApply").PerformClick();
                }

                // Reload reads the settings from storage again, so the flipped value shows only if
                // Apply saved it.
                Settings.Default.Reload();
                Assert.Equal(!autoConnect, Settings.Default.AutoConnect);
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
                // The original value is restored and saved, leaving the stored settings as they
                // were before the test.
                Settings.Default.AutoConnect = autoConnect;
                Settings.Default.Save();
            }
        }
    }
}
