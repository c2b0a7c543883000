namespace SLedConfigurator
{
    partial class SettingsDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsDialog));
            this.tabControl1 = new evneRo.FlatTabControl();
            this.tabPage1 = new evneRo.FlatTabPage();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.ckbAutoDetectKnownProblems = new evneRo.FlatCheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btnResetInfoStates = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.ckbSaveMainWindowState = new evneRo.FlatCheckBox();
            this.cboLanguage = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.ckbAutoUpdateEnabled = new evneRo.FlatCheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.doubleBufferedTableLayoutPanel1 = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.lblSort = new System.Windows.Forms.Label();
            this.frbReceptionQuality = new evneRo.FlatRadioButton();
            this.frbAlphabetically = new evneRo.FlatRadioButton();
            this.ckbDeviceListShowOnlineDevices = new evneRo.FlatCheckBox();
            this.ckbDeviceListShowInRange = new evneRo.FlatCheckBox();
            this.tabPage2 = new evneRo.FlatTabPage();
            this.grpChannel = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.cboWirelessChannel = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.btnRestoreExpertDefaults = new System.Windows.Forms.Button();
            this.nudTTL = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.ckbAutoConnect = new evneRo.FlatCheckBox();
            this.tabSecurity = new evneRo.FlatTabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnClearSystemPassword = new System.Windows.Forms.Button();
            this.btnChangeSystemPassword = new System.Windows.Forms.Button();
            this.lblSystemPasswordState = new System.Windows.Forms.Label();
            this.picSystemPasswordState = new System.Windows.Forms.PictureBox();
            this.btnStartPasswordMigrationWizard = new System.Windows.Forms.Button();
            this.tabMap = new evneRo.FlatTabPage();
            this.ckbMapAutoPosition = new evneRo.FlatCheckBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cboMapLocalPositionMarker = new evneRo.ComboBoxEx();
            this.label8 = new System.Windows.Forms.Label();
            this.cboMapDeviceMarkers = new evneRo.ComboBoxEx();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button4 = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.btnMapPrefetch = new System.Windows.Forms.Button();
            this.rbMapProviderOffline = new System.Windows.Forms.RadioButton();
            this.rbMapProviderOnline = new System.Windows.Forms.RadioButton();
            this.tabPage3 = new evneRo.FlatTabPage();
            this.label6 = new System.Windows.Forms.Label();
            this.rbGPSTypeNMEA = new System.Windows.Forms.RadioButton();
            this.rbGPSTypeWinLocationAPI = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnSelectGPSReceiver = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.lstGPSFoundDevices = new System.Windows.Forms.ListBox();
            this.cboGPSReceiverPort = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnGPSStartScan = new System.Windows.Forms.Button();
            this.ckbGPSConnectAtStartup = new evneRo.FlatCheckBox();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpFirmwareDownload = new System.Windows.Forms.GroupBox();
            this.ckbAutoDownloadFirmware = new evneRo.FlatCheckBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.doubleBufferedTableLayoutPanel1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.grpChannel.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTTL)).BeginInit();
            this.tabSecurity.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSystemPasswordState)).BeginInit();
            this.tabMap.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.grpFirmwareDownload.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabSecurity);
            this.tabControl1.Controls.Add(this.tabMap);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl1.TabBorderColor = System.Drawing.Color.Transparent;
            this.tabControl1.TabDescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.TabMouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.tabControl1.TabMouseOverBorderColor = System.Drawing.Color.Gray;
            this.tabControl1.TabWidth = 120;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tabPage1.Controls.Add(this.grpFirmwareDownload);
            this.tabPage1.Controls.Add(this.groupBox10);
            this.tabPage1.Controls.Add(this.groupBox8);
            this.tabPage1.Controls.Add(this.groupBox7);
            this.tabPage1.Controls.Add(this.groupBox6);
            this.tabPage1.Controls.Add(this.groupBox5);
            this.tabPage1.Image = ((System.Drawing.Image)(resources.GetObject("tabPage1.Image")));
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            // 
            // groupBox10
            // 
            resources.ApplyResources(this.groupBox10, "groupBox10");
            this.groupBox10.Controls.Add(this.ckbAutoDetectKnownProblems);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.TabStop = false;
            // 
            // ckbAutoDetectKnownProblems
            // 
            resources.ApplyResources(this.ckbAutoDetectKnownProblems, "ckbAutoDetectKnownProblems");
            this.ckbAutoDetectKnownProblems.BackColor = System.Drawing.Color.Transparent;
            this.ckbAutoDetectKnownProblems.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbAutoDetectKnownProblems.DisabledForeColor = System.Drawing.Color.Gray;
            this.ckbAutoDetectKnownProblems.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.ckbAutoDetectKnownProblems.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.ckbAutoDetectKnownProblems.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.ckbAutoDetectKnownProblems.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.ckbAutoDetectKnownProblems.Name = "ckbAutoDetectKnownProblems";
            this.ckbAutoDetectKnownProblems.UseVisualStyleBackColor = true;
            this.ckbAutoDetectKnownProblems.CheckedChanged += new System.EventHandler(this.ckbAutoDetectKnownProblems_CheckedChanged);
            // 
            // groupBox8
            // 
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Controls.Add(this.label7);
            this.groupBox8.Controls.Add(this.btnResetInfoStates);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // btnResetInfoStates
            // 
            resources.ApplyResources(this.btnResetInfoStates, "btnResetInfoStates");
            this.btnResetInfoStates.Name = "btnResetInfoStates";
            this.btnResetInfoStates.UseVisualStyleBackColor = true;
            this.btnResetInfoStates.Click += new System.EventHandler(this.btnResetInfoStates_Click);
            // 
            // groupBox7
            // 
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Controls.Add(this.ckbSaveMainWindowState);
            this.groupBox7.Controls.Add(this.cboLanguage);
            this.groupBox7.Controls.Add(this.label1);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // ckbSaveMainWindowState
            // 
            resources.ApplyResources(this.ckbSaveMainWindowState, "ckbSaveMainWindowState");
            this.ckbSaveMainWindowState.BackColor = System.Drawing.Color.Transparent;
            this.ckbSaveMainWindowState.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbSaveMainWindowState.DisabledForeColor = System.Drawing.Color.Gray;
            this.ckbSaveMainWindowState.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.ckbSaveMainWindowState.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.ckbSaveMainWindowState.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.ckbSaveMainWindowState.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.ckbSaveMainWindowState.Name = "ckbSaveMainWindowState";
            this.ckbSaveMainWindowState.UseVisualStyleBackColor = true;
            this.ckbSaveMainWindowState.CheckedChanged += new System.EventHandler(this.ckbSaveMainWindowState_CheckedChanged);
            // 
            // cboLanguage
            // 
            resources.ApplyResources(this.cboLanguage, "cboLanguage");
            this.cboLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLanguage.FormattingEnabled = true;
            this.cboLanguage.Name = "cboLanguage";
            this.cboLanguage.SelectedIndexChanged += new System.EventHandler(this.cboLanguage_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox6
            // 
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Controls.Add(this.ckbAutoUpdateEnabled);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // ckbAutoUpdateEnabled
            // 
            resources.ApplyResources(this.ckbAutoUpdateEnabled, "ckbAutoUpdateEnabled");
            this.ckbAutoUpdateEnabled.BackColor = System.Drawing.Color.Transparent;
            this.ckbAutoUpdateEnabled.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbAutoUpdateEnabled.DisabledForeColor = System.Drawing.Color.Gray;
            this.ckbAutoUpdateEnabled.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.ckbAutoUpdateEnabled.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.ckbAutoUpdateEnabled.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.ckbAutoUpdateEnabled.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.ckbAutoUpdateEnabled.Name = "ckbAutoUpdateEnabled";
            this.ckbAutoUpdateEnabled.UseVisualStyleBackColor = true;
            this.ckbAutoUpdateEnabled.CheckedChanged += new System.EventHandler(this.ckbAutoUpdateEnabled_CheckedChanged);
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.doubleBufferedTableLayoutPanel1);
            this.groupBox5.Controls.Add(this.ckbDeviceListShowOnlineDevices);
            this.groupBox5.Controls.Add(this.ckbDeviceListShowInRange);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // doubleBufferedTableLayoutPanel1
            // 
            resources.ApplyResources(this.doubleBufferedTableLayoutPanel1, "doubleBufferedTableLayoutPanel1");
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblSort, 0, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.frbReceptionQuality, 1, 1);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.frbAlphabetically, 1, 0);
            this.doubleBufferedTableLayoutPanel1.Name = "doubleBufferedTableLayoutPanel1";
            // 
            // lblSort
            // 
            resources.ApplyResources(this.lblSort, "lblSort");
            this.lblSort.Name = "lblSort";
            // 
            // frbReceptionQuality
            // 
            resources.ApplyResources(this.frbReceptionQuality, "frbReceptionQuality");
            this.frbReceptionQuality.BackColor = System.Drawing.Color.Transparent;
            this.frbReceptionQuality.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.frbReceptionQuality.DisabledForeColor = System.Drawing.Color.Gray;
            this.frbReceptionQuality.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.frbReceptionQuality.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.frbReceptionQuality.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.frbReceptionQuality.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.frbReceptionQuality.Name = "frbReceptionQuality";
            this.frbReceptionQuality.UseVisualStyleBackColor = false;
            this.frbReceptionQuality.CheckedChanged += new System.EventHandler(this.Sorting_CheckedChanged);
            // 
            // frbAlphabetically
            // 
            resources.ApplyResources(this.frbAlphabetically, "frbAlphabetically");
            this.frbAlphabetically.BackColor = System.Drawing.Color.Transparent;
            this.frbAlphabetically.Checked = true;
            this.frbAlphabetically.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.frbAlphabetically.DisabledForeColor = System.Drawing.Color.Gray;
            this.frbAlphabetically.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.frbAlphabetically.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.frbAlphabetically.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.frbAlphabetically.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.frbAlphabetically.Name = "frbAlphabetically";
            this.frbAlphabetically.TabStop = true;
            this.frbAlphabetically.UseVisualStyleBackColor = false;
            this.frbAlphabetically.CheckedChanged += new System.EventHandler(this.Sorting_CheckedChanged);
            // 
            // ckbDeviceListShowOnlineDevices
            // 
            resources.ApplyResources(this.ckbDeviceListShowOnlineDevices, "ckbDeviceListShowOnlineDevices");
            this.ckbDeviceListShowOnlineDevices.BackColor = System.Drawing.Color.Transparent;
            this.ckbDeviceListShowOnlineDevices.CheckedImage = global::Pictures.AvailableChecked24;
            this.ckbDeviceListShowOnlineDevices.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbDeviceListShowOnlineDevices.DisabledForeColor = System.Drawing.Color.Gray;
            this.ckbDeviceListShowOnlineDevices.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.ckbDeviceListShowOnlineDevices.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.ckbDeviceListShowOnlineDevices.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.ckbDeviceListShowOnlineDevices.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.ckbDeviceListShowOnlineDevices.Name = "ckbDeviceListShowOnlineDevices";
            this.ckbDeviceListShowOnlineDevices.UncheckedImage = global::Pictures.AvailableUnchecked24;
            this.ckbDeviceListShowOnlineDevices.UseVisualStyleBackColor = false;
            this.ckbDeviceListShowOnlineDevices.CheckedChanged += new System.EventHandler(this.ckbDeviceListShowOnlineDevices_CheckedChanged);
            // 
            // ckbDeviceListShowInRange
            // 
            resources.ApplyResources(this.ckbDeviceListShowInRange, "ckbDeviceListShowInRange");
            this.ckbDeviceListShowInRange.BackColor = System.Drawing.Color.Transparent;
            this.ckbDeviceListShowInRange.CheckedImage = global::Pictures.InRangeChecked24;
            this.ckbDeviceListShowInRange.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbDeviceListShowInRange.DisabledForeColor = System.Drawing.Color.Gray;
            this.ckbDeviceListShowInRange.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.ckbDeviceListShowInRange.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.ckbDeviceListShowInRange.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.ckbDeviceListShowInRange.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.ckbDeviceListShowInRange.Name = "ckbDeviceListShowInRange";
            this.ckbDeviceListShowInRange.UncheckedImage = global::Pictures.InRangeUnchecked24;
            this.ckbDeviceListShowInRange.UseVisualStyleBackColor = false;
            this.ckbDeviceListShowInRange.CheckedChanged += new System.EventHandler(this.ckbDeviceListShowInRange_CheckedChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tabPage2.Controls.Add(this.grpChannel);
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.ckbAutoConnect);
            this.tabPage2.Image = global::Pictures.USBStick_Icon_3D;
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            // 
            // grpChannel
            // 
            this.grpChannel.Controls.Add(this.button2);
            this.grpChannel.Controls.Add(this.label4);
            this.grpChannel.Controls.Add(this.cboWirelessChannel);
            resources.ApplyResources(this.grpChannel, "grpChannel");
            this.grpChannel.Name = "grpChannel";
            this.grpChannel.TabStop = false;
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cboWirelessChannel
            // 
            resources.ApplyResources(this.cboWirelessChannel, "cboWirelessChannel");
            this.cboWirelessChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWirelessChannel.FormattingEnabled = true;
            this.cboWirelessChannel.Items.AddRange(new object[] {
            resources.GetString("cboWirelessChannel.Items"),
            resources.GetString("cboWirelessChannel.Items1"),
            resources.GetString("cboWirelessChannel.Items2"),
            resources.GetString("cboWirelessChannel.Items3"),
            resources.GetString("cboWirelessChannel.Items4")});
            this.cboWirelessChannel.Name = "cboWirelessChannel";
            this.cboWirelessChannel.SelectedIndexChanged += new System.EventHandler(this.cboWirelessChannel_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.pictureBox1);
            this.groupBox2.Controls.Add(this.textBox1);
            this.groupBox2.Controls.Add(this.btnRestoreExpertDefaults);
            this.groupBox2.Controls.Add(this.nudTTL);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::Pictures.warning16;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.ForeColor = System.Drawing.Color.DarkRed;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            // 
            // btnRestoreExpertDefaults
            // 
            resources.ApplyResources(this.btnRestoreExpertDefaults, "btnRestoreExpertDefaults");
            this.btnRestoreExpertDefaults.Name = "btnRestoreExpertDefaults";
            this.btnRestoreExpertDefaults.UseVisualStyleBackColor = true;
            this.btnRestoreExpertDefaults.Click += new System.EventHandler(this.btnRestoreExpertDefaults_Click);
            // 
            // nudTTL
            // 
            resources.ApplyResources(this.nudTTL, "nudTTL");
            this.nudTTL.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudTTL.Name = "nudTTL";
            this.nudTTL.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTTL.ValueChanged += new System.EventHandler(this.nudTTL_ValueChanged);
            this.nudTTL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nudTTL_KeyPress);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // ckbAutoConnect
            // 
            resources.ApplyResources(this.ckbAutoConnect, "ckbAutoConnect");
            this.ckbAutoConnect.BackColor = System.Drawing.Color.Transparent;
            this.ckbAutoConnect.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbAutoConnect.DisabledForeColor = System.Drawing.Color.Gray;
            this.ckbAutoConnect.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.ckbAutoConnect.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.ckbAutoConnect.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.ckbAutoConnect.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.ckbAutoConnect.Name = "ckbAutoConnect";
            this.ckbAutoConnect.UseVisualStyleBackColor = true;
            this.ckbAutoConnect.CheckedChanged += new System.EventHandler(this.ckbAutoConnect_CheckedChanged);
            // 
            // tabSecurity
            // 
            this.tabSecurity.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tabSecurity.Controls.Add(this.groupBox4);
            this.tabSecurity.Image = ((System.Drawing.Image)(resources.GetObject("tabSecurity.Image")));
            resources.ApplyResources(this.tabSecurity, "tabSecurity");
            this.tabSecurity.Name = "tabSecurity";
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.btnClearSystemPassword);
            this.groupBox4.Controls.Add(this.btnChangeSystemPassword);
            this.groupBox4.Controls.Add(this.lblSystemPasswordState);
            this.groupBox4.Controls.Add(this.picSystemPasswordState);
            this.groupBox4.Controls.Add(this.btnStartPasswordMigrationWizard);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // btnClearSystemPassword
            // 
            resources.ApplyResources(this.btnClearSystemPassword, "btnClearSystemPassword");
            this.btnClearSystemPassword.Name = "btnClearSystemPassword";
            this.btnClearSystemPassword.UseVisualStyleBackColor = true;
            this.btnClearSystemPassword.Click += new System.EventHandler(this.btnClearSystemPassword_Click);
            // 
            // btnChangeSystemPassword
            // 
            resources.ApplyResources(this.btnChangeSystemPassword, "btnChangeSystemPassword");
            this.btnChangeSystemPassword.Name = "btnChangeSystemPassword";
            this.btnChangeSystemPassword.UseVisualStyleBackColor = true;
            this.btnChangeSystemPassword.Click += new System.EventHandler(this.btnChangeSystemPassword_Click);
            // 
            // lblSystemPasswordState
            // 
            resources.ApplyResources(this.lblSystemPasswordState, "lblSystemPasswordState");
            this.lblSystemPasswordState.Name = "lblSystemPasswordState";
            // 
            // picSystemPasswordState
            // 
            this.picSystemPasswordState.Image = global::Pictures.LockOpen16;
            resources.ApplyResources(this.picSystemPasswordState, "picSystemPasswordState");
            this.picSystemPasswordState.Name = "picSystemPasswordState";
            this.picSystemPasswordState.TabStop = false;
            // 
            // btnStartPasswordMigrationWizard
            // 
            resources.ApplyResources(this.btnStartPasswordMigrationWizard, "btnStartPasswordMigrationWizard");
            this.btnStartPasswordMigrationWizard.Name = "btnStartPasswordMigrationWizard";
            this.btnStartPasswordMigrationWizard.UseVisualStyleBackColor = true;
            this.btnStartPasswordMigrationWizard.Click += new System.EventHandler(this.btnStartPasswordMigrationWizard_Click);
            // 
            // tabMap
            // 
            this.tabMap.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tabMap.Controls.Add(this.ckbMapAutoPosition);
            this.tabMap.Controls.Add(this.groupBox9);
            this.tabMap.Controls.Add(this.groupBox1);
            this.tabMap.Image = ((System.Drawing.Image)(resources.GetObject("tabMap.Image")));
            resources.ApplyResources(this.tabMap, "tabMap");
            this.tabMap.Name = "tabMap";
            // 
            // ckbMapAutoPosition
            // 
            resources.ApplyResources(this.ckbMapAutoPosition, "ckbMapAutoPosition");
            this.ckbMapAutoPosition.BackColor = System.Drawing.Color.Transparent;
            this.ckbMapAutoPosition.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbMapAutoPosition.DisabledForeColor = System.Drawing.Color.Gray;
            this.ckbMapAutoPosition.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.ckbMapAutoPosition.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.ckbMapAutoPosition.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.ckbMapAutoPosition.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.ckbMapAutoPosition.Name = "ckbMapAutoPosition";
            this.ckbMapAutoPosition.UseVisualStyleBackColor = false;
            this.ckbMapAutoPosition.CheckedChanged += new System.EventHandler(this.ckbMapAutoPosition_CheckedChanged);
            // 
            // groupBox9
            // 
            resources.ApplyResources(this.groupBox9, "groupBox9");
            this.groupBox9.Controls.Add(this.label9);
            this.groupBox9.Controls.Add(this.cboMapLocalPositionMarker);
            this.groupBox9.Controls.Add(this.label8);
            this.groupBox9.Controls.Add(this.cboMapDeviceMarkers);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.TabStop = false;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // cboMapLocalPositionMarker
            // 
            this.cboMapLocalPositionMarker.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboMapLocalPositionMarker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMapLocalPositionMarker.FormattingEnabled = true;
            resources.ApplyResources(this.cboMapLocalPositionMarker, "cboMapLocalPositionMarker");
            this.cboMapLocalPositionMarker.Name = "cboMapLocalPositionMarker";
            this.cboMapLocalPositionMarker.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboMapLocalPositionMarker_DrawItem);
            this.cboMapLocalPositionMarker.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.cboMapLocalPositionMarker_MeasureItem);
            this.cboMapLocalPositionMarker.SelectedIndexChanged += new System.EventHandler(this.cboMapLocalPositionMarker_SelectedIndexChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // cboMapDeviceMarkers
            // 
            this.cboMapDeviceMarkers.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboMapDeviceMarkers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMapDeviceMarkers.FormattingEnabled = true;
            resources.ApplyResources(this.cboMapDeviceMarkers, "cboMapDeviceMarkers");
            this.cboMapDeviceMarkers.Name = "cboMapDeviceMarkers";
            this.cboMapDeviceMarkers.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboMapDeviceMarkers_DrawItem);
            this.cboMapDeviceMarkers.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.cboMapDeviceMarkers_MeasureItem);
            this.cboMapDeviceMarkers.SelectedIndexChanged += new System.EventHandler(this.cboMapDeviceMarkers_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.button4);
            this.groupBox1.Controls.Add(this.textBox2);
            this.groupBox1.Controls.Add(this.button3);
            this.groupBox1.Controls.Add(this.btnMapPrefetch);
            this.groupBox1.Controls.Add(this.rbMapProviderOffline);
            this.groupBox1.Controls.Add(this.rbMapProviderOnline);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.button4.UseVisualStyleBackColor = true;
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // btnMapPrefetch
            // 
            resources.ApplyResources(this.btnMapPrefetch, "btnMapPrefetch");
            this.btnMapPrefetch.Name = "btnMapPrefetch";
            this.btnMapPrefetch.UseVisualStyleBackColor = true;
            this.btnMapPrefetch.Click += new System.EventHandler(this.btnMapPrefetch_Click);
            // 
            // rbMapProviderOffline
            // 
            resources.ApplyResources(this.rbMapProviderOffline, "rbMapProviderOffline");
            this.rbMapProviderOffline.Name = "rbMapProviderOffline";
            this.rbMapProviderOffline.UseVisualStyleBackColor = true;
            // 
            // rbMapProviderOnline
            // 
            resources.ApplyResources(this.rbMapProviderOnline, "rbMapProviderOnline");
            this.rbMapProviderOnline.Checked = true;
            this.rbMapProviderOnline.Name = "rbMapProviderOnline";
            this.rbMapProviderOnline.TabStop = true;
            this.rbMapProviderOnline.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tabPage3.Controls.Add(this.label6);
            this.tabPage3.Controls.Add(this.rbGPSTypeNMEA);
            this.tabPage3.Controls.Add(this.rbGPSTypeWinLocationAPI);
            this.tabPage3.Controls.Add(this.groupBox3);
            this.tabPage3.Controls.Add(this.ckbGPSConnectAtStartup);
            this.tabPage3.Image = ((System.Drawing.Image)(resources.GetObject("tabPage3.Image")));
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // rbGPSTypeNMEA
            // 
            resources.ApplyResources(this.rbGPSTypeNMEA, "rbGPSTypeNMEA");
            this.rbGPSTypeNMEA.Name = "rbGPSTypeNMEA";
            this.rbGPSTypeNMEA.UseVisualStyleBackColor = true;
            this.rbGPSTypeNMEA.CheckedChanged += new System.EventHandler(this.rbGPSTypeNMEA_CheckedChanged);
            // 
            // rbGPSTypeWinLocationAPI
            // 
            resources.ApplyResources(this.rbGPSTypeWinLocationAPI, "rbGPSTypeWinLocationAPI");
            this.rbGPSTypeWinLocationAPI.Checked = true;
            this.rbGPSTypeWinLocationAPI.Name = "rbGPSTypeWinLocationAPI";
            this.rbGPSTypeWinLocationAPI.TabStop = true;
            this.rbGPSTypeWinLocationAPI.UseVisualStyleBackColor = true;
            this.rbGPSTypeWinLocationAPI.CheckedChanged += new System.EventHandler(this.rbGPSTypeWinLocationAPI_CheckedChanged);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.btnSelectGPSReceiver);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.lstGPSFoundDevices);
            this.groupBox3.Controls.Add(this.cboGPSReceiverPort);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.btnGPSStartScan);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // btnSelectGPSReceiver
            // 
            resources.ApplyResources(this.btnSelectGPSReceiver, "btnSelectGPSReceiver");
            this.btnSelectGPSReceiver.Name = "btnSelectGPSReceiver";
            this.btnSelectGPSReceiver.UseVisualStyleBackColor = true;
            this.btnSelectGPSReceiver.Click += new System.EventHandler(this.btnSelectGPSReceiver_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lstGPSFoundDevices
            // 
            resources.ApplyResources(this.lstGPSFoundDevices, "lstGPSFoundDevices");
            this.lstGPSFoundDevices.FormattingEnabled = true;
            this.lstGPSFoundDevices.Name = "lstGPSFoundDevices";
            this.lstGPSFoundDevices.SelectedValueChanged += new System.EventHandler(this.lstGPSFoundDevices_SelectedValueChanged);
            // 
            // cboGPSReceiverPort
            // 
            resources.ApplyResources(this.cboGPSReceiverPort, "cboGPSReceiverPort");
            this.cboGPSReceiverPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGPSReceiverPort.FormattingEnabled = true;
            this.cboGPSReceiverPort.Name = "cboGPSReceiverPort";
            this.cboGPSReceiverPort.SelectedIndexChanged += new System.EventHandler(this.cboGPSReceiverPort_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // btnGPSStartScan
            // 
            resources.ApplyResources(this.btnGPSStartScan, "btnGPSStartScan");
            this.btnGPSStartScan.Name = "btnGPSStartScan";
            this.btnGPSStartScan.UseVisualStyleBackColor = true;
            this.btnGPSStartScan.Click += new System.EventHandler(this.button1_Click);
            // 
            // ckbGPSConnectAtStartup
            // 
            resources.ApplyResources(this.ckbGPSConnectAtStartup, "ckbGPSConnectAtStartup");
            this.ckbGPSConnectAtStartup.BackColor = System.Drawing.Color.Transparent;
            this.ckbGPSConnectAtStartup.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbGPSConnectAtStartup.DisabledForeColor = System.Drawing.Color.Gray;
            this.ckbGPSConnectAtStartup.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.ckbGPSConnectAtStartup.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.ckbGPSConnectAtStartup.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.ckbGPSConnectAtStartup.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.ckbGPSConnectAtStartup.Name = "ckbGPSConnectAtStartup";
            this.ckbGPSConnectAtStartup.UseVisualStyleBackColor = true;
            this.ckbGPSConnectAtStartup.CheckedChanged += new System.EventHandler(this.ckbGPSConnectAtStartup_CheckedChanged);
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpFirmwareDownload
            // 
            resources.ApplyResources(this.grpFirmwareDownload, "grpFirmwareDownload");
            this.grpFirmwareDownload.Controls.Add(this.ckbAutoDownloadFirmware);
            this.grpFirmwareDownload.Name = "grpFirmwareDownload";
            this.grpFirmwareDownload.TabStop = false;
            // 
            // ckbAutoDownloadFirmware
            // 
            resources.ApplyResources(this.ckbAutoDownloadFirmware, "ckbAutoDownloadFirmware");
            this.ckbAutoDownloadFirmware.BackColor = System.Drawing.Color.Transparent;
            this.ckbAutoDownloadFirmware.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbAutoDownloadFirmware.DisabledForeColor = System.Drawing.Color.Gray;
            this.ckbAutoDownloadFirmware.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.ckbAutoDownloadFirmware.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.ckbAutoDownloadFirmware.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.ckbAutoDownloadFirmware.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.ckbAutoDownloadFirmware.Name = "ckbAutoDownloadFirmware";
            this.ckbAutoDownloadFirmware.UseVisualStyleBackColor = true;
            this.ckbAutoDownloadFirmware.CheckedChanged += new System.EventHandler(this.ckbAutoDownloadFirmware_CheckedChanged);
            // 
            // SettingsDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsDialog";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.SettingsDialog_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.doubleBufferedTableLayoutPanel1.ResumeLayout(false);
            this.doubleBufferedTableLayoutPanel1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.grpChannel.ResumeLayout(false);
            this.grpChannel.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTTL)).EndInit();
            this.tabSecurity.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSystemPasswordState)).EndInit();
            this.tabMap.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.grpFirmwareDownload.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private evneRo.FlatTabControl tabControl1;
        private evneRo.FlatTabPage tabPage1;
        private evneRo.FlatTabPage tabPage2;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboLanguage;
        private evneRo.FlatCheckBox ckbAutoConnect;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.NumericUpDown nudTTL;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnRestoreExpertDefaults;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TextBox textBox1;
        private evneRo.FlatTabPage tabMap;
        private System.Windows.Forms.GroupBox grpChannel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cboWirelessChannel;
        private evneRo.FlatTabPage tabSecurity;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnStartPasswordMigrationWizard;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.PictureBox picSystemPasswordState;
        private System.Windows.Forms.Button btnChangeSystemPassword;
        private System.Windows.Forms.Label lblSystemPasswordState;
        private evneRo.FlatCheckBox ckbAutoUpdateEnabled;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbMapProviderOffline;
        private System.Windows.Forms.RadioButton rbMapProviderOnline;
        private System.Windows.Forms.Button btnMapPrefetch;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.TextBox textBox2;
        private evneRo.FlatTabPage tabPage3;
        private System.Windows.Forms.RadioButton rbGPSTypeWinLocationAPI;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rbGPSTypeNMEA;
        private System.Windows.Forms.Button btnSelectGPSReceiver;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox lstGPSFoundDevices;
        private evneRo.FlatCheckBox ckbGPSConnectAtStartup;
        private System.Windows.Forms.ComboBox cboGPSReceiverPort;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnGPSStartScan;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox5;
        private evneRo.FlatCheckBox ckbDeviceListShowOnlineDevices;
        private evneRo.FlatCheckBox ckbDeviceListShowInRange;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnResetInfoStates;
        private evneRo.FlatCheckBox ckbSaveMainWindowState;
        private System.Windows.Forms.GroupBox groupBox9;
        private evneRo.FlatCheckBox ckbMapAutoPosition;
        private System.Windows.Forms.Label label8;
        private evneRo.ComboBoxEx cboMapDeviceMarkers;
        private System.Windows.Forms.Label label9;
        private evneRo.ComboBoxEx cboMapLocalPositionMarker;
        private System.Windows.Forms.Button btnClearSystemPassword;
        private System.Windows.Forms.GroupBox groupBox10;
        private evneRo.FlatCheckBox ckbAutoDetectKnownProblems;
        private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel1;
        private System.Windows.Forms.Label lblSort;
        private evneRo.FlatRadioButton frbReceptionQuality;
        private evneRo.FlatRadioButton frbAlphabetically;
        private System.Windows.Forms.GroupBox grpFirmwareDownload;
        private evneRo.FlatCheckBox ckbAutoDownloadFirmware;
    }
}
