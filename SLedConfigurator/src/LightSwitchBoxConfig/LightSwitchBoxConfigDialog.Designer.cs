namespace SLedConfigurator.LightSwitchBoxConfig
    {
    partial class LightSwitchBoxConfigDialog
        {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
            {
            if (disposing && (this.components != null))
                {
                this.components.Dispose();
                }

            base.Dispose(disposing);
            }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
            {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LightSwitchBoxConfigDialog));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnComPortSelection = new evneRo.FlatButton();
            this.tpcTabs = new evneRo.FlatTabControl();
            this.tpgDeviceInfo = new evneRo.FlatTabPage();
            this.btnFWUpdate = new evneRo.FlatButton();
            this.lblSerialNo = new System.Windows.Forms.Label();
            this.bindingSource = new iLightUIHelper.SyncBindingSource(this.components);
            this.label33 = new System.Windows.Forms.Label();
            this.lblDeviceAddress = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lblFWVersion = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lblHWVersion = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txbDeviceName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tpgConnection = new evneRo.FlatTabPage();
            this.ckbShowWirelessPin = new System.Windows.Forms.CheckBox();
            this.txbWirelessPin = new System.Windows.Forms.TextBox();
            this.ckbWirelessPinCodeEnabled = new evneRo.FlatCheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cboWirelessChannel = new System.Windows.Forms.ComboBox();
            this.tpgSwitchMode = new evneRo.FlatTabPage();
            this.rbSwitchModeConstantBrightness = new evneRo.FlatRadioButton();
            this.rbSwitchModeOnOff = new evneRo.FlatRadioButton();
            this.rbSwitchModeDisabled = new evneRo.FlatRadioButton();
            this.tpgSwitchGroups = new evneRo.FlatTabPage();
            this.panChecks = new System.Windows.Forms.Panel();
            this.btnNone = new evneRo.FlatButton();
            this.btnAll = new evneRo.FlatButton();
            this.label2 = new System.Windows.Forms.Label();
            this.tpgConstantBrightness = new evneRo.FlatTabPage();
            this.nudPvalueOfPidController = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.lblCurrentBrightness = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.nudConstantBrightnessTargetValue = new System.Windows.Forms.NumericUpDown();
            this.tpgOnOffMode = new evneRo.FlatTabPage();
            this.doubleBufferedTableLayoutPanel1 = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.splitLine1 = new evneRo.SplitLine();
            this.splitLine2 = new evneRo.SplitLine();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.chkbChannel0 = new System.Windows.Forms.CheckBox();
            this.chkbChannel1 = new System.Windows.Forms.CheckBox();
            this.chkbChannel2 = new System.Windows.Forms.CheckBox();
            this.chkbChannel3 = new System.Windows.Forms.CheckBox();
            this.chkbRetrigger = new System.Windows.Forms.CheckBox();
            this.chkbAutoDeactivation = new System.Windows.Forms.CheckBox();
            this.nupTimeout = new System.Windows.Forms.NumericUpDown();
            this.nupBrightness = new System.Windows.Forms.NumericUpDown();
            this.chkbChannel4 = new System.Windows.Forms.CheckBox();
            this.chkbChannel5 = new System.Windows.Forms.CheckBox();
            this.chkbChannel6 = new System.Windows.Forms.CheckBox();
            this.chkbChannel7 = new System.Windows.Forms.CheckBox();
            this.splitLine3 = new evneRo.SplitLine();
            this.rbFixBrightness = new evneRo.FlatRadioButton();
            this.rbFlashing = new evneRo.FlatRadioButton();
            this.timCheckComPort = new System.Windows.Forms.Timer(this.components);
            this.timRefreshSensors = new System.Windows.Forms.Timer(this.components);
            this.tpcTabs.SuspendLayout();
            this.tpgDeviceInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.tpgConnection.SuspendLayout();
            this.tpgSwitchMode.SuspendLayout();
            this.tpgSwitchGroups.SuspendLayout();
            this.tpgConstantBrightness.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPvalueOfPidController)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudConstantBrightnessTargetValue)).BeginInit();
            this.tpgOnOffMode.SuspendLayout();
            this.doubleBufferedTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupBrightness)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnComPortSelection
            // 
            resources.ApplyResources(this.btnComPortSelection, "btnComPortSelection");
            this.btnComPortSelection.BackColor = System.Drawing.Color.Transparent;
            this.btnComPortSelection.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnComPortSelection.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnComPortSelection.DescriptionIndentation = 8;
            this.btnComPortSelection.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnComPortSelection.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnComPortSelection.Image = Pictures.USB32;
            this.btnComPortSelection.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnComPortSelection.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.btnComPortSelection.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnComPortSelection.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.btnComPortSelection.Name = "btnComPortSelection";
            this.btnComPortSelection.UseVisualStyleBackColor = false;
            this.btnComPortSelection.Click += new System.EventHandler(this.btnComPortSelection_Click);
            // 
            // tpcTabs
            // 
            resources.ApplyResources(this.tpcTabs, "tpcTabs");
            this.tpcTabs.Controls.Add(this.tpgDeviceInfo);
            this.tpcTabs.Controls.Add(this.tpgConnection);
            this.tpcTabs.Controls.Add(this.tpgSwitchMode);
            this.tpcTabs.Controls.Add(this.tpgSwitchGroups);
            this.tpcTabs.Controls.Add(this.tpgConstantBrightness);
            this.tpcTabs.Controls.Add(this.tpgOnOffMode);
            this.tpcTabs.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tpcTabs.Multiline = true;
            this.tpcTabs.Name = "tpcTabs";
            this.tpcTabs.SelectedIndex = 0;
            this.tpcTabs.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tpcTabs.TabBorderColor = System.Drawing.Color.Transparent;
            this.tpcTabs.TabDescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tpcTabs.TabMouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.tpcTabs.TabMouseOverBorderColor = System.Drawing.Color.Gray;
            this.tpcTabs.TabWidth = 120;
            // 
            // tpgDeviceInfo
            // 
            this.tpgDeviceInfo.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tpgDeviceInfo.Controls.Add(this.btnFWUpdate);
            this.tpgDeviceInfo.Controls.Add(this.lblSerialNo);
            this.tpgDeviceInfo.Controls.Add(this.label33);
            this.tpgDeviceInfo.Controls.Add(this.lblDeviceAddress);
            this.tpgDeviceInfo.Controls.Add(this.label16);
            this.tpgDeviceInfo.Controls.Add(this.lblFWVersion);
            this.tpgDeviceInfo.Controls.Add(this.label12);
            this.tpgDeviceInfo.Controls.Add(this.lblHWVersion);
            this.tpgDeviceInfo.Controls.Add(this.label10);
            this.tpgDeviceInfo.Controls.Add(this.txbDeviceName);
            this.tpgDeviceInfo.Controls.Add(this.label3);
            this.tpgDeviceInfo.Image = Pictures.info32;
            resources.ApplyResources(this.tpgDeviceInfo, "tpgDeviceInfo");
            this.tpgDeviceInfo.Name = "tpgDeviceInfo";
            // 
            // btnFWUpdate
            // 
            resources.ApplyResources(this.btnFWUpdate, "btnFWUpdate");
            this.btnFWUpdate.BackColor = System.Drawing.Color.Transparent;
            this.btnFWUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFWUpdate.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnFWUpdate.DescriptionIndentation = 8;
            this.btnFWUpdate.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnFWUpdate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnFWUpdate.Image = Pictures.updateFirmware32;
            this.btnFWUpdate.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnFWUpdate.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.btnFWUpdate.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnFWUpdate.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.btnFWUpdate.Name = "btnFWUpdate";
            this.btnFWUpdate.UseVisualStyleBackColor = false;
            this.btnFWUpdate.Click += new System.EventHandler(this.btnFWUpdate_Click);
            // 
            // lblSerialNo
            // 
            resources.ApplyResources(this.lblSerialNo, "lblSerialNo");
            this.lblSerialNo.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource, "PCBSerialNumber", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.lblSerialNo.Name = "lblSerialNo";
            // 
            // bindingSource
            // 
            this.bindingSource.AllowNew = false;
            this.bindingSource.DataSource = typeof(BridaLio.slControlDevice);
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // lblDeviceAddress
            // 
            resources.ApplyResources(this.lblDeviceAddress, "lblDeviceAddress");
            this.lblDeviceAddress.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource, "Address", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "X8"));
            this.lblDeviceAddress.Name = "lblDeviceAddress";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // lblFWVersion
            // 
            resources.ApplyResources(this.lblFWVersion, "lblFWVersion");
            this.lblFWVersion.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource, "FirmwareVersion", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.lblFWVersion.Name = "lblFWVersion";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // lblHWVersion
            // 
            resources.ApplyResources(this.lblHWVersion, "lblHWVersion");
            this.lblHWVersion.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource, "HardwareVersion", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.lblHWVersion.Name = "lblHWVersion";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // txbDeviceName
            // 
            resources.ApplyResources(this.txbDeviceName, "txbDeviceName");
            this.txbDeviceName.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txbDeviceName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txbDeviceName.Name = "txbDeviceName";
            this.txbDeviceName.TextChanged += new System.EventHandler(this.txbDeviceName_TextChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tpgConnection
            // 
            this.tpgConnection.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tpgConnection.Controls.Add(this.ckbShowWirelessPin);
            this.tpgConnection.Controls.Add(this.txbWirelessPin);
            this.tpgConnection.Controls.Add(this.ckbWirelessPinCodeEnabled);
            this.tpgConnection.Controls.Add(this.label4);
            this.tpgConnection.Controls.Add(this.cboWirelessChannel);
            this.tpgConnection.Image = Pictures.InRange;
            resources.ApplyResources(this.tpgConnection, "tpgConnection");
            this.tpgConnection.Name = "tpgConnection";
            // 
            // ckbShowWirelessPin
            // 
            resources.ApplyResources(this.ckbShowWirelessPin, "ckbShowWirelessPin");
            this.ckbShowWirelessPin.Name = "ckbShowWirelessPin";
            this.ckbShowWirelessPin.UseVisualStyleBackColor = true;
            this.ckbShowWirelessPin.CheckedChanged += new System.EventHandler(this.ckbShowWirelessPin_CheckedChanged);
            // 
            // txbWirelessPin
            // 
            resources.ApplyResources(this.txbWirelessPin, "txbWirelessPin");
            this.txbWirelessPin.Name = "txbWirelessPin";
            this.txbWirelessPin.TextChanged += new System.EventHandler(this.txbWirelessPin_TextChanged);
            this.txbWirelessPin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbWirelessPin_KeyPress);
            // 
            // ckbWirelessPinCodeEnabled
            // 
            resources.ApplyResources(this.ckbWirelessPinCodeEnabled, "ckbWirelessPinCodeEnabled");
            this.ckbWirelessPinCodeEnabled.BackColor = System.Drawing.Color.Transparent;
            this.ckbWirelessPinCodeEnabled.Checked = true;
            this.ckbWirelessPinCodeEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbWirelessPinCodeEnabled.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbWirelessPinCodeEnabled.DisabledForeColor = System.Drawing.Color.Gray;
            this.ckbWirelessPinCodeEnabled.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.ckbWirelessPinCodeEnabled.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.ckbWirelessPinCodeEnabled.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.ckbWirelessPinCodeEnabled.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.ckbWirelessPinCodeEnabled.Name = "ckbWirelessPinCodeEnabled";
            this.ckbWirelessPinCodeEnabled.UseVisualStyleBackColor = false;
            this.ckbWirelessPinCodeEnabled.CheckedChanged += new System.EventHandler(this.ckbWirelessPinCodeEnabled_CheckedChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cboWirelessChannel
            // 
            resources.ApplyResources(this.cboWirelessChannel, "cboWirelessChannel");
            this.cboWirelessChannel.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.bindingSource, "WirelessChannel", true, System.Windows.Forms.DataSourceUpdateMode.Never));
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
            // tpgSwitchMode
            // 
            this.tpgSwitchMode.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tpgSwitchMode.Controls.Add(this.rbSwitchModeConstantBrightness);
            this.tpgSwitchMode.Controls.Add(this.rbSwitchModeOnOff);
            this.tpgSwitchMode.Controls.Add(this.rbSwitchModeDisabled);
            this.tpgSwitchMode.Image = Pictures.OnOff32;
            resources.ApplyResources(this.tpgSwitchMode, "tpgSwitchMode");
            this.tpgSwitchMode.Name = "tpgSwitchMode";
            // 
            // rbSwitchModeConstantBrightness
            // 
            resources.ApplyResources(this.rbSwitchModeConstantBrightness, "rbSwitchModeConstantBrightness");
            this.rbSwitchModeConstantBrightness.BackColor = System.Drawing.Color.Transparent;
            this.rbSwitchModeConstantBrightness.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbSwitchModeConstantBrightness.DisabledForeColor = System.Drawing.Color.Gray;
            this.rbSwitchModeConstantBrightness.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.rbSwitchModeConstantBrightness.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.rbSwitchModeConstantBrightness.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.rbSwitchModeConstantBrightness.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.rbSwitchModeConstantBrightness.Name = "rbSwitchModeConstantBrightness";
            this.rbSwitchModeConstantBrightness.UseVisualStyleBackColor = false;
            this.rbSwitchModeConstantBrightness.CheckedChanged += new System.EventHandler(this.rbSwitchModeConstantBrightness_CheckedChanged);
            // 
            // rbSwitchModeOnOff
            // 
            resources.ApplyResources(this.rbSwitchModeOnOff, "rbSwitchModeOnOff");
            this.rbSwitchModeOnOff.BackColor = System.Drawing.Color.Transparent;
            this.rbSwitchModeOnOff.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbSwitchModeOnOff.DisabledForeColor = System.Drawing.Color.Gray;
            this.rbSwitchModeOnOff.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.rbSwitchModeOnOff.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.rbSwitchModeOnOff.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.rbSwitchModeOnOff.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.rbSwitchModeOnOff.Name = "rbSwitchModeOnOff";
            this.rbSwitchModeOnOff.UseVisualStyleBackColor = false;
            this.rbSwitchModeOnOff.CheckedChanged += new System.EventHandler(this.rbSwitchModeOnOff_CheckedChanged);
            // 
            // rbSwitchModeDisabled
            // 
            resources.ApplyResources(this.rbSwitchModeDisabled, "rbSwitchModeDisabled");
            this.rbSwitchModeDisabled.BackColor = System.Drawing.Color.Transparent;
            this.rbSwitchModeDisabled.Checked = true;
            this.rbSwitchModeDisabled.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbSwitchModeDisabled.DisabledForeColor = System.Drawing.Color.Gray;
            this.rbSwitchModeDisabled.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.rbSwitchModeDisabled.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.rbSwitchModeDisabled.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.rbSwitchModeDisabled.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.rbSwitchModeDisabled.Name = "rbSwitchModeDisabled";
            this.rbSwitchModeDisabled.TabStop = true;
            this.rbSwitchModeDisabled.UseVisualStyleBackColor = false;
            this.rbSwitchModeDisabled.CheckedChanged += new System.EventHandler(this.rbSwitchModeDisabled_CheckedChanged);
            // 
            // tpgSwitchGroups
            // 
            this.tpgSwitchGroups.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tpgSwitchGroups.Controls.Add(this.panChecks);
            this.tpgSwitchGroups.Controls.Add(this.btnNone);
            this.tpgSwitchGroups.Controls.Add(this.btnAll);
            this.tpgSwitchGroups.Controls.Add(this.label2);
            this.tpgSwitchGroups.Image = Pictures.LightBulbGroup32;
            resources.ApplyResources(this.tpgSwitchGroups, "tpgSwitchGroups");
            this.tpgSwitchGroups.Name = "tpgSwitchGroups";
            // 
            // panChecks
            // 
            resources.ApplyResources(this.panChecks, "panChecks");
            this.panChecks.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panChecks.Name = "panChecks";
            // 
            // btnNone
            // 
            resources.ApplyResources(this.btnNone, "btnNone");
            this.btnNone.BackColor = System.Drawing.Color.Transparent;
            this.btnNone.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNone.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnNone.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnNone.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnNone.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.btnNone.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnNone.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.btnNone.Name = "btnNone";
            this.btnNone.UseVisualStyleBackColor = false;
            this.btnNone.Click += new System.EventHandler(this.btnNone_Click);
            // 
            // btnAll
            // 
            resources.ApplyResources(this.btnAll, "btnAll");
            this.btnAll.BackColor = System.Drawing.Color.Transparent;
            this.btnAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAll.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnAll.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnAll.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnAll.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.btnAll.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnAll.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.btnAll.Name = "btnAll";
            this.btnAll.UseVisualStyleBackColor = false;
            this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tpgConstantBrightness
            // 
            this.tpgConstantBrightness.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tpgConstantBrightness.Controls.Add(this.nudPvalueOfPidController);
            this.tpgConstantBrightness.Controls.Add(this.label5);
            this.tpgConstantBrightness.Controls.Add(this.lblCurrentBrightness);
            this.tpgConstantBrightness.Controls.Add(this.label6);
            this.tpgConstantBrightness.Controls.Add(this.label1);
            this.tpgConstantBrightness.Controls.Add(this.nudConstantBrightnessTargetValue);
            this.tpgConstantBrightness.Image = ((System.Drawing.Image)(resources.GetObject("tpgConstantBrightness.Image")));
            resources.ApplyResources(this.tpgConstantBrightness, "tpgConstantBrightness");
            this.tpgConstantBrightness.Name = "tpgConstantBrightness";
            // 
            // nudPvalueOfPidController
            // 
            resources.ApplyResources(this.nudPvalueOfPidController, "nudPvalueOfPidController");
            this.nudPvalueOfPidController.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudPvalueOfPidController.Name = "nudPvalueOfPidController";
            this.nudPvalueOfPidController.ValueChanged += new System.EventHandler(this.nudPvalueOfPidController_ValueChanged);
            this.nudPvalueOfPidController.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nudPvalueOfPidController_ValueChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // lblCurrentBrightness
            // 
            resources.ApplyResources(this.lblCurrentBrightness, "lblCurrentBrightness");
            this.lblCurrentBrightness.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource, "LocalEnvironmentBrightness", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.lblCurrentBrightness.Name = "lblCurrentBrightness";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // nudConstantBrightnessTargetValue
            // 
            resources.ApplyResources(this.nudConstantBrightnessTargetValue, "nudConstantBrightnessTargetValue");
            this.nudConstantBrightnessTargetValue.Maximum = new decimal(new int[] { 65000, 0, 0, 0 });
            this.nudConstantBrightnessTargetValue.Name = "nudConstantBrightnessTargetValue";
            this.nudConstantBrightnessTargetValue.ValueChanged += new System.EventHandler(this.nudConstantBrightnessTargetValue_ValueChanged);
            this.nudConstantBrightnessTargetValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nudConstantBrightnessTargetValue_ValueChanged);
            // 
            // tpgOnOffMode
            // 
            this.tpgOnOffMode.Controls.Add(this.doubleBufferedTableLayoutPanel1);
            this.tpgOnOffMode.Image = Pictures.lightbulps;
            resources.ApplyResources(this.tpgOnOffMode, "tpgOnOffMode");
            this.tpgOnOffMode.Name = "tpgOnOffMode";
            this.tpgOnOffMode.UseVisualStyleBackColor = true;
            // 
            // doubleBufferedTableLayoutPanel1
            // 
            resources.ApplyResources(this.doubleBufferedTableLayoutPanel1, "doubleBufferedTableLayoutPanel1");
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.splitLine1, 0, 1);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.splitLine2, 0, 5);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.label7, 0, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.label9, 0, 2);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.label8, 0, 3);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.label11, 0, 4);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.label13, 0, 6);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.chkbChannel0, 1, 6);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.chkbChannel1, 1, 7);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.chkbChannel2, 1, 8);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.chkbChannel3, 1, 9);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.chkbRetrigger, 1, 3);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.chkbAutoDeactivation, 1, 2);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.nupTimeout, 1, 4);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.nupBrightness, 1, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.chkbChannel4, 2, 6);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.chkbChannel5, 2, 7);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.chkbChannel6, 2, 8);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.chkbChannel7, 2, 9);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.splitLine3, 0, 10);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.rbFixBrightness, 0, 11);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.rbFlashing, 0, 12);
            this.doubleBufferedTableLayoutPanel1.Name = "doubleBufferedTableLayoutPanel1";
            // 
            // splitLine1
            // 
            resources.ApplyResources(this.splitLine1, "splitLine1");
            this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.splitLine1, 3);
            this.splitLine1.LineColor = System.Drawing.SystemColors.ControlDark;
            this.splitLine1.Name = "splitLine1";
            // 
            // splitLine2
            // 
            resources.ApplyResources(this.splitLine2, "splitLine2");
            this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.splitLine2, 3);
            this.splitLine2.LineColor = System.Drawing.SystemColors.ControlDark;
            this.splitLine2.Name = "splitLine2";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // chkbChannel0
            // 
            resources.ApplyResources(this.chkbChannel0, "chkbChannel0");
            this.chkbChannel0.Name = "chkbChannel0";
            this.chkbChannel0.UseVisualStyleBackColor = true;
            this.chkbChannel0.CheckedChanged += new System.EventHandler(this.chkbChannel_CheckedChanged);
            // 
            // chkbChannel1
            // 
            resources.ApplyResources(this.chkbChannel1, "chkbChannel1");
            this.chkbChannel1.Name = "chkbChannel1";
            this.chkbChannel1.UseVisualStyleBackColor = true;
            this.chkbChannel1.CheckedChanged += new System.EventHandler(this.chkbChannel_CheckedChanged);
            // 
            // chkbChannel2
            // 
            resources.ApplyResources(this.chkbChannel2, "chkbChannel2");
            this.chkbChannel2.Name = "chkbChannel2";
            this.chkbChannel2.UseVisualStyleBackColor = true;
            this.chkbChannel2.CheckedChanged += new System.EventHandler(this.chkbChannel_CheckedChanged);
            // 
            // chkbChannel3
            // 
            resources.ApplyResources(this.chkbChannel3, "chkbChannel3");
            this.chkbChannel3.Name = "chkbChannel3";
            this.chkbChannel3.UseVisualStyleBackColor = true;
            this.chkbChannel3.CheckedChanged += new System.EventHandler(this.chkbChannel_CheckedChanged);
            // 
            // chkbRetrigger
            // 
            resources.ApplyResources(this.chkbRetrigger, "chkbRetrigger");
            this.chkbRetrigger.Name = "chkbRetrigger";
            this.chkbRetrigger.UseVisualStyleBackColor = true;
            this.chkbRetrigger.CheckedChanged += new System.EventHandler(this.chkbRetrigger_CheckedChanged);
            // 
            // chkbAutoDeactivation
            // 
            resources.ApplyResources(this.chkbAutoDeactivation, "chkbAutoDeactivation");
            this.chkbAutoDeactivation.Name = "chkbAutoDeactivation";
            this.chkbAutoDeactivation.UseVisualStyleBackColor = true;
            this.chkbAutoDeactivation.CheckedChanged += new System.EventHandler(this.chkbAutoDeactivation_CheckedChanged);
            // 
            // nupTimeout
            // 
            resources.ApplyResources(this.nupTimeout, "nupTimeout");
            this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.nupTimeout, 2);
            this.nupTimeout.Maximum = new decimal(new int[] { 32767, 0, 0, 0 });
            this.nupTimeout.Name = "nupTimeout";
            this.nupTimeout.Value = new decimal(new int[] { 32767, 0, 0, 0 });
            this.nupTimeout.ValueChanged += new System.EventHandler(this.nupTimeout_ValueChanged);
            this.nupTimeout.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nupTimeout_KeyPress);
            // 
            // nupBrightness
            // 
            resources.ApplyResources(this.nupBrightness, "nupBrightness");
            this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.nupBrightness, 2);
            this.nupBrightness.Name = "nupBrightness";
            this.nupBrightness.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.nupBrightness.ValueChanged += new System.EventHandler(this.nupBrightness_ValueChanged);
            this.nupBrightness.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nupBrightness_ValueChanged);
            // 
            // chkbChannel4
            // 
            resources.ApplyResources(this.chkbChannel4, "chkbChannel4");
            this.chkbChannel4.Name = "chkbChannel4";
            this.chkbChannel4.UseVisualStyleBackColor = true;
            this.chkbChannel4.CheckedChanged += new System.EventHandler(this.chkbChannel_CheckedChanged);
            // 
            // chkbChannel5
            // 
            resources.ApplyResources(this.chkbChannel5, "chkbChannel5");
            this.chkbChannel5.Name = "chkbChannel5";
            this.chkbChannel5.UseVisualStyleBackColor = true;
            this.chkbChannel5.CheckedChanged += new System.EventHandler(this.chkbChannel_CheckedChanged);
            // 
            // chkbChannel6
            // 
            resources.ApplyResources(this.chkbChannel6, "chkbChannel6");
            this.chkbChannel6.Name = "chkbChannel6";
            this.chkbChannel6.UseVisualStyleBackColor = true;
            this.chkbChannel6.CheckedChanged += new System.EventHandler(this.chkbChannel_CheckedChanged);
            // 
            // chkbChannel7
            // 
            resources.ApplyResources(this.chkbChannel7, "chkbChannel7");
            this.chkbChannel7.Name = "chkbChannel7";
            this.chkbChannel7.UseVisualStyleBackColor = true;
            this.chkbChannel7.CheckedChanged += new System.EventHandler(this.chkbChannel_CheckedChanged);
            // 
            // splitLine3
            // 
            resources.ApplyResources(this.splitLine3, "splitLine3");
            this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.splitLine3, 3);
            this.splitLine3.LineColor = System.Drawing.SystemColors.ControlDark;
            this.splitLine3.Name = "splitLine3";
            // 
            // rbFixBrightness
            // 
            resources.ApplyResources(this.rbFixBrightness, "rbFixBrightness");
            this.rbFixBrightness.BackColor = System.Drawing.Color.Transparent;
            this.rbFixBrightness.Checked = true;
            this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.rbFixBrightness, 3);
            this.rbFixBrightness.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbFixBrightness.DisabledForeColor = System.Drawing.Color.Gray;
            this.rbFixBrightness.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.rbFixBrightness.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.rbFixBrightness.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.rbFixBrightness.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.rbFixBrightness.Name = "rbFixBrightness";
            this.rbFixBrightness.TabStop = true;
            this.rbFixBrightness.UseVisualStyleBackColor = false;
            this.rbFixBrightness.CheckedChanged += new System.EventHandler(this.RbLightSwitchMode_CheckedChanged);
            // 
            // rbFlashing
            // 
            resources.ApplyResources(this.rbFlashing, "rbFlashing");
            this.rbFlashing.BackColor = System.Drawing.Color.Transparent;
            this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.rbFlashing, 3);
            this.rbFlashing.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbFlashing.DisabledForeColor = System.Drawing.Color.Gray;
            this.rbFlashing.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.rbFlashing.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.rbFlashing.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.rbFlashing.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
            this.rbFlashing.Name = "rbFlashing";
            this.rbFlashing.UseVisualStyleBackColor = false;
            this.rbFlashing.CheckedChanged += new System.EventHandler(this.RbLightSwitchMode_CheckedChanged);
            // 
            // timCheckComPort
            // 
            this.timCheckComPort.Enabled = true;
            this.timCheckComPort.Interval = 5000;
            this.timCheckComPort.Tick += new System.EventHandler(this.timCheckComPort_Tick);
            // 
            // timRefreshSensors
            // 
            this.timRefreshSensors.Enabled = true;
            this.timRefreshSensors.Interval = 10000;
            this.timRefreshSensors.Tick += new System.EventHandler(this.timRefreshSensors_Tick);
            // 
            // LightSwitchBoxConfigDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnComPortSelection);
            this.Controls.Add(this.tpcTabs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LightSwitchBoxConfigDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LightSwitchBoxConfigDialog_FormClosed);
            this.Shown += new System.EventHandler(this.LightSwitchBoxConfigDialog_Shown);
            this.tpcTabs.ResumeLayout(false);
            this.tpgDeviceInfo.ResumeLayout(false);
            this.tpgDeviceInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.tpgConnection.ResumeLayout(false);
            this.tpgConnection.PerformLayout();
            this.tpgSwitchMode.ResumeLayout(false);
            this.tpgSwitchGroups.ResumeLayout(false);
            this.tpgConstantBrightness.ResumeLayout(false);
            this.tpgConstantBrightness.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPvalueOfPidController)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudConstantBrightnessTargetValue)).EndInit();
            this.tpgOnOffMode.ResumeLayout(false);
            this.doubleBufferedTableLayoutPanel1.ResumeLayout(false);
            this.doubleBufferedTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupBrightness)).EndInit();
            this.ResumeLayout(false);
            }

        private evneRo.FlatTabControl tpcTabs;
        private evneRo.FlatTabPage tpgConnection;
        private evneRo.FlatTabPage tpgConstantBrightness;
        private evneRo.FlatTabPage tpgDeviceInfo;
        private evneRo.FlatButton btnComPortSelection;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cboWirelessChannel;
        private evneRo.FlatCheckBox ckbWirelessPinCodeEnabled;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudConstantBrightnessTargetValue;
        private evneRo.FlatTabPage tpgSwitchGroups;
        private evneRo.FlatButton btnNone;
        private evneRo.FlatButton btnAll;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panChecks;
        private System.Windows.Forms.Timer timCheckComPort;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txbDeviceName;
        private iLightUIHelper.SyncBindingSource bindingSource;
        private System.Windows.Forms.Label lblSerialNo;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label lblDeviceAddress;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lblFWVersion;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblHWVersion;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txbWirelessPin;
        private System.Windows.Forms.Label lblCurrentBrightness;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Timer timRefreshSensors;
        private evneRo.FlatButton btnFWUpdate;
        private evneRo.FlatTabPage tpgSwitchMode;
        private evneRo.FlatRadioButton rbSwitchModeConstantBrightness;
        private evneRo.FlatRadioButton rbSwitchModeOnOff;
        private evneRo.FlatRadioButton rbSwitchModeDisabled;
        private System.Windows.Forms.CheckBox ckbShowWirelessPin;
        private System.Windows.Forms.NumericUpDown nudPvalueOfPidController;
        private System.Windows.Forms.Label label5;
        private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel1;
        private evneRo.SplitLine splitLine1;
        private evneRo.SplitLine splitLine2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.CheckBox chkbChannel0;
        private System.Windows.Forms.CheckBox chkbChannel1;
        private System.Windows.Forms.CheckBox chkbChannel2;
        private System.Windows.Forms.CheckBox chkbChannel3;
        private System.Windows.Forms.CheckBox chkbChannel4;
        private System.Windows.Forms.CheckBox chkbChannel5;
        private System.Windows.Forms.CheckBox chkbChannel6;
        private System.Windows.Forms.CheckBox chkbChannel7;
        private System.Windows.Forms.CheckBox chkbRetrigger;
        private System.Windows.Forms.CheckBox chkbAutoDeactivation;
        private System.Windows.Forms.NumericUpDown nupTimeout;
        private System.Windows.Forms.NumericUpDown nupBrightness;
        private evneRo.FlatTabPage tpgOnOffMode;
        private evneRo.SplitLine splitLine3;
        private evneRo.FlatRadioButton rbFixBrightness;
        private evneRo.FlatRadioButton rbFlashing;
        }
    }
