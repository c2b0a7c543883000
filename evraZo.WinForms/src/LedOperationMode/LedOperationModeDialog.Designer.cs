using System.Windows.Forms;
using evraZo.WinForms.LedOperationMode.AstroClock;
using evraZo.WinForms.LedOperationMode.ColorPicker;
using evraZo.WinForms.LedOperationMode.SwitchesGraph;
using evraZo.WinForms.LedOperationMode.Calendar;
using evraZo.WinForms.LedOperationMode.MultiChannel;
using evraZo.WinForms.LedOperationMode.MotionVolume;
using evneRo;

namespace evraZo.WinForms.LedOperationMode;

public partial class LedOperationModeDialog : Form
{

    // NOTE: The following procedure is required by the Windows Form Designer
    // It can be modified using the Windows Form Designer.  
    // Do not modify it using the code editor.
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LedOperationModeDialog));
        btnOK = new Button();
        btnCancel = new Button();
        btnApply = new Button();
        toolStrip1 = new ToolStrip();
        toolStripDropDownButton1 = new ToolStripDropDownButton();
        mniLoadFromFile = new ToolStripMenuItem();
        mniLoadFromLocalStorage = new ToolStripMenuItem();
        aToolStripMenuItem = new ToolStripMenuItem();
        bToolStripMenuItem = new ToolStripMenuItem();
        toolStripSeparator1 = new ToolStripSeparator();
        mniLoadFromAvailableDevice = new ToolStripMenuItem();
        aToolStripMenuItem2 = new ToolStripMenuItem();
        toolStripSeparator2 = new ToolStripSeparator();
        toolStripDropDownButton2 = new ToolStripDropDownButton();
        mniSaveToFile = new ToolStripMenuItem();
        mniSaveToLocalStorage = new ToolStripMenuItem();
        toolStripSeparator3 = new ToolStripSeparator();
        mniManageLocalStorage = new ToolStripMenuItem();
        mniLocalStorageRename = new ToolStripMenuItem();
        aToolStripMenuItem3 = new ToolStripMenuItem();
        mniLocalStorageDelete = new ToolStripMenuItem();
        aToolStripMenuItem4 = new ToolStripMenuItem();
        toolStripSeparator4 = new ToolStripSeparator();
        mniLocalStorageDeleteAll = new ToolStripMenuItem();
        openFileDialog = new OpenFileDialog();
        saveFileDialog = new SaveFileDialog();
        btnClose = new Button();
        flatTabControl1 = new FlatTabControl();
        tpgMultiChannel = new FlatTabPage();
        multiChannelControl = new MultiChannelControl();
        tpgMotionDetection = new FlatTabPage();
        doubleBufferedTableLayoutPanel1 = new DoubleBufferedTableLayoutPanel(components);
        ckbMotionDetection = new FlatCheckBox();
        dtpMotionOffTime = new DateTimePicker();
        dtpMotionOnTime = new DateTimePicker();
        label12 = new Label();
        doubleBufferedTableLayoutPanel9 = new DoubleBufferedTableLayoutPanel(components);
        tbMotionHoldTime = new MediaSlider.MediaSlider();
        label14 = new Label();
        lblMotionHoldTime = new Label();
        label13 = new Label();
        ckbMotionDetectionLimitByTime = new FlatCheckBox();
        ckbMotionDetectionEnableSteadyMode = new FlatCheckBox();
        ckbMotionDetectionEnableDebouncing = new FlatCheckBox();
        ckbMotionDetectionUseLocalSensor = new FlatCheckBox();
        splitLine1 = new SplitLine();
        lblWarningMotionExtInput_Text = new Label();
        lblWarningMotionExtInput_Icon = new Label();
        tpgAstroClock = new FlatTabPage();
        astroClockControl = new AstroClockControl();
        tpgVolumeControlDimming = new FlatTabPage();
        motionVolumeControl = new MotionVolumeControl();
        tpgExtSwitch = new FlatTabPage();
        doubleBufferedTableLayoutPanel7 = new DoubleBufferedTableLayoutPanel(components);
        cbSwitchLedDriverMode = new OpCheckboxSimple();
        cbSwitchDimInterfaceMode = new OpCheckboxSimple();
        cbSwitchDimInterfaceInvMode = new OpCheckboxSimple();
        cbSwitchOff = new OpCheckboxSimple();
        cbSwitchBrightness = new OpCheckboxSlider();
        cbSwitch24Hours = new OpCheckboxSimple();
        cbSwitchOnOutside = new OpCheckboxSimple();
        cbSwitchTime = new OpCheckboxTime();
        cbSwitchOn = new OpCheckboxSimple();
        warningPanel = new DoubleBufferedTableLayoutPanel(components);
        label9 = new Label();
        pictureBox2 = new PictureBox();
        tpgExtSwitchProfile = new FlatTabPage();
        doubleBufferedTableLayoutPanel11 = new DoubleBufferedTableLayoutPanel(components);
        extSwitchGraphTabControl = new SwitchGraphTabControl();
        doubleBufferedTableLayoutPanel10 = new DoubleBufferedTableLayoutPanel(components);
        btnExtOutputOnDefault = new FlatRadioButton();
        btnExtOutputOffDefault = new FlatRadioButton();
        lblSwitchTimeStepsON = new Label();
        lblSwitchTimeStepsOFF = new Label();
        label7 = new Label();
        tpgLightSwitch = new FlatTabPage();
        doubleBufferedTableLayoutPanel4 = new DoubleBufferedTableLayoutPanel(components);
        label17 = new Label();
        label16 = new Label();
        rbtnIsPushbutton = new FlatRadioButton();
        buLightSwitch1 = new FlatButton();
        buLightSwitch2 = new FlatButton();
        rbtnIsSwitch = new FlatRadioButton();
        label6 = new Label();
        btnSyncExtSwitch = new FlatCheckBox();
        tpgColorPicker = new FlatTabPage();
        colorPicker = new ColorPickerControl();
        tpgCalendar = new FlatTabPage();
        calendar = new CalendarControl();
        helpProvider1 = new HelpProvider();
        toolStrip1.SuspendLayout();
        flatTabControl1.SuspendLayout();
        tpgMultiChannel.SuspendLayout();
        tpgMotionDetection.SuspendLayout();
        doubleBufferedTableLayoutPanel1.SuspendLayout();
        doubleBufferedTableLayoutPanel9.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)tbMotionHoldTime).BeginInit();
        tpgAstroClock.SuspendLayout();
        tpgVolumeControlDimming.SuspendLayout();
        tpgExtSwitch.SuspendLayout();
        doubleBufferedTableLayoutPanel7.SuspendLayout();
        warningPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
        tpgExtSwitchProfile.SuspendLayout();
        doubleBufferedTableLayoutPanel11.SuspendLayout();
        doubleBufferedTableLayoutPanel10.SuspendLayout();
        tpgLightSwitch.SuspendLayout();
        doubleBufferedTableLayoutPanel4.SuspendLayout();
        tpgColorPicker.SuspendLayout();
        tpgCalendar.SuspendLayout();
        SuspendLayout();
        // 
        // btnOK
        // 
        resources.ApplyResources(btnOK, "btnOK");
        btnOK.Name = "btnOK";
        btnOK.UseVisualStyleBackColor = true;
        btnOK.Click += btnOK_Click;
        // 
        // btnCancel
        // 
        resources.ApplyResources(btnCancel, "btnCancel");
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Name = "btnCancel";
        btnCancel.UseVisualStyleBackColor = true;
        // 
        // btnApply
        // 
        resources.ApplyResources(btnApply, "btnApply");
        btnApply.Name = "btnApply";
        btnApply.UseVisualStyleBackColor = true;
        btnApply.Click += btnApply_Click;
        // 
        // toolStrip1
        // 
        resources.ApplyResources(toolStrip1, "toolStrip1");
        toolStrip1.CanOverflow = false;
        toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
        toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
        toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripDropDownButton1, toolStripSeparator2, toolStripDropDownButton2 });
        toolStrip1.Name = "toolStrip1";
        toolStrip1.ShowItemToolTips = false;
        // 
        // toolStripDropDownButton1
        // 
        toolStripDropDownButton1.DropDownItems.AddRange(new ToolStripItem[] { mniLoadFromFile, mniLoadFromLocalStorage, toolStripSeparator1, mniLoadFromAvailableDevice });
        toolStripDropDownButton1.Image = Pictures.Load24;
        resources.ApplyResources(toolStripDropDownButton1, "toolStripDropDownButton1");
        toolStripDropDownButton1.Name = "toolStripDropDownButton1";
        // 
        // mniLoadFromFile
        // 
        mniLoadFromFile.Name = "mniLoadFromFile";
        resources.ApplyResources(mniLoadFromFile, "mniLoadFromFile");
        mniLoadFromFile.Click += mniLoadFromFile_Click;
        // 
        // mniLoadFromLocalStorage
        // 
        mniLoadFromLocalStorage.DropDownItems.AddRange(new ToolStripItem[] { aToolStripMenuItem, bToolStripMenuItem });
        mniLoadFromLocalStorage.Name = "mniLoadFromLocalStorage";
        resources.ApplyResources(mniLoadFromLocalStorage, "mniLoadFromLocalStorage");
        mniLoadFromLocalStorage.DropDownOpening += mniLoadFromLocalStorage_DropDownOpening;
        // 
        // aToolStripMenuItem
        // 
        aToolStripMenuItem.Name = "aToolStripMenuItem";
        resources.ApplyResources(aToolStripMenuItem, "aToolStripMenuItem");
        // 
        // bToolStripMenuItem
        // 
        bToolStripMenuItem.Name = "bToolStripMenuItem";
        resources.ApplyResources(bToolStripMenuItem, "bToolStripMenuItem");
        // 
        // toolStripSeparator1
        // 
        toolStripSeparator1.Name = "toolStripSeparator1";
        resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
        // 
        // mniLoadFromAvailableDevice
        // 
        mniLoadFromAvailableDevice.DropDownItems.AddRange(new ToolStripItem[] { aToolStripMenuItem2 });
        mniLoadFromAvailableDevice.Name = "mniLoadFromAvailableDevice";
        resources.ApplyResources(mniLoadFromAvailableDevice, "mniLoadFromAvailableDevice");
        mniLoadFromAvailableDevice.DropDownOpening += mniLoadFromAvailableDevice_DropDownOpening;
        // 
        // aToolStripMenuItem2
        // 
        aToolStripMenuItem2.Name = "aToolStripMenuItem2";
        resources.ApplyResources(aToolStripMenuItem2, "aToolStripMenuItem2");
        // 
        // toolStripSeparator2
        // 
        toolStripSeparator2.Name = "toolStripSeparator2";
        resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
        // 
        // toolStripDropDownButton2
        // 
        toolStripDropDownButton2.DropDownItems.AddRange(new ToolStripItem[] { mniSaveToFile, mniSaveToLocalStorage, toolStripSeparator3, mniManageLocalStorage });
        toolStripDropDownButton2.Image = Pictures.Load24;
        resources.ApplyResources(toolStripDropDownButton2, "toolStripDropDownButton2");
        toolStripDropDownButton2.Name = "toolStripDropDownButton2";
        // 
        // mniSaveToFile
        // 
        mniSaveToFile.Name = "mniSaveToFile";
        resources.ApplyResources(mniSaveToFile, "mniSaveToFile");
        mniSaveToFile.Click += mniSaveToFile_Click;
        // 
        // mniSaveToLocalStorage
        // 
        mniSaveToLocalStorage.Name = "mniSaveToLocalStorage";
        resources.ApplyResources(mniSaveToLocalStorage, "mniSaveToLocalStorage");
        mniSaveToLocalStorage.Click += mniSaveToLocalStorage_Click;
        // 
        // toolStripSeparator3
        // 
        toolStripSeparator3.Name = "toolStripSeparator3";
        resources.ApplyResources(toolStripSeparator3, "toolStripSeparator3");
        // 
        // mniManageLocalStorage
        // 
        mniManageLocalStorage.DropDownItems.AddRange(new ToolStripItem[] { mniLocalStorageRename, mniLocalStorageDelete, toolStripSeparator4, mniLocalStorageDeleteAll });
        mniManageLocalStorage.Name = "mniManageLocalStorage";
        resources.ApplyResources(mniManageLocalStorage, "mniManageLocalStorage");
        // 
        // mniLocalStorageRename
        // 
        mniLocalStorageRename.DropDownItems.AddRange(new ToolStripItem[] { aToolStripMenuItem3 });
        mniLocalStorageRename.Name = "mniLocalStorageRename";
        resources.ApplyResources(mniLocalStorageRename, "mniLocalStorageRename");
        mniLocalStorageRename.DropDownOpening += mniLocalStorageRename_DropDownOpening;
        // 
        // aToolStripMenuItem3
        // 
        aToolStripMenuItem3.Name = "aToolStripMenuItem3";
        resources.ApplyResources(aToolStripMenuItem3, "aToolStripMenuItem3");
        // 
        // mniLocalStorageDelete
        // 
        mniLocalStorageDelete.DropDownItems.AddRange(new ToolStripItem[] { aToolStripMenuItem4 });
        mniLocalStorageDelete.Name = "mniLocalStorageDelete";
        resources.ApplyResources(mniLocalStorageDelete, "mniLocalStorageDelete");
        mniLocalStorageDelete.DropDownOpening += mniLocalStorageDelete_DropDownOpening;
        // 
        // aToolStripMenuItem4
        // 
        aToolStripMenuItem4.Name = "aToolStripMenuItem4";
        resources.ApplyResources(aToolStripMenuItem4, "aToolStripMenuItem4");
        // 
        // toolStripSeparator4
        // 
        toolStripSeparator4.Name = "toolStripSeparator4";
        resources.ApplyResources(toolStripSeparator4, "toolStripSeparator4");
        // 
        // mniLocalStorageDeleteAll
        // 
        mniLocalStorageDeleteAll.Name = "mniLocalStorageDeleteAll";
        resources.ApplyResources(mniLocalStorageDeleteAll, "mniLocalStorageDeleteAll");
        mniLocalStorageDeleteAll.Click += mniLocalStorageDeleteAll_Click;
        // 
        // openFileDialog
        // 
        openFileDialog.DefaultExt = "iLightOpMode";
        resources.ApplyResources(openFileDialog, "openFileDialog");
        // 
        // saveFileDialog
        // 
        saveFileDialog.DefaultExt = "iLightOpMode";
        resources.ApplyResources(saveFileDialog, "saveFileDialog");
        // 
        // btnClose
        // 
        resources.ApplyResources(btnClose, "btnClose");
        btnClose.DialogResult = DialogResult.OK;
        btnClose.Name = "btnClose";
        btnClose.UseVisualStyleBackColor = true;
        // 
        // flatTabControl1
        // 
        resources.ApplyResources(flatTabControl1, "flatTabControl1");
        flatTabControl1.Controls.Add(tpgMultiChannel);
        flatTabControl1.Controls.Add(tpgMotionDetection);
        flatTabControl1.Controls.Add(tpgAstroClock);
        flatTabControl1.Controls.Add(tpgVolumeControlDimming);
        flatTabControl1.Controls.Add(tpgExtSwitch);
        flatTabControl1.Controls.Add(tpgExtSwitchProfile);
        flatTabControl1.Controls.Add(tpgLightSwitch);
        flatTabControl1.Controls.Add(tpgColorPicker);
        flatTabControl1.Controls.Add(tpgCalendar);
        flatTabControl1.DrawMode = TabDrawMode.OwnerDrawFixed;
        flatTabControl1.Multiline = true;
        flatTabControl1.Name = "flatTabControl1";
        flatTabControl1.SelectedIndex = 0;
        flatTabControl1.SizeMode = TabSizeMode.Fixed;
        flatTabControl1.TabBorderColor = System.Drawing.Color.Transparent;
        flatTabControl1.TabDescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        flatTabControl1.TabHeight = 62;
        flatTabControl1.TabMouseDownBorderColor = System.Drawing.Color.DarkGray;
        flatTabControl1.TabMouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
        flatTabControl1.TabMouseOverBorderColor = System.Drawing.Color.Gray;
        flatTabControl1.TabMouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
        flatTabControl1.TabTextImageSpace = 2;
        flatTabControl1.TabWidth = 136;
        flatTabControl1.Tag = "";
        // 
        // tpgMultiChannel
        // 
        tpgMultiChannel.Controls.Add(multiChannelControl);
        tpgMultiChannel.Image = Pictures.RelayProfile32;
        resources.ApplyResources(tpgMultiChannel, "tpgMultiChannel");
        tpgMultiChannel.Name = "tpgMultiChannel";
        tpgMultiChannel.UseVisualStyleBackColor = true;
        // 
        // multiChannelControl
        // 
        resources.ApplyResources(multiChannelControl, "multiChannelControl");
        multiChannelControl.BackColor = System.Drawing.Color.Transparent;
        multiChannelControl.Capabilities = null;
        multiChannelControl.CWColors = null;
        multiChannelControl.DefaultColors = null;
        multiChannelControl.EnableLightSwitch = false;
        multiChannelControl.EnableRefresh = false;
        multiChannelControl.EvgTypes = null;
        multiChannelControl.IsRcSwitch = false;
        multiChannelControl.MaxSteps = 12;
        multiChannelControl.Name = "multiChannelControl";
        multiChannelControl.RGBWAFColors = null;
        multiChannelControl.ShowMotionSteps = false;
        multiChannelControl.TimeFrom = System.TimeSpan.Parse("05:00:00");
        multiChannelControl.TimeTo = System.TimeSpan.Parse("22:00:00");
        multiChannelControl.PropertyChanged += multiChannelControl1_PropertyChanged;
        // 
        // tpgMotionDetection
        // 
        tpgMotionDetection.BackColor = System.Drawing.Color.WhiteSmoke;
        tpgMotionDetection.Controls.Add(doubleBufferedTableLayoutPanel1);
        tpgMotionDetection.Image = (System.Drawing.Image)resources.GetObject("tpgMotionDetection.Image");
        resources.ApplyResources(tpgMotionDetection, "tpgMotionDetection");
        tpgMotionDetection.Name = "tpgMotionDetection";
        // 
        // doubleBufferedTableLayoutPanel1
        // 
        resources.ApplyResources(doubleBufferedTableLayoutPanel1, "doubleBufferedTableLayoutPanel1");
        doubleBufferedTableLayoutPanel1.Controls.Add(ckbMotionDetection, 0, 0);
        doubleBufferedTableLayoutPanel1.Controls.Add(dtpMotionOffTime, 2, 5);
        doubleBufferedTableLayoutPanel1.Controls.Add(dtpMotionOnTime, 2, 4);
        doubleBufferedTableLayoutPanel1.Controls.Add(label12, 1, 5);
        doubleBufferedTableLayoutPanel1.Controls.Add(doubleBufferedTableLayoutPanel9, 1, 2);
        doubleBufferedTableLayoutPanel1.Controls.Add(label13, 1, 4);
        doubleBufferedTableLayoutPanel1.Controls.Add(ckbMotionDetectionLimitByTime, 0, 3);
        doubleBufferedTableLayoutPanel1.Controls.Add(ckbMotionDetectionEnableSteadyMode, 0, 9);
        doubleBufferedTableLayoutPanel1.Controls.Add(ckbMotionDetectionEnableDebouncing, 0, 8);
        doubleBufferedTableLayoutPanel1.Controls.Add(ckbMotionDetectionUseLocalSensor, 0, 7);
        doubleBufferedTableLayoutPanel1.Controls.Add(splitLine1, 0, 6);
        doubleBufferedTableLayoutPanel1.Controls.Add(lblWarningMotionExtInput_Text, 1, 1);
        doubleBufferedTableLayoutPanel1.Controls.Add(lblWarningMotionExtInput_Icon, 0, 1);
        doubleBufferedTableLayoutPanel1.Name = "doubleBufferedTableLayoutPanel1";
        // 
        // ckbMotionDetection
        // 
        resources.ApplyResources(ckbMotionDetection, "ckbMotionDetection");
        ckbMotionDetection.BackColor = System.Drawing.Color.Transparent;
        ckbMotionDetection.Checked = true;
        ckbMotionDetection.CheckState = CheckState.Checked;
        doubleBufferedTableLayoutPanel1.SetColumnSpan(ckbMotionDetection, 4);
        ckbMotionDetection.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        ckbMotionDetection.DisabledForeColor = System.Drawing.Color.Gray;
        ckbMotionDetection.MouseDownBorderColor = System.Drawing.Color.Empty;
        ckbMotionDetection.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
        ckbMotionDetection.MouseOverBorderColor = System.Drawing.Color.Empty;
        ckbMotionDetection.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
        ckbMotionDetection.Name = "ckbMotionDetection";
        ckbMotionDetection.UseVisualStyleBackColor = false;
        ckbMotionDetection.CheckedChanged += ckbMotionDetection_CheckedChanged;
        ckbMotionDetection.Click += ckbMotionDetection_Click;
        // 
        // dtpMotionOffTime
        // 
        resources.ApplyResources(dtpMotionOffTime, "dtpMotionOffTime");
        dtpMotionOffTime.Format = DateTimePickerFormat.Custom;
        dtpMotionOffTime.Name = "dtpMotionOffTime";
        dtpMotionOffTime.ShowUpDown = true;
        dtpMotionOffTime.ValueChanged += dtpMotionOffTime_ValueChanged;
        // 
        // dtpMotionOnTime
        // 
        resources.ApplyResources(dtpMotionOnTime, "dtpMotionOnTime");
        dtpMotionOnTime.Format = DateTimePickerFormat.Custom;
        dtpMotionOnTime.Name = "dtpMotionOnTime";
        dtpMotionOnTime.ShowUpDown = true;
        dtpMotionOnTime.ValueChanged += dtpMotionOnTime_ValueChanged;
        // 
        // label12
        // 
        resources.ApplyResources(label12, "label12");
        label12.Name = "label12";
        // 
        // doubleBufferedTableLayoutPanel9
        // 
        resources.ApplyResources(doubleBufferedTableLayoutPanel9, "doubleBufferedTableLayoutPanel9");
        doubleBufferedTableLayoutPanel1.SetColumnSpan(doubleBufferedTableLayoutPanel9, 3);
        doubleBufferedTableLayoutPanel9.Controls.Add(tbMotionHoldTime, 1, 0);
        doubleBufferedTableLayoutPanel9.Controls.Add(label14, 0, 0);
        doubleBufferedTableLayoutPanel9.Controls.Add(lblMotionHoldTime, 1, 1);
        doubleBufferedTableLayoutPanel9.Name = "doubleBufferedTableLayoutPanel9";
        // 
        // tbMotionHoldTime
        // 
        tbMotionHoldTime.Animated = false;
        tbMotionHoldTime.AnimationSize = 0.2F;
        tbMotionHoldTime.AnimationSpeed = MediaSlider.MediaSlider.AnimateSpeed.Normal;
        resources.ApplyResources(tbMotionHoldTime, "tbMotionHoldTime");
        tbMotionHoldTime.BackColor = System.Drawing.Color.Transparent;
        tbMotionHoldTime.BackGroundImage = null;
        tbMotionHoldTime.ButtonAccentColor = System.Drawing.Color.FromArgb(128, 64, 64, 64);
        tbMotionHoldTime.ButtonBorderColor = System.Drawing.Color.Black;
        tbMotionHoldTime.ButtonColor = System.Drawing.Color.FromArgb(160, 0, 0, 0);
        tbMotionHoldTime.ButtonCornerRadius = 4U;
        tbMotionHoldTime.ButtonSize = new System.Drawing.Size(14, 14);
        tbMotionHoldTime.ButtonStyle = MediaSlider.MediaSlider.ButtonType.Round;
        tbMotionHoldTime.ContextMenuStrip = null;
        tbMotionHoldTime.HideButtonIfDisabled = false;
        tbMotionHoldTime.LargeChange = 2;
        tbMotionHoldTime.Maximum = 1000;
        tbMotionHoldTime.Minimum = 1;
        tbMotionHoldTime.Name = "tbMotionHoldTime";
        tbMotionHoldTime.Orientation = Orientation.Horizontal;
        tbMotionHoldTime.ShowButtonOnHover = false;
        tbMotionHoldTime.SliderFlyOut = MediaSlider.MediaSlider.FlyOutStyle.None;
        tbMotionHoldTime.SmallChange = 1;
        tbMotionHoldTime.SmoothScrolling = true;
        tbMotionHoldTime.TickColor = System.Drawing.Color.DarkGray;
        tbMotionHoldTime.TickStyle = TickStyle.None;
        tbMotionHoldTime.TickType = MediaSlider.MediaSlider.TickMode.Standard;
        tbMotionHoldTime.TrackBorderColor = System.Drawing.Color.DimGray;
        tbMotionHoldTime.TrackDepth = 6;
        tbMotionHoldTime.TrackFillColor = System.Drawing.Color.Transparent;
        tbMotionHoldTime.TrackProgressColor = System.Drawing.Color.Green;
        tbMotionHoldTime.TrackShadow = false;
        tbMotionHoldTime.TrackShadowColor = System.Drawing.Color.DarkGray;
        tbMotionHoldTime.TrackStyle = MediaSlider.MediaSlider.TrackType.Progress;
        tbMotionHoldTime.Value = 10;
        tbMotionHoldTime.WideTrackClickArea = true;
        tbMotionHoldTime.ValueChanged += tbMotionHoldTime_ValueChanged;
        tbMotionHoldTime.Scrolled += tbMotionHoldTime_Scrolled;
        // 
        // label14
        // 
        resources.ApplyResources(label14, "label14");
        label14.Name = "label14";
        // 
        // lblMotionHoldTime
        // 
        resources.ApplyResources(lblMotionHoldTime, "lblMotionHoldTime");
        lblMotionHoldTime.Name = "lblMotionHoldTime";
        // 
        // label13
        // 
        resources.ApplyResources(label13, "label13");
        label13.Name = "label13";
        // 
        // ckbMotionDetectionLimitByTime
        // 
        resources.ApplyResources(ckbMotionDetectionLimitByTime, "ckbMotionDetectionLimitByTime");
        ckbMotionDetectionLimitByTime.BackColor = System.Drawing.Color.Transparent;
        ckbMotionDetectionLimitByTime.Checked = true;
        ckbMotionDetectionLimitByTime.CheckState = CheckState.Checked;
        doubleBufferedTableLayoutPanel1.SetColumnSpan(ckbMotionDetectionLimitByTime, 4);
        ckbMotionDetectionLimitByTime.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        ckbMotionDetectionLimitByTime.DisabledForeColor = System.Drawing.Color.Gray;
        ckbMotionDetectionLimitByTime.MouseDownBorderColor = System.Drawing.Color.Empty;
        ckbMotionDetectionLimitByTime.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
        ckbMotionDetectionLimitByTime.MouseOverBorderColor = System.Drawing.Color.Empty;
        ckbMotionDetectionLimitByTime.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
        ckbMotionDetectionLimitByTime.Name = "ckbMotionDetectionLimitByTime";
        ckbMotionDetectionLimitByTime.UseVisualStyleBackColor = false;
        ckbMotionDetectionLimitByTime.CheckedChanged += ckbMotionDetectionLimitByTime_CheckedChanged;
        // 
        // ckbMotionDetectionEnableSteadyMode
        // 
        resources.ApplyResources(ckbMotionDetectionEnableSteadyMode, "ckbMotionDetectionEnableSteadyMode");
        ckbMotionDetectionEnableSteadyMode.BackColor = System.Drawing.Color.Transparent;
        doubleBufferedTableLayoutPanel1.SetColumnSpan(ckbMotionDetectionEnableSteadyMode, 4);
        ckbMotionDetectionEnableSteadyMode.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        ckbMotionDetectionEnableSteadyMode.DisabledForeColor = System.Drawing.Color.Gray;
        ckbMotionDetectionEnableSteadyMode.MouseDownBorderColor = System.Drawing.Color.Empty;
        ckbMotionDetectionEnableSteadyMode.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
        ckbMotionDetectionEnableSteadyMode.MouseOverBorderColor = System.Drawing.Color.Empty;
        ckbMotionDetectionEnableSteadyMode.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
        ckbMotionDetectionEnableSteadyMode.Name = "ckbMotionDetectionEnableSteadyMode";
        ckbMotionDetectionEnableSteadyMode.UseVisualStyleBackColor = false;
        ckbMotionDetectionEnableSteadyMode.CheckedChanged += ckbMotionDetectionEnableSteadyMode_CheckedChanged;
        // 
        // ckbMotionDetectionEnableDebouncing
        // 
        resources.ApplyResources(ckbMotionDetectionEnableDebouncing, "ckbMotionDetectionEnableDebouncing");
        ckbMotionDetectionEnableDebouncing.BackColor = System.Drawing.Color.Transparent;
        doubleBufferedTableLayoutPanel1.SetColumnSpan(ckbMotionDetectionEnableDebouncing, 4);
        ckbMotionDetectionEnableDebouncing.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        ckbMotionDetectionEnableDebouncing.DisabledForeColor = System.Drawing.Color.Gray;
        ckbMotionDetectionEnableDebouncing.MouseDownBorderColor = System.Drawing.Color.Empty;
        ckbMotionDetectionEnableDebouncing.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
        ckbMotionDetectionEnableDebouncing.MouseOverBorderColor = System.Drawing.Color.Empty;
        ckbMotionDetectionEnableDebouncing.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
        ckbMotionDetectionEnableDebouncing.Name = "ckbMotionDetectionEnableDebouncing";
        ckbMotionDetectionEnableDebouncing.UseVisualStyleBackColor = false;
        ckbMotionDetectionEnableDebouncing.CheckedChanged += ckbMotionDetectionDisableDebouncing_CheckedChanged;
        // 
        // ckbMotionDetectionUseLocalSensor
        // 
        resources.ApplyResources(ckbMotionDetectionUseLocalSensor, "ckbMotionDetectionUseLocalSensor");
        ckbMotionDetectionUseLocalSensor.BackColor = System.Drawing.Color.Transparent;
        doubleBufferedTableLayoutPanel1.SetColumnSpan(ckbMotionDetectionUseLocalSensor, 4);
        ckbMotionDetectionUseLocalSensor.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        ckbMotionDetectionUseLocalSensor.DisabledForeColor = System.Drawing.Color.Gray;
        ckbMotionDetectionUseLocalSensor.MouseDownBorderColor = System.Drawing.Color.Empty;
        ckbMotionDetectionUseLocalSensor.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
        ckbMotionDetectionUseLocalSensor.MouseOverBorderColor = System.Drawing.Color.Empty;
        ckbMotionDetectionUseLocalSensor.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
        ckbMotionDetectionUseLocalSensor.Name = "ckbMotionDetectionUseLocalSensor";
        ckbMotionDetectionUseLocalSensor.UseVisualStyleBackColor = false;
        ckbMotionDetectionUseLocalSensor.CheckedChanged += ckbMotionDetectionDisableLocalSensor_CheckedChanged;
        // 
        // splitLine1
        // 
        resources.ApplyResources(splitLine1, "splitLine1");
        doubleBufferedTableLayoutPanel1.SetColumnSpan(splitLine1, 4);
        splitLine1.LineColor = System.Drawing.SystemColors.ControlDark;
        splitLine1.Name = "splitLine1";
        // 
        // lblWarningMotionExtInput_Text
        // 
        resources.ApplyResources(lblWarningMotionExtInput_Text, "lblWarningMotionExtInput_Text");
        doubleBufferedTableLayoutPanel1.SetColumnSpan(lblWarningMotionExtInput_Text, 3);
        lblWarningMotionExtInput_Text.Name = "lblWarningMotionExtInput_Text";
        // 
        // lblWarningMotionExtInput_Icon
        // 
        resources.ApplyResources(lblWarningMotionExtInput_Icon, "lblWarningMotionExtInput_Icon");
        lblWarningMotionExtInput_Icon.Image = Pictures.warning16;
        lblWarningMotionExtInput_Icon.Name = "lblWarningMotionExtInput_Icon";
        // 
        // tpgAstroClock
        // 
        tpgAstroClock.BackColor = System.Drawing.Color.WhiteSmoke;
        tpgAstroClock.Controls.Add(astroClockControl);
        tpgAstroClock.Image = (System.Drawing.Image)resources.GetObject("tpgAstroClock.Image");
        resources.ApplyResources(tpgAstroClock, "tpgAstroClock");
        tpgAstroClock.Name = "tpgAstroClock";
        // 
        // astroClockControl
        // 
        astroClockControl.AstroClockSunrise = null;
        astroClockControl.AstroClockSunset = null;
        astroClockControl.DeviceTime = null;
        astroClockControl.EnableAstroClock = false;
        astroClockControl.EnableAstroClockFallback = false;
        astroClockControl.EnableRefresh = false;
        astroClockControl.GPS = null;
        resources.ApplyResources(astroClockControl, "astroClockControl");
        astroClockControl.Name = "astroClockControl";
        astroClockControl.SunriseFallbackOffset = 0;
        astroClockControl.SunriseFallbackTimeWindow = 0;
        astroClockControl.SunriseOffset = 0;
        astroClockControl.SunsetFallbackOffset = 0;
        astroClockControl.SunsetFallbackTimeWindow = 0;
        astroClockControl.SunsetOffset = 0;
        astroClockControl.PropertyChanged += AstroClockControl_PropertyChanged;
        // 
        // tpgVolumeControlDimming
        // 
        tpgVolumeControlDimming.BackColor = System.Drawing.Color.WhiteSmoke;
        tpgVolumeControlDimming.Controls.Add(motionVolumeControl);
        tpgVolumeControlDimming.Image = Pictures.MotionVolumeControl32;
        resources.ApplyResources(tpgVolumeControlDimming, "tpgVolumeControlDimming");
        tpgVolumeControlDimming.Name = "tpgVolumeControlDimming";
        // 
        // motionVolumeControl
        // 
        resources.ApplyResources(motionVolumeControl, "motionVolumeControl");
        motionVolumeControl.BaseBrightness = 100;
        motionVolumeControl.Interval = 10;
        motionVolumeControl.IsDebouncingDisabled = true;
        motionVolumeControl.IsMaster = false;
        motionVolumeControl.Name = "motionVolumeControl";
        motionVolumeControl.ShowMultipleBaseBrightnessesInfo = false;
        motionVolumeControl.StreetId = 0;
        motionVolumeControl.PropertyChanged += motionVolumeControl_PropertyChanged;
        // 
        // tpgExtSwitch
        // 
        tpgExtSwitch.BackColor = System.Drawing.Color.WhiteSmoke;
        tpgExtSwitch.Controls.Add(doubleBufferedTableLayoutPanel7);
        tpgExtSwitch.Image = Pictures.extensionOutput32;
        resources.ApplyResources(tpgExtSwitch, "tpgExtSwitch");
        tpgExtSwitch.Name = "tpgExtSwitch";
        // 
        // doubleBufferedTableLayoutPanel7
        // 
        doubleBufferedTableLayoutPanel7.Controls.Add(cbSwitchLedDriverMode, 0, 2);
        doubleBufferedTableLayoutPanel7.Controls.Add(cbSwitchDimInterfaceMode, 2, 2);
        doubleBufferedTableLayoutPanel7.Controls.Add(cbSwitchDimInterfaceInvMode, 4, 2);
        doubleBufferedTableLayoutPanel7.Controls.Add(cbSwitchOff, 0, 0);
        doubleBufferedTableLayoutPanel7.Controls.Add(cbSwitchBrightness, 0, 5);
        doubleBufferedTableLayoutPanel7.Controls.Add(cbSwitch24Hours, 0, 4);
        doubleBufferedTableLayoutPanel7.Controls.Add(cbSwitchOnOutside, 2, 4);
        doubleBufferedTableLayoutPanel7.Controls.Add(cbSwitchTime, 3, 5);
        doubleBufferedTableLayoutPanel7.Controls.Add(cbSwitchOn, 2, 0);
        doubleBufferedTableLayoutPanel7.Controls.Add(warningPanel, 0, 8);
        resources.ApplyResources(doubleBufferedTableLayoutPanel7, "doubleBufferedTableLayoutPanel7");
        doubleBufferedTableLayoutPanel7.Name = "doubleBufferedTableLayoutPanel7";
        helpProvider1.SetShowHelp(doubleBufferedTableLayoutPanel7, (bool)resources.GetObject("doubleBufferedTableLayoutPanel7.ShowHelp"));
        // 
        // cbSwitchLedDriverMode
        // 
        resources.ApplyResources(cbSwitchLedDriverMode, "cbSwitchLedDriverMode");
        cbSwitchLedDriverMode.BackColor = System.Drawing.Color.Transparent;
        cbSwitchLedDriverMode.Checked = false;
        cbSwitchLedDriverMode.CheckedBorderColor = System.Drawing.Color.Green;
        doubleBufferedTableLayoutPanel7.SetColumnSpan(cbSwitchLedDriverMode, 2);
        cbSwitchLedDriverMode.Name = "cbSwitchLedDriverMode";
        cbSwitchLedDriverMode.UncheckedBorderColor = System.Drawing.Color.Gray;
        cbSwitchLedDriverMode.PropertyChanged += cbSwitchLedDriverMode_PropertyChanged;
        // 
        // cbSwitchDimInterfaceMode
        // 
        resources.ApplyResources(cbSwitchDimInterfaceMode, "cbSwitchDimInterfaceMode");
        cbSwitchDimInterfaceMode.BackColor = System.Drawing.Color.Transparent;
        cbSwitchDimInterfaceMode.Checked = false;
        cbSwitchDimInterfaceMode.CheckedBorderColor = System.Drawing.Color.Green;
        doubleBufferedTableLayoutPanel7.SetColumnSpan(cbSwitchDimInterfaceMode, 2);
        cbSwitchDimInterfaceMode.Name = "cbSwitchDimInterfaceMode";
        cbSwitchDimInterfaceMode.UncheckedBorderColor = System.Drawing.Color.Gray;
        cbSwitchDimInterfaceMode.PropertyChanged += cbSwitchDimInterfaceMode_PropertyChanged;
        // 
        // cbSwitchDimInterfaceInvMode
        // 
        resources.ApplyResources(cbSwitchDimInterfaceInvMode, "cbSwitchDimInterfaceInvMode");
        cbSwitchDimInterfaceInvMode.BackColor = System.Drawing.Color.Transparent;
        cbSwitchDimInterfaceInvMode.Checked = false;
        cbSwitchDimInterfaceInvMode.CheckedBorderColor = System.Drawing.Color.Green;
        doubleBufferedTableLayoutPanel7.SetColumnSpan(cbSwitchDimInterfaceInvMode, 2);
        cbSwitchDimInterfaceInvMode.Name = "cbSwitchDimInterfaceInvMode";
        cbSwitchDimInterfaceInvMode.UncheckedBorderColor = System.Drawing.Color.Gray;
        cbSwitchDimInterfaceInvMode.PropertyChanged += cbSwitchDimInterfaceInvMode_PropertyChanged;
        // 
        // cbSwitchOff
        // 
        resources.ApplyResources(cbSwitchOff, "cbSwitchOff");
        cbSwitchOff.BackColor = System.Drawing.Color.Transparent;
        cbSwitchOff.Checked = false;
        cbSwitchOff.CheckedBorderColor = System.Drawing.Color.Green;
        doubleBufferedTableLayoutPanel7.SetColumnSpan(cbSwitchOff, 2);
        cbSwitchOff.Name = "cbSwitchOff";
        cbSwitchOff.UncheckedBorderColor = System.Drawing.Color.Gray;
        cbSwitchOff.PropertyChanged += cbSwitchOff_PropertyChanged;
        // 
        // cbSwitchBrightness
        // 
        resources.ApplyResources(cbSwitchBrightness, "cbSwitchBrightness");
        cbSwitchBrightness.BackColor = System.Drawing.Color.Transparent;
        cbSwitchBrightness.Checked = false;
        cbSwitchBrightness.CheckedBorderColor = System.Drawing.Color.Green;
        doubleBufferedTableLayoutPanel7.SetColumnSpan(cbSwitchBrightness, 3);
        cbSwitchBrightness.ControlsEnabled = true;
        cbSwitchBrightness.Name = "cbSwitchBrightness";
        doubleBufferedTableLayoutPanel7.SetRowSpan(cbSwitchBrightness, 2);
        cbSwitchBrightness.UncheckedBorderColor = System.Drawing.Color.Gray;
        cbSwitchBrightness.ValueOff = 0;
        cbSwitchBrightness.ValueOn = 0;
        cbSwitchBrightness.PropertyChanged += cbSwitchBrightness_PropertyChanged;
        // 
        // cbSwitch24Hours
        // 
        resources.ApplyResources(cbSwitch24Hours, "cbSwitch24Hours");
        cbSwitch24Hours.BackColor = System.Drawing.Color.Transparent;
        cbSwitch24Hours.Checked = false;
        cbSwitch24Hours.CheckedBorderColor = System.Drawing.Color.Green;
        doubleBufferedTableLayoutPanel7.SetColumnSpan(cbSwitch24Hours, 2);
        cbSwitch24Hours.Name = "cbSwitch24Hours";
        cbSwitch24Hours.UncheckedBorderColor = System.Drawing.Color.Gray;
        cbSwitch24Hours.PropertyChanged += cbSwitch24Hours_PropertyChanged;
        // 
        // cbSwitchOnOutside
        // 
        resources.ApplyResources(cbSwitchOnOutside, "cbSwitchOnOutside");
        cbSwitchOnOutside.BackColor = System.Drawing.Color.Transparent;
        cbSwitchOnOutside.Checked = false;
        cbSwitchOnOutside.CheckedBorderColor = System.Drawing.Color.Green;
        doubleBufferedTableLayoutPanel7.SetColumnSpan(cbSwitchOnOutside, 2);
        cbSwitchOnOutside.Name = "cbSwitchOnOutside";
        cbSwitchOnOutside.UncheckedBorderColor = System.Drawing.Color.Gray;
        cbSwitchOnOutside.PropertyChanged += cbSwitchOnOutside_PropertyChanged;
        // 
        // cbSwitchTime
        // 
        resources.ApplyResources(cbSwitchTime, "cbSwitchTime");
        cbSwitchTime.BackColor = System.Drawing.Color.Transparent;
        cbSwitchTime.Checked = false;
        cbSwitchTime.CheckedBorderColor = System.Drawing.Color.Green;
        doubleBufferedTableLayoutPanel7.SetColumnSpan(cbSwitchTime, 3);
        cbSwitchTime.ControlsEnabled = true;
        cbSwitchTime.Name = "cbSwitchTime";
        doubleBufferedTableLayoutPanel7.SetRowSpan(cbSwitchTime, 2);
        cbSwitchTime.TimeFrom = System.TimeSpan.Parse("00:00:00");
        cbSwitchTime.TimeTo = System.TimeSpan.Parse("00:00:00");
        cbSwitchTime.UncheckedBorderColor = System.Drawing.Color.Gray;
        cbSwitchTime.PropertyChanged += cbSwitchTime_PropertyChanged;
        // 
        // cbSwitchOn
        // 
        resources.ApplyResources(cbSwitchOn, "cbSwitchOn");
        cbSwitchOn.BackColor = System.Drawing.Color.Transparent;
        cbSwitchOn.Checked = false;
        cbSwitchOn.CheckedBorderColor = System.Drawing.Color.Green;
        doubleBufferedTableLayoutPanel7.SetColumnSpan(cbSwitchOn, 2);
        cbSwitchOn.Name = "cbSwitchOn";
        cbSwitchOn.UncheckedBorderColor = System.Drawing.Color.Gray;
        cbSwitchOn.PropertyChanged += cbSwitchOn_PropertyChanged;
        // 
        // warningPanel
        // 
        resources.ApplyResources(warningPanel, "warningPanel");
        doubleBufferedTableLayoutPanel7.SetColumnSpan(warningPanel, 6);
        warningPanel.Controls.Add(label9, 1, 0);
        warningPanel.Controls.Add(pictureBox2, 0, 0);
        warningPanel.Name = "warningPanel";
        // 
        // label9
        // 
        resources.ApplyResources(label9, "label9");
        label9.ForeColor = System.Drawing.Color.FromArgb(192, 64, 0);
        label9.Name = "label9";
        // 
        // pictureBox2
        // 
        pictureBox2.Image = Pictures.warning16;
        resources.ApplyResources(pictureBox2, "pictureBox2");
        pictureBox2.Name = "pictureBox2";
        pictureBox2.TabStop = false;
        // 
        // tpgExtSwitchProfile
        // 
        tpgExtSwitchProfile.Controls.Add(doubleBufferedTableLayoutPanel11);
        resources.ApplyResources(tpgExtSwitchProfile, "tpgExtSwitchProfile");
        tpgExtSwitchProfile.Image = Pictures.ExtSwitchProfile32;
        tpgExtSwitchProfile.Name = "tpgExtSwitchProfile";
        tpgExtSwitchProfile.UseVisualStyleBackColor = true;
        // 
        // doubleBufferedTableLayoutPanel11
        // 
        resources.ApplyResources(doubleBufferedTableLayoutPanel11, "doubleBufferedTableLayoutPanel11");
        doubleBufferedTableLayoutPanel11.Controls.Add(extSwitchGraphTabControl, 0, 2);
        doubleBufferedTableLayoutPanel11.Controls.Add(doubleBufferedTableLayoutPanel10, 0, 0);
        doubleBufferedTableLayoutPanel11.Name = "doubleBufferedTableLayoutPanel11";
        // 
        // extSwitchGraphTabControl
        // 
        resources.ApplyResources(extSwitchGraphTabControl, "extSwitchGraphTabControl");
        extSwitchGraphTabControl.BackColor = System.Drawing.Color.Transparent;
        extSwitchGraphTabControl.BaseMotionStates = 1;
        extSwitchGraphTabControl.BaseStates = 1;
        extSwitchGraphTabControl.MaxRelayItemCount = 1;
        extSwitchGraphTabControl.Name = "extSwitchGraphTabControl";
        extSwitchGraphTabControl.ShowDisableRelayStepMotionCheckbox = false;
        helpProvider1.SetShowHelp(extSwitchGraphTabControl, (bool)resources.GetObject("extSwitchGraphTabControl.ShowHelp"));
        extSwitchGraphTabControl.StateVisibilityMask = 0xFF;
        extSwitchGraphTabControl.PropertyChanged += extSwitchGraphTabControl_PropertyChanged;
        // 
        // doubleBufferedTableLayoutPanel10
        // 
        resources.ApplyResources(doubleBufferedTableLayoutPanel10, "doubleBufferedTableLayoutPanel10");
        doubleBufferedTableLayoutPanel10.Controls.Add(btnExtOutputOnDefault, 2, 1);
        doubleBufferedTableLayoutPanel10.Controls.Add(btnExtOutputOffDefault, 3, 1);
        doubleBufferedTableLayoutPanel10.Controls.Add(lblSwitchTimeStepsON, 2, 0);
        doubleBufferedTableLayoutPanel10.Controls.Add(lblSwitchTimeStepsOFF, 3, 0);
        doubleBufferedTableLayoutPanel10.Controls.Add(label7, 0, 1);
        doubleBufferedTableLayoutPanel10.Name = "doubleBufferedTableLayoutPanel10";
        helpProvider1.SetShowHelp(doubleBufferedTableLayoutPanel10, (bool)resources.GetObject("doubleBufferedTableLayoutPanel10.ShowHelp"));
        // 
        // btnExtOutputOnDefault
        // 
        resources.ApplyResources(btnExtOutputOnDefault, "btnExtOutputOnDefault");
        btnExtOutputOnDefault.BackColor = System.Drawing.Color.Transparent;
        btnExtOutputOnDefault.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        btnExtOutputOnDefault.DisabledForeColor = System.Drawing.Color.Gray;
        btnExtOutputOnDefault.MouseDownBorderColor = System.Drawing.Color.DarkGray;
        btnExtOutputOnDefault.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
        btnExtOutputOnDefault.MouseOverBorderColor = System.Drawing.Color.Gray;
        btnExtOutputOnDefault.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
        btnExtOutputOnDefault.Name = "btnExtOutputOnDefault";
        helpProvider1.SetShowHelp(btnExtOutputOnDefault, (bool)resources.GetObject("btnExtOutputOnDefault.ShowHelp"));
        btnExtOutputOnDefault.TabStop = true;
        btnExtOutputOnDefault.TextImageSpace = 0;
        btnExtOutputOnDefault.UseVisualStyleBackColor = false;
        btnExtOutputOnDefault.CheckedChanged += btnExtOutputOnDefault_CheckedChanged;
        // 
        // btnExtOutputOffDefault
        // 
        resources.ApplyResources(btnExtOutputOffDefault, "btnExtOutputOffDefault");
        btnExtOutputOffDefault.BackColor = System.Drawing.Color.Transparent;
        btnExtOutputOffDefault.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        btnExtOutputOffDefault.DisabledForeColor = System.Drawing.Color.Gray;
        btnExtOutputOffDefault.MouseDownBorderColor = System.Drawing.Color.DarkGray;
        btnExtOutputOffDefault.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
        btnExtOutputOffDefault.MouseOverBorderColor = System.Drawing.Color.Gray;
        btnExtOutputOffDefault.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
        btnExtOutputOffDefault.Name = "btnExtOutputOffDefault";
        helpProvider1.SetShowHelp(btnExtOutputOffDefault, (bool)resources.GetObject("btnExtOutputOffDefault.ShowHelp"));
        btnExtOutputOffDefault.TabStop = true;
        btnExtOutputOffDefault.TextImageSpace = 0;
        btnExtOutputOffDefault.UseVisualStyleBackColor = false;
        btnExtOutputOffDefault.CheckedChanged += btnExtOutputOffDefault_CheckedChanged;
        // 
        // lblSwitchTimeStepsON
        // 
        resources.ApplyResources(lblSwitchTimeStepsON, "lblSwitchTimeStepsON");
        lblSwitchTimeStepsON.Name = "lblSwitchTimeStepsON";
        // 
        // lblSwitchTimeStepsOFF
        // 
        resources.ApplyResources(lblSwitchTimeStepsOFF, "lblSwitchTimeStepsOFF");
        lblSwitchTimeStepsOFF.Name = "lblSwitchTimeStepsOFF";
        helpProvider1.SetShowHelp(lblSwitchTimeStepsOFF, (bool)resources.GetObject("lblSwitchTimeStepsOFF.ShowHelp"));
        // 
        // label7
        // 
        resources.ApplyResources(label7, "label7");
        label7.Name = "label7";
        helpProvider1.SetShowHelp(label7, (bool)resources.GetObject("label7.ShowHelp"));
        // 
        // tpgLightSwitch
        // 
        tpgLightSwitch.Controls.Add(doubleBufferedTableLayoutPanel4);
        tpgLightSwitch.Image = Pictures.On32;
        resources.ApplyResources(tpgLightSwitch, "tpgLightSwitch");
        tpgLightSwitch.Name = "tpgLightSwitch";
        tpgLightSwitch.UseVisualStyleBackColor = true;
        // 
        // doubleBufferedTableLayoutPanel4
        // 
        resources.ApplyResources(doubleBufferedTableLayoutPanel4, "doubleBufferedTableLayoutPanel4");
        doubleBufferedTableLayoutPanel4.Controls.Add(label17, 0, 3);
        doubleBufferedTableLayoutPanel4.Controls.Add(label16, 0, 0);
        doubleBufferedTableLayoutPanel4.Controls.Add(rbtnIsPushbutton, 1, 0);
        doubleBufferedTableLayoutPanel4.Controls.Add(buLightSwitch1, 1, 3);
        doubleBufferedTableLayoutPanel4.Controls.Add(buLightSwitch2, 1, 4);
        doubleBufferedTableLayoutPanel4.Controls.Add(rbtnIsSwitch, 1, 1);
        doubleBufferedTableLayoutPanel4.Controls.Add(label6, 0, 6);
        doubleBufferedTableLayoutPanel4.Controls.Add(btnSyncExtSwitch, 1, 6);
        doubleBufferedTableLayoutPanel4.Name = "doubleBufferedTableLayoutPanel4";
        // 
        // label17
        // 
        resources.ApplyResources(label17, "label17");
        label17.Name = "label17";
        // 
        // label16
        // 
        resources.ApplyResources(label16, "label16");
        label16.Name = "label16";
        // 
        // rbtnIsPushbutton
        // 
        resources.ApplyResources(rbtnIsPushbutton, "rbtnIsPushbutton");
        rbtnIsPushbutton.BackColor = System.Drawing.Color.Transparent;
        rbtnIsPushbutton.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        rbtnIsPushbutton.DisabledForeColor = System.Drawing.Color.Gray;
        rbtnIsPushbutton.MouseDownBorderColor = System.Drawing.Color.DarkGray;
        rbtnIsPushbutton.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
        rbtnIsPushbutton.MouseOverBorderColor = System.Drawing.Color.Gray;
        rbtnIsPushbutton.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
        rbtnIsPushbutton.Name = "rbtnIsPushbutton";
        rbtnIsPushbutton.TabStop = true;
        rbtnIsPushbutton.UseVisualStyleBackColor = false;
        rbtnIsPushbutton.CheckedChanged += rbtnIsPushbuttonOrSwitch_CheckedChanged;
        // 
        // buLightSwitch1
        // 
        resources.ApplyResources(buLightSwitch1, "buLightSwitch1");
        buLightSwitch1.BackColor = System.Drawing.Color.Transparent;
        buLightSwitch1.Cursor = Cursors.Hand;
        buLightSwitch1.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
        buLightSwitch1.DisabledForeColor = System.Drawing.Color.Gray;
        buLightSwitch1.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        buLightSwitch1.Image = Pictures.tune;
        buLightSwitch1.MouseDownBorderColor = System.Drawing.Color.DarkGray;
        buLightSwitch1.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
        buLightSwitch1.MouseOverBorderColor = System.Drawing.Color.Gray;
        buLightSwitch1.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
        buLightSwitch1.Name = "buLightSwitch1";
        buLightSwitch1.TextImageSpace = 0;
        buLightSwitch1.UseVisualStyleBackColor = false;
        buLightSwitch1.Click += buLightSwitch1_Click;
        // 
        // buLightSwitch2
        // 
        resources.ApplyResources(buLightSwitch2, "buLightSwitch2");
        buLightSwitch2.BackColor = System.Drawing.Color.Transparent;
        buLightSwitch2.Cursor = Cursors.Hand;
        buLightSwitch2.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
        buLightSwitch2.DisabledForeColor = System.Drawing.Color.Gray;
        buLightSwitch2.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        buLightSwitch2.Image = Pictures.tune;
        buLightSwitch2.MouseDownBorderColor = System.Drawing.Color.DarkGray;
        buLightSwitch2.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
        buLightSwitch2.MouseOverBorderColor = System.Drawing.Color.Gray;
        buLightSwitch2.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
        buLightSwitch2.Name = "buLightSwitch2";
        buLightSwitch2.TextImageSpace = 0;
        buLightSwitch2.UseVisualStyleBackColor = false;
        buLightSwitch2.Click += buLightSwitch2_Click;
        // 
        // rbtnIsSwitch
        // 
        resources.ApplyResources(rbtnIsSwitch, "rbtnIsSwitch");
        rbtnIsSwitch.BackColor = System.Drawing.Color.Transparent;
        rbtnIsSwitch.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        rbtnIsSwitch.DisabledForeColor = System.Drawing.Color.Gray;
        rbtnIsSwitch.MouseDownBorderColor = System.Drawing.Color.DarkGray;
        rbtnIsSwitch.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
        rbtnIsSwitch.MouseOverBorderColor = System.Drawing.Color.Gray;
        rbtnIsSwitch.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
        rbtnIsSwitch.Name = "rbtnIsSwitch";
        rbtnIsSwitch.TabStop = true;
        rbtnIsSwitch.UseVisualStyleBackColor = false;
        rbtnIsSwitch.CheckedChanged += rbtnIsPushbuttonOrSwitch_CheckedChanged;
        // 
        // label6
        // 
        resources.ApplyResources(label6, "label6");
        label6.Name = "label6";
        // 
        // btnSyncExtSwitch
        // 
        resources.ApplyResources(btnSyncExtSwitch, "btnSyncExtSwitch");
        btnSyncExtSwitch.BackColor = System.Drawing.Color.Transparent;
        doubleBufferedTableLayoutPanel4.SetColumnSpan(btnSyncExtSwitch, 2);
        btnSyncExtSwitch.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        btnSyncExtSwitch.DisabledForeColor = System.Drawing.Color.Gray;
        btnSyncExtSwitch.MouseDownBorderColor = System.Drawing.Color.DarkGray;
        btnSyncExtSwitch.MouseDownForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
        btnSyncExtSwitch.MouseOverBorderColor = System.Drawing.Color.Gray;
        btnSyncExtSwitch.MouseOverForeColor = System.Drawing.Color.FromArgb(66, 142, 255);
        btnSyncExtSwitch.Name = "btnSyncExtSwitch";
        btnSyncExtSwitch.UseVisualStyleBackColor = false;
        btnSyncExtSwitch.CheckedChanged += btnSyncExtSwitch_CheckedChanged;
        // 
        // tpgColorPicker
        // 
        tpgColorPicker.Controls.Add(colorPicker);
        tpgColorPicker.Image = Pictures.color_picker_32;
        resources.ApplyResources(tpgColorPicker, "tpgColorPicker");
        tpgColorPicker.Name = "tpgColorPicker";
        tpgColorPicker.UseVisualStyleBackColor = true;
        // 
        // colorPicker
        // 
        resources.ApplyResources(colorPicker, "colorPicker");
        colorPicker.ChannelDescriptions = null;
        colorPicker.ColorDefinitions = null;
        colorPicker.CWColors = null;
        colorPicker.EnableRefresh = false;
        colorPicker.EvgFunctions = null;
        colorPicker.MaxCustomCWColors = 15;
        colorPicker.MaxCustomRGBWAFColors = 15;
        colorPicker.Modes = null;
        colorPicker.Name = "colorPicker";
        colorPicker.RGBWAFColors = null;
        colorPicker.PropertyChanged += ColorPicker_PropertyChanged;
        // 
        // tpgCalendar
        // 
        tpgCalendar.Controls.Add(calendar);
        tpgCalendar.Image = Pictures.calendar_32;
        resources.ApplyResources(tpgCalendar, "tpgCalendar");
        tpgCalendar.Name = "tpgCalendar";
        tpgCalendar.UseVisualStyleBackColor = true;
        // 
        // calendar
        // 
        calendar.CalendarConfig = null;
        calendar.EnableRefresh = false;
        calendar.Id = null;
        resources.ApplyResources(calendar, "calendar");
        calendar.MaxCalendarItems = 24;
        calendar.Name = "calendar";
        calendar.PropertyChanged += Calendar_PropertyChanged;
        // 
        // LedOperationModeDialog
        // 
        AutoScaleMode = AutoScaleMode.None;
        CancelButton = btnCancel;
        resources.ApplyResources(this, "$this");
        Controls.Add(toolStrip1);
        Controls.Add(flatTabControl1);
        Controls.Add(btnOK);
        Controls.Add(btnCancel);
        Controls.Add(btnApply);
        Controls.Add(btnClose);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        HelpButton = true;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "LedOperationModeDialog";
        ShowIcon = false;
        ShowInTaskbar = false;
        HelpButtonClicked += LedOperationModeDialog_HelpButtonClicked;
        FormClosing += LedOperationModeDialog_FormClosing;
        FormClosed += LedOperationModeDialog_FormClosed;
        Shown += LedOperationModeDialog_Shown;
        toolStrip1.ResumeLayout(false);
        toolStrip1.PerformLayout();
        flatTabControl1.ResumeLayout(false);
        tpgMultiChannel.ResumeLayout(false);
        tpgMotionDetection.ResumeLayout(false);
        doubleBufferedTableLayoutPanel1.ResumeLayout(false);
        doubleBufferedTableLayoutPanel1.PerformLayout();
        doubleBufferedTableLayoutPanel9.ResumeLayout(false);
        doubleBufferedTableLayoutPanel9.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)tbMotionHoldTime).EndInit();
        tpgAstroClock.ResumeLayout(false);
        tpgVolumeControlDimming.ResumeLayout(false);
        tpgExtSwitch.ResumeLayout(false);
        doubleBufferedTableLayoutPanel7.ResumeLayout(false);
        warningPanel.ResumeLayout(false);
        warningPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
        tpgExtSwitchProfile.ResumeLayout(false);
        doubleBufferedTableLayoutPanel11.ResumeLayout(false);
        doubleBufferedTableLayoutPanel10.ResumeLayout(false);
        doubleBufferedTableLayoutPanel10.PerformLayout();
        tpgLightSwitch.ResumeLayout(false);
        doubleBufferedTableLayoutPanel4.ResumeLayout(false);
        doubleBufferedTableLayoutPanel4.PerformLayout();
        tpgColorPicker.ResumeLayout(false);
        tpgColorPicker.PerformLayout();
        tpgCalendar.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }
}
