/*
 * Shows a device list as rows in a details-view ListView and keeps the rows in step with the
 * list's ItemAdded and ItemRemoved events. It also offers a context menu to pin, unpin or manually
 * add devices and to load or save a device configuration. Rows are built only through AddNewItem,
 * which applies the hide list and the pinned-or-in-range filter, so Refresh, which clears and
 * re-adds every row, is how any change to the list or to those settings becomes visible. Drag and
 * drop events from the inner ListView are raised again with this control as sender.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BridaLio;
using BridaLio.DeviceList;
using BridaLio.Utils;

namespace SLedConfigurator.DeviceListControl
{
	public class DeviceListControl : UserControl
	{
		/// <summary>
		/// Signature of SelectedItemChanged; the item is null when no device row is selected.
		/// </summary>
		public delegate void ItemDelegate(DeviceListControl sender, slControlDeviceListItem item);

		public BridaLio.DeviceList.slControlDeviceList Items
		{
			get
			{
				return items;
			}
			// Moves the event handlers from the old list to the new one, so the old list can no
			// longer add or remove rows here, then rebuilds all rows from the new list.
			set
			{
				if (value != items)
				{
					if (items != null)
					{
						items.ItemAdded -= items_OnItemAdded;
						items.ItemRemoved -= items_OnItemRemoved;
					}
					items = value;
					if (items != null)
					{
						items.ItemAdded += items_OnItemAdded;
						items.ItemRemoved += items_OnItemRemoved;
					}
					Refresh();
				}
			}
		}

		public slControlDeviceListItem SelectedItem
		{
			// MultiSelect is off, so only the first selected row matters; a row of any other
			// ListViewItem type yields null, as does an empty selection.
			get
			{
				if (listView.SelectedItems.Count > 0)
				{
					iLightDeviceListViewItem iLightDeviceListViewItem = listView.SelectedItems[0] as iLightDeviceListViewItem;
					if (iLightDeviceListViewItem != null)
					{
						return iLightDeviceListViewItem.Device;
					}
				}
				return null;
			}
		}

		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.Description("Indicates whether the groups if a device is pinned should be shown.")]
		public bool ShowPinnedGroups
		{
			get
			{
				return listView.ShowGroups;
			}
			set
			{
				listView.ShowGroups = value;
			}
		}

		[System.ComponentModel.DefaultValue(false)]
		public bool ReadOnly { get; set; }

		[System.ComponentModel.DefaultValue(true)]
		public bool AllowPinModifications { get; set; }

		[System.ComponentModel.DefaultValue(false)]
		public bool ShowOnlyPinnedOrInRangeDevices
		{
			get
			{
				return showOnlyPinnedOrInRangeDevices;
			}
			set
			{
				// Rebuilds only on a real change, since the filter is applied only when rows are
				// added.
				if (showOnlyPinnedOrInRangeDevices != value)
				{
					showOnlyPinnedOrInRangeDevices = value;
					Refresh();
				}
			}
		}

		public slControlDevice[] HideDeviceList
		{
			get
			{
				return hideDeviceList;
			}
			// Rebuilds on every set, even with the same array; null hides nothing.
			set
			{
				hideDeviceList = value;
				Refresh();
			}
		}

		public override bool AllowDrop
		{
			get
			{
				return listView.AllowDrop;
			}
			set
			{
				listView.AllowDrop = value;
			}
		}

		public event System.Windows.Forms.ItemDragEventHandler ItemDrag;

		public event System.Windows.Forms.DragEventHandler DragEnter;

		public event System.Windows.Forms.DragEventHandler DragDrop;

		public event System.Windows.Forms.DragEventHandler DragOver;

		public event DeviceListControl.ItemDelegate SelectedItemChanged;

		public DeviceListControl()
		{
			InitializeComponent();
			// Sets the same defaults that the DefaultValue attributes declare to the designer.
			ReadOnly = false;
			AllowPinModifications = true;
		}

		private void items_OnItemRemoved(object sender, slControlDeviceListItem item)
		{
			// List events can arrive on another thread; the call is posted to the UI thread
			// without waiting, then runs again there.
			if (base.InvokeRequired)
			{
				base.BeginInvoke(new Action(delegate ()
				{
					this.items_OnItemRemoved(sender, item);
				}));
				return;
			}
			try
			{
				this.listView.BeginUpdate();
				// Removes only the first row for the device; the break is needed because removing
				// from the collection during the foreach would break the enumeration.
				foreach (iLightDeviceListViewItem iLightDeviceListViewItem in this.listView.Items)
				{
					if (iLightDeviceListViewItem.Device == item)
					{
						this.listView.Items.Remove(iLightDeviceListViewItem);
						break;
					}
				}
			}
			finally
			{
				this.listView.EndUpdate();
			}
		}

		private void items_OnItemAdded(object sender, slControlDeviceListItem item)
		{
			AddNewItem(item);
		}

		private void AddNewItem(slControlDeviceListItem item)
		{
			if (base.InvokeRequired)
			{
				base.BeginInvoke(new Action(delegate ()
				{
					this.AddNewItem(item);
				}));
				return;
			}
			// Hidden devices are matched by item.Device using the array's Contains, not by list
			// item.
			if (this.hideDeviceList != null && this.hideDeviceList.Contains(item.Device))
			{
				return;
			}
			// With the filter on, a device shows if it is pinned or in range; for example IsPinned
			// false and IsInRange true still adds a row. This control applies the filter again
			// only in Refresh.
			if (this.showOnlyPinnedOrInRangeDevices && !item.IsPinned && !item.IsInRange)
			{
				return;
			}
			iLightDeviceListViewItem value = new iLightDeviceListViewItem(this.listView, item);
			this.listView.Items.Add(value);
		}

		private void listView_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.SelectedItemChanged != null)
			{
				this.SelectedItemChanged(this, this.SelectedItem);
			}
		}

		private void contextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Everything except manual add starts hidden, so visibility left over from an earlier
			// selection never carries over.
			this.pinDeviceToolStripMenuItem.Visible = false;
			this.unpinDeviceToolStripMenuItem.Visible = false;
			this.addDeviceManualToolStripMenuItem.Visible = !this.ReadOnly;
			this.loadConfigurationToolStripMenuItem.Visible = false;
			this.saveConfigurationToolStripMenuItem.Visible = false;
			this.toolStripSeparator1.Visible = false;
			slControlDeviceListItem slControlDeviceListItem = this.SelectedItem;
			// Manual add shows unless ReadOnly. The other entries start hidden, so with no
			// selection or in ReadOnly mode none of them show.
			if (slControlDeviceListItem != null && !this.ReadOnly)
			{
				this.pinDeviceToolStripMenuItem.Visible = (this.AllowPinModifications && !slControlDeviceListItem.IsPinned);
				// A pinned USB stick is never offered for unpinning. Load, save and the
				// separator appear only for devices other than the USB stick, of a known type.
				this.unpinDeviceToolStripMenuItem.Visible = (this.AllowPinModifications && slControlDeviceListItem.IsPinned && slControlDeviceListItem.Device.HWDeviceClass != BridaLio.HWDeviceClasses.USB_Stick);
				this.loadConfigurationToolStripMenuItem.Visible = (slControlDeviceListItem.Device.HWDeviceClass != BridaLio.HWDeviceClasses.USB_Stick && slControlDeviceListItem.Device.HWDeviceType != BridaLio.HWDeviceTypes.Unknown);
				this.saveConfigurationToolStripMenuItem.Visible = (slControlDeviceListItem.Device.HWDeviceClass != BridaLio.HWDeviceClasses.USB_Stick && slControlDeviceListItem.Device.HWDeviceType != BridaLio.HWDeviceTypes.Unknown);
				this.toolStripSeparator1.Visible = (slControlDeviceListItem.Device.HWDeviceClass != BridaLio.HWDeviceClasses.USB_Stick && slControlDeviceListItem.Device.HWDeviceType != BridaLio.HWDeviceTypes.Unknown);
			}
		}

		private void pinDeviceToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// ReadOnly is checked again here as well as in the menu.
			if (this.ReadOnly)
			{
				return;
			}
			slControlDeviceListItem slControlDeviceListItem = this.SelectedItem;
			if (slControlDeviceListItem != null)
			{
				slControlDeviceListItem.IsPinned = true;
			}
		}

		private void unpinDeviceToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (this.ReadOnly)
			{
				return;
			}
			slControlDeviceListItem slControlDeviceListItem = this.SelectedItem;
			if (slControlDeviceListItem != null)
			{
				slControlDeviceListItem.IsPinned = false;
			}
		}

		private void addDeviceManualToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (this.ReadOnly)
			{
				return;
			}
			InputDeviceAddressDialog inputDeviceAddressDialog = new InputDeviceAddressDialog();
			// Rejects an address already in the list before asking the known devices manager; any
			// exception from adding is shown in a message box.
			if (inputDeviceAddressDialog.ShowDialog(this) == DialogResult.OK)
			{
				if (this.items.ContainsDeviceAddress(inputDeviceAddressDialog.Address))
				{
					MessageBox.Show(string.Format(GlobalStrings.ListAlreadyContainsDeviceAddress, inputDeviceAddressDialog.Address), GlobalStrings.ExceptionMsgBox_Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				try
				{
					Singleton<SLedApplicationController>.Instance.KnownDevicesManager.AddDeviceByAddress(inputDeviceAddressDialog.Address, true);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, GlobalStrings.ExceptionMsgBox_Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		/// <summary>
		/// Hides Control.Refresh, so a call through a Control reference repaints without rebuilding
		/// the rows. BeginUpdate and EndUpdate keep the view from redrawing once per added row.
		/// </summary>
		public new void Refresh()
		{
			base.Refresh();
			this.listView.BeginUpdate();
			try
			{
				this.listView.Items.Clear();
				if (this.items != null)
				{
					foreach (slControlDeviceListItem item in this.items)
					{
						this.AddNewItem(item);
					}
				}
			}
			finally
			{
				this.listView.EndUpdate();
			}
		}

		/// <summary>
		/// The index counts shown rows, after hiding and filtering, not positions in Items; an
		/// index outside the rows throws.
		/// </summary>
		public void SelectItem(int index)
		{
			this.listView.Items[index].Selected = true;
		}

		/// <summary>
		/// Starts the drag from the inner ListView, whose drag events are forwarded below.
		/// </summary>
		public DragDropEffects DoDragDrop(object data, DragDropEffects allowedEffects)
		{
			return this.listView.DoDragDrop(data, allowedEffects);
		}

		private void listView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (this.DragDrop != null)
			{
				this.DragDrop(this, e);
			}
		}

		private void listView_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (this.DragEnter != null)
			{
				this.DragEnter(this, e);
			}
		}

		private void listView_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (this.DragOver != null)
			{
				this.DragOver(this, e);
			}
		}

		private void listView_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			if (this.ItemDrag != null)
			{
				this.ItemDrag(this, e);
			}
		}

		private void loadConfigurationToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (this.ReadOnly)
			{
				return;
			}
			slControlDeviceListItem slControlDeviceListItem = this.SelectedItem;
			if (slControlDeviceListItem != null)
			{
				// The dialog gets the selected device and false, and is owned by the parent form.
				LoadSaveConfiguration.LoadDeviceConfigurationDialog loadDeviceConfigurationDialog = new LoadSaveConfiguration.LoadDeviceConfigurationDialog(slControlDeviceListItem.Device, false);
				loadDeviceConfigurationDialog.ShowDialog(this.ParentForm);
			}
		}

		private void saveConfigurationToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			slControlDeviceListItem slControlDeviceListItem = this.SelectedItem;
			if (slControlDeviceListItem != null)
			{
				LoadSaveConfiguration.SaveDeviceConfigurationDialog saveDeviceConfigurationDialog = new LoadSaveConfiguration.SaveDeviceConfigurationDialog(slControlDeviceListItem.Device, false);
				saveDeviceConfigurationDialog.ShowDialog(this.ParentForm);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Disposes the components container, which holds the context menu and image list.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: the resource file supplies column texts, two groups and four initial
		/// rows, which are cleared when Refresh runs. The image keys are tied to list indexes 0 to
		/// 7.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SLedConfigurator.DeviceListControl.DeviceListControl));
			this.listView = new System.Windows.Forms.ListView();
			this.colDeviceName = new System.Windows.Forms.ColumnHeader();
			this.colHWType = new System.Windows.Forms.ColumnHeader();
			this.colAddress = new System.Windows.Forms.ColumnHeader();
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.addDeviceManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pinDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.unpinDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.loadConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.contextMenu.SuspendLayout();
			this.SuspendLayout();
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDeviceName,
            this.colHWType,
            this.colAddress});
			this.listView.ContextMenuStrip = this.contextMenu;
			resources.ApplyResources(this.listView, "listView");
			this.listView.FullRowSelect = true;
			this.listView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("listView.Groups"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("listView.Groups1")))});
			this.listView.HideSelection = false;
			this.listView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listView.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listView.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listView.Items2"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listView.Items3")))});
			this.listView.MultiSelect = false;
			this.listView.Name = "listView";
			this.listView.SmallImageList = this.imageList;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listView_ItemDrag);
			this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
			this.listView.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView_DragDrop);
			this.listView.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView_DragEnter);
			this.listView.DragOver += new System.Windows.Forms.DragEventHandler(this.listView_DragOver);
			resources.ApplyResources(this.colDeviceName, "colDeviceName");
			resources.ApplyResources(this.colHWType, "colHWType");
			resources.ApplyResources(this.colAddress, "colAddress");
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addDeviceManualToolStripMenuItem,
            this.pinDeviceToolStripMenuItem,
            this.unpinDeviceToolStripMenuItem,
            this.toolStripSeparator1,
            this.loadConfigurationToolStripMenuItem,
            this.saveConfigurationToolStripMenuItem});
			this.contextMenu.Name = "contextMenu";
			resources.ApplyResources(this.contextMenu, "contextMenu");
			this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
			this.addDeviceManualToolStripMenuItem.Name = "addDeviceManualToolStripMenuItem";
			resources.ApplyResources(this.addDeviceManualToolStripMenuItem, "addDeviceManualToolStripMenuItem");
			this.addDeviceManualToolStripMenuItem.Click += new System.EventHandler(this.addDeviceManualToolStripMenuItem_Click);
			this.pinDeviceToolStripMenuItem.Name = "pinDeviceToolStripMenuItem";
			resources.ApplyResources(this.pinDeviceToolStripMenuItem, "pinDeviceToolStripMenuItem");
			this.pinDeviceToolStripMenuItem.Click += new System.EventHandler(this.pinDeviceToolStripMenuItem_Click);
			this.unpinDeviceToolStripMenuItem.Name = "unpinDeviceToolStripMenuItem";
			resources.ApplyResources(this.unpinDeviceToolStripMenuItem, "unpinDeviceToolStripMenuItem");
			this.unpinDeviceToolStripMenuItem.Click += new System.EventHandler(this.unpinDeviceToolStripMenuItem_Click);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			this.loadConfigurationToolStripMenuItem.Name = "loadConfigurationToolStripMenuItem";
			resources.ApplyResources(this.loadConfigurationToolStripMenuItem, "loadConfigurationToolStripMenuItem");
			this.loadConfigurationToolStripMenuItem.Click += new System.EventHandler(this.loadConfigurationToolStripMenuItem_Click);
			this.saveConfigurationToolStripMenuItem.Name = "saveConfigurationToolStripMenuItem";
			resources.ApplyResources(this.saveConfigurationToolStripMenuItem, "saveConfigurationToolStripMenuItem");
			this.saveConfigurationToolStripMenuItem.Click += new System.EventHandler(this.saveConfigurationToolStripMenuItem_Click);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "UnknownOffline");
			this.imageList.Images.SetKeyName(1, "UnknownOnline");
			this.imageList.Images.SetKeyName(2, "Folder");
			this.imageList.Images.SetKeyName(3, "InRange");
			this.imageList.Images.SetKeyName(4, "USBOffline");
			this.imageList.Images.SetKeyName(5, "USBOnline");
			this.imageList.Images.SetKeyName(6, "iLightOffline");
			this.imageList.Images.SetKeyName(7, "iLightOnline");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.listView);
			resources.ApplyResources(this, "$this");
			this.Name = "DeviceListControl";
			this.contextMenu.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The list being shown; null shows no rows and leaves no handlers attached.
		/// </summary>
		private BridaLio.DeviceList.slControlDeviceList items;

		private bool showOnlyPinnedOrInRangeDevices;

		/// <summary>
		/// Devices never given a row; null means none.
		/// </summary>
		private slControlDevice[] hideDeviceList;

		private IContainer components;

		private ListView listView;

		private ColumnHeader colDeviceName;

		private ColumnHeader colAddress;

		private ColumnHeader colHWType;

		private ContextMenuStrip contextMenu;

		private ToolStripMenuItem addDeviceManualToolStripMenuItem;

		private ToolStripMenuItem pinDeviceToolStripMenuItem;

		private ToolStripMenuItem unpinDeviceToolStripMenuItem;

		private ToolStripSeparator toolStripSeparator1;

		private ToolStripMenuItem loadConfigurationToolStripMenuItem;

		private ToolStripMenuItem saveConfigurationToolStripMenuItem;

		private ImageList imageList;
	}
}
