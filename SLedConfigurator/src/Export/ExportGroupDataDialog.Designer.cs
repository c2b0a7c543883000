namespace SLedConfigurator.Export
{
	partial class ExportGroupDataDialog
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportGroupDataDialog));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.btnExport = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.cboDevicePrefix = new System.Windows.Forms.ComboBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.cboSubGroupIndent = new System.Windows.Forms.ComboBox();
			this.rbGroupNameIndent = new System.Windows.Forms.RadioButton();
			this.rbGroupFullName = new System.Windows.Forms.RadioButton();
			this.cboGroupNameSeparator = new System.Windows.Forms.ComboBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.ckbOpenApplicationAfterExport = new System.Windows.Forms.CheckBox();
			this.cboCSVSeparationCharacter = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.ckbIncludeColumnHeaders = new System.Windows.Forms.CheckBox();
			this.ckbExportDevices = new System.Windows.Forms.CheckBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.tableViewPreview = new System.Windows.Forms.DataGridView();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.doubleBufferedTableLayoutPanel3 = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
			this.ckbEnergyUsage = new System.Windows.Forms.CheckBox();
			this.ckbDeviceLedOnTime = new System.Windows.Forms.CheckBox();
			this.ckbDeviceOperationTime = new System.Windows.Forms.CheckBox();
			this.ckbDeviceLocation = new System.Windows.Forms.CheckBox();
			this.ckbCurrentPower = new System.Windows.Forms.CheckBox();
			this.ckbDeviceAddress = new System.Windows.Forms.CheckBox();
			this.ckbSavedEnergy = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.ckbSavedEnergyPercent = new System.Windows.Forms.CheckBox();
			this.ckbDeviceHWType = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.ckbItemType = new System.Windows.Forms.CheckBox();
			this.ckbGroupDeviceCount = new System.Windows.Forms.CheckBox();
			this.ckbIncludeSubGroups = new System.Windows.Forms.CheckBox();
			this.saveCsvFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
			this.mniLoadSettingsDefaultCSV = new System.Windows.Forms.ToolStripMenuItem();
			this.mniLoadSettingsDefaultXML = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.pageCSV = new System.Windows.Forms.TabPage();
			this.pageXML = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.doubleBufferedTableLayoutPanel2 = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
			this.ckbXmlDeviceFieldEnergy = new System.Windows.Forms.CheckBox();
			this.ckbXmlDeviceFieldLedOnTime = new System.Windows.Forms.CheckBox();
			this.ckbXmlDeviceFieldOperationTime = new System.Windows.Forms.CheckBox();
			this.ckbXmlDeviceFieldLocation = new System.Windows.Forms.CheckBox();
			this.ckbXmlDeviceFieldPower = new System.Windows.Forms.CheckBox();
			this.ckbXmlDeviceFieldSavedEnergy = new System.Windows.Forms.CheckBox();
			this.ckbXmlDeviceFieldSavedEnergyPercent = new System.Windows.Forms.CheckBox();
			this.ckbXmlDeviceFieldAddress = new System.Windows.Forms.CheckBox();
			this.ckbXmlDeviceFieldHWType = new System.Windows.Forms.CheckBox();
			this.ckbXmlExportDevices = new System.Windows.Forms.CheckBox();
			this.ckbXmlOpenApplicationAfterExport = new System.Windows.Forms.CheckBox();
			this.ckbXmlIncludeSubGroups = new System.Windows.Forms.CheckBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.doubleBufferedTableLayoutPanel1 = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
			this.ckbXmlGroupFieldEnergy = new System.Windows.Forms.CheckBox();
			this.ckbXmlGroupFieldSavedEnergyPercent = new System.Windows.Forms.CheckBox();
			this.ckbXmlGroupFieldSavedEnergy = new System.Windows.Forms.CheckBox();
			this.ckbXmlGroupFieldPower = new System.Windows.Forms.CheckBox();
			this.ckbXmlGroupFieldDeviceCount = new System.Windows.Forms.CheckBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.txbXmlPreviewOutput = new System.Windows.Forms.TextBox();
			this.saveXmlFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.ckbMotion = new System.Windows.Forms.CheckBox();
			this.ckbXmlMotion = new System.Windows.Forms.CheckBox();
			this.panel1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tableViewPreview)).BeginInit();
			this.groupBox3.SuspendLayout();
			this.doubleBufferedTableLayoutPanel3.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.pageCSV.SuspendLayout();
			this.pageXML.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.doubleBufferedTableLayoutPanel2.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.doubleBufferedTableLayoutPanel1.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnExport
			// 
			resources.ApplyResources(this.btnExport, "btnExport");
			this.btnExport.Name = "btnExport";
			this.btnExport.UseVisualStyleBackColor = true;
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// cboDevicePrefix
			// 
			this.cboDevicePrefix.FormattingEnabled = true;
			this.cboDevicePrefix.Items.AddRange(new object[] {
			resources.GetString("cboDevicePrefix.Items"),
			resources.GetString("cboDevicePrefix.Items1"),
			resources.GetString("cboDevicePrefix.Items2"),
			resources.GetString("cboDevicePrefix.Items3"),
			resources.GetString("cboDevicePrefix.Items4"),
			resources.GetString("cboDevicePrefix.Items5"),
			resources.GetString("cboDevicePrefix.Items6")});
			resources.ApplyResources(this.cboDevicePrefix, "cboDevicePrefix");
			this.cboDevicePrefix.Name = "cboDevicePrefix";
			this.cboDevicePrefix.TextUpdate += new System.EventHandler(this.cboDevicePrefix_TextUpdate);
			this.cboDevicePrefix.TextChanged += new System.EventHandler(this.cboDevicePrefix_TextChanged);
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.cboSubGroupIndent);
			this.panel1.Controls.Add(this.rbGroupNameIndent);
			this.panel1.Controls.Add(this.rbGroupFullName);
			this.panel1.Controls.Add(this.cboGroupNameSeparator);
			this.panel1.Name = "panel1";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// cboSubGroupIndent
			// 
			this.cboSubGroupIndent.FormattingEnabled = true;
			this.cboSubGroupIndent.Items.AddRange(new object[] {
			resources.GetString("cboSubGroupIndent.Items"),
			resources.GetString("cboSubGroupIndent.Items1"),
			resources.GetString("cboSubGroupIndent.Items2"),
			resources.GetString("cboSubGroupIndent.Items3"),
			resources.GetString("cboSubGroupIndent.Items4")});
			resources.ApplyResources(this.cboSubGroupIndent, "cboSubGroupIndent");
			this.cboSubGroupIndent.Name = "cboSubGroupIndent";
			this.cboSubGroupIndent.TextUpdate += new System.EventHandler(this.cboSubGroupIndent_TextUpdate);
			this.cboSubGroupIndent.TextChanged += new System.EventHandler(this.cboSubGroupIndent_TextChanged);
			// 
			// rbGroupNameIndent
			// 
			resources.ApplyResources(this.rbGroupNameIndent, "rbGroupNameIndent");
			this.rbGroupNameIndent.Checked = true;
			this.rbGroupNameIndent.Name = "rbGroupNameIndent";
			this.rbGroupNameIndent.TabStop = true;
			this.rbGroupNameIndent.UseVisualStyleBackColor = true;
			this.rbGroupNameIndent.CheckedChanged += new System.EventHandler(this.rbGroupNameIndent_CheckedChanged);
			// 
			// rbGroupFullName
			// 
			resources.ApplyResources(this.rbGroupFullName, "rbGroupFullName");
			this.rbGroupFullName.Name = "rbGroupFullName";
			this.rbGroupFullName.UseVisualStyleBackColor = true;
			this.rbGroupFullName.CheckedChanged += new System.EventHandler(this.rbGroupFullName_CheckedChanged);
			// 
			// cboGroupNameSeparator
			// 
			this.cboGroupNameSeparator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cboGroupNameSeparator, "cboGroupNameSeparator");
			this.cboGroupNameSeparator.FormattingEnabled = true;
			this.cboGroupNameSeparator.Items.AddRange(new object[] {
			resources.GetString("cboGroupNameSeparator.Items"),
			resources.GetString("cboGroupNameSeparator.Items1"),
			resources.GetString("cboGroupNameSeparator.Items2")});
			this.cboGroupNameSeparator.Name = "cboGroupNameSeparator";
			this.cboGroupNameSeparator.SelectedIndexChanged += new System.EventHandler(this.cboGroupNameSeparator_SelectedIndexChanged);
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.ckbOpenApplicationAfterExport);
			this.groupBox2.Controls.Add(this.cboCSVSeparationCharacter);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.ckbIncludeColumnHeaders);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// ckbOpenApplicationAfterExport
			// 
			resources.ApplyResources(this.ckbOpenApplicationAfterExport, "ckbOpenApplicationAfterExport");
			this.ckbOpenApplicationAfterExport.Checked = true;
			this.ckbOpenApplicationAfterExport.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbOpenApplicationAfterExport.Name = "ckbOpenApplicationAfterExport";
			this.ckbOpenApplicationAfterExport.UseVisualStyleBackColor = true;
			// 
			// cboCSVSeparationCharacter
			// 
			this.cboCSVSeparationCharacter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCSVSeparationCharacter.FormattingEnabled = true;
			this.cboCSVSeparationCharacter.Items.AddRange(new object[] {
			resources.GetString("cboCSVSeparationCharacter.Items"),
			resources.GetString("cboCSVSeparationCharacter.Items1"),
			resources.GetString("cboCSVSeparationCharacter.Items2")});
			resources.ApplyResources(this.cboCSVSeparationCharacter, "cboCSVSeparationCharacter");
			this.cboCSVSeparationCharacter.Name = "cboCSVSeparationCharacter";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// ckbIncludeColumnHeaders
			// 
			resources.ApplyResources(this.ckbIncludeColumnHeaders, "ckbIncludeColumnHeaders");
			this.ckbIncludeColumnHeaders.Checked = true;
			this.ckbIncludeColumnHeaders.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbIncludeColumnHeaders.Name = "ckbIncludeColumnHeaders";
			this.ckbIncludeColumnHeaders.UseVisualStyleBackColor = true;
			// 
			// ckbExportDevices
			// 
			resources.ApplyResources(this.ckbExportDevices, "ckbExportDevices");
			this.ckbExportDevices.Checked = true;
			this.ckbExportDevices.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbExportDevices.Name = "ckbExportDevices";
			this.ckbExportDevices.UseVisualStyleBackColor = true;
			this.ckbExportDevices.CheckedChanged += new System.EventHandler(this.ckbExportDevices_CheckedChanged);
			// 
			// groupBox4
			// 
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.Controls.Add(this.tableViewPreview);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			// 
			// tableViewPreview
			// 
			this.tableViewPreview.AllowUserToAddRows = false;
			this.tableViewPreview.AllowUserToDeleteRows = false;
			this.tableViewPreview.AllowUserToResizeRows = false;
			this.tableViewPreview.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.tableViewPreview.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.tableViewPreview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.tableViewPreview.DefaultCellStyle = dataGridViewCellStyle2;
			resources.ApplyResources(this.tableViewPreview, "tableViewPreview");
			this.tableViewPreview.Name = "tableViewPreview";
			this.tableViewPreview.ReadOnly = true;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.tableViewPreview.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.tableViewPreview.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.tableViewPreview.ShowEditingIcon = false;
			// 
			// groupBox3
			// 
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Controls.Add(this.doubleBufferedTableLayoutPanel3);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// doubleBufferedTableLayoutPanel3
			// 
			resources.ApplyResources(this.doubleBufferedTableLayoutPanel3, "doubleBufferedTableLayoutPanel3");
			this.doubleBufferedTableLayoutPanel3.Controls.Add(this.ckbEnergyUsage, 0, 0);
			this.doubleBufferedTableLayoutPanel3.Controls.Add(this.ckbDeviceLedOnTime, 2, 5);
			this.doubleBufferedTableLayoutPanel3.Controls.Add(this.ckbDeviceOperationTime, 2, 4);
			this.doubleBufferedTableLayoutPanel3.Controls.Add(this.ckbDeviceLocation, 2, 2);
			this.doubleBufferedTableLayoutPanel3.Controls.Add(this.ckbCurrentPower, 0, 1);
			this.doubleBufferedTableLayoutPanel3.Controls.Add(this.ckbDeviceAddress, 2, 3);
			this.doubleBufferedTableLayoutPanel3.Controls.Add(this.ckbSavedEnergy, 0, 2);
			this.doubleBufferedTableLayoutPanel3.Controls.Add(this.label3, 2, 0);
			this.doubleBufferedTableLayoutPanel3.Controls.Add(this.ckbSavedEnergyPercent, 0, 3);
			this.doubleBufferedTableLayoutPanel3.Controls.Add(this.ckbDeviceHWType, 2, 1);
			this.doubleBufferedTableLayoutPanel3.Controls.Add(this.label2, 1, 0);
			this.doubleBufferedTableLayoutPanel3.Controls.Add(this.ckbItemType, 0, 4);
			this.doubleBufferedTableLayoutPanel3.Controls.Add(this.ckbGroupDeviceCount, 1, 1);
			this.doubleBufferedTableLayoutPanel3.Controls.Add(this.ckbMotion, 0, 5);
			this.doubleBufferedTableLayoutPanel3.Name = "doubleBufferedTableLayoutPanel3";
			// 
			// ckbEnergyUsage
			// 
			resources.ApplyResources(this.ckbEnergyUsage, "ckbEnergyUsage");
			this.ckbEnergyUsage.Checked = true;
			this.ckbEnergyUsage.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbEnergyUsage.Name = "ckbEnergyUsage";
			this.ckbEnergyUsage.UseVisualStyleBackColor = true;
			this.ckbEnergyUsage.CheckedChanged += new System.EventHandler(this.ckbEnergyUsage_CheckedChanged);
			// 
			// ckbDeviceLedOnTime
			// 
			resources.ApplyResources(this.ckbDeviceLedOnTime, "ckbDeviceLedOnTime");
			this.ckbDeviceLedOnTime.Name = "ckbDeviceLedOnTime";
			this.ckbDeviceLedOnTime.UseVisualStyleBackColor = true;
			this.ckbDeviceLedOnTime.CheckedChanged += new System.EventHandler(this.ckbDeviceLedOnTime_CheckedChanged);
			// 
			// ckbDeviceOperationTime
			// 
			resources.ApplyResources(this.ckbDeviceOperationTime, "ckbDeviceOperationTime");
			this.ckbDeviceOperationTime.Checked = true;
			this.ckbDeviceOperationTime.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbDeviceOperationTime.Name = "ckbDeviceOperationTime";
			this.ckbDeviceOperationTime.UseVisualStyleBackColor = true;
			this.ckbDeviceOperationTime.CheckedChanged += new System.EventHandler(this.ckbDeviceOperationTime_CheckedChanged);
			// 
			// ckbDeviceLocation
			// 
			resources.ApplyResources(this.ckbDeviceLocation, "ckbDeviceLocation");
			this.ckbDeviceLocation.Name = "ckbDeviceLocation";
			this.ckbDeviceLocation.UseVisualStyleBackColor = true;
			this.ckbDeviceLocation.CheckedChanged += new System.EventHandler(this.ckbDeviceLocation_CheckedChanged);
			// 
			// ckbCurrentPower
			// 
			resources.ApplyResources(this.ckbCurrentPower, "ckbCurrentPower");
			this.ckbCurrentPower.Name = "ckbCurrentPower";
			this.ckbCurrentPower.UseVisualStyleBackColor = true;
			this.ckbCurrentPower.CheckedChanged += new System.EventHandler(this.ckbCurrentPower_CheckedChanged);
			// 
			// ckbDeviceAddress
			// 
			resources.ApplyResources(this.ckbDeviceAddress, "ckbDeviceAddress");
			this.ckbDeviceAddress.Checked = true;
			this.ckbDeviceAddress.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbDeviceAddress.Name = "ckbDeviceAddress";
			this.ckbDeviceAddress.UseVisualStyleBackColor = true;
			this.ckbDeviceAddress.CheckedChanged += new System.EventHandler(this.ckbDeviceAddress_CheckedChanged);
			// 
			// ckbSavedEnergy
			// 
			resources.ApplyResources(this.ckbSavedEnergy, "ckbSavedEnergy");
			this.ckbSavedEnergy.Checked = true;
			this.ckbSavedEnergy.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbSavedEnergy.Name = "ckbSavedEnergy";
			this.ckbSavedEnergy.UseVisualStyleBackColor = true;
			this.ckbSavedEnergy.CheckedChanged += new System.EventHandler(this.ckbSavedEnergy_CheckedChanged);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// ckbSavedEnergyPercent
			// 
			resources.ApplyResources(this.ckbSavedEnergyPercent, "ckbSavedEnergyPercent");
			this.ckbSavedEnergyPercent.Checked = true;
			this.ckbSavedEnergyPercent.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbSavedEnergyPercent.Name = "ckbSavedEnergyPercent";
			this.ckbSavedEnergyPercent.UseVisualStyleBackColor = true;
			this.ckbSavedEnergyPercent.CheckedChanged += new System.EventHandler(this.ckbSavedEnergyPercent_CheckedChanged);
			// 
			// ckbDeviceHWType
			// 
			resources.ApplyResources(this.ckbDeviceHWType, "ckbDeviceHWType");
			this.ckbDeviceHWType.Name = "ckbDeviceHWType";
			this.ckbDeviceHWType.UseVisualStyleBackColor = true;
			this.ckbDeviceHWType.CheckedChanged += new System.EventHandler(this.ckbDeviceHWType_CheckedChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// ckbItemType
			// 
			resources.ApplyResources(this.ckbItemType, "ckbItemType");
			this.ckbItemType.Checked = true;
			this.ckbItemType.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbItemType.Name = "ckbItemType";
			this.ckbItemType.UseVisualStyleBackColor = true;
			this.ckbItemType.CheckedChanged += new System.EventHandler(this.ckbItemType_CheckedChanged);
			// 
			// ckbGroupDeviceCount
			// 
			resources.ApplyResources(this.ckbGroupDeviceCount, "ckbGroupDeviceCount");
			this.ckbGroupDeviceCount.Name = "ckbGroupDeviceCount";
			this.ckbGroupDeviceCount.UseVisualStyleBackColor = true;
			this.ckbGroupDeviceCount.CheckedChanged += new System.EventHandler(this.ckbGroupDeviceCount_CheckedChanged);
			// 
			// ckbIncludeSubGroups
			// 
			resources.ApplyResources(this.ckbIncludeSubGroups, "ckbIncludeSubGroups");
			this.ckbIncludeSubGroups.Checked = true;
			this.ckbIncludeSubGroups.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbIncludeSubGroups.Name = "ckbIncludeSubGroups";
			this.ckbIncludeSubGroups.UseVisualStyleBackColor = true;
			this.ckbIncludeSubGroups.CheckedChanged += new System.EventHandler(this.ckbIncludeSubGroups_CheckedChanged);
			// 
			// saveCsvFileDialog
			// 
			this.saveCsvFileDialog.DefaultExt = "csv";
			resources.ApplyResources(this.saveCsvFileDialog, "saveCsvFileDialog");
			// 
			// toolStrip1
			// 
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.CanOverflow = false;
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripDropDownButton1,
			this.toolStripSeparator2,
			this.toolStripButton1});
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.ShowItemToolTips = false;
			// 
			// toolStripDropDownButton1
			// 
			this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mniLoadSettingsDefaultCSV,
			this.mniLoadSettingsDefaultXML,
			this.toolStripSeparator1});
			this.toolStripDropDownButton1.Image = Pictures.Load24;
			resources.ApplyResources(this.toolStripDropDownButton1, "toolStripDropDownButton1");
			this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
			// 
			// mniLoadSettingsDefaultCSV
			// 
			this.mniLoadSettingsDefaultCSV.Name = "mniLoadSettingsDefaultCSV";
			resources.ApplyResources(this.mniLoadSettingsDefaultCSV, "mniLoadSettingsDefaultCSV");
			this.mniLoadSettingsDefaultCSV.Click += new System.EventHandler(this.mniLoadSettingsDefaultCSV_Click);
			// 
			// mniLoadSettingsDefaultXML
			// 
			this.mniLoadSettingsDefaultXML.Name = "mniLoadSettingsDefaultXML";
			resources.ApplyResources(this.mniLoadSettingsDefaultXML, "mniLoadSettingsDefaultXML");
			this.mniLoadSettingsDefaultXML.Click += new System.EventHandler(this.mniLoadSettingsDefaultXML_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.Image = Pictures.Save24;
			resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
			this.toolStripButton1.Name = "toolStripButton1";
			// 
			// tabControl1
			// 
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Controls.Add(this.pageCSV);
			this.tabControl1.Controls.Add(this.pageXML);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 
			// pageCSV
			// 
			this.pageCSV.Controls.Add(this.label1);
			this.pageCSV.Controls.Add(this.cboDevicePrefix);
			this.pageCSV.Controls.Add(this.panel1);
			this.pageCSV.Controls.Add(this.ckbIncludeSubGroups);
			this.pageCSV.Controls.Add(this.groupBox2);
			this.pageCSV.Controls.Add(this.groupBox3);
			this.pageCSV.Controls.Add(this.ckbExportDevices);
			this.pageCSV.Controls.Add(this.groupBox4);
			resources.ApplyResources(this.pageCSV, "pageCSV");
			this.pageCSV.Name = "pageCSV";
			this.pageCSV.UseVisualStyleBackColor = true;
			// 
			// pageXML
			// 
			this.pageXML.Controls.Add(this.groupBox1);
			this.pageXML.Controls.Add(this.ckbXmlOpenApplicationAfterExport);
			this.pageXML.Controls.Add(this.ckbXmlIncludeSubGroups);
			this.pageXML.Controls.Add(this.groupBox5);
			this.pageXML.Controls.Add(this.groupBox6);
			resources.ApplyResources(this.pageXML, "pageXML");
			this.pageXML.Name = "pageXML";
			this.pageXML.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.doubleBufferedTableLayoutPanel2);
			this.groupBox1.Controls.Add(this.ckbXmlExportDevices);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// doubleBufferedTableLayoutPanel2
			// 
			resources.ApplyResources(this.doubleBufferedTableLayoutPanel2, "doubleBufferedTableLayoutPanel2");
			this.doubleBufferedTableLayoutPanel2.Controls.Add(this.ckbXmlDeviceFieldEnergy, 0, 0);
			this.doubleBufferedTableLayoutPanel2.Controls.Add(this.ckbXmlDeviceFieldLedOnTime, 3, 1);
			this.doubleBufferedTableLayoutPanel2.Controls.Add(this.ckbXmlDeviceFieldOperationTime, 3, 0);
			this.doubleBufferedTableLayoutPanel2.Controls.Add(this.ckbXmlDeviceFieldLocation, 2, 2);
			this.doubleBufferedTableLayoutPanel2.Controls.Add(this.ckbXmlDeviceFieldPower, 0, 1);
			this.doubleBufferedTableLayoutPanel2.Controls.Add(this.ckbXmlDeviceFieldSavedEnergy, 1, 0);
			this.doubleBufferedTableLayoutPanel2.Controls.Add(this.ckbXmlDeviceFieldSavedEnergyPercent, 1, 1);
			this.doubleBufferedTableLayoutPanel2.Controls.Add(this.ckbXmlDeviceFieldAddress, 2, 1);
			this.doubleBufferedTableLayoutPanel2.Controls.Add(this.ckbXmlDeviceFieldHWType, 2, 0);
			this.doubleBufferedTableLayoutPanel2.Controls.Add(this.ckbXmlMotion, 0, 2);
			this.doubleBufferedTableLayoutPanel2.Name = "doubleBufferedTableLayoutPanel2";
			// 
			// ckbXmlDeviceFieldEnergy
			// 
			resources.ApplyResources(this.ckbXmlDeviceFieldEnergy, "ckbXmlDeviceFieldEnergy");
			this.ckbXmlDeviceFieldEnergy.Checked = true;
			this.ckbXmlDeviceFieldEnergy.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbXmlDeviceFieldEnergy.Name = "ckbXmlDeviceFieldEnergy";
			this.ckbXmlDeviceFieldEnergy.UseVisualStyleBackColor = true;
			this.ckbXmlDeviceFieldEnergy.CheckedChanged += new System.EventHandler(this.ckbXmlDeviceFieldEnergy_CheckedChanged);
			// 
			// ckbXmlDeviceFieldLedOnTime
			// 
			resources.ApplyResources(this.ckbXmlDeviceFieldLedOnTime, "ckbXmlDeviceFieldLedOnTime");
			this.ckbXmlDeviceFieldLedOnTime.Name = "ckbXmlDeviceFieldLedOnTime";
			this.ckbXmlDeviceFieldLedOnTime.UseVisualStyleBackColor = true;
			this.ckbXmlDeviceFieldLedOnTime.CheckedChanged += new System.EventHandler(this.ckbXmlDeviceFieldLedOnTime_CheckedChanged);
			// 
			// ckbXmlDeviceFieldOperationTime
			// 
			resources.ApplyResources(this.ckbXmlDeviceFieldOperationTime, "ckbXmlDeviceFieldOperationTime");
			this.ckbXmlDeviceFieldOperationTime.Checked = true;
			this.ckbXmlDeviceFieldOperationTime.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbXmlDeviceFieldOperationTime.Name = "ckbXmlDeviceFieldOperationTime";
			this.ckbXmlDeviceFieldOperationTime.UseVisualStyleBackColor = true;
			this.ckbXmlDeviceFieldOperationTime.CheckedChanged += new System.EventHandler(this.ckbXmlDeviceFieldOperationTime_CheckedChanged);
			// 
			// ckbXmlDeviceFieldLocation
			// 
			resources.ApplyResources(this.ckbXmlDeviceFieldLocation, "ckbXmlDeviceFieldLocation");
			this.ckbXmlDeviceFieldLocation.Name = "ckbXmlDeviceFieldLocation";
			this.ckbXmlDeviceFieldLocation.UseVisualStyleBackColor = true;
			this.ckbXmlDeviceFieldLocation.CheckedChanged += new System.EventHandler(this.ckbXmlDeviceFieldLocation_CheckedChanged);
			// 
			// ckbXmlDeviceFieldPower
			// 
			resources.ApplyResources(this.ckbXmlDeviceFieldPower, "ckbXmlDeviceFieldPower");
			this.ckbXmlDeviceFieldPower.Name = "ckbXmlDeviceFieldPower";
			this.ckbXmlDeviceFieldPower.UseVisualStyleBackColor = true;
			this.ckbXmlDeviceFieldPower.CheckedChanged += new System.EventHandler(this.ckbXmlDeviceFieldPower_CheckedChanged);
			// 
			// ckbXmlDeviceFieldSavedEnergy
			// 
			resources.ApplyResources(this.ckbXmlDeviceFieldSavedEnergy, "ckbXmlDeviceFieldSavedEnergy");
			this.ckbXmlDeviceFieldSavedEnergy.Checked = true;
			this.ckbXmlDeviceFieldSavedEnergy.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbXmlDeviceFieldSavedEnergy.Name = "ckbXmlDeviceFieldSavedEnergy";
			this.ckbXmlDeviceFieldSavedEnergy.UseVisualStyleBackColor = true;
			this.ckbXmlDeviceFieldSavedEnergy.CheckedChanged += new System.EventHandler(this.ckbXmlDeviceFieldSavedEnergy_CheckedChanged);
			// 
			// ckbXmlDeviceFieldSavedEnergyPercent
			// 
			resources.ApplyResources(this.ckbXmlDeviceFieldSavedEnergyPercent, "ckbXmlDeviceFieldSavedEnergyPercent");
			this.ckbXmlDeviceFieldSavedEnergyPercent.Checked = true;
			this.ckbXmlDeviceFieldSavedEnergyPercent.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbXmlDeviceFieldSavedEnergyPercent.Name = "ckbXmlDeviceFieldSavedEnergyPercent";
			this.ckbXmlDeviceFieldSavedEnergyPercent.UseVisualStyleBackColor = true;
			this.ckbXmlDeviceFieldSavedEnergyPercent.CheckedChanged += new System.EventHandler(this.ckbXmlDeviceFieldSavedEnergyPercent_CheckedChanged);
			// 
			// ckbXmlDeviceFieldAddress
			// 
			resources.ApplyResources(this.ckbXmlDeviceFieldAddress, "ckbXmlDeviceFieldAddress");
			this.ckbXmlDeviceFieldAddress.Checked = true;
			this.ckbXmlDeviceFieldAddress.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbXmlDeviceFieldAddress.Name = "ckbXmlDeviceFieldAddress";
			this.ckbXmlDeviceFieldAddress.UseVisualStyleBackColor = true;
			this.ckbXmlDeviceFieldAddress.CheckedChanged += new System.EventHandler(this.ckbXmlDeviceFieldAddress_CheckedChanged);
			// 
			// ckbXmlDeviceFieldHWType
			// 
			resources.ApplyResources(this.ckbXmlDeviceFieldHWType, "ckbXmlDeviceFieldHWType");
			this.ckbXmlDeviceFieldHWType.Name = "ckbXmlDeviceFieldHWType";
			this.ckbXmlDeviceFieldHWType.UseVisualStyleBackColor = true;
			this.ckbXmlDeviceFieldHWType.CheckedChanged += new System.EventHandler(this.ckbXmlDeviceFieldHWType_CheckedChanged);
			// 
			// ckbXmlExportDevices
			// 
			resources.ApplyResources(this.ckbXmlExportDevices, "ckbXmlExportDevices");
			this.ckbXmlExportDevices.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.ckbXmlExportDevices.Checked = true;
			this.ckbXmlExportDevices.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbXmlExportDevices.Name = "ckbXmlExportDevices";
			this.ckbXmlExportDevices.UseVisualStyleBackColor = false;
			this.ckbXmlExportDevices.CheckedChanged += new System.EventHandler(this.ckbXmlExportDevices_CheckedChanged);
			// 
			// ckbXmlOpenApplicationAfterExport
			// 
			resources.ApplyResources(this.ckbXmlOpenApplicationAfterExport, "ckbXmlOpenApplicationAfterExport");
			this.ckbXmlOpenApplicationAfterExport.Checked = true;
			this.ckbXmlOpenApplicationAfterExport.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbXmlOpenApplicationAfterExport.Name = "ckbXmlOpenApplicationAfterExport";
			this.ckbXmlOpenApplicationAfterExport.UseVisualStyleBackColor = true;
			// 
			// ckbXmlIncludeSubGroups
			// 
			resources.ApplyResources(this.ckbXmlIncludeSubGroups, "ckbXmlIncludeSubGroups");
			this.ckbXmlIncludeSubGroups.Checked = true;
			this.ckbXmlIncludeSubGroups.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbXmlIncludeSubGroups.Name = "ckbXmlIncludeSubGroups";
			this.ckbXmlIncludeSubGroups.UseVisualStyleBackColor = true;
			this.ckbXmlIncludeSubGroups.CheckedChanged += new System.EventHandler(this.ckbXmlIncludeSubGroups_CheckedChanged);
			// 
			// groupBox5
			// 
			resources.ApplyResources(this.groupBox5, "groupBox5");
			this.groupBox5.Controls.Add(this.doubleBufferedTableLayoutPanel1);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.TabStop = false;
			// 
			// doubleBufferedTableLayoutPanel1
			// 
			resources.ApplyResources(this.doubleBufferedTableLayoutPanel1, "doubleBufferedTableLayoutPanel1");
			this.doubleBufferedTableLayoutPanel1.Controls.Add(this.ckbXmlGroupFieldEnergy, 0, 0);
			this.doubleBufferedTableLayoutPanel1.Controls.Add(this.ckbXmlGroupFieldSavedEnergyPercent, 1, 1);
			this.doubleBufferedTableLayoutPanel1.Controls.Add(this.ckbXmlGroupFieldSavedEnergy, 1, 0);
			this.doubleBufferedTableLayoutPanel1.Controls.Add(this.ckbXmlGroupFieldPower, 0, 1);
			this.doubleBufferedTableLayoutPanel1.Controls.Add(this.ckbXmlGroupFieldDeviceCount, 2, 0);
			this.doubleBufferedTableLayoutPanel1.Name = "doubleBufferedTableLayoutPanel1";
			// 
			// ckbXmlGroupFieldEnergy
			// 
			resources.ApplyResources(this.ckbXmlGroupFieldEnergy, "ckbXmlGroupFieldEnergy");
			this.ckbXmlGroupFieldEnergy.Checked = true;
			this.ckbXmlGroupFieldEnergy.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbXmlGroupFieldEnergy.Name = "ckbXmlGroupFieldEnergy";
			this.ckbXmlGroupFieldEnergy.UseVisualStyleBackColor = true;
			this.ckbXmlGroupFieldEnergy.CheckedChanged += new System.EventHandler(this.ckbXmlGroupFieldEnergy_CheckedChanged);
			// 
			// ckbXmlGroupFieldSavedEnergyPercent
			// 
			resources.ApplyResources(this.ckbXmlGroupFieldSavedEnergyPercent, "ckbXmlGroupFieldSavedEnergyPercent");
			this.ckbXmlGroupFieldSavedEnergyPercent.Checked = true;
			this.ckbXmlGroupFieldSavedEnergyPercent.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbXmlGroupFieldSavedEnergyPercent.Name = "ckbXmlGroupFieldSavedEnergyPercent";
			this.ckbXmlGroupFieldSavedEnergyPercent.UseVisualStyleBackColor = true;
			this.ckbXmlGroupFieldSavedEnergyPercent.CheckedChanged += new System.EventHandler(this.ckbXmlGroupFieldSavedEnergyPercent_CheckedChanged);
			// 
			// ckbXmlGroupFieldSavedEnergy
			// 
			resources.ApplyResources(this.ckbXmlGroupFieldSavedEnergy, "ckbXmlGroupFieldSavedEnergy");
			this.ckbXmlGroupFieldSavedEnergy.Checked = true;
			this.ckbXmlGroupFieldSavedEnergy.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbXmlGroupFieldSavedEnergy.Name = "ckbXmlGroupFieldSavedEnergy";
			this.ckbXmlGroupFieldSavedEnergy.UseVisualStyleBackColor = true;
			this.ckbXmlGroupFieldSavedEnergy.CheckedChanged += new System.EventHandler(this.ckbXmlGroupFieldSavedEnergy_CheckedChanged);
			// 
			// ckbXmlGroupFieldPower
			// 
			resources.ApplyResources(this.ckbXmlGroupFieldPower, "ckbXmlGroupFieldPower");
			this.ckbXmlGroupFieldPower.Name = "ckbXmlGroupFieldPower";
			this.ckbXmlGroupFieldPower.UseVisualStyleBackColor = true;
			this.ckbXmlGroupFieldPower.CheckedChanged += new System.EventHandler(this.ckbXmlGroupFieldPower_CheckedChanged);
			// 
			// ckbXmlGroupFieldDeviceCount
			// 
			resources.ApplyResources(this.ckbXmlGroupFieldDeviceCount, "ckbXmlGroupFieldDeviceCount");
			this.ckbXmlGroupFieldDeviceCount.Name = "ckbXmlGroupFieldDeviceCount";
			this.ckbXmlGroupFieldDeviceCount.UseVisualStyleBackColor = true;
			this.ckbXmlGroupFieldDeviceCount.CheckedChanged += new System.EventHandler(this.ckbXmlGroupFieldDeviceCount_CheckedChanged);
			// 
			// groupBox6
			// 
			resources.ApplyResources(this.groupBox6, "groupBox6");
			this.groupBox6.Controls.Add(this.txbXmlPreviewOutput);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.TabStop = false;
			// 
			// txbXmlPreviewOutput
			// 
			this.txbXmlPreviewOutput.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			resources.ApplyResources(this.txbXmlPreviewOutput, "txbXmlPreviewOutput");
			this.txbXmlPreviewOutput.Name = "txbXmlPreviewOutput";
			this.txbXmlPreviewOutput.ReadOnly = true;
			// 
			// saveXmlFileDialog
			// 
			this.saveXmlFileDialog.DefaultExt = "xml";
			resources.ApplyResources(this.saveXmlFileDialog, "saveXmlFileDialog");
			// 
			// ckbMotion
			// 
			resources.ApplyResources(this.ckbMotion, "ckbMotion");
			this.ckbMotion.Checked = true;
			this.ckbMotion.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbMotion.Name = "ckbMotion";
			this.ckbMotion.UseVisualStyleBackColor = true;
			this.ckbMotion.CheckedChanged += new System.EventHandler(this.ckbMotion_CheckedChanged);
			// 
			// ckbXmlMotion
			// 
			resources.ApplyResources(this.ckbXmlMotion, "ckbXmlMotion");
			this.ckbXmlMotion.Checked = true;
			this.ckbXmlMotion.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbXmlMotion.Name = "ckbXmlMotion";
			this.ckbXmlMotion.UseVisualStyleBackColor = true;
			this.ckbXmlMotion.CheckedChanged += new System.EventHandler(this.ckbXmlMotion_CheckedChanged);
			// 
			// ExportGroupDataDialog
			// 
			this.AcceptButton = this.btnExport;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.btnCancel;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.btnExport);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExportGroupDataDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tableViewPreview)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.doubleBufferedTableLayoutPanel3.ResumeLayout(false);
			this.doubleBufferedTableLayoutPanel3.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.pageCSV.ResumeLayout(false);
			this.pageCSV.PerformLayout();
			this.pageXML.ResumeLayout(false);
			this.pageXML.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.doubleBufferedTableLayoutPanel2.ResumeLayout(false);
			this.doubleBufferedTableLayoutPanel2.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.doubleBufferedTableLayoutPanel1.ResumeLayout(false);
			this.doubleBufferedTableLayoutPanel1.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox ckbCurrentPower;
		private System.Windows.Forms.CheckBox ckbEnergyUsage;
		private System.Windows.Forms.CheckBox ckbGroupDeviceCount;
		private System.Windows.Forms.CheckBox ckbDeviceAddress;
		private System.Windows.Forms.CheckBox ckbExportDevices;
		private System.Windows.Forms.CheckBox ckbDeviceHWType;
		private System.Windows.Forms.CheckBox ckbIncludeSubGroups;
		private System.Windows.Forms.CheckBox ckbDeviceLedOnTime;
		private System.Windows.Forms.ComboBox cboSubGroupIndent;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.DataGridView tableViewPreview;
		private System.Windows.Forms.CheckBox ckbItemType;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cboDevicePrefix;
		private System.Windows.Forms.SaveFileDialog saveCsvFileDialog;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox ckbOpenApplicationAfterExport;
		private System.Windows.Forms.ComboBox cboCSVSeparationCharacter;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox ckbIncludeColumnHeaders;
		private System.Windows.Forms.ComboBox cboGroupNameSeparator;
		private System.Windows.Forms.RadioButton rbGroupFullName;
		private System.Windows.Forms.RadioButton rbGroupNameIndent;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
		private System.Windows.Forms.ToolStripMenuItem mniLoadSettingsDefaultCSV;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton toolStripButton1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage pageCSV;
		private System.Windows.Forms.TabPage pageXML;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox ckbXmlDeviceFieldLedOnTime;
		private System.Windows.Forms.CheckBox ckbXmlDeviceFieldAddress;
		private System.Windows.Forms.CheckBox ckbXmlDeviceFieldPower;
		private System.Windows.Forms.CheckBox ckbXmlDeviceFieldEnergy;
		private System.Windows.Forms.CheckBox ckbXmlDeviceFieldHWType;
		private System.Windows.Forms.CheckBox ckbXmlOpenApplicationAfterExport;
		private System.Windows.Forms.CheckBox ckbXmlIncludeSubGroups;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.CheckBox ckbXmlGroupFieldPower;
		private System.Windows.Forms.CheckBox ckbXmlGroupFieldEnergy;
		private System.Windows.Forms.CheckBox ckbXmlGroupFieldDeviceCount;
		private System.Windows.Forms.CheckBox ckbXmlExportDevices;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.TextBox txbXmlPreviewOutput;
		private System.Windows.Forms.SaveFileDialog saveXmlFileDialog;
		private System.Windows.Forms.ToolStripMenuItem mniLoadSettingsDefaultXML;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.CheckBox ckbSavedEnergyPercent;
		private System.Windows.Forms.CheckBox ckbSavedEnergy;
		private System.Windows.Forms.CheckBox ckbXmlDeviceFieldSavedEnergyPercent;
		private System.Windows.Forms.CheckBox ckbXmlDeviceFieldSavedEnergy;
		private System.Windows.Forms.CheckBox ckbXmlGroupFieldSavedEnergyPercent;
		private System.Windows.Forms.CheckBox ckbXmlGroupFieldSavedEnergy;
		private System.Windows.Forms.CheckBox ckbXmlDeviceFieldOperationTime;
		private System.Windows.Forms.CheckBox ckbDeviceOperationTime;
		private System.Windows.Forms.CheckBox ckbDeviceLocation;
		private System.Windows.Forms.CheckBox ckbXmlDeviceFieldLocation;
		private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel3;
		private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel2;
		private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel1;
		private System.Windows.Forms.CheckBox ckbMotion;
		private System.Windows.Forms.CheckBox ckbXmlMotion;
	}
}
