/*
 * Fills a fixed-size dialog with one firmware's metadata. InitializeComponent must run first so
 * the value labels exist before the constructor writes them. The firmware is read only once, when
 * the dialog is built.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BridaLio;
using BridaLio.FirmwareUpdate;
using BridaLio.Utils;

namespace SLedConfigurator.FirmwareUpdate
{
    /// <summary>
    /// Shows what a firmware file holds: version, release date, checksum, size, the device types
    /// it is for (those this program knows) and its release notes. Nothing is shown for no
    /// firmware.
    /// </summary>
    public class FirmwareInfoDialog : Form
    {
        private TableLayoutPanel table;
        private Label lblVersionTitle;
        private Label lblVersion;
        private Label lblReleaseDateTitle;
        private Label lblReleaseDate;
        private Label lblChecksumTitle;
        private Label lblChecksum;
        private Label lblSizeTitle;
        private Label lblSize;
        private Label lblDeviceTypesTitle;
        private Label lblDeviceTypes;
        private Label lblReleaseNotesTitle;
        private TextBox txbReleaseNotes;
        private Button btnOK;

        public FirmwareInfoDialog(slControlDeviceFirmware firmware)
        {
            InitializeComponent();
            if (firmware != null)
            {
                lblVersion.Text = firmware.VersionAsString;
                lblReleaseDate.Text = firmware.ReleaseDate.ToShortDateString();
                // X4 pads to at least four upper-case hex digits, so a checksum of 255 shows as
                // 0x00FF.
                lblChecksum.Text = "0x" + firmware.CheckSum.ToString("X4");
                lblSize.Text = firmware.Size + " Bytes";
                // Type values not defined in HWDeviceTypes are left out, and a null list shows an
                // empty label.
                lblDeviceTypes.Text = firmware.DeviceTypes == null ? "" : string.Join(", ", firmware.DeviceTypes.Where(type => Enum.IsDefined(typeof(HWDeviceTypes), type)).Select(type => EnumHelper.GetValueText(type)));
                txbReleaseNotes.Text = firmware.ReleaseNotes;
            }
        }

        /// <summary>
        /// Six fixed rows pair titles with values, and the release-notes title has no value beside
        /// it. The stretching seventh row holds the notes box across both columns, and the last row
        /// holds OK. OK is both accept and cancel button, so Enter and Escape both close the dialog
        /// with OK.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FirmwareInfoDialog));
            table = new TableLayoutPanel { Name = "table", Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 8 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            for (int i = 0; i < 6; i++)
                table.RowStyles.Add(new RowStyle(SizeType.Absolute, 22));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 34));
            Label[] titles =
            {
                lblVersionTitle = new Label { Name = "lblVersionTitle" },
                lblReleaseDateTitle = new Label { Name = "lblReleaseDateTitle" },
                lblChecksumTitle = new Label { Name = "lblChecksumTitle" },
                lblSizeTitle = new Label { Name = "lblSizeTitle" },
                lblDeviceTypesTitle = new Label { Name = "lblDeviceTypesTitle" },
                lblReleaseNotesTitle = new Label { Name = "lblReleaseNotesTitle" },
            };
            Label[] values =
            {
                lblVersion = new Label { Name = "lblVersion" },
                lblReleaseDate = new Label { Name = "lblReleaseDate" },
                lblChecksum = new Label { Name = "lblChecksum" },
                lblSize = new Label { Name = "lblSize" },
                lblDeviceTypes = new Label { Name = "lblDeviceTypes", AutoEllipsis = true },
            };
            for (int i = 0; i < titles.Length; i++)
            {
                titles[i].Dock = DockStyle.Fill;
                titles[i].TextAlign = ContentAlignment.MiddleLeft;
                resources.ApplyResources(titles[i], titles[i].Name);
                table.Controls.Add(titles[i], 0, i);
            }
            for (int i = 0; i < values.Length; i++)
            {
                values[i].Dock = DockStyle.Fill;
                values[i].TextAlign = ContentAlignment.MiddleLeft;
                table.Controls.Add(values[i], 1, i);
            }
            txbReleaseNotes = new TextBox { Name = "txbReleaseNotes", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
            table.Controls.Add(txbReleaseNotes, 0, 6);
            table.SetColumnSpan(txbReleaseNotes, 2);
            btnOK = new Button { Name = "btnOK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right, Size = new Size(90, 26) };
            resources.ApplyResources(btnOK, "btnOK");
            table.Controls.Add(btnOK, 1, 7);
            Controls.Add(table);
            AcceptButton = btnOK;
            CancelButton = btnOK;
            ClientSize = new Size(440, 340);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "FirmwareInfoDialog";
            resources.ApplyResources(this, "$this");
        }
    }
}
