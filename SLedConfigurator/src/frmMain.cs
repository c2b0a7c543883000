/*
 * Builds the main window entirely in code: a device tree above a device list on the left, a detail
 * view on the right that is swapped according to the selection, the menus, and a status bar that
 * is polled once a second. It subscribes to the application controller's device collections and
 * manager events. Those events arrive on other threads, so each handler passes its work through
 * OnUIThread, which either rebuilds the whole tree or moves a single device in or out of the
 * in-range and online collector groups. The three detail views are created on first use, then kept
 * and rebound. Dispose removes every subscription the constructor made, because the controller
 * singletons outlive the window.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using evneRo;
using evraZo.WinForms.Progress;
using evraZo.WinForms.WindowState;
using BridaLio;
using BridaLio.DeviceList;
using BridaLio.DeviceManagement;
using BridaLio.RFAddressFix;
using BridaLio.TeltaDor.DataLink;
using SLedConfigurator.AutoUpdate;
using SLedConfigurator.Brandings;
using SLedConfigurator.Debug;
using SLedConfigurator.DeviceListControl;
using SLedConfigurator.DeviceProperties;
using SLedConfigurator.FirmwareManagement;
using SLedConfigurator.FirmwareUpdate;
using SLedConfigurator.FirmwareUpdate.AutoUpdater;
using SLedConfigurator.GPS;
using SLedConfigurator.GroupProperties;
using SLedConfigurator.Licence;
using SLedConfigurator.LightSwitchBoxConfig;
using SLedConfigurator.Properties;
using SLedConfigurator.WirelessPasswordMigration;

namespace SLedConfigurator
{
	/// <summary>
	/// The main window: the device tree (groups, devices in range, devices online) and the device
	/// list on the left, the view of the selected device or group on the right, the menus that open
	/// the other screens and a status bar with the connection, device counts, channel, GPS and
	/// system password.
	/// </summary>
	public partial class frmMain : Form
	{
		private const string DeviceListFileFilter = "Device list (*.iLightDeviceList)|*.iLightDeviceList";

		/// <summary>
		/// Shared singleton whose collections and events outlive this window; every handler
		/// attached to it must be detached in Dispose.
		/// </summary>
		private readonly SLedApplicationController controller = SLedApplicationController.Instance;
		private readonly DoubleBufferedTreeView deviceTree = new DoubleBufferedTreeView();
		private readonly DeviceListControl.DeviceListControl deviceList = new DeviceListControl.DeviceListControl();
		private readonly SplitContainer splitMain = new SplitContainer();
		private readonly ToolStripStatusLabel lblConnection = new ToolStripStatusLabel();
		private readonly ToolStripStatusLabel lblDevices = new ToolStripStatusLabel();
		private readonly ToolStripStatusLabel lblChannel = new ToolStripStatusLabel();
		private readonly ToolStripStatusLabel lblGPS = new ToolStripStatusLabel();
		private readonly ToolStripStatusLabel lblSystemPassword = new ToolStripStatusLabel();
		/// <summary>
		/// Spring makes this label take up whatever width the other status labels leave free.
		/// </summary>
		private readonly ToolStripStatusLabel lblStatus = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
		/// <summary>
		/// This item and the next are kept in fields so that ToggleServiceMode can tick the service
		/// mode entry and show or hide the reset entry.
		/// </summary>
		private readonly ToolStripMenuItem mnuServiceMode;
		private readonly ToolStripMenuItem mnuResetDevice;
		/// <summary>
		/// A WinForms timer raises Tick on the UI thread, so RefreshStatus can read the controller
		/// and write the labels without invoking.
		/// </summary>
		private readonly System.Windows.Forms.Timer statusTimer = new System.Windows.Forms.Timer { Interval = 1000 };
		/// <summary>
		/// This field and the next are null when the settings hide that collector group;
		/// PlaceInGroup and Device_Removed check for null before using them.
		/// </summary>
		private GroupTreeViewNode inRangeGroup;
		private GroupTreeViewNode onlineGroup;
		/// <summary>
		/// Each of these views is created the first time it is needed and then reused. When it is
		/// not on screen it is not a child of the window, which is why Dispose disposes it
		/// explicitly.
		/// </summary>
		private DevicePropertiesControl devicePropertiesControl;
		private SLedDeviceControl sLedDeviceControl;
		private GroupPropertiesControl groupPropertiesControl;
		/// <summary>
		/// Null while no debug window is open; the window's FormClosed handler resets it, so
		/// ShowDebugWindow opens a new one next time.
		/// </summary>
		private DebugWindow debugWindow;
		/// <summary>
		/// The device most recently shown on the right; the factory reset command and the debug
		/// window act on it.
		/// </summary>
		private slControlDevice selectedDevice;
		/// <summary>
		/// Changed only by ToggleServiceMode and passed to each view and dialog that is opened
		/// afterwards.
		/// </summary>
		private bool serviceMode;

		public frmMain()
		{
			this.Text = Branding.ApplicationName;
			this.Icon = Branding.ApplicationIcon;
			this.ClientSize = new Size(1100, 750);
			this.StartPosition = FormStartPosition.CenterScreen;

			var images = new ImageList { ImageSize = new Size(16, 16), ColorDepth = ColorDepth.Depth32Bit };
			// Each key serves both as the resource name looked up in Icons and as the key the
			// image is stored under in the list.
			foreach (var key in new[] { "Group", "InRange", "OnlineDevices", "InRangeCollectorGroup", "OnlineDevicesCollectorGroup", "LampOnline", "LampOffline",
				"LampSecuredOnline", "USBOnline", "USBOffline", "UnknownOnline", "UnknownOffline" })
			{
				images.Images.Add(key, (Image)DeviceListControl.Icons.ResourceManager.GetObject(key));
			}
			this.deviceTree.Name = "deviceTree";
			this.deviceTree.Dock = DockStyle.Fill;
			this.deviceTree.ImageList = images;
			this.deviceTree.ItemHeight = 36;
			this.deviceTree.HideSelection = false;
			// With OwnerDrawText the tree still draws lines and icons itself, and the DrawNode
			// handler below draws only the text through the node's own Draw.
			this.deviceTree.DrawMode = TreeViewDrawMode.OwnerDrawText;
			this.deviceTree.TreeViewNodeSorter = new DeviceListTreeNodeSorter();
			// Without AllowDrop the tree raises neither DragOver nor DragDrop, so devices could
			// not be dropped onto custom groups.
			this.deviceTree.AllowDrop = true;
			// Mono's tree paints the node text as well as the double-buffered tree: with the same hint
			// both paint the same pixels.
			this.deviceTree.DrawNode += (s, e) =>
			{
				e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
				((DeviceListTreeViewNode)e.Node).Draw(e);
			};
			this.deviceTree.AfterSelect += (s, e) => this.ShowItem(e.Node as DeviceListTreeViewNode);
			this.deviceTree.ItemDrag += (s, e) =>
			{
				// Only device nodes start a drag; dragging a group does nothing. The drag item is
				// kept in the static CurrentDragItem and is also passed as the drag data that
				// DropTarget checks for.
				if (((DeviceListTreeViewNode)e.Item).IsDevice())
				{
					DeviceListDragItem.CurrentDragItem = new DeviceListDragItem((DeviceListTreeViewNode)e.Item);
					this.deviceTree.DoDragDrop(DeviceListDragItem.CurrentDragItem, DragDropEffects.Copy);
				}
			};
			this.deviceTree.DragOver += this.deviceTree_DragOver;
			this.deviceTree.DragDrop += this.deviceTree_DragDrop;
			this.deviceList.Name = "deviceList";
			this.deviceList.Dock = DockStyle.Fill;
			// The list shows the controller's own KnownDevices collection rather than a copy;
			// Dispose sets this back to null.
			this.deviceList.Items = this.controller.KnownDevices;
			// When the selection is cleared, item is null, so ShowDevice receives null and the
			// right panel is emptied.
			this.deviceList.SelectedItemChanged += (s, item) => this.ShowDevice(item?.Device);
			this.deviceList.ItemDrag += (s, e) =>
			{
				if (this.deviceList.SelectedItem != null)
				{
					DeviceListDragItem.CurrentDragItem = new DeviceListDragItem(this.deviceList.SelectedItem);
					this.deviceList.DoDragDrop(DeviceListDragItem.CurrentDragItem, DragDropEffects.Copy);
				}
			};

			// A horizontal orientation stacks the panels, with the tree above and the device list
			// below.
			var splitLeft = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
			splitLeft.Panel1.Controls.Add(this.deviceTree);
			splitLeft.Panel2.Controls.Add(this.deviceList);
			this.splitMain.Name = "splitMain";
			this.splitMain.Dock = DockStyle.Fill;
			this.splitMain.Panel1.Controls.Add(splitLeft);

			var menu = new MenuStrip();
			menu.Items.Add(new ToolStripMenuItem("&File", null,
				new ToolStripMenuItem("&Import device list...", null, (s, e) => this.ImportDeviceList()),
				new ToolStripMenuItem("&Export device list...", null, (s, e) => this.ExportDeviceList()),
				new ToolStripSeparator(),
				new ToolStripMenuItem("E&xit", null, (s, e) => this.Close())));
			menu.Items.Add(new ToolStripMenuItem("&Connection", null,
				new ToolStripMenuItem("Connect to &USB stick", null, (s, e) => this.ConnectUSBStick()),
				new ToolStripMenuItem("Connect to &network gateway...", null, (s, e) => this.ConnectNetworkGateway()),
				new ToolStripMenuItem("&Disconnect", null, (s, e) => this.controller.Disconnect())));
			menu.Items.Add(new ToolStripMenuItem("&Groups", null,
				new ToolStripMenuItem("&New group", null, (s, e) => this.NewGroup()),
				new ToolStripMenuItem("&Rename group...", null, (s, e) => this.RenameGroup()),
				new ToolStripMenuItem("Re&move", null, (s, e) => this.RemoveSelectedNode())));
			this.mnuServiceMode = new ToolStripMenuItem("Service &mode...", null, (s, e) => this.ToggleServiceMode());
			this.mnuResetDevice = new ToolStripMenuItem("&Reset device to factory settings...", null, (s, e) => this.ResetDeviceToFactorySettings()) { Visible = false };
			menu.Items.Add(new ToolStripMenuItem("&Tools", null,
				new ToolStripMenuItem("&Settings...", null, (s, e) => this.ShowSettings()),
				new ToolStripMenuItem("&Light switch box configuration...", null, (s, e) => new LightSwitchBoxConfigDialog().ShowDialog(this)),
				new ToolStripMenuItem("&Firmware auto updater...", null, (s, e) => this.ShowFWAutoUpdater()),
				new ToolStripMenuItem("&Debug window", null, (s, e) => this.ShowDebugWindow()),
				new ToolStripSeparator(),
				this.mnuServiceMode,
				this.mnuResetDevice,
				new ToolStripMenuItem("Change &licence key...", null, (s, e) => this.ChangeLicenceKey())));
			menu.Items.Add(new ToolStripMenuItem("&Help", null,
				new ToolStripMenuItem("&Check for update", null, (s, e) => AutoUpdateController.Instance.CheckNow(this)),
				new ToolStripMenuItem("Check for &firmware", null, (s, e) => FirmwareDownloadController.Instance.CheckNow(this, true)),
				new ToolStripMenuItem("Install USB stick &driver", null, (s, e) => Install.DriverInstaller.InstallUSBDriver(false)),
				new ToolStripMenuItem("&Release notes", null, (s, e) => this.OpenReleaseNotes()),
				new ToolStripMenuItem("&About...", null, (s, e) => this.ShowAbout())));

			var status = new StatusStrip();
			status.Items.AddRange(new ToolStripItem[] { this.lblConnection, this.lblDevices, this.lblChannel, this.lblGPS, this.lblSystemPassword, this.lblStatus });

			// The Fill split is added first because WinForms docks controls in reverse order of
			// the collection: the menu and the status strip take the top and bottom edges, and the
			// split fills the space left between them.
			this.Controls.Add(this.splitMain);
			this.Controls.Add(status);
			this.Controls.Add(menu);
			this.MainMenuStrip = menu;
			// The splitter is placed when the window loads, once its final size is known, so the
			// left side starts 320 pixels wide.
			this.Load += (s, e) => this.splitMain.SplitterDistance = 320;

			if (Settings.Default.SaveMainWindowState)
			{
				// When the window state is to be saved but none has been stored yet, a fresh state
				// object is created and restored.
				if (Settings.Default.MainWindowState == null)
					Settings.Default.MainWindowState = new WindowStateConfig();
				this.RestoreWindowState(Settings.Default.MainWindowState);
			}

			// Pinned devices are loaded from the settings before the handlers below are attached;
			// OnFormClosing writes them back.
			this.controller.KnownDevicesManager.LoadDeviceListConfig(Settings.Default.PinnedDevices);
			// Any group or root-level device that is added or removed leads to a full rebuild of
			// the tree through Tree_Changed.
			this.controller.KnowDevicesTree.Nodes.ItemAdded += this.Tree_Changed;
			this.controller.KnowDevicesTree.Nodes.ItemRemoved += this.Tree_Changed;
			this.controller.KnowDevicesTree.Devices.ItemAdded += this.Tree_Changed;
			this.controller.KnowDevicesTree.Devices.ItemRemoved += this.Tree_Changed;
			// A device added to the known devices takes the same path as one that comes online: it
			// is placed in the collector groups and may be checked for known problems.
			this.controller.KnownDevices.ItemAdded += this.Device_OnlineStatusChanged;
			this.controller.KnownDevices.ItemRemoved += this.Device_Removed;
			this.controller.KnownDevicesManager.DeviceInRangeStatusUpdated += this.Device_StatusChanged;
			this.controller.KnownDevicesManager.DeviceIsOnlineStatusUpdated += this.Device_OnlineStatusChanged;
			AutoUpdateController.Instance.UpdateCheckStarted += this.AutoUpdate_UpdateCheckStarted;
			AutoUpdateController.Instance.UpdateCheckEnded += this.AutoUpdate_UpdateCheckEnded;
			FirmwareDownloadController.Instance.FirmwareDownloadStarted += this.Firmware_DownloadStarted;
			FirmwareDownloadController.Instance.FirmwareCheckEnded += this.Firmware_CheckEnded;
			this.statusTimer.Tick += (s, e) => this.RefreshStatus();
			this.statusTimer.Start();

			// The tree is first built after the handlers are attached, so changes made after this
			// point still reach it.
			this.RefreshTree();
			this.RefreshStatus();
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// The version notice appears on the first start only: the flag is cleared and saved
			// right after the box closes.
			if (Settings.Default.ShowVersionInfoMsgBox)
			{
				MessageBox.Show(this, string.Format(GlobalStrings.VersionInfoMsg_Text, Branding.USBStickName, Branding.LightSwitchStandaloneApplicationName, Branding.ShortCompanyName), GlobalStrings.VersionInfoMsg_Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
				Settings.Default.ShowVersionInfoMsgBox = false;
				Settings.Default.Save();
			}
			// The program connects before the window is shown.
			if (this.controller.IOController.IsConnected)
			{
				this.CheckUSBStickFirmware();
			}
			// The update check and the firmware download run in the background. Their results
			// reach the status label only through the events subscribed in the constructor, which
			// marshal to the UI thread.
			AutoUpdateController.Instance.StartUpdateCheck();
			new Thread(() => FirmwareDownloadController.Instance.Start()) { IsBackground = true }.Start();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Mono validates every child control first and hands the close on cancelled when one
			// fails, as the device view's display-only bindings do: the main window closes still.
			e.Cancel = false;
			base.OnFormClosing(e);
			if (!e.Cancel)
			{
				// The pinned devices are saved on every close that no other handler cancelled.
				Settings.Default.PinnedDevices = this.controller.KnownDevicesManager.GetPinnedDevicesConfig();
				Settings.Default.Save();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.statusTimer.Dispose();
				// The nodes and views stop listening to the devices and groups, which outlive the window.
				foreach (var node in this.deviceTree.Nodes.OfType<DeviceListTreeViewNode>().ToArray())
					node.Dispose();
				if (this.devicePropertiesControl != null)
					this.devicePropertiesControl.Device = null;
				if (this.groupPropertiesControl != null)
					this.groupPropertiesControl.Group = null;
				// the views not shown at the end are no children of the window: it disposes them itself
				this.devicePropertiesControl?.Dispose();
				this.sLedDeviceControl?.Dispose();
				this.groupPropertiesControl?.Dispose();
				// Each line from here down mirrors a subscription made in the constructor; any new
				// subscription there needs a matching removal here.
				this.controller.KnowDevicesTree.Nodes.ItemAdded -= this.Tree_Changed;
				this.controller.KnowDevicesTree.Nodes.ItemRemoved -= this.Tree_Changed;
				this.controller.KnowDevicesTree.Devices.ItemAdded -= this.Tree_Changed;
				this.controller.KnowDevicesTree.Devices.ItemRemoved -= this.Tree_Changed;
				this.controller.KnownDevices.ItemAdded -= this.Device_OnlineStatusChanged;
				this.controller.KnownDevices.ItemRemoved -= this.Device_Removed;
				this.controller.KnownDevicesManager.DeviceInRangeStatusUpdated -= this.Device_StatusChanged;
				this.controller.KnownDevicesManager.DeviceIsOnlineStatusUpdated -= this.Device_OnlineStatusChanged;
				// Also removes the per-device handlers that Device_OnlineStatusChanged attached
				// for devices whose static data never finished loading.
				foreach (slControlDeviceListItem item in this.controller.KnownDevices)
					item.Device.PropertyChanged -= this.Device_StaticDataLoaded;
				AutoUpdateController.Instance.UpdateCheckStarted -= this.AutoUpdate_UpdateCheckStarted;
				AutoUpdateController.Instance.UpdateCheckEnded -= this.AutoUpdate_UpdateCheckEnded;
				FirmwareDownloadController.Instance.FirmwareDownloadStarted -= this.Firmware_DownloadStarted;
				FirmwareDownloadController.Instance.FirmwareCheckEnded -= this.Firmware_CheckEnded;
				// Detaches the list from the controller's collection so that it stops following
				// it.
				this.deviceList.Items = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Runs the action on the UI thread, later, once the window exists; events of the device
		/// management arrive on its own threads.
		/// </summary>
		private void OnUIThread(Action action)
		{
			// BeginInvoke queues the action and returns at once, so device threads never wait for
			// the UI. Before the handle exists, the action runs directly only on the creating
			// thread. From any other thread it is dropped in that case, as it is after the window
			// is disposed.
			if (this.IsHandleCreated && !this.IsDisposed)
				this.BeginInvoke(action);
			else if (!this.InvokeRequired)
				action();
		}

		#region Device tree and views

		/// <summary>
		/// Rebuilds the tree: the in-range and online collector groups (as the settings choose),
		/// then the groups and devices of the device tree's root.
		/// </summary>
		private void RefreshTree()
		{
			// Painting is suspended while all nodes are replaced, and the finally block resumes it
			// even if building a node throws.
			this.deviceTree.BeginUpdate();
			try
			{
				// The old nodes are disposed before Clear so that they stop listening to their
				// devices and groups. ToArray takes a copy because the collection is cleared
				// afterwards.
				foreach (var node in this.deviceTree.Nodes.OfType<DeviceListTreeViewNode>().ToArray())
				{
					node.Dispose();
				}
				this.deviceTree.Nodes.Clear();
				// The collector groups are recreated on every rebuild, so a changed Show setting
				// takes effect on the next RefreshTree, for example after the settings dialog.
				this.inRangeGroup = Settings.Default.ShowInRangeGroup ? new GroupTreeViewNode(this.deviceTree, GlobalStrings.DevicesInRange, GroupTreeViewNode.GroupType.InRange) : null;
				this.onlineGroup = Settings.Default.ShowOnlineDevicesGroup ? new GroupTreeViewNode(this.deviceTree, GlobalStrings.OnlineDevices, GroupTreeViewNode.GroupType.OnlineDevices) : null;
				if (this.inRangeGroup != null) this.deviceTree.Nodes.Add(this.inRangeGroup);
				if (this.onlineGroup != null) this.deviceTree.Nodes.Add(this.onlineGroup);
				foreach (slControlGroupTreeNode group in this.controller.KnowDevicesTree.Nodes)
				{
					var node = new GroupTreeViewNode(this.deviceTree, group);
					this.deviceTree.Nodes.Add(node);
					node.Refresh();
				}
				foreach (slControlDeviceListItem item in this.controller.KnowDevicesTree.Devices)
				{
					this.deviceTree.Nodes.Add(new DeviceTreeViewNode(this.deviceTree, item));
				}
				// The new collector groups start empty, and every known device is placed in them
				// according to its current in-range and online state.
				foreach (slControlDeviceListItem item in this.controller.KnownDevices)
				{
					this.UpdateCollectorGroups(item);
				}
			}
			finally
			{
				this.deviceTree.EndUpdate();
			}
		}

		private void Tree_Changed(object sender, object item)
		{
			this.OnUIThread(this.RefreshTree);
		}

		private void Device_StatusChanged(object sender, slControlDeviceListItem item)
		{
			// The item is captured and the placement is done later on the UI thread, reading
			// IsInRange and IsOnline as they are at that time.
			this.OnUIThread(() => this.UpdateCollectorGroups(item));
		}

		/// <summary>
		/// While the setting is on, a device that comes online (or is found online) is checked for
		/// known problems (an RF address to replace) once its static data is loaded.
		/// </summary>
		private void Device_OnlineStatusChanged(object sender, slControlDeviceListItem item)
		{
			this.Device_StatusChanged(sender, item);
			if (Settings.Default.AutoDetectKnownProblems && item.IsOnline)
			{
				// Removing the handler before adding it keeps exactly one subscription when this
				// event repeats for the same device.
				item.Device.PropertyChanged -= this.Device_StaticDataLoaded;
				item.Device.PropertyChanged += this.Device_StaticDataLoaded;
				// A direct call covers a device whose static data is already loaded, since no
				// further PropertyChanged may come for it. This call runs on the thread that
				// raised the event.
				this.Device_StaticDataLoaded(item.Device, new PropertyChangedEventArgs(nameof(slControlDevice.StaticDataLoaded)));
			}
		}

		/// <summary>
		/// A device whose static data is loaded is checked once, while still online, off the UI thread.
		/// </summary>
		private void Device_StaticDataLoaded(object sender, PropertyChangedEventArgs e)
		{
			var device = (slControlDevice)sender;
			// Other property changes, and data that is only partly loaded, leave the handler
			// attached so that a later notification can still trigger the check.
			if (e.PropertyName != nameof(slControlDevice.StaticDataLoaded) || !device.StaticDataMinLoaded)
				return;
			// The handler is detached before the check, so a device is checked once for each time
			// it is registered above.
			device.PropertyChanged -= this.Device_StaticDataLoaded;
			if (device.IsOnline)
				new Thread(() => RfAddressFixHelper.CheckAndUpdateDevice(device, out _)) { IsBackground = true }.Start();
		}

		private void Device_Removed(object sender, slControlDeviceListItem item)
		{
			this.OnUIThread(() =>
			{
				// Only the two collector groups are cleared here; both may be null when the
				// settings hide them.
				this.inRangeGroup?.FindDeviceItem(item)?.Remove();
				this.onlineGroup?.FindDeviceItem(item)?.Remove();
			});
		}

		private void UpdateCollectorGroups(slControlDeviceListItem item)
		{
			// Example: a device that is online but out of range is added to the online group, if
			// it is missing there, and removed from the in-range group, if it is present there.
			PlaceInGroup(this.inRangeGroup, item, item.IsInRange);
			PlaceInGroup(this.onlineGroup, item, item.IsOnline);
		}

		private static void PlaceInGroup(GroupTreeViewNode group, slControlDeviceListItem item, bool member)
		{
			if (group == null)
				return;
			DeviceTreeViewNode node = group.FindDeviceItem(item);
			// A device whose membership already matches is left alone, so repeated status events
			// never add it twice.
			if (member && node == null)
				group.AddNewDevice(item);
			else if (!member && node != null)
				node.Remove();
		}

		/// <summary>
		/// A custom group, or a device inside one: what Remove takes out of the device tree.
		/// </summary>
		private static bool IsRemovable(DeviceListTreeViewNode node)
		{
			// Example: a custom group, or a device directly under a custom group, can be removed.
			// A device under the in-range or online group cannot.
			return node.IsGroupType(GroupTreeViewNode.GroupType.CustomGroup) || node.IsDevice() && (node.Parent as DeviceListTreeViewNode).IsGroupType(GroupTreeViewNode.GroupType.CustomGroup);
		}

		private GroupTreeViewNode SelectedCustomGroup
		{
			get
			{
				var node = this.deviceTree.SelectedNode as DeviceListTreeViewNode;
				// Only a custom group counts as selected; collector groups and devices give null.
				return node != null && node.IsGroupType(GroupTreeViewNode.GroupType.CustomGroup) ? (GroupTreeViewNode)node : null;
			}
		}

		private void ShowItem(DeviceListTreeViewNode node)
		{
			// A device shows its device view, a custom group shows its group view, and a collector
			// group empties the right panel.
			if (node.IsDevice())
				this.ShowDevice(node.DeviceListItem().Device);
			else if (node.IsGroupType(GroupTreeViewNode.GroupType.CustomGroup))
				this.ShowGroup(((GroupTreeViewNode)node).iLightGroupTreeNode);
			else
				this.ShowView(null);
		}

		private void ShowDevice(slControlDevice device)
		{
			this.selectedDevice = device;
			if (this.debugWindow != null)
				this.debugWindow.SelectedDevice = device;
			if (device == null)
			{
				this.ShowView(null);
			}
			else if (Settings.Default.NewDesignDeviceProperties)
			{
				this.devicePropertiesControl = this.devicePropertiesControl ?? new DevicePropertiesControl();
				this.devicePropertiesControl.ServiceMode = this.serviceMode;
				// shown before it binds to the device: Mono checks the bindings of a control that is
				// created with a device whose nested values (a sensor's status) are still unknown
				this.ShowView(this.devicePropertiesControl);
				this.devicePropertiesControl.Device = device;
			}
			else
			{
				// The older view is bound to the device before it is shown, the reverse of the
				// order used for the newer view above.
				this.sLedDeviceControl = this.sLedDeviceControl ?? new SLedDeviceControl();
				this.sLedDeviceControl.Device = device;
				this.ShowView(this.sLedDeviceControl);
			}
		}

		private void ShowGroup(slControlGroupTreeNode group)
		{
			this.groupPropertiesControl = this.groupPropertiesControl ?? new GroupPropertiesControl();
			// Service mode is set before the group is bound, as for the device view.
			this.groupPropertiesControl.ServiceMode = this.serviceMode;
			this.groupPropertiesControl.Group = group;
			this.ShowView(this.groupPropertiesControl);
		}

		private void ShowView(Control view)
		{
			// When the view is already the only control in the panel, nothing changes, so
			// reselecting does not remove and re-add it.
			if (this.splitMain.Panel2.Controls.Count == 1 && this.splitMain.Panel2.Controls[0] == view)
				return;
			// Clear takes the previous view out of the panel without disposing it, so it can be
			// shown again later.
			this.splitMain.Panel2.Controls.Clear();
			if (view != null)
			{
				view.Dock = DockStyle.Fill;
				this.splitMain.Panel2.Controls.Add(view);
			}
		}

		/// <summary>
		/// Devices dragged from the device list or the tree are added to the custom group they are
		/// dropped on; one dragged out of a custom group leaves it.
		/// </summary>
		private GroupTreeViewNode DropTarget(DragEventArgs e)
		{
			// The drag coordinates are in screen space and are converted to the tree's client
			// coordinates before the node under the pointer is looked up.
			var node = this.deviceTree.GetNodeAt(this.deviceTree.PointToClient(new Point(e.X, e.Y))) as DeviceListTreeViewNode;
			// A drop target must be a custom group, and the drag data must be a
			// DeviceListDragItem. Anything else gives null and the drop is refused.
			return node != null && node.IsGroupType(GroupTreeViewNode.GroupType.CustomGroup) && e.Data.GetDataPresent(typeof(DeviceListDragItem)) ? (GroupTreeViewNode)node : null;
		}

		private void deviceTree_DragOver(object sender, DragEventArgs e)
		{
			// The cursor shows Copy only over a valid target, matching the effect offered when the
			// drag started.
			e.Effect = this.DropTarget(e) != null ? DragDropEffects.Copy : DragDropEffects.None;
		}

		private void deviceTree_DragDrop(object sender, DragEventArgs e)
		{
			var group = this.DropTarget(e);
			var item = (DeviceListDragItem)e.Data.GetData(typeof(DeviceListDragItem));
			// A device that is already in the target group is ignored, so dropping it again adds
			// no duplicate.
			if (group != null && item.DeviceListItem != null && group.FindDeviceItem(item.DeviceListItem) == null)
			{
				group.AddNewDevice(item.DeviceListItem, true);
				// A device dragged out of a custom group is moved to the target group; one dragged
				// from anywhere else is copied and stays where it was.
				if (IsRemovable(item.DeviceTreeNode))
					item.DeviceTreeNode.Remove();
			}
		}

		#endregion

		#region Connection

		private void ConnectUSBStick()
		{
			try
			{
				// Connect returning false means no stick was found and leads to a warning; an
				// exception is shown as a serial connection failure.
				if (this.controller.Connect(false))
					this.AfterConnect();
				else
					MessageBox.Show(this, GlobalStrings.MsgBox_Text_USBStickNotFound, GlobalStrings.MsgBox_Caption_USBStickNotFound, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, GlobalStrings.SerialPortConnectionFailed, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		private void ConnectNetworkGateway()
		{
			// The host starts empty and the port starts as 9999. Cancelling either prompt aborts
			// the connection.
			string host = "", port = "9999";
			if (InputBox.ShowDialog(this, GlobalStrings.Network, "Host:", ref host) != DialogResult.OK ||
				InputBox.ShowDialog(this, GlobalStrings.Network, "Port:", ref port) != DialogResult.OK)
				return;
			try
			{
				// A port that is not a number makes int.Parse throw, and that error is reported in
				// the same box as a connection failure.
				this.controller.ConnectNetwork(host, int.Parse(port), false);
				this.AfterConnect();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, GlobalStrings.NetworkConnectionFailed, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		/// <summary>
		/// As at start: the USB stick takes the system password (or the link is closed again),
		/// then its firmware is checked.
		/// </summary>
		private void AfterConnect()
		{
			// If the stick does not take the system password, the link is closed again and neither
			// the firmware check nor the status refresh runs.
			if (!SystemPasswordHelper.UpdateUSBStickPassword(this, SystemPasswordDialogArguments.CancelAndFailureNotice))
			{
				this.controller.Disconnect();
				return;
			}
			this.CheckUSBStickFirmware();
			this.RefreshStatus();
		}

		/// <summary>
		/// A USB stick without the serial CRC protocol has old firmware: it is offered the update
		/// when a firmware for it is installed, otherwise the user is told that none fits.
		/// </summary>
		private void CheckUSBStickFirmware()
		{
			var stick = this.controller.USBDongle;
			// Sticks that support the serial CRC protocol need no check and return here.
			if (stick.Capabilities.SupportsSerialCRC)
				return;
			if (FirmwareDownloadController.Instance.NeedsUpdate(stick))
			{
				if (MessageBox.Show(this, GlobalStrings.MsgBox_Msg_ImportantMasterFWUpdate, GlobalStrings.MsgBox_Title_ImportantFWUpdate, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
				{
					var dlg = new FirmwareUpdateDialog(stick);
					// The dialog is shown only if it has not already been disposed while it was
					// being created.
					if (!dlg.IsDisposed)
						dlg.ShowDialog(this);
				}
			}
			else
			{
				MessageBox.Show(this, GlobalStrings.MsgBox_Text_OldUSBFWDetected, GlobalStrings.MsgBox_Caption_OldUSBFWDetected, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void RefreshStatus()
		{
			var io = this.controller.IOController;
			// Example: a link over NetworkDataLinkClient shows as the Connected text followed by
			// the Network text in parentheses.
			this.lblConnection.Text = io.IsConnected ? GlobalStrings.Connected + " (" + (io.DataLink is NetworkDataLinkClient ? GlobalStrings.Network : GlobalStrings.Serial) + ")" : GlobalStrings.NotConnected;
			// The devices are copied once, so both counts come from the same snapshot even while
			// other threads change the collection.
			var devices = this.controller.KnownDevices.ToArray();
			this.lblDevices.Text = string.Format("{0}: {1}  {2}: {3}", GlobalStrings.DevicesInRange, devices.Count(d => d.IsInRange), GlobalStrings.OnlineDevices, devices.Count(d => d.IsOnline));
			this.lblChannel.Text = this.controller.KnownDevicesManager.ChannelScanState == KnownDevicesManager.ChannelScanStates.Active
				? GlobalStrings.WirelessChannel_Scanning : GlobalStrings.WirelessChannel_Channel + " " + (byte)this.controller.WirelessChannel;
			this.lblGPS.Text = GPSController.IsConnected ? GlobalStrings.StatusGPSConnected : GlobalStrings.StatusGPSNotConnected;
			this.lblSystemPassword.Text = SystemPasswordHelper.IsPasswordSet ? GlobalStrings.Status_SystemPassword_Set : GlobalStrings.Status_SystemPassword_Unset;
		}

		private void AutoUpdate_UpdateCheckStarted(object sender, EventArgs e)
		{
			this.OnUIThread(() => this.lblStatus.Text = GlobalStrings.Status_CheckingForUpdate);
		}

		private void AutoUpdate_UpdateCheckEnded(AutoUpdateController sender, AppLimit.NetSparkle.UpdateCheckResult result)
		{
			// The status text is chosen on the thread that raised the event, and only the label
			// assignment is marshalled. Any result other than the two named ones shows the failed,
			// no network text.
			string text = result == AppLimit.NetSparkle.UpdateCheckResult.UpdateAvailable ? GlobalStrings.Status_UpdateCheckFinished_UpdateAvailable
				: result == AppLimit.NetSparkle.UpdateCheckResult.NoUpdateAvailable ? GlobalStrings.Status_UpdateCheckFinised_NoUpdateAvailable
				: GlobalStrings.Status_UpdateCheckFinished_FailedNoNetwork;
			this.OnUIThread(() => this.lblStatus.Text = text);
		}

		private void Firmware_DownloadStarted(object sender, EventArgs e)
		{
			this.OnUIThread(() => this.lblStatus.Text = GlobalStrings.Status_FirmwareDownloading);
		}

		private void Firmware_CheckEnded(FirmwareDownloadController sender, FirmwareDownloadController.FirmwareDownloadResult result)
		{
			// As with the update check, any result type other than Downloaded or UpToDate shows
			// the failed text.
			string text = result.Type == FirmwareDownloadController.FirmwareDownloadResultType.Downloaded ? GlobalStrings.Status_FirmwareDownloadFinished_Downloaded
				: result.Type == FirmwareDownloadController.FirmwareDownloadResultType.UpToDate ? GlobalStrings.Status_FirmwareDownloadFinished_UpToDate
				: GlobalStrings.Status_FirmwareDownloadFinished_Failed;
			this.OnUIThread(() => this.lblStatus.Text = text);
		}

		#endregion

		#region Menu commands

		private void ImportDeviceList()
		{
			using (var dlg = new OpenFileDialog { Filter = DeviceListFileFilter })
			{
				if (dlg.ShowDialog(this) != DialogResult.OK)
					return;
				// Yes passes true to Import and No passes false; Cancel aborts before anything is
				// read.
				var answer = MessageBox.Show(this, GlobalStrings.ImportMergeMsgBox_Text, GlobalStrings.ImportMergeMsgBox_Caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (answer == DialogResult.Cancel)
					return;
				try
				{
					// Any failure while reading the file is shown in a box and leaves the window
					// running.
					this.controller.KnownDevicesManager.Import(dlg.FileName, answer == DialogResult.Yes);
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, ex.Message, GlobalStrings.ExceptionMsgBox_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void ExportDeviceList()
		{
			using (var dlg = new SaveFileDialog { Filter = DeviceListFileFilter })
			{
				if (dlg.ShowDialog(this) != DialogResult.OK)
					return;
				try
				{
					this.controller.KnownDevicesManager.Export(dlg.FileName);
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, ex.Message, GlobalStrings.ExceptionMsgBox_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// The new group goes into the selected group, or into the root of the device tree.
		/// </summary>
		private void NewGroup()
		{
			// With no custom group selected, the new group goes into the root of the device tree.
			var parent = this.SelectedCustomGroup?.iLightGroupTreeNode ?? this.controller.KnowDevicesTree;
			parent.AddSubGroup(GlobalStrings.NewGroupName);
		}

		private void RenameGroup()
		{
			var group = this.SelectedCustomGroup;
			if (group == null)
				return;
			// The prompt starts with the group's current name. A cancelled dialog leaves the name
			// unchanged.
			string name = group.iLightGroupTreeNode.Name;
			if (InputBox.ShowDialog(this, GlobalStrings.RenameGroupTitle, GlobalStrings.RenameGroupPrompt, ref name) == DialogResult.OK)
				group.SetName(name);
		}

		private void RemoveSelectedNode()
		{
			var node = this.deviceTree.SelectedNode as DeviceListTreeViewNode;
			if (IsRemovable(node))
				node.Remove();
		}

		private void ShowSettings()
		{
			if (new SettingsDialog(SettingsDialog.SettingsPage.General).ShowDialog(this) == DialogResult.OK)
			{
				// The tree is rebuilt because RefreshTree reads the settings that show or hide the
				// collector groups.
				this.RefreshTree();
				this.RefreshStatus();
			}
		}

		/// <summary>
		/// The auto updater's info box comes first, until the user chooses not to see it again.
		/// </summary>
		private void ShowFWAutoUpdater()
		{
			if (Settings.Default.ShowAutoUpdaterInfoMsgBox)
			{
				bool neverShow = false;
				MessageBoxCheck.Show(this, MessageBoxCheck.MsgBoxCheckIcon.Information, FirmwareUpdate.AutoUpdater.Resources.AssistantInfoMsgBox_Text,
					FirmwareUpdate.AutoUpdater.Resources.AssistantInfoMsgBox_Caption, ref neverShow, FirmwareUpdate.AutoUpdater.Resources.AssistantInfoMsgBox_CheckBox);
				// Ticking the dialog's check box stores false, so the info box is skipped from
				// then on.
				Settings.Default.ShowAutoUpdaterInfoMsgBox = !neverShow;
				Settings.Default.Save();
			}
			new FWAutoUpdaterDialog(this.serviceMode).ShowDialog(this);
		}

		private void ShowDebugWindow()
		{
			// Only one debug window exists at a time; a second request brings the open one to the
			// front and gives it the current device.
			if (this.debugWindow == null)
			{
				this.debugWindow = new DebugWindow();
				this.debugWindow.FormClosed += (s, e) => this.debugWindow = null;
				this.debugWindow.Show(this);
			}
			this.debugWindow.SelectedDevice = this.selectedDevice;
			this.debugWindow.Activate();
		}

		/// <summary>
		/// Service mode is entered with the system password and left without one; the views and
		/// dialogs opened afterwards take it as their serviceMode.
		/// </summary>
		private void ToggleServiceMode()
		{
			if (!this.serviceMode)
			{
				string password = "";
				// The prompt repeats after each wrong entry until the password matches or the user
				// cancels.
				while (true)
				{
					if (InputBox.ShowDialog(this, GlobalStrings.ServiceModePasswordMsgBox_Title, GlobalStrings.ServiceModePasswordMsgBox_Prompt, ref password) != DialogResult.OK)
						return;
					UInt16 value;
					// The entry must parse as a 16-bit unsigned number equal to the current system
					// password. Example: "1234" is accepted only if CurrentPassword is 1234. While
					// no password is set, no entry matches.
					if (SystemPasswordHelper.IsPasswordSet && UInt16.TryParse(password, out value) && value == SystemPasswordHelper.CurrentPassword)
						break;
					MessageBox.Show(this, GlobalStrings.ServiceModePassword_WrongPassword, GlobalStrings.ServiceModePassword_WrongPasswordTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					password = "";
				}
			}
			// Leaving service mode needs no password. The views that already exist are updated
			// here, and views created later take the mode in ShowDevice and ShowGroup.
			this.serviceMode = !this.serviceMode;
			this.mnuServiceMode.Checked = this.serviceMode;
			this.mnuResetDevice.Visible = this.serviceMode;
			if (this.devicePropertiesControl != null)
				this.devicePropertiesControl.ServiceMode = this.serviceMode;
			if (this.groupPropertiesControl != null)
				this.groupPropertiesControl.ServiceMode = this.serviceMode;
		}

		/// <summary>
		/// In service mode the selected device is reset to its factory settings, once the user agrees.
		/// </summary>
		private void ResetDeviceToFactorySettings()
		{
			var device = this.selectedDevice;
			// With no device selected nothing happens. No is the default button of the question.
			if (device == null || MessageBox.Show(this, GlobalStrings.DeviceResetMsgBox_Question, GlobalStrings.DeviceResetMsgBox_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
				return;
			bool reset = false;
			try
			{
				ProgressDialog.ExecuteTaskAndShow(this, ServiceMode.Resources.ResetToFactorySettings_Progress_Title, ProgressDialog.IconTypes.Device, () => reset = device.ResetToFactorySettings());
			}
			catch (Exception)
			{
			}
			if (!reset)
				MessageBox.Show(this, ServiceMode.Resources.DeviceNotAnswering, GlobalStrings.DeviceResetMsgBox_Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		private void ChangeLicenceKey()
		{
			// The success message appears only when the dialog is confirmed and the licence is
			// then valid for the product.
			if (new LicenceKeyInputDialog().ShowDialog(this) == DialogResult.OK && LicenceController.Instance.IsLicenceValidForProduct)
			{
				MessageBox.Show(this, GlobalStrings.LicenceKeySucessfullyChanged_MsgBox_Text, GlobalStrings.LicenceKeySucessfullyChanged_MsgBox_Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// The release notes lie beside the version information the update check reads.
		/// </summary>
		private void OpenReleaseNotes()
		{
			try
			{
				// Process.Start opens the address with the system's default handler, with the
				// branding Id inserted into the path; any failure is shown as a warning.
				Process.Start(string.Format("https://www.updates.example/slConfigurator/{0}/releasenotes.html", Branding.Id));
			}
			catch (Exception)
			{
				MessageBox.Show(this, GlobalStrings.MsgBox_Text_CouldNotOpenReleaseNotes, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void ShowAbout()
		{
			var credits = new CreditsScroller { Dock = DockStyle.Fill, BackColor = Color.White, Text = "" };
			Color titleColor = ColorTranslator.FromHtml(Branding.CreditsTitleFontColorName);
			Color textColor = ColorTranslator.FromHtml(Branding.CreditsFontColorName);
			// Each branding part that is missing or empty is left out of the credits.
			if (Branding.LogoSmall != null)
				credits.AddImageItem(Branding.LogoSmall);
			credits.AddTextItem(Branding.ApplicationName, new Font(this.Font.FontFamily, 14, FontStyle.Bold), titleColor);
			credits.AddTextItem(Application.ProductVersion, this.Font, textColor);
			if (Branding.ShowCopyright)
				credits.AddTextItem("\u00a9 " + Branding.CompanyName, this.Font, textColor);
			foreach (var line in new[] { Branding.Address, Branding.Telephone, Branding.Fax, Branding.EMail }.Where(l => !string.IsNullOrEmpty(l)))
				credits.AddTextItem(line, this.Font, textColor);
			if (!string.IsNullOrEmpty(Branding.Homepage))
				credits.AddLinkItem(Branding.Homepage);
			credits.AddSpacingItem(20);
			// The credits are split at line feeds, and a trailing carriage return is trimmed, so
			// text with either line ending shows the same lines.
			foreach (var line in (Branding.AboutCredits ?? "").Split('\n'))
				credits.AddTextItem(line.TrimEnd('\r'), this.Font, textColor);
			// The using block disposes the dialog after it closes, together with the credits
			// control it holds.
			using (var about = new Form { Text = this.Text, ClientSize = new Size(420, 320), StartPosition = FormStartPosition.CenterParent, FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false })
			{
				about.Controls.Add(credits);
				about.ShowDialog(this);
			}
		}

		#endregion
	}
}
