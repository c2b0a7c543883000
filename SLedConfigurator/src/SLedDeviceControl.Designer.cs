namespace SLedConfigurator
{
    partial class SLedDeviceControl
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
            if( disposing && (this.components != null) )
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SLedDeviceControl));
            this.grbDeviceProperties = new System.Windows.Forms.GroupBox();
            this.btnBlink = new System.Windows.Forms.Button();
            this.label27 = new System.Windows.Forms.Label();
            this.ledDeviceBindingSource = new iLightUIHelper.SyncBindingSource(this.components);
            this.label26 = new System.Windows.Forms.Label();
            this.btnRefreshDeviceProperties = new System.Windows.Forms.Button();
            this.btnDeviceNameCancel = new System.Windows.Forms.Button();
            this.btnDeviceNameAccept = new System.Windows.Forms.Button();
            this.btnDeviceNameEdit = new System.Windows.Forms.Button();
            this.txbDeviceName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblSoftwareVersion = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.grbLedControl = new System.Windows.Forms.GroupBox();
            this.lblCurrentPowerUsage = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.btnEditPowerProfile = new System.Windows.Forms.Button();
            this.label32 = new System.Windows.Forms.Label();
            this.btnResetEnergyUsageCounter = new System.Windows.Forms.Button();
            this.tbBrightness = new MediaSlider.MediaSlider();
            this.label31 = new System.Windows.Forms.Label();
            this.lblLedEnergyUsage = new System.Windows.Forms.Label();
            this.lblNeighborDevices = new System.Windows.Forms.Label();
            this.btnEditNeighborDevices = new System.Windows.Forms.Button();
            this.label29 = new System.Windows.Forms.Label();
            this.btnRefeshLedOpMode = new System.Windows.Forms.Button();
            this.btnEditLedOperationMode = new System.Windows.Forms.Button();
            this.label25 = new System.Windows.Forms.Label();
            this.lblLedTime = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lblBrightnessPercentage = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.grbGPS = new System.Windows.Forms.GroupBox();
            this.btnRefreshGPS = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.GPSBindingSource = new iLightUIHelper.SyncBindingSource(this.components);
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.grbSensorData = new System.Windows.Forms.GroupBox();
            this.picNeighborMotionActivity = new System.Windows.Forms.PictureBox();
            this.label30 = new System.Windows.Forms.Label();
            this.picLocalMotionActivity = new System.Windows.Forms.PictureBox();
            this.label28 = new System.Windows.Forms.Label();
            this.btnRefreshSensorData = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.grbDateTime = new System.Windows.Forms.GroupBox();
            this.btnRefreshDateTime = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.btnEditDateTime = new System.Windows.Forms.Button();
            this.neighborDevicesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.grbDeviceProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ledDeviceBindingSource)).BeginInit();
            this.grbLedControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbBrightness)).BeginInit();
            this.grbGPS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GPSBindingSource)).BeginInit();
            this.grbSensorData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picNeighborMotionActivity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLocalMotionActivity)).BeginInit();
            this.grbDateTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.neighborDevicesBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // grbDeviceProperties
            // 
            resources.ApplyResources(this.grbDeviceProperties, "grbDeviceProperties");
            this.grbDeviceProperties.Controls.Add(this.btnBlink);
            this.grbDeviceProperties.Controls.Add(this.label27);
            this.grbDeviceProperties.Controls.Add(this.label26);
            this.grbDeviceProperties.Controls.Add(this.btnRefreshDeviceProperties);
            this.grbDeviceProperties.Controls.Add(this.btnDeviceNameCancel);
            this.grbDeviceProperties.Controls.Add(this.btnDeviceNameAccept);
            this.grbDeviceProperties.Controls.Add(this.btnDeviceNameEdit);
            this.grbDeviceProperties.Controls.Add(this.txbDeviceName);
            this.grbDeviceProperties.Controls.Add(this.label6);
            this.grbDeviceProperties.Controls.Add(this.label3);
            this.grbDeviceProperties.Controls.Add(this.label4);
            this.grbDeviceProperties.Controls.Add(this.lblSoftwareVersion);
            this.grbDeviceProperties.Controls.Add(this.label1);
            this.grbDeviceProperties.Name = "grbDeviceProperties";
            this.grbDeviceProperties.TabStop = false;
            // 
            // btnBlink
            // 
            resources.ApplyResources(this.btnBlink, "btnBlink");
            this.btnBlink.Image = Pictures.Blink;
            this.btnBlink.Name = "btnBlink";
            this.btnBlink.UseVisualStyleBackColor = true;
            this.btnBlink.Click += new System.EventHandler(this.btnBlink_Click);
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ledDeviceBindingSource, "HWDeviceType", true));
            this.label27.Name = "label27";
            // 
            // ledDeviceBindingSource
            // 
            this.ledDeviceBindingSource.AllowNew = false;
            this.ledDeviceBindingSource.DataSource = typeof(BridaLio.slControlDevice);
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // btnRefreshDeviceProperties
            // 
            resources.ApplyResources(this.btnRefreshDeviceProperties, "btnRefreshDeviceProperties");
            this.btnRefreshDeviceProperties.Image = Pictures.refresh;
            this.btnRefreshDeviceProperties.Name = "btnRefreshDeviceProperties";
            this.btnRefreshDeviceProperties.UseVisualStyleBackColor = true;
            this.btnRefreshDeviceProperties.Click += new System.EventHandler(this.btnRefreshDeviceProperties_Click);
            // 
            // btnDeviceNameCancel
            // 
            this.btnDeviceNameCancel.Image = Pictures.cross;
            resources.ApplyResources(this.btnDeviceNameCancel, "btnDeviceNameCancel");
            this.btnDeviceNameCancel.Name = "btnDeviceNameCancel";
            this.btnDeviceNameCancel.UseVisualStyleBackColor = true;
            this.btnDeviceNameCancel.Click += new System.EventHandler(this.btnDeviceNameCancel_Click);
            // 
            // btnDeviceNameAccept
            // 
            this.btnDeviceNameAccept.Image = Pictures.check;
            resources.ApplyResources(this.btnDeviceNameAccept, "btnDeviceNameAccept");
            this.btnDeviceNameAccept.Name = "btnDeviceNameAccept";
            this.btnDeviceNameAccept.UseVisualStyleBackColor = true;
            this.btnDeviceNameAccept.Click += new System.EventHandler(this.btnDeviceNameAccept_Click);
            // 
            // btnDeviceNameEdit
            // 
            this.btnDeviceNameEdit.Image = Pictures.edit_icon;
            resources.ApplyResources(this.btnDeviceNameEdit, "btnDeviceNameEdit");
            this.btnDeviceNameEdit.Name = "btnDeviceNameEdit";
            this.btnDeviceNameEdit.UseVisualStyleBackColor = true;
            this.btnDeviceNameEdit.Click += new System.EventHandler(this.btnNameLock_Click);
            // 
            // txbDeviceName
            // 
            this.txbDeviceName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ledDeviceBindingSource, "Name", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            resources.ApplyResources(this.txbDeviceName, "txbDeviceName");
            this.txbDeviceName.Name = "txbDeviceName";
            this.txbDeviceName.ReadOnly = true;
            this.txbDeviceName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txbDeviceName_KeyUp);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ledDeviceBindingSource, "HardwareVersion", true));
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lblSoftwareVersion
            // 
            resources.ApplyResources(this.lblSoftwareVersion, "lblSoftwareVersion");
            this.lblSoftwareVersion.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ledDeviceBindingSource, "FirmwareVersion", true));
            this.lblSoftwareVersion.Name = "lblSoftwareVersion";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ledDeviceBindingSource, "DateTime", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "D"));
            this.label18.Name = "label18";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ledDeviceBindingSource, "DateTime", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "T"));
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // grbLedControl
            // 
            resources.ApplyResources(this.grbLedControl, "grbLedControl");
            this.grbLedControl.Controls.Add(this.lblCurrentPowerUsage);
            this.grbLedControl.Controls.Add(this.label33);
            this.grbLedControl.Controls.Add(this.btnEditPowerProfile);
            this.grbLedControl.Controls.Add(this.label32);
            this.grbLedControl.Controls.Add(this.btnResetEnergyUsageCounter);
            this.grbLedControl.Controls.Add(this.tbBrightness);
            this.grbLedControl.Controls.Add(this.label31);
            this.grbLedControl.Controls.Add(this.lblLedEnergyUsage);
            this.grbLedControl.Controls.Add(this.lblNeighborDevices);
            this.grbLedControl.Controls.Add(this.btnEditNeighborDevices);
            this.grbLedControl.Controls.Add(this.label29);
            this.grbLedControl.Controls.Add(this.btnRefeshLedOpMode);
            this.grbLedControl.Controls.Add(this.btnEditLedOperationMode);
            this.grbLedControl.Controls.Add(this.label25);
            this.grbLedControl.Controls.Add(this.lblLedTime);
            this.grbLedControl.Controls.Add(this.label23);
            this.grbLedControl.Controls.Add(this.label24);
            this.grbLedControl.Controls.Add(this.label16);
            this.grbLedControl.Controls.Add(this.lblBrightnessPercentage);
            this.grbLedControl.Controls.Add(this.label2);
            this.grbLedControl.Name = "grbLedControl";
            this.grbLedControl.TabStop = false;
            // 
            // lblCurrentPowerUsage
            // 
            resources.ApplyResources(this.lblCurrentPowerUsage, "lblCurrentPowerUsage");
            this.lblCurrentPowerUsage.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ledDeviceBindingSource, "CurrentPowerUsage", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "0.0 W"));
            this.lblCurrentPowerUsage.Name = "lblCurrentPowerUsage";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // btnEditPowerProfile
            // 
            this.btnEditPowerProfile.Image = Pictures.edit_icon;
            resources.ApplyResources(this.btnEditPowerProfile, "btnEditPowerProfile");
            this.btnEditPowerProfile.Name = "btnEditPowerProfile";
            this.btnEditPowerProfile.UseVisualStyleBackColor = true;
            this.btnEditPowerProfile.Click += new System.EventHandler(this.btnEditPowerProfile_Click);
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // btnResetEnergyUsageCounter
            // 
            this.btnResetEnergyUsageCounter.Image = Pictures.ResetCounter;
            resources.ApplyResources(this.btnResetEnergyUsageCounter, "btnResetEnergyUsageCounter");
            this.btnResetEnergyUsageCounter.Name = "btnResetEnergyUsageCounter";
            this.btnResetEnergyUsageCounter.UseVisualStyleBackColor = true;
            this.btnResetEnergyUsageCounter.Click += new System.EventHandler(this.btnResetEnergyUsageCounter_Click);
            // 
            // tbBrightness
            // 
            this.tbBrightness.Animated = false;
            this.tbBrightness.AnimationSize = 0.2F;
            this.tbBrightness.AnimationSpeed = MediaSlider.MediaSlider.AnimateSpeed.Normal;
            resources.ApplyResources(this.tbBrightness, "tbBrightness");
            this.tbBrightness.BackColor = System.Drawing.Color.Transparent;
            this.tbBrightness.BackGroundImage = null;
            this.tbBrightness.ButtonAccentColor = System.Drawing.Color.DimGray;
            this.tbBrightness.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tbBrightness.ButtonColor = System.Drawing.Color.DimGray;
            this.tbBrightness.ButtonCornerRadius = ((uint)(4u));
            this.tbBrightness.ButtonSize = new System.Drawing.Size(10, 16);
            this.tbBrightness.ButtonStyle = MediaSlider.MediaSlider.ButtonType.RoundedRectOverlap;
            this.tbBrightness.ContextMenuStrip = null;
            this.tbBrightness.LargeChange = 10;
            this.tbBrightness.Maximum = 100;
            this.tbBrightness.Minimum = 0;
            this.tbBrightness.Name = "tbBrightness";
            this.tbBrightness.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.tbBrightness.ShowButtonOnHover = false;
            this.tbBrightness.SliderFlyOut = MediaSlider.MediaSlider.FlyOutStyle.None;
            this.tbBrightness.SmallChange = 1;
            this.tbBrightness.SmoothScrolling = true;
            this.tbBrightness.TickColor = System.Drawing.Color.DarkGray;
            this.tbBrightness.TickStyle = System.Windows.Forms.TickStyle.BottomRight;
            this.tbBrightness.TickType = MediaSlider.MediaSlider.TickMode.LargeStepped;
            this.tbBrightness.TrackBorderColor = System.Drawing.Color.DimGray;
            this.tbBrightness.TrackDepth = 8;
            this.tbBrightness.TrackFillColor = System.Drawing.SystemColors.ControlLight;
            this.tbBrightness.TrackProgressColor = System.Drawing.Color.Gold;
            this.tbBrightness.TrackShadow = true;
            this.tbBrightness.TrackShadowColor = System.Drawing.Color.Silver;
            this.tbBrightness.TrackStyle = MediaSlider.MediaSlider.TrackType.Progress;
            this.tbBrightness.Value = 10;
            this.tbBrightness.WideTrackClickArea = true;
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // lblLedEnergyUsage
            // 
            resources.ApplyResources(this.lblLedEnergyUsage, "lblLedEnergyUsage");
            this.lblLedEnergyUsage.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ledDeviceBindingSource, "LedEnergyUsage", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, null, "0.000 kWh"));
            this.lblLedEnergyUsage.Name = "lblLedEnergyUsage";
            // 
            // lblNeighborDevices
            // 
            resources.ApplyResources(this.lblNeighborDevices, "lblNeighborDevices");
            this.lblNeighborDevices.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ledDeviceBindingSource, "NeighborDevicesCountString", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.lblNeighborDevices.Name = "lblNeighborDevices";
            // 
            // btnEditNeighborDevices
            // 
            this.btnEditNeighborDevices.Image = Pictures.edit_icon;
            resources.ApplyResources(this.btnEditNeighborDevices, "btnEditNeighborDevices");
            this.btnEditNeighborDevices.Name = "btnEditNeighborDevices";
            this.btnEditNeighborDevices.UseVisualStyleBackColor = true;
            this.btnEditNeighborDevices.Click += new System.EventHandler(this.btnEditNeighborDevices_Click);
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // btnRefeshLedOpMode
            // 
            resources.ApplyResources(this.btnRefeshLedOpMode, "btnRefeshLedOpMode");
            this.btnRefeshLedOpMode.Image = Pictures.refresh;
            this.btnRefeshLedOpMode.Name = "btnRefeshLedOpMode";
            this.btnRefeshLedOpMode.UseVisualStyleBackColor = true;
            this.btnRefeshLedOpMode.Click += new System.EventHandler(this.btnRefeshLedOpMode_Click);
            // 
            // btnEditLedOperationMode
            // 
            this.btnEditLedOperationMode.Image = Pictures.edit_icon;
            resources.ApplyResources(this.btnEditLedOperationMode, "btnEditLedOperationMode");
            this.btnEditLedOperationMode.Name = "btnEditLedOperationMode";
            this.btnEditLedOperationMode.UseVisualStyleBackColor = true;
            this.btnEditLedOperationMode.Click += new System.EventHandler(this.btnEditLedOperationMode_Click);
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // lblLedTime
            // 
            resources.ApplyResources(this.lblLedTime, "lblLedTime");
            this.lblLedTime.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ledDeviceBindingSource, "LedTime", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.lblLedTime.Name = "lblLedTime";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ledDeviceBindingSource, "LedOperationMode", true));
            this.label24.Name = "label24";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // lblBrightnessPercentage
            // 
            this.lblBrightnessPercentage.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblBrightnessPercentage, "lblBrightnessPercentage");
            this.lblBrightnessPercentage.Name = "lblBrightnessPercentage";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // grbGPS
            // 
            resources.ApplyResources(this.grbGPS, "grbGPS");
            this.grbGPS.Controls.Add(this.btnRefreshGPS);
            this.grbGPS.Controls.Add(this.label5);
            this.grbGPS.Controls.Add(this.label11);
            this.grbGPS.Controls.Add(this.label12);
            this.grbGPS.Controls.Add(this.label13);
            this.grbGPS.Controls.Add(this.label14);
            this.grbGPS.Controls.Add(this.label15);
            this.grbGPS.Name = "grbGPS";
            this.grbGPS.TabStop = false;
            // 
            // btnRefreshGPS
            // 
            resources.ApplyResources(this.btnRefreshGPS, "btnRefreshGPS");
            this.btnRefreshGPS.Image = Pictures.refresh;
            this.btnRefreshGPS.Name = "btnRefreshGPS";
            this.btnRefreshGPS.UseVisualStyleBackColor = true;
            this.btnRefreshGPS.Click += new System.EventHandler(this.btnRefreshGPS_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GPSBindingSource, "Lattitude", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "0.0000° N;0.0000° S"));
            this.label5.Name = "label5";
            // 
            // GPSBindingSource
            // 
            this.GPSBindingSource.AllowNew = false;
            this.GPSBindingSource.DataSource = typeof(BridaLio.GPSModule);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GPSBindingSource, "DateTimeUTC", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "G"));
            this.label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.GPSBindingSource, "Longitude", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "0.0000° E;0.0000° W"));
            this.label14.Name = "label14";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // grbSensorData
            // 
            resources.ApplyResources(this.grbSensorData, "grbSensorData");
            this.grbSensorData.Controls.Add(this.picNeighborMotionActivity);
            this.grbSensorData.Controls.Add(this.label30);
            this.grbSensorData.Controls.Add(this.picLocalMotionActivity);
            this.grbSensorData.Controls.Add(this.label28);
            this.grbSensorData.Controls.Add(this.btnRefreshSensorData);
            this.grbSensorData.Controls.Add(this.label7);
            this.grbSensorData.Controls.Add(this.label10);
            this.grbSensorData.Controls.Add(this.label19);
            this.grbSensorData.Controls.Add(this.label20);
            this.grbSensorData.Name = "grbSensorData";
            this.grbSensorData.TabStop = false;
            // 
            // picNeighborMotionActivity
            // 
            resources.ApplyResources(this.picNeighborMotionActivity, "picNeighborMotionActivity");
            this.picNeighborMotionActivity.Name = "picNeighborMotionActivity";
            this.picNeighborMotionActivity.TabStop = false;
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // picLocalMotionActivity
            // 
            resources.ApplyResources(this.picLocalMotionActivity, "picLocalMotionActivity");
            this.picLocalMotionActivity.Name = "picLocalMotionActivity";
            this.picLocalMotionActivity.TabStop = false;
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // btnRefreshSensorData
            // 
            resources.ApplyResources(this.btnRefreshSensorData, "btnRefreshSensorData");
            this.btnRefreshSensorData.Image = Pictures.refresh;
            this.btnRefreshSensorData.Name = "btnRefreshSensorData";
            this.btnRefreshSensorData.UseVisualStyleBackColor = true;
            this.btnRefreshSensorData.Click += new System.EventHandler(this.btnRefreshSensorData_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ledDeviceBindingSource, "PCBTemperature", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "0.0 °C"));
            this.label7.Name = "label7";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ledDeviceBindingSource, "EnvironmentBrightness", true));
            this.label19.Name = "label19";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // grbDateTime
            // 
            resources.ApplyResources(this.grbDateTime, "grbDateTime");
            this.grbDateTime.Controls.Add(this.btnRefreshDateTime);
            this.grbDateTime.Controls.Add(this.label21);
            this.grbDateTime.Controls.Add(this.label22);
            this.grbDateTime.Controls.Add(this.btnEditDateTime);
            this.grbDateTime.Controls.Add(this.label18);
            this.grbDateTime.Controls.Add(this.label17);
            this.grbDateTime.Controls.Add(this.label8);
            this.grbDateTime.Controls.Add(this.label9);
            this.grbDateTime.Name = "grbDateTime";
            this.grbDateTime.TabStop = false;
            // 
            // btnRefreshDateTime
            // 
            resources.ApplyResources(this.btnRefreshDateTime, "btnRefreshDateTime");
            this.btnRefreshDateTime.Image = Pictures.refresh;
            this.btnRefreshDateTime.Name = "btnRefreshDateTime";
            this.btnRefreshDateTime.UseVisualStyleBackColor = true;
            this.btnRefreshDateTime.Click += new System.EventHandler(this.btnRefreshDateTime_Click);
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ledDeviceBindingSource, "TimeZone", true));
            this.label21.Name = "label21";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // btnEditDateTime
            // 
            this.btnEditDateTime.Image = Pictures.edit_icon;
            resources.ApplyResources(this.btnEditDateTime, "btnEditDateTime");
            this.btnEditDateTime.Name = "btnEditDateTime";
            this.btnEditDateTime.UseVisualStyleBackColor = true;
            this.btnEditDateTime.Click += new System.EventHandler(this.btnEditDateTime_Click);
            // 
            // neighborDevicesBindingSource
            // 
            this.neighborDevicesBindingSource.DataMember = "NeighborDevices";
            this.neighborDevicesBindingSource.DataSource = this.ledDeviceBindingSource;
            // 
            // SLedDeviceControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grbSensorData);
            this.Controls.Add(this.grbDateTime);
            this.Controls.Add(this.grbGPS);
            this.Controls.Add(this.grbLedControl);
            this.Controls.Add(this.grbDeviceProperties);
            this.Name = "SLedDeviceControl";
            this.Load += new System.EventHandler(this.SLedDeviceControl_Load);
            this.grbDeviceProperties.ResumeLayout(false);
            this.grbDeviceProperties.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ledDeviceBindingSource)).EndInit();
            this.grbLedControl.ResumeLayout(false);
            this.grbLedControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbBrightness)).EndInit();
            this.grbGPS.ResumeLayout(false);
            this.grbGPS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GPSBindingSource)).EndInit();
            this.grbSensorData.ResumeLayout(false);
            this.grbSensorData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picNeighborMotionActivity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLocalMotionActivity)).EndInit();
            this.grbDateTime.ResumeLayout(false);
            this.grbDateTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.neighborDevicesBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox grbDeviceProperties;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblSoftwareVersion;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox grbLedControl;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblBrightnessPercentage;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox grbGPS;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private iLightUIHelper.SyncBindingSource ledDeviceBindingSource;
        private System.Windows.Forms.GroupBox grbSensorData;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txbDeviceName;
        private System.Windows.Forms.Button btnDeviceNameEdit;
        private System.Windows.Forms.Button btnDeviceNameAccept;
        private System.Windows.Forms.Button btnDeviceNameCancel;
        private System.Windows.Forms.Button btnRefreshDeviceProperties;
        private System.Windows.Forms.Button btnRefreshSensorData;
        private iLightUIHelper.SyncBindingSource GPSBindingSource;
        private System.Windows.Forms.Button btnRefreshGPS;
        private System.Windows.Forms.Button btnEditDateTime;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.GroupBox grbDateTime;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button btnRefreshDateTime;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label lblLedTime;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Button btnEditLedOperationMode;
        private System.Windows.Forms.Button btnRefeshLedOpMode;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Button btnBlink;
        private System.Windows.Forms.Label lblNeighborDevices;
        private System.Windows.Forms.Button btnEditNeighborDevices;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.PictureBox picNeighborMotionActivity;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.PictureBox picLocalMotionActivity;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.BindingSource neighborDevicesBindingSource;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label lblLedEnergyUsage;
        private MediaSlider.MediaSlider tbBrightness;
        private System.Windows.Forms.Button btnResetEnergyUsageCounter;
        private System.Windows.Forms.Button btnEditPowerProfile;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label lblCurrentPowerUsage;
    }
}
