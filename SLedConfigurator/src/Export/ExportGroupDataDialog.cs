/*
 * Shows a dialog that exports one group tree to CSV or XML. For CSV, UpdateResultTable walks the
 * tree through FillGroupRows and FillDeviceRow into tblExport, which the preview grid is bound to.
 * The column checkboxes hide grid columns, a row filter hides device rows, and ExportToCSV writes
 * exactly what the grid shows. For XML, GenerateXml walks the tree again through WriteXmlGroup and
 * WriteXmlDevice, reading the XML checkboxes directly; it feeds both the read-only preview box and
 * the saved file. Export picks CSV or XML by the selected tab.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using BridaLio.DeviceList;

using evneRo;

namespace SLedConfigurator.Export
{
	using Resources = SLedConfigurator.Properties.Resources;

	public partial class ExportGroupDataDialog : Form
	{
		/// <summary>
		/// Root of the exported tree. Every table rebuild and every XML pass starts here, so it is
		/// assigned before InitializeComponent and before any update method runs.
		/// </summary>
		public slControlGroupTreeNode Group { get; private set; }
		/// <summary>
		/// Holds group rows and device rows together, with the hidden IsGroup flag telling them
		/// apart. The grid shows its DefaultView, so the RowFilter set in UpdateRowVisibility
		/// decides which rows the preview and the CSV contain.
		/// </summary>
		private DataTable tblExport = new DataTable();

		public ExportGroupDataDialog(slControlGroupTreeNode group)
		{
			this.Group = group;
			InitializeComponent();
			// The drop-down-list combos have no text until an item is selected, and ExportToCSV
			// and UpdateResultTable read their Text. This assignment and the next fire
			// SelectedIndexChanged if the index changes, which runs UpdateResultTable early; that
			// call creates the columns itself because the table still has none.
			this.cboCSVSeparationCharacter.SelectedIndex = 0;
			this.cboGroupNameSeparator.SelectedIndex = 0;
			// Rebuilds the column set so the grid binds to the full, known schema before any
			// column is looked up by name.
			this.CreateResultTableColumns();
			// Binding generates one grid column per table column, named like it.
			// SetViewColumnProperties, UpdateColumnVisibility and the CSV writers index grid
			// columns by those names, so this must come before them.
			this.tableViewPreview.DataSource = this.tblExport;
			this.SetViewColumnProperties();
			this.UpdateResultTable();
			this.UpdateColumnVisibility();
			this.UpdateRowVisibility();
			this.UpdateXmlPreview();
			// Under Mono the grid makes its columns again when its handle is created, at the first
			// show: their headers, formats and visibility are set once more then.
			this.Load += (s, e) => { this.SetViewColumnProperties(); this.UpdateColumnVisibility(); };
		}

		void btnExport_Click(object sender, EventArgs e)
		{
			this.Export();
		}

		/// <summary>
		/// The naming options only matter when subgroups become nested rows. The separator combo is
		/// live only in full-name mode and the indent combo only in indent mode, matching the
		/// branch FillGroupRows takes.
		/// </summary>
		void ckbIncludeSubGroups_CheckedChanged(object sender, EventArgs e)
		{
			this.rbGroupNameIndent.Enabled = this.ckbIncludeSubGroups.Checked;
			this.rbGroupFullName.Enabled = this.ckbIncludeSubGroups.Checked;
			this.cboGroupNameSeparator.Enabled = this.ckbIncludeSubGroups.Checked && this.rbGroupFullName.Checked;
			this.cboSubGroupIndent.Enabled = this.ckbIncludeSubGroups.Checked && this.rbGroupNameIndent.Checked;
			this.UpdateResultTable();
		}

		void ckbExportDevices_CheckedChanged(object sender, EventArgs e)
		{
			this.cboDevicePrefix.Enabled = this.ckbExportDevices.Checked;
			// The table is rebuilt so device rows follow the checkbox. Device rows are also hidden by
			// the view filter, which both the grid and the CSV follow.
			this.UpdateResultTable();
			this.UpdateRowVisibility();
		}

		void ckbEnergyUsage_CheckedChanged(object sender, EventArgs e) {
			this.UpdateColumnVisibility();
		}
		
		void ckbCurrentPower_CheckedChanged(object sender, EventArgs e) {
			this.UpdateColumnVisibility();
		}
		
		void ckbItemType_CheckedChanged(object sender, EventArgs e) {
			this.UpdateColumnVisibility();
		}

		void ckbMotion_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateColumnVisibility();
		}
		
		void ckbGroupDeviceCount_CheckedChanged(object sender, EventArgs e) {
			this.UpdateColumnVisibility();
		}
		
		void ckbDeviceHWType_CheckedChanged(object sender, EventArgs e) {
			this.UpdateColumnVisibility();
		}
		
		void ckbDeviceAddress_CheckedChanged(object sender, EventArgs e) {
			this.UpdateColumnVisibility();
		}
		
		void ckbDeviceLedOnTime_CheckedChanged(object sender, EventArgs e) {
			this.UpdateColumnVisibility();
		}

		void ckbSavedEnergy_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateColumnVisibility();
		}

		void ckbSavedEnergyPercent_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateColumnVisibility();
		}

		void ckbDeviceOperationTime_CheckedChanged(object sender, EventArgs e) {
			this.UpdateColumnVisibility();
		}

		void ckbDeviceLocation_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateColumnVisibility();
		}

		/// <summary>
		/// Typing fires both TextUpdate and TextChanged, so one keystroke rebuilds the table twice.
		/// Picking from the list fires only TextChanged.
		/// </summary>
		void cboSubGroupIndent_TextUpdate(object sender, EventArgs e)
		{
			this.UpdateResultTable();
		}

		void cboSubGroupIndent_TextChanged(object sender, EventArgs e)
		{
			this.UpdateResultTable();
		}

		void cboDevicePrefix_TextUpdate(object sender, EventArgs e)
		{
			this.UpdateResultTable();
		}

		void cboDevicePrefix_TextChanged(object sender, EventArgs e)
		{
			this.UpdateResultTable();
		}

		/// <summary>
		/// Switching the radio pair fires this handler and the one below, so the table is rebuilt
		/// twice. Both compute the same enabled state, so the order in which they fire does not
		/// matter.
		/// </summary>
		void rbGroupNameIndent_CheckedChanged(object sender, EventArgs e)
		{
			this.cboGroupNameSeparator.Enabled = this.ckbIncludeSubGroups.Checked && this.rbGroupFullName.Checked;
			this.cboSubGroupIndent.Enabled = this.ckbIncludeSubGroups.Checked && this.rbGroupNameIndent.Checked;
			this.UpdateResultTable();
		}

		void rbGroupFullName_CheckedChanged(object sender, EventArgs e)
		{
			this.cboGroupNameSeparator.Enabled = this.ckbIncludeSubGroups.Checked && this.rbGroupFullName.Checked;
			this.cboSubGroupIndent.Enabled = this.ckbIncludeSubGroups.Checked && this.rbGroupNameIndent.Checked;
			this.UpdateResultTable();
		}

		void cboGroupNameSeparator_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.UpdateResultTable();
		}

		void ckbXmlIncludeSubGroups_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateXmlPreview();
		}

		void ckbXmlGroupFieldEnergy_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateXmlPreview();
		}

		void ckbXmlGroupFieldPower_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateXmlPreview();
		}

		void ckbXmlGroupFieldDeviceCount_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateXmlPreview();
		}

		void ckbXmlExportDevices_CheckedChanged(object sender, EventArgs e)
		{
			// Disabling only greys the boxes out; their Checked values are kept. WriteXmlGroup
			// skips WriteXmlDevice entirely when devices are off, so the field boxes have no
			// effect then.
			this.ckbXmlDeviceFieldAddress.Enabled = this.ckbXmlExportDevices.Checked;
			this.ckbXmlDeviceFieldEnergy.Enabled = this.ckbXmlExportDevices.Checked;
			this.ckbXmlDeviceFieldHWType.Enabled = this.ckbXmlExportDevices.Checked;
			this.ckbXmlDeviceFieldLedOnTime.Enabled = this.ckbXmlExportDevices.Checked;
			this.ckbXmlDeviceFieldPower.Enabled = this.ckbXmlExportDevices.Checked;
			this.ckbXmlDeviceFieldSavedEnergy.Enabled = this.ckbXmlExportDevices.Checked;
			this.ckbXmlDeviceFieldSavedEnergyPercent.Enabled = this.ckbXmlExportDevices.Checked;

			this.UpdateXmlPreview();
		}

		void ckbXmlDeviceFieldEnergy_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateXmlPreview();
		}

		void ckbXmlDeviceFieldPower_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateXmlPreview();
		}

		void ckbXmlDeviceFieldHWType_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateXmlPreview();
		}

		void ckbXmlDeviceFieldAddress_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateXmlPreview();
		}

		void ckbXmlDeviceFieldLedOnTime_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateXmlPreview();
		}

		void ckbXmlGroupFieldSavedEnergyPercent_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateXmlPreview();
		}
		void ckbXmlDeviceFieldSavedEnergy_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateXmlPreview();
		}
		void ckbXmlDeviceFieldSavedEnergyPercent_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateXmlPreview();
		}

		void ckbXmlGroupFieldSavedEnergy_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateXmlPreview();
		}

		void ckbXmlDeviceFieldOperationTime_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateXmlPreview();
		}

		void ckbXmlMotion_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateXmlPreview();
		}

		void ckbXmlDeviceFieldLocation_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateXmlPreview();
		}

		/// <summary>
		/// Each assignment that changes a value fires that control's handler, so the table and
		/// column visibility can be rebuilt several times while the defaults load. Tag text is
		/// mapped back by UpdateResultTable: two SpaceTags give an indent of two spaces, and
		/// SpaceTag, dash, SpaceTag gives the prefix " - ".
		/// </summary>
		void mniLoadSettingsDefaultCSV_Click(object sender, EventArgs e)
		{
			this.ckbIncludeSubGroups.Checked = true;
			this.rbGroupNameIndent.Checked = true;
			this.cboSubGroupIndent.Text = Resources.SpaceTag + Resources.SpaceTag;
			this.rbGroupFullName.Checked = false;
			this.cboGroupNameSeparator.SelectedIndex = 0;
			this.ckbExportDevices.Checked = true;
			this.cboDevicePrefix.Text = Resources.SpaceTag + "-" + Resources.SpaceTag;
			this.ckbEnergyUsage.Checked = true;
			this.ckbCurrentPower.Checked = false;
			this.ckbItemType.Checked = true;
			this.ckbGroupDeviceCount.Checked = false;
			this.ckbDeviceHWType.Checked = false;
			this.ckbDeviceAddress.Checked = true;
			this.ckbDeviceOperationTime.Checked = true;
			this.ckbDeviceLedOnTime.Checked = false;
			this.ckbSavedEnergy.Checked = true;
			this.ckbSavedEnergyPercent.Checked = true;
			this.ckbDeviceLocation.Checked = false;
			this.ckbMotion.Checked = true;
			this.ckbIncludeColumnHeaders.Checked = true;
			this.cboCSVSeparationCharacter.SelectedIndex = 0;
			this.ckbOpenApplicationAfterExport.Checked = true;
			this.tabControl1.SelectedTab = this.pageCSV;
		}

		/// <summary>
		/// Setting ckbXmlExportDevices to true re-enables the device field boxes through its
		/// handler. Each changed box also regenerates the XML preview.
		/// </summary>
		void mniLoadSettingsDefaultXML_Click(object sender, EventArgs e)
		{
			this.ckbXmlIncludeSubGroups.Checked = true;
			this.ckbXmlGroupFieldEnergy.Checked = true;
			this.ckbXmlGroupFieldPower.Checked = false;
			this.ckbXmlGroupFieldDeviceCount.Checked = false;
			this.ckbXmlGroupFieldSavedEnergy.Checked = true;
			this.ckbXmlGroupFieldSavedEnergyPercent.Checked = true;
			this.ckbXmlMotion.Checked = true;
			this.ckbXmlExportDevices.Checked = true;
			this.ckbXmlDeviceFieldEnergy.Checked = true;
			this.ckbXmlDeviceFieldPower.Checked = false;
			this.ckbXmlDeviceFieldHWType.Checked = false; 
			this.ckbXmlDeviceFieldAddress.Checked = true; 
			this.ckbXmlDeviceFieldOperationTime.Checked = true;
			this.ckbXmlDeviceFieldLedOnTime.Checked = false;
			this.ckbXmlDeviceFieldSavedEnergy.Checked = true;
			this.ckbXmlDeviceFieldSavedEnergyPercent.Checked = true;
			this.ckbXmlDeviceFieldLocation.Checked = false;
			this.ckbXmlOpenApplicationAfterExport.Checked = true;
			this.tabControl1.SelectedTab = this.pageXML;
		}

		/// <summary>
		/// The column order fixes the positional object arrays built in FillGroupRows and
		/// FillDeviceRow, and also the left-to-right order of CSV fields. IsGroup has no caption
		/// because it is never shown; UpdateRowVisibility filters on it.
		/// </summary>
		void CreateResultTableColumns()
		{
			this.tblExport.Columns.Clear();
			this.tblExport.Columns.Add("Name", typeof(string)).Caption = Resources.ColumnName_Name;
			this.tblExport.Columns.Add("ItemType", typeof(string)).Caption = Resources.ColumnName_ItemType;
			this.tblExport.Columns.Add("IsGroup", typeof(bool));
			this.tblExport.Columns.Add("HWType", typeof(string)).Caption = Resources.ColumnName_DeviceType;
			this.tblExport.Columns.Add("Address", typeof(string)).Caption = Resources.ColumnName_DeviceAddress;
			this.tblExport.Columns.Add("DeviceCount", typeof(int)).Caption = Resources.ColumnName_DeviceCount;
			this.tblExport.Columns.Add("OperationTime", typeof(float)).Caption = Resources.ColumnName_OperationTime;
			this.tblExport.Columns.Add("LedTime", typeof(float)).Caption = Resources.ColumnName_LedTime;
			this.tblExport.Columns.Add("CurrentPower", typeof(float)).Caption = Resources.ColumnName_CurrentPower;
			this.tblExport.Columns.Add("Energy", typeof(float)).Caption = Resources.ColumnName_CumulatedEnergy;
			this.tblExport.Columns.Add("SavedEnergy", typeof(float)).Caption = Resources.ColumnName_SavedEnergy;
			this.tblExport.Columns.Add("SavedEnergyPercent", typeof(float)).Caption = Resources.ColumnName_SavedEnergyPercent;
			this.tblExport.Columns.Add("MotionCount", typeof(string)).Caption = Resources.ColumnName_MotionCount;
			this.tblExport.Columns.Add("DeviceLocation", typeof(string)).Caption = Resources.ColumnName_DeviceLocation;
		}
		
		/// <summary>
		/// These formats change only the preview cells. GetCSVRow calls ToString on the raw cell
		/// Value, so the CSV gets culture-default float text, not "0.000". Captions are copied to
		/// HeaderText because generated headers show the column name, and GetCSVHeader writes
		/// HeaderText.
		/// </summary>
		void SetViewColumnProperties()
		{
			this.tableViewPreview.Columns["OperationTime"].DefaultCellStyle.Format = "0.0";
			this.tableViewPreview.Columns["LedTime"].DefaultCellStyle.Format = "0.0";
			this.tableViewPreview.Columns["CurrentPower"].DefaultCellStyle.Format = "0.000";
			this.tableViewPreview.Columns["Energy"].DefaultCellStyle.Format = "0.000";
			this.tableViewPreview.Columns["IsGroup"].Visible = false;
			this.tableViewPreview.Columns["SavedEnergy"].DefaultCellStyle.Format = "0.000";
			this.tableViewPreview.Columns["SavedEnergyPercent"].DefaultCellStyle.Format = "0.0";

			foreach (DataGridViewColumn col in tableViewPreview.Columns) {
				col.HeaderText = tblExport.Columns[col.Name].Caption;
			}
		}
		
		/// <summary>
		/// Adds rows in pre-order: the group's own row, then its direct devices, then each subgroup
		/// recursively. Full-name example with separator '/' and prefix " - ": root "A" gives row
		/// "A", and its child "B" gives "A/B"; a device "Lamp" in B gets "A/B - Lamp".
		/// </summary>
		void FillGroupRows(slControlGroupTreeNode group, FillResultTableRowsContext context, string currentPath) {
			// Only twelve values are given, so MotionCount and DeviceLocation stay null for group
			// rows. Group power goes in unscaled, while FillDeviceRow divides device power by
			// 1000.
			this.tblExport.Rows.Add(new object[] {
			                        	currentPath + group.Name, Resources.ItemType_Group, true, null, null, group.TotalDeviceCount, null, null,
			                        	group.CurrentPowerUsage, group.CumulatedEnergyUsage, group.SavedEnergy, group.SavedEnergyPercent
			                        });

			string deviceNamePath = currentPath;
			string groupNamePath = currentPath;
			if (context.useFullGroupName)
			{
				groupNamePath += group.Name + context.groupNameSeparator;
				deviceNamePath = deviceNamePath + group.Name + context.deviceNamePrefix;
			}
			else
			{
				// Indent example with indent "  " and prefix " - ": root row "A", child row "  B",
				// and B's devices get "   - " (two spaces plus the prefix) before their names.
				groupNamePath += context.groupIndent;
				deviceNamePath += context.deviceNamePrefix;
			}

			// Without subgroups there is no recursion. Only the passed group's row is written,
			// followed by the devices from its TotalDevices, all under one path.
			if (context.includeSubGroups)
			{
				if (context.includeDevices)
				{
					foreach (BridaLio.slControlDeviceListItem dev in group.Devices)
					{
						FillDeviceRow(dev.Device, deviceNamePath);
					}
				}
				foreach (slControlGroupTreeNode node in group.Nodes)
				{
					FillGroupRows(node, context, groupNamePath);
				}
			}
			else if (context.includeDevices)
			{
				foreach (var dev in group.TotalDevices)
				{
					FillDeviceRow(dev, deviceNamePath);
				}
			}
		}

		/// <summary>
		/// The name becomes the prefix path plus the device name, or the path alone when the name
		/// is null or empty. The address becomes 8 upper-case hex digits, so 255 gives "000000FF".
		/// The XML writer labels group power kW and device power W, so dividing by 1000 puts both
		/// row kinds in one unit: 60 W becomes 0.06.
		/// </summary>
		void FillDeviceRow(BridaLio.slControlDevice device, string indentString) {
			// A latitude of -33.5 prints as "33.500000°S". Exactly 0 is not greater than 0, so it
			// prints with "S", and a longitude of 0 prints with "W".
			this.tblExport.Rows.Add(new object[] {
			                        	indentString + (string.IsNullOrEmpty(device.Name) ? "" : device.Name), Resources.ItemType_Device, false, device.HWDeviceType.ToString(),
			                        	device.Address.ToString("X8"), null, device.OperationTime.TotalHours, device.LedTime.TotalHours, device.CurrentPowerUsage / 1000,
			                        	device.LedEnergyUsage, device.SavedEnergy, device.SavedEnergyPercent, device.MotionDetectionCount,
			                        	device.GPS.HasPosition ? string.Format("{0:0.000000}°{1} {2:0.000000}°{3}", Math.Abs(device.GPS.Lattitude), device.GPS.Lattitude > 0 ? "N" : "S", Math.Abs(device.GPS.Longitude), device.GPS.Longitude > 0 ? "E" : "W") : "n/a"
			                        });
		}
		
		void UpdateResultTable() {
			// Load mode suspends notifications while every row is replaced. The finally ensures
			// EndLoadData runs even if reading a device property throws, so the table is not left
			// in load mode.
			this.tblExport.BeginLoadData();
			try {
				// The whole tree is re-added on every option change. There is no incremental
				// update, so row content always reflects the current options.
				this.tblExport.Rows.Clear();
				if (this.tblExport.Columns.Count == 0) {
					this.CreateResultTableColumns();
				}

				FillResultTableRowsContext context;
				// The localized tag and the literal tag are both mapped. "<NONE>" becomes the
				// empty string, so a group's children get no indent.
				context.groupIndent = this.cboSubGroupIndent.Text.Replace(Resources.SpaceTag, " ").Replace("<SPACE>", " ").Replace(Resources.TabTag, "\t").Replace("<TAB>", "\t").Replace("<NONE>", "");
				context.deviceNamePrefix = this.cboDevicePrefix.Text.Replace(Resources.SpaceTag, " ").Replace("<SPACE>", " ").Replace(Resources.TabTag, "\t").Replace("<TAB>", "\t").Replace("<NONE>", "");
				// Matching is by contained character, in this order. Any text that contains
				// neither '/' nor '.' falls back to a backslash.
				if (this.cboGroupNameSeparator.Text.Contains('/')) {
					context.groupNameSeparator = '/';
				} else if (this.cboGroupNameSeparator.Text.Contains('.')) {
					context.groupNameSeparator = '.';
				} else {
					context.groupNameSeparator = '\\';
				}
				context.includeSubGroups = this.ckbIncludeSubGroups.Checked;
				context.includeDevices = this.ckbExportDevices.Checked;
				context.useFullGroupName = this.rbGroupFullName.Checked;

				this.FillGroupRows(this.Group, context, "");
			} finally {
				this.tblExport.EndLoadData();
			}
		}
		
		/// <summary>
		/// Only grid columns are toggled; the table keeps every column. GetCSVHeader and GetCSVRow
		/// skip invisible columns, so these checkboxes decide the CSV fields.
		/// </summary>
		void UpdateColumnVisibility() {
			this.tableViewPreview.Columns["ItemType"].Visible = this.ckbItemType.Checked;
			this.tableViewPreview.Columns["HWType"].Visible = this.ckbDeviceHWType.Checked;
			this.tableViewPreview.Columns["Address"].Visible = this.ckbDeviceAddress.Checked;
			this.tableViewPreview.Columns["DeviceCount"].Visible = this.ckbGroupDeviceCount.Checked;
			this.tableViewPreview.Columns["OperationTime"].Visible = this.ckbDeviceOperationTime.Checked;
			this.tableViewPreview.Columns["LedTime"].Visible = this.ckbDeviceLedOnTime.Checked;
			this.tableViewPreview.Columns["CurrentPower"].Visible = this.ckbCurrentPower.Checked;
			this.tableViewPreview.Columns["Energy"].Visible = this.ckbEnergyUsage.Checked;
			this.tableViewPreview.Columns["SavedEnergy"].Visible = this.ckbSavedEnergy.Checked;
			this.tableViewPreview.Columns["SavedEnergyPercent"].Visible = this.ckbSavedEnergyPercent.Checked;
			this.tableViewPreview.Columns["MotionCount"].Visible = this.ckbMotion.Checked;
			this.tableViewPreview.Columns["DeviceLocation"].Visible = this.ckbDeviceLocation.Checked;
		}
		
		/// <summary>
		/// The DataView expression keeps group rows only. Device rows stay in the table, and
		/// clearing the filter shows them again without a rebuild.
		/// </summary>
		void UpdateRowVisibility() {
			if (this.ckbExportDevices.Checked) {
				tblExport.DefaultView.RowFilter = "";
			} else {
				tblExport.DefaultView.RowFilter = "IsGroup = true";
			}
		}
		
		/// <summary>
		/// Setting DialogResult closes the modal dialog only after a successful write. A cancelled
		/// save dialog or a failed export leaves the dialog open with its settings intact.
		/// </summary>
		void Export() {
			if (this.tabControl1.SelectedTab == this.pageCSV) {
				if (this.saveCsvFileDialog.ShowDialog(this) == DialogResult.OK) {
					if (this.ExportToCSV(this.saveCsvFileDialog.FileName)) {
						this.DialogResult = DialogResult.OK;
					}
				}
			} else {
				if (this.saveXmlFileDialog.ShowDialog(this) == DialogResult.OK) {
					if (this.ExportToXML(this.saveXmlFileDialog.FileName)) {
						this.DialogResult = DialogResult.OK;
					}
				}
			}
		}

		bool ExportToCSV(string fileName) {
			StreamWriter output = null;
			try {
				// Encoding.Default is the system's ANSI code page, so characters outside it, such
				// as the degree sign on some systems, may not survive. The existing file is
				// overwritten.
				output = new StreamWriter(fileName, false, System.Text.Encoding.Default);
				// The separator stays ';' when the combo text matches none of the checks below.
				// The checks run in this order, so text containing several candidates resolves to
				// the first one found.
				char separatorChar = ';';
				if (this.cboCSVSeparationCharacter.Text.Contains(';')) {
					separatorChar = ';';
				} else if (this.cboCSVSeparationCharacter.Text.Contains(':')) {
					separatorChar = ':';
				} else if (this.cboCSVSeparationCharacter.Text.Contains(',')) {
					separatorChar = ',';
				} else if (this.cboCSVSeparationCharacter.Text.Contains(Resources.TabTag) || this.cboCSVSeparationCharacter.Text.Contains("<TAB>")) {
					separatorChar = '\t';
				}
				if (this.ckbIncludeColumnHeaders.Checked) {
					output.WriteLine(this.GetCSVHeader(separatorChar));
				}
				// Grid rows follow the filtered view, and users cannot add rows, so no blank
				// new-row line is written; the rows appear in the table's fill order.
				foreach (DataGridViewRow row in this.tableViewPreview.Rows) {
					output.WriteLine(this.GetCSVRow(row, separatorChar));
				}
				output.Close();
				if (this.ckbOpenApplicationAfterExport.Checked) {
					// Opens the finished file with the application associated with its extension.
					// If that throws, the catch below reports it and the method returns false even
					// though the file was written.
					System.Diagnostics.Process.Start(fileName);
				}
				return true;
			} catch (Exception ex) {
				// The file may be left partly written. The writer is closed here so that the file
				// handle is released.
				MessageBox.Show(this, ex.Message, Resources.ExportErrorMessageBox_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				try {
					if (output != null) {
						output.Close();
						output.Dispose();
					}
				} catch (Exception) {
					// ignore it
				}
			}
			return false;
		}

		string GetCSVRow(DataGridViewRow row, Char separatorChar) {
			var builder = new StringBuilder();
			bool first = true;
			foreach (DataGridViewColumn col in this.tableViewPreview.Columns) {
				if (col.Visible) {
					// no separator before the first column (its value may be empty: a device without a name), only before the second, third...
					if (!first)
						builder.Append(separatorChar);
					first = false;
					// Empty cells hold DBNull, whose ToString is "", so they become empty fields.
					// Floats use the current culture: in a culture with a decimal comma and ',' as
					// separator, 1.5 becomes "1,5" and is quoted below.
					String valueString = row.Cells[col.Name].Value.ToString();
					// check whether any value contains the current separator – escape by quotes
					if (valueString.Contains(separatorChar))
						valueString = '"' + valueString.Replace("\"", "\"\"") + '"';
					builder.Append(valueString);
				}
			}
			return builder.ToString();
		}
		
		string GetCSVHeader(Char separatorChar) {
			var builder = new StringBuilder();
			foreach (DataGridViewColumn col in this.tableViewPreview.Columns) {
				if (col.Visible) {
					// The same quoting rule as GetCSVRow applies, with headers quoted only when
					// they contain the separator.
					if (builder.Length > 0)	// we don't append a value as first column. So we don't have to add it before the second, third...
						builder.Append(separatorChar);
					String value = col.HeaderText;
					// check whether any value contains the current separator – escape by quotes
					if (value.Contains(separatorChar))
						value = '"' + value.Replace("\"", "\"\"") + '"';
					builder.Append(value);
				}
			}
			return builder.ToString();
		}

		/// <summary>
		/// Regenerates the whole document into memory on every XML option change. GenerateXml
		/// closes sw through CloseOutput, but a StringWriter still returns its text after closing,
		/// so ToString works. Errors are shown but leave the previous preview text in place.
		/// </summary>
		void UpdateXmlPreview()
		{
			StringWriter sw = null;
			try {
				sw = new StringWriter();
				this.GenerateXml(sw);
				this.txbXmlPreviewOutput.Text = sw.ToString();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, Resources.ExportErrorMessageBox_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if (sw != null)
					sw.Close();
			}
		}
		
		bool ExportToXML(string filename) {
			TextWriter output = null;
			try {
				// UTF-8 StreamWriter output carries a byte order mark. An XmlWriter over a
				// TextWriter takes the declared encoding from that writer, so the file says utf-8
				// while the StringWriter preview says utf-16.
				output = new StreamWriter(filename, false, System.Text.Encoding.UTF8);
				this.GenerateXml(output);
				output.Close();
				if (this.ckbXmlOpenApplicationAfterExport.Checked) {
					System.Diagnostics.Process.Start(filename);
				}
				return true;
			} catch (Exception ex) {
				MessageBox.Show(this, ex.Message, Resources.ExportErrorMessageBox_Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			} finally {
				try {
					// GenerateXml has normally closed the stream already through CloseOutput;
					// closing a second time has no further effect, and any error is swallowed.
					if (output != null)
						output.Close();
				} catch (Exception) {
					// ignore it
				}
			}
			return false;
		}
		
		void GenerateXml(TextWriter output) {
			var settings = new XmlWriterSettings();
			// Document conformance requires a single root element; the root Group element written
			// by WriteXmlGroup is that root.
			settings.ConformanceLevel = ConformanceLevel.Document;
			settings.Encoding = System.Text.Encoding.UTF8;
			settings.CheckCharacters = true;
			settings.CloseOutput = true;
			settings.Indent = true;
			settings.IndentChars = "\t";
			settings.NewLineOnAttributes = false;

			XmlWriter writer = null;
			try
			{
				writer = XmlWriter.Create(output, settings);
				// Writes the tree starting from the root group. The finally closes the writer so
				// that buffered output is flushed to the TextWriter.
				this.WriteXmlGroup(writer, this.Group);
			}
			finally
			{
				if (writer != null)
					writer.Close();
			}
		}
		
		/// <summary>
		/// Each value element carries a Units attribute. Numbers are formatted with the current
		/// culture, so 1.5 kWh is written as "1,500" where the decimal separator is a comma. Device
		/// power is written in W with one decimal.
		/// </summary>
		void WriteXmlDevice(XmlWriter xmlWriter, BridaLio.slControlDevice device) {
			xmlWriter.WriteStartElement("Device");
			// A null name becomes an empty attribute rather than being left out, so every Device
			// element has a Name.
			xmlWriter.WriteAttributeString("Name", string.IsNullOrEmpty(device.Name) ? "" : device.Name);
			if (this.ckbXmlDeviceFieldEnergy.Checked) {
				xmlWriter.WriteStartElement("UsedEnergy");
				xmlWriter.WriteAttributeString("Units", "kWh");
				xmlWriter.WriteValue(string.Format("{0:0.000}", device.LedEnergyUsage));
				xmlWriter.WriteEndElement();
			}
			if (this.ckbXmlDeviceFieldPower.Checked) {
				xmlWriter.WriteStartElement("CurrentPowerUsage");
				xmlWriter.WriteAttributeString("Units", "W");
				xmlWriter.WriteValue(string.Format("{0:0.0}", device.CurrentPowerUsage));
				xmlWriter.WriteEndElement();
			}
			if (this.ckbXmlDeviceFieldSavedEnergy.Checked) {
				xmlWriter.WriteStartElement("SavedEnergy");
				xmlWriter.WriteAttributeString("Units", "kWh");
				xmlWriter.WriteValue(string.Format("{0:0.000}", device.SavedEnergy));
				xmlWriter.WriteEndElement();
			}
			if (this.ckbXmlDeviceFieldSavedEnergyPercent.Checked) {
				xmlWriter.WriteStartElement("SavedEnergyPercent");
				xmlWriter.WriteAttributeString("Units", "%");
				xmlWriter.WriteValue(string.Format("{0:0.0}", device.SavedEnergyPercent));
				xmlWriter.WriteEndElement();
			}
			if (this.ckbXmlDeviceFieldHWType.Checked) {
				xmlWriter.WriteElementString("HWDeviceType", device.HWDeviceType.ToString());
			}
			if (this.ckbXmlDeviceFieldAddress.Checked) {
				xmlWriter.WriteElementString("Address", device.Address.ToString("X8"));
			}
			if (this.ckbXmlDeviceFieldLocation.Checked) {
				xmlWriter.WriteStartElement("DeviceLocation");
				xmlWriter.WriteStartElement("Lattitude");
				xmlWriter.WriteAttributeString("Units", "Degrees");
				// Without a position, both coordinates read "n/a", but the DeviceLocation element
				// and its Units attributes are still written.
				if (device.GPS.HasPosition) {
					xmlWriter.WriteValue(string.Format("{0:0.000000}", device.GPS.Lattitude));
				} else {
					xmlWriter.WriteValue("n/a");
				}
				xmlWriter.WriteEndElement();
				xmlWriter.WriteStartElement("Longitude");
				xmlWriter.WriteAttributeString("Units", "Degrees");
				if (device.GPS.HasPosition) {
					xmlWriter.WriteValue(string.Format("{0:0.000000}", device.GPS.Longitude));
				} else {
					xmlWriter.WriteValue("n/a");
				}
				xmlWriter.WriteEndElement();
				xmlWriter.WriteEndElement();
			}
			if (this.ckbXmlDeviceFieldOperationTime.Checked) {
				xmlWriter.WriteStartElement("OperationTime");
				xmlWriter.WriteAttributeString("Units", "h");
				xmlWriter.WriteValue(string.Format("{0:0.0}", device.OperationTime.TotalHours));
				xmlWriter.WriteEndElement();
			}
			if (this.ckbXmlDeviceFieldLedOnTime.Checked) {
				xmlWriter.WriteStartElement("LedOnTime");
				xmlWriter.WriteAttributeString("Units", "h");
				xmlWriter.WriteValue(string.Format("{0:0.0}", device.LedTime.TotalHours));
				xmlWriter.WriteEndElement();
			}
			if (this.ckbXmlMotion.Checked) {
				xmlWriter.WriteElementString("MotionCount", device.MotionDetectionCount.ToString());
			}
			xmlWriter.WriteEndElement();
		}
		
		/// <summary>
		/// With subgroups included, the group lists only its own devices and nests each subgroup
		/// under a Groups element, recursing once per tree level. Without subgroups, it flattens
		/// TotalDevices into this one Group element and writes no Groups element.
		/// </summary>
		void WriteXmlGroup(XmlWriter xmlWriter, slControlGroupTreeNode group) {
			xmlWriter.WriteStartElement("Group");
			xmlWriter.WriteAttributeString("Name", group.Name);
			if (this.ckbXmlGroupFieldEnergy.Checked) {
				xmlWriter.WriteStartElement("UsedEnergy");
				xmlWriter.WriteAttributeString("Units", "kWh");
				xmlWriter.WriteValue(string.Format("{0:0.000}", group.CumulatedEnergyUsage));
				xmlWriter.WriteEndElement();
			}
			if (this.ckbXmlGroupFieldPower.Checked) {
				xmlWriter.WriteStartElement("CurrentPowerUsage");
				// Group power is labelled kW with three decimals, unlike device power, which is
				// labelled W.
				xmlWriter.WriteAttributeString("Units", "kW");
				xmlWriter.WriteValue(string.Format("{0:0.000}", group.CurrentPowerUsage));
				xmlWriter.WriteEndElement();
			}
			if (this.ckbXmlGroupFieldSavedEnergy.Checked) {
				xmlWriter.WriteStartElement("SavedEnergy");
				xmlWriter.WriteAttributeString("Units", "kWh");
				xmlWriter.WriteValue(string.Format("{0:0.000}", group.SavedEnergy));
				xmlWriter.WriteEndElement();
			}
			if (this.ckbXmlGroupFieldSavedEnergyPercent.Checked) {
				xmlWriter.WriteStartElement("SavedEnergyPercent");
				xmlWriter.WriteAttributeString("Units", "%");
				xmlWriter.WriteValue(string.Format("{0:0.0}", group.SavedEnergyPercent));
				xmlWriter.WriteEndElement();
			}
			if (this.ckbXmlGroupFieldDeviceCount.Checked) {
				xmlWriter.WriteElementString("DeviceCount", group.TotalDeviceCount.ToString());
			}
			if (this.ckbXmlExportDevices.Checked)
			{
				BridaLio.slControlDevice[] exportDevices;
				if (this.ckbXmlIncludeSubGroups.Checked)
				{
					// Copies the device objects out of the list items so that both branches yield
					// the same array type for the loop below.
					exportDevices = new BridaLio.slControlDevice[group.Devices.Count];
					int devIdx = 0;
					foreach (BridaLio.slControlDeviceListItem dev in group.Devices)
					{
						exportDevices[devIdx++] = dev.Device;
					}
				}
				else
				{
					exportDevices = group.TotalDevices;
				}
				// A group with no devices gets no empty Devices element.
				if (exportDevices.Length > 0)
				{
					xmlWriter.WriteStartElement("Devices");
					foreach (BridaLio.slControlDevice dev in exportDevices)
					{
						this.WriteXmlDevice(xmlWriter, dev);
					}
					xmlWriter.WriteEndElement();
				}
			}
			if (this.ckbXmlIncludeSubGroups.Checked && group.Nodes.Count > 0) {
				xmlWriter.WriteStartElement("Groups");
				foreach (slControlGroupTreeNode subGroup in group.Nodes) {
					WriteXmlGroup(xmlWriter, subGroup);
				}
				xmlWriter.WriteEndElement();
			}
			xmlWriter.WriteEndElement();
		}

		/// <summary>
		/// Options read once per rebuild. It is passed by value and never changed, so each
		/// recursion level receives the same settings while the path strings travel as separate
		/// arguments.
		/// </summary>
		private struct FillResultTableRowsContext {
			public char groupNameSeparator;
			public string deviceNamePrefix;
			public string groupIndent;
			public bool includeSubGroups;
			public bool useFullGroupName;
			public bool includeDevices;
		}
	}
}
