/*
 * Shows the firmware entries of the device set through Device as a read-only table and keeps that
 * table current. Setting Device moves the PropertyChanged subscription to the new device and
 * rebuilds the rows. A FirmwareInfos change on the device, raised from any thread, rebuilds them
 * again on the UI thread. Each rebuild raises this control's own PropertyChanged, after which the
 * owner can size the control with GetPrefferedHeight.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BridaLio;
using BridaLio.FirmwareUpdate;
using BridaLio.Utils;

namespace SLedConfigurator.SavedFirmware
{
    /// <summary>
    /// Lists the firmware files a device keeps stored (its FirmwareInfos), one row per file.
    /// PropertyChanged tells the owner that the list changed, so it can take GetPrefferedHeight().
    /// </summary>
    public class StoredFirmware : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Height in pixels per row, used for the header and for each item in GetPrefferedHeight.
        /// </summary>
        private const int RowHeight = 20;

        private readonly ListView lstFirmware;
        private slControlDevice device;

        public event PropertyChangedEventHandler PropertyChanged;

        public StoredFirmware()
        {
            lstFirmware = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.Nonclickable };
            lstFirmware.Columns.Add("#", 30);
            lstFirmware.Columns.Add("Type", 160);
            lstFirmware.Columns.Add("Version", 90);
            lstFirmware.Columns.Add("Size", 70);
            Controls.Add(lstFirmware);
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public slControlDevice Device
        {
            get => device;
            set
            {
                // Unsubscribe from the previous device first, so that its later changes no longer
                // rebuild this list.
                if (device != null)
                    device.PropertyChanged -= Device_PropertyChanged;
                device = value;
                if (device != null)
                    device.PropertyChanged += Device_PropertyChanged;
                // A null value leaves an empty list.
                RefreshList();
            }
        }

        /// <summary>
        /// The height that shows the header and every row.
        /// </summary>
        public int GetPrefferedHeight()
        {
            // The header counts as one more row: with 3 items the height is (3 + 1) * 20 + 6 = 86.
            return (lstFirmware.Items.Count + 1) * RowHeight + 6;
        }

        private void Device_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other device properties are ignored, and a disposed control is no longer updated.
            if (e.PropertyName != nameof(slControlDevice.FirmwareInfos) || IsDisposed)
                return;
            // The device may raise its event off the UI thread; BeginInvoke queues the rebuild
            // there without making the caller wait.
            if (InvokeRequired)
                BeginInvoke(new Action(RefreshList));
            else
                RefreshList();
        }

        private void RefreshList()
        {
            lstFirmware.BeginUpdate();
            lstFirmware.Items.Clear();
            // With no device the loop runs over an empty array, so the list is simply cleared.
            foreach (FirmwareInfo info in device?.FirmwareInfos ?? new FirmwareInfo[0])
            {
                // A zero sub-version is left out: version 3 with sub-version 2 reads "3.2", and
                // with sub-version 0 just "3".
                string version = info.SubVersion > 0 ? $"{info.Version}.{info.SubVersion}" : $"{info.Version}";
                lstFirmware.Items.Add(new ListViewItem(new[] { info.Id.ToString(), EnumHelper.GetValueText(info.Type), version, $"{info.SizeKB} KB" }));
            }
            lstFirmware.EndUpdate();
            // Raised after every rebuild, including the one from the Device setter, so the owner
            // can resize.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(slControlDevice.FirmwareInfos)));
        }

        protected override void Dispose(bool disposing)
        {
            // Drops the subscription so the device no longer calls into this control after
            // disposal.
            if (disposing && device != null)
                device.PropertyChanged -= Device_PropertyChanged;
            base.Dispose(disposing);
        }
    }
}
