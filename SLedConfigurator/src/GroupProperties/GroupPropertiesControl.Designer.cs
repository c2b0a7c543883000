namespace SLedConfigurator.GroupProperties
{
    using Resources = SLedConfigurator.Properties.Resources;

    partial class GroupPropertiesControl
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupPropertiesControl));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint1 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 100D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint2 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 200D);
            this.label2 = new System.Windows.Forms.Label();
            this.xpPanelGroup1 = new evneRo.XPPanelGroupTouch();
            this.panGPS = new UIComponents.XPPanel(613);
            this.imageSet2 = new UIComponents.ImageSet();
            this.map = new SLedConfigurator.Map.MapControl();
            this.imageSet1 = new UIComponents.ImageSet();
            this.xpPanel2 = new UIComponents.XPPanel(322);
            this.doubleBufferedTableLayoutPanel2 = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.btnOperationMode = new evneRo.FlatButton();
            this.btnUploadPowerProfile = new evneRo.FlatButton();
            this.btnAutoSetNeighbors = new evneRo.FlatButton();
            this.btnManualOverrideSwitchGroups = new evneRo.FlatButton();
            this.btnUpdateFirmware = new evneRo.FlatButton();
            this.btnUploadSettings = new evneRo.FlatButton();
            this.xpPanel1 = new UIComponents.XPPanel(275);
            this.doubleBufferedTableLayoutPanel1 = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.btnRefreshMeasurements = new evneRo.FlatButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label32 = new System.Windows.Forms.Label();
            this.chartSavedEnergy = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.btnResetEnergyUsageCounter = new evneRo.FlatButton();
            this.label31 = new System.Windows.Forms.Label();
            this.btnExportEnergyData = new evneRo.FlatButton();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCumulatedUsedEnergy = new System.Windows.Forms.Label();
            this.iLightGroupBindingSource = new iLightUIHelper.SyncBindingSource(this.components);
            this.lblCurrentUsedPower = new System.Windows.Forms.Label();
            this.lblSavedEnergy = new System.Windows.Forms.Label();
            this.lblSavedEnergyPercent = new System.Windows.Forms.Label();
            this.lblGroupDeviceCount = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.btnNameCancel = new evneRo.FlatButton();
            this.btnNameOk = new evneRo.FlatButton();
            this.txbGroupName = new System.Windows.Forms.TextBox();
            this.btnGroupName = new evneRo.FlatButton();
            ((System.ComponentModel.ISupportInitialize)(this.xpPanelGroup1)).BeginInit();
            this.xpPanelGroup1.SuspendLayout();
            this.panGPS.SuspendLayout();
            this.xpPanel2.SuspendLayout();
            this.doubleBufferedTableLayoutPanel2.SuspendLayout();
            this.xpPanel1.SuspendLayout();
            this.doubleBufferedTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartSavedEnergy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iLightGroupBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // xpPanelGroup1
            // 
            resources.ApplyResources(this.xpPanelGroup1, "xpPanelGroup1");
            this.xpPanelGroup1.BackColor = System.Drawing.Color.Transparent;
            this.xpPanelGroup1.BorderMargin = new System.Drawing.Size(8, 0);
            this.xpPanelGroup1.Controls.Add(this.panGPS);
            this.xpPanelGroup1.Controls.Add(this.xpPanel2);
            this.xpPanelGroup1.Controls.Add(this.xpPanel1);
            this.xpPanelGroup1.Name = "xpPanelGroup1";
            this.xpPanelGroup1.PanelGradient = ((UIComponents.GradientColor)(resources.GetObject("xpPanelGroup1.PanelGradient")));
            // 
            // panGPS
            // 
            resources.ApplyResources(this.panGPS, "panGPS");
            this.panGPS.BackColor = System.Drawing.Color.Transparent;
            this.panGPS.CaptionCornerType = UIComponents.CornerType.Top;
            this.panGPS.CaptionGradient.End = System.Drawing.Color.AliceBlue;
            this.panGPS.CaptionGradient.Start = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(213)))), ((int)(((byte)(247)))));
            this.panGPS.CaptionGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panGPS.CaptionUnderline = System.Drawing.Color.DarkGray;
            this.panGPS.CollapsedGlyphs.Disabled = 1;
            this.panGPS.CollapsedGlyphs.Highlight = 0;
            this.panGPS.CollapsedGlyphs.ImageSet = this.imageSet2;
            this.panGPS.CollapsedGlyphs.Normal = 1;
            this.panGPS.CollapsedGlyphs.Pressed = 0;
            this.panGPS.Controls.Add(this.map);
            this.panGPS.CurveRadius = 12;
            this.panGPS.ExpandedGlyphs.Disabled = 3;
            this.panGPS.ExpandedGlyphs.Highlight = 2;
            this.panGPS.ExpandedGlyphs.ImageSet = this.imageSet2;
            this.panGPS.ExpandedGlyphs.Normal = 3;
            this.panGPS.ExpandedGlyphs.Pressed = 2;
            this.panGPS.ForeColor = System.Drawing.SystemColors.WindowText;
            this.panGPS.HorzAlignment = System.Drawing.StringAlignment.Near;
            this.panGPS.ImageItems.Disabled = 2;
            this.panGPS.ImageItems.Highlight = 2;
            this.panGPS.ImageItems.ImageSet = this.imageSet1;
            this.panGPS.ImageItems.Normal = 2;
            this.panGPS.ImageItems.Pressed = 2;
            this.panGPS.Name = "panGPS";
            this.panGPS.PanelGradient.End = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(247)))));
            this.panGPS.PanelGradient.Start = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(247)))));
            this.panGPS.PanelGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panGPS.TextColors.Foreground = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(93)))), ((int)(((byte)(198)))));
            this.panGPS.TextHighlightColors.Foreground = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.panGPS.VertAlignment = System.Drawing.StringAlignment.Center;
            // 
            // imageSet2
            // 
            this.imageSet2.Images.AddRange(new System.Drawing.Image[] {
            ((System.Drawing.Image)(resources.GetObject("imageSet2.Images"))),
            ((System.Drawing.Image)(resources.GetObject("imageSet2.Images1"))),
            ((System.Drawing.Image)(resources.GetObject("imageSet2.Images2"))),
            ((System.Drawing.Image)(resources.GetObject("imageSet2.Images3")))});
            this.imageSet2.Size = new System.Drawing.Size(21, 21);
            this.imageSet2.TransparentColor = System.Drawing.Color.Empty;
            // 
            // map
            // 
            resources.ApplyResources(this.map, "map");
            this.map.AutopositionMap = true;
            this.map.CurrentPosition = ((GMap.NET.PointLatLng)(resources.GetObject("map.CurrentPosition")));
            this.map.DeviceList = null;
            this.map.DragMouseButton = System.Windows.Forms.MouseButtons.Left;
            this.map.HighlightDevices = null;
            this.map.Name = "map";
            this.map.RightMouseButtonSelection = false;
            this.map.SelectedDevice = null;
            this.map.SelectedGroup = null;
            this.map.ShowDeviceNeighbors = true;
            this.map.ShowSignalStrengths = false;
            // 
            // imageSet1
            // 
            this.imageSet1.Images.AddRange(new System.Drawing.Image[] {
            ((System.Drawing.Image)(resources.GetObject("imageSet1.Images"))),
            ((System.Drawing.Image)(resources.GetObject("imageSet1.Images1"))),
            ((System.Drawing.Image)(resources.GetObject("imageSet1.Images2")))});
            this.imageSet1.Size = new System.Drawing.Size(64, 64);
            this.imageSet1.TransparentColor = System.Drawing.Color.Empty;
            // 
            // xpPanel2
            // 
            resources.ApplyResources(this.xpPanel2, "xpPanel2");
            this.xpPanel2.BackColor = System.Drawing.Color.Transparent;
            this.xpPanel2.CaptionCornerType = UIComponents.CornerType.Top;
            this.xpPanel2.CaptionGradient.End = System.Drawing.Color.AliceBlue;
            this.xpPanel2.CaptionGradient.Start = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(213)))), ((int)(((byte)(247)))));
            this.xpPanel2.CaptionGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.xpPanel2.CaptionUnderline = System.Drawing.Color.DarkGray;
            this.xpPanel2.CollapsedGlyphs.Disabled = 1;
            this.xpPanel2.CollapsedGlyphs.Highlight = 0;
            this.xpPanel2.CollapsedGlyphs.ImageSet = this.imageSet2;
            this.xpPanel2.CollapsedGlyphs.Normal = 1;
            this.xpPanel2.CollapsedGlyphs.Pressed = 0;
            this.xpPanel2.Controls.Add(this.doubleBufferedTableLayoutPanel2);
            this.xpPanel2.CurveRadius = 12;
            this.xpPanel2.ExpandedGlyphs.Disabled = 3;
            this.xpPanel2.ExpandedGlyphs.Highlight = 2;
            this.xpPanel2.ExpandedGlyphs.ImageSet = this.imageSet2;
            this.xpPanel2.ExpandedGlyphs.Normal = 3;
            this.xpPanel2.ExpandedGlyphs.Pressed = 2;
            this.xpPanel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.xpPanel2.HorzAlignment = System.Drawing.StringAlignment.Near;
            this.xpPanel2.ImageItems.Disabled = 1;
            this.xpPanel2.ImageItems.Highlight = 1;
            this.xpPanel2.ImageItems.ImageSet = this.imageSet1;
            this.xpPanel2.ImageItems.Normal = 1;
            this.xpPanel2.ImageItems.Pressed = 1;
            this.xpPanel2.Name = "xpPanel2";
            this.xpPanel2.PanelGradient.End = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(247)))));
            this.xpPanel2.PanelGradient.Start = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(247)))));
            this.xpPanel2.PanelGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.xpPanel2.TextColors.Foreground = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(93)))), ((int)(((byte)(198)))));
            this.xpPanel2.TextHighlightColors.Foreground = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.xpPanel2.VertAlignment = System.Drawing.StringAlignment.Center;
            // 
            // doubleBufferedTableLayoutPanel2
            // 
            resources.ApplyResources(this.doubleBufferedTableLayoutPanel2, "doubleBufferedTableLayoutPanel2");
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.btnOperationMode, 0, 0);
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.btnUploadPowerProfile, 0, 5);
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.btnAutoSetNeighbors, 0, 4);
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.btnManualOverrideSwitchGroups, 0, 1);
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.btnUpdateFirmware, 0, 2);
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.btnUploadSettings, 0, 3);
            this.doubleBufferedTableLayoutPanel2.Name = "doubleBufferedTableLayoutPanel2";
            // 
            // btnOperationMode
            // 
            resources.ApplyResources(this.btnOperationMode, "btnOperationMode");
            this.btnOperationMode.BackColor = System.Drawing.Color.Transparent;
            this.btnOperationMode.CanvasWidth = 2;
            this.btnOperationMode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOperationMode.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOperationMode.DescriptionIndentation = 8;
            this.btnOperationMode.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnOperationMode.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnOperationMode.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnOperationMode.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnOperationMode.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnOperationMode.Name = "btnOperationMode";
            this.btnOperationMode.TextImageSpace = 6;
            this.btnOperationMode.UseVisualStyleBackColor = false;
            this.btnOperationMode.Click += new System.EventHandler(this.btnOperationMode_Click);
            // 
            // btnUploadPowerProfile
            // 
            resources.ApplyResources(this.btnUploadPowerProfile, "btnUploadPowerProfile");
            this.btnUploadPowerProfile.BackColor = System.Drawing.Color.Transparent;
            this.btnUploadPowerProfile.CanvasWidth = 2;
            this.btnUploadPowerProfile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUploadPowerProfile.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUploadPowerProfile.DescriptionIndentation = 8;
            this.btnUploadPowerProfile.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnUploadPowerProfile.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnUploadPowerProfile.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnUploadPowerProfile.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnUploadPowerProfile.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnUploadPowerProfile.Name = "btnUploadPowerProfile";
            this.btnUploadPowerProfile.TextImageSpace = 6;
            this.btnUploadPowerProfile.UseVisualStyleBackColor = false;
            this.btnUploadPowerProfile.Click += new System.EventHandler(this.btnUploadPowerProfile_Click);
            // 
            // btnAutoSetNeighbors
            // 
            resources.ApplyResources(this.btnAutoSetNeighbors, "btnAutoSetNeighbors");
            this.btnAutoSetNeighbors.BackColor = System.Drawing.Color.Transparent;
            this.btnAutoSetNeighbors.CanvasWidth = 2;
            this.btnAutoSetNeighbors.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAutoSetNeighbors.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAutoSetNeighbors.DescriptionIndentation = 8;
            this.btnAutoSetNeighbors.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnAutoSetNeighbors.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnAutoSetNeighbors.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnAutoSetNeighbors.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnAutoSetNeighbors.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnAutoSetNeighbors.Name = "btnAutoSetNeighbors";
            this.btnAutoSetNeighbors.TextImageSpace = 6;
            this.btnAutoSetNeighbors.UseVisualStyleBackColor = false;
            this.btnAutoSetNeighbors.Click += new System.EventHandler(this.btnAutoSetNeighbors_Click);
            // 
            // btnManualOverrideSwitchGroups
            // 
            resources.ApplyResources(this.btnManualOverrideSwitchGroups, "btnManualOverrideSwitchGroups");
            this.btnManualOverrideSwitchGroups.BackColor = System.Drawing.Color.Transparent;
            this.btnManualOverrideSwitchGroups.CanvasWidth = 2;
            this.btnManualOverrideSwitchGroups.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnManualOverrideSwitchGroups.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnManualOverrideSwitchGroups.DescriptionIndentation = 8;
            this.btnManualOverrideSwitchGroups.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnManualOverrideSwitchGroups.Image = Pictures.OnOff32;
            this.btnManualOverrideSwitchGroups.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnManualOverrideSwitchGroups.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnManualOverrideSwitchGroups.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnManualOverrideSwitchGroups.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnManualOverrideSwitchGroups.Name = "btnManualOverrideSwitchGroups";
            this.btnManualOverrideSwitchGroups.TextImageSpace = 6;
            this.btnManualOverrideSwitchGroups.UseVisualStyleBackColor = false;
            this.btnManualOverrideSwitchGroups.Click += new System.EventHandler(this.btnManualOverrideSwitchGroups_Click);
            // 
            // btnUpdateFirmware
            // 
            resources.ApplyResources(this.btnUpdateFirmware, "btnUpdateFirmware");
            this.btnUpdateFirmware.BackColor = System.Drawing.Color.Transparent;
            this.btnUpdateFirmware.CanvasWidth = 2;
            this.btnUpdateFirmware.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUpdateFirmware.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdateFirmware.DescriptionIndentation = 8;
            this.btnUpdateFirmware.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnUpdateFirmware.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnUpdateFirmware.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnUpdateFirmware.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnUpdateFirmware.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnUpdateFirmware.Name = "btnUpdateFirmware";
            this.btnUpdateFirmware.TextImageSpace = 6;
            this.btnUpdateFirmware.UseVisualStyleBackColor = false;
            this.btnUpdateFirmware.Click += new System.EventHandler(this.btnUpdateFirmware_Click);
            // 
            // btnUploadSettings
            // 
            resources.ApplyResources(this.btnUploadSettings, "btnUploadSettings");
            this.btnUploadSettings.BackColor = System.Drawing.Color.Transparent;
            this.btnUploadSettings.CanvasWidth = 2;
            this.btnUploadSettings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUploadSettings.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUploadSettings.DescriptionIndentation = 8;
            this.btnUploadSettings.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnUploadSettings.Image = Pictures.UploadConfig32;
            this.btnUploadSettings.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnUploadSettings.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnUploadSettings.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnUploadSettings.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnUploadSettings.Name = "btnUploadSettings";
            this.btnUploadSettings.TextImageSpace = 6;
            this.btnUploadSettings.UseVisualStyleBackColor = false;
            this.btnUploadSettings.Click += new System.EventHandler(this.btnUploadSettings_Click);
            // 
            // xpPanel1
            // 
            resources.ApplyResources(this.xpPanel1, "xpPanel1");
            this.xpPanel1.BackColor = System.Drawing.Color.Transparent;
            this.xpPanel1.CaptionCornerType = UIComponents.CornerType.Top;
            this.xpPanel1.CaptionGradient.End = System.Drawing.Color.AliceBlue;
            this.xpPanel1.CaptionGradient.Start = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(213)))), ((int)(((byte)(247)))));
            this.xpPanel1.CaptionGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.xpPanel1.CaptionUnderline = System.Drawing.Color.DarkGray;
            this.xpPanel1.CollapsedGlyphs.Disabled = 1;
            this.xpPanel1.CollapsedGlyphs.Highlight = 0;
            this.xpPanel1.CollapsedGlyphs.ImageSet = this.imageSet2;
            this.xpPanel1.CollapsedGlyphs.Normal = 1;
            this.xpPanel1.CollapsedGlyphs.Pressed = 0;
            this.xpPanel1.Controls.Add(this.doubleBufferedTableLayoutPanel1);
            this.xpPanel1.CurveRadius = 12;
            this.xpPanel1.ExpandedGlyphs.Disabled = 3;
            this.xpPanel1.ExpandedGlyphs.Highlight = 2;
            this.xpPanel1.ExpandedGlyphs.ImageSet = this.imageSet2;
            this.xpPanel1.ExpandedGlyphs.Normal = 3;
            this.xpPanel1.ExpandedGlyphs.Pressed = 2;
            this.xpPanel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.xpPanel1.HorzAlignment = System.Drawing.StringAlignment.Near;
            this.xpPanel1.ImageItems.Disabled = 0;
            this.xpPanel1.ImageItems.Highlight = 0;
            this.xpPanel1.ImageItems.ImageSet = this.imageSet1;
            this.xpPanel1.ImageItems.Normal = 0;
            this.xpPanel1.ImageItems.Pressed = 0;
            this.xpPanel1.Name = "xpPanel1";
            this.xpPanel1.PanelGradient.End = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(247)))));
            this.xpPanel1.PanelGradient.Start = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(247)))));
            this.xpPanel1.PanelGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.xpPanel1.TextColors.Foreground = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(93)))), ((int)(((byte)(198)))));
            this.xpPanel1.TextHighlightColors.Foreground = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.xpPanel1.VertAlignment = System.Drawing.StringAlignment.Center;
            // 
            // doubleBufferedTableLayoutPanel1
            // 
            resources.ApplyResources(this.doubleBufferedTableLayoutPanel1, "doubleBufferedTableLayoutPanel1");
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.btnRefreshMeasurements, 4, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.pictureBox1, 0, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.label32, 1, 3);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.chartSavedEnergy, 0, 2);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.btnResetEnergyUsageCounter, 0, 4);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.label31, 1, 2);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.btnExportEnergyData, 0, 5);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.textBox1, 1, 6);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.label4, 1, 1);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.pictureBox2, 0, 6);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.label1, 1, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblCumulatedUsedEnergy, 2, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblCurrentUsedPower, 2, 1);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblSavedEnergy, 2, 2);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblSavedEnergyPercent, 3, 2);
            this.doubleBufferedTableLayoutPanel1.Name = "doubleBufferedTableLayoutPanel1";
            // 
            // btnRefreshMeasurements
            // 
            resources.ApplyResources(this.btnRefreshMeasurements, "btnRefreshMeasurements");
            this.btnRefreshMeasurements.BackColor = System.Drawing.Color.Transparent;
            this.btnRefreshMeasurements.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRefreshMeasurements.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnRefreshMeasurements.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnRefreshMeasurements.Image = Pictures.refresh;
            this.btnRefreshMeasurements.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnRefreshMeasurements.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnRefreshMeasurements.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnRefreshMeasurements.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnRefreshMeasurements.Name = "btnRefreshMeasurements";
            this.doubleBufferedTableLayoutPanel1.SetRowSpan(this.btnRefreshMeasurements, 2);
            this.btnRefreshMeasurements.UseVisualStyleBackColor = false;
            this.btnRefreshMeasurements.Click += new System.EventHandler(this.btnRefreshMeasurements_Click);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.doubleBufferedTableLayoutPanel1.SetRowSpan(this.pictureBox1, 2);
            this.pictureBox1.TabStop = false;
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.label32, 4);
            this.label32.ForeColor = System.Drawing.Color.Gray;
            this.label32.Name = "label32";
            // 
            // chartSavedEnergy
            // 
            resources.ApplyResources(this.chartSavedEnergy, "chartSavedEnergy");
            this.chartSavedEnergy.BackColor = System.Drawing.Color.Transparent;
            chartArea1.Area3DStyle.Inclination = 20;
            chartArea1.BackColor = System.Drawing.Color.Transparent;
            chartArea1.Name = "ChartArea1";
            chartArea1.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.chartSavedEnergy.ChartAreas.Add(chartArea1);
            this.chartSavedEnergy.Name = "chartSavedEnergy";
            this.chartSavedEnergy.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            this.chartSavedEnergy.PaletteCustomColors = new System.Drawing.Color[] {
            System.Drawing.Color.Green,
            System.Drawing.Color.DarkRed};
            this.doubleBufferedTableLayoutPanel1.SetRowSpan(this.chartSavedEnergy, 2);
            series1.BorderColor = System.Drawing.Color.Black;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Pie;
            series1.IsVisibleInLegend = false;
            series1.IsXValueIndexed = true;
            series1.Name = "Series1";
            series1.Points.Add(dataPoint1);
            series1.Points.Add(dataPoint2);
            series1.ShadowOffset = 2;
            series1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            this.chartSavedEnergy.Series.Add(series1);
            // 
            // btnResetEnergyUsageCounter
            // 
            resources.ApplyResources(this.btnResetEnergyUsageCounter, "btnResetEnergyUsageCounter");
            this.btnResetEnergyUsageCounter.BackColor = System.Drawing.Color.Transparent;
            this.btnResetEnergyUsageCounter.CanvasWidth = 2;
            this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.btnResetEnergyUsageCounter, 5);
            this.btnResetEnergyUsageCounter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnResetEnergyUsageCounter.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnResetEnergyUsageCounter.DescriptionIndentation = 8;
            this.btnResetEnergyUsageCounter.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnResetEnergyUsageCounter.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnResetEnergyUsageCounter.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnResetEnergyUsageCounter.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnResetEnergyUsageCounter.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnResetEnergyUsageCounter.Name = "btnResetEnergyUsageCounter";
            this.btnResetEnergyUsageCounter.TextImageSpace = 6;
            this.btnResetEnergyUsageCounter.UseVisualStyleBackColor = false;
            this.btnResetEnergyUsageCounter.Click += new System.EventHandler(this.btnResetEnergyUsageCounter_Click);
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // btnExportEnergyData
            // 
            resources.ApplyResources(this.btnExportEnergyData, "btnExportEnergyData");
            this.btnExportEnergyData.BackColor = System.Drawing.Color.Transparent;
            this.btnExportEnergyData.CanvasWidth = 2;
            this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.btnExportEnergyData, 5);
            this.btnExportEnergyData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExportEnergyData.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportEnergyData.DescriptionIndentation = 8;
            this.btnExportEnergyData.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnExportEnergyData.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnExportEnergyData.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnExportEnergyData.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnExportEnergyData.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnExportEnergyData.Name = "btnExportEnergyData";
            this.btnExportEnergyData.TextImageSpace = 6;
            this.btnExportEnergyData.UseVisualStyleBackColor = false;
            this.btnExportEnergyData.Click += new System.EventHandler(this.btnExportEnergyData_Click);
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(247)))));
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.textBox1, 4);
            this.textBox1.ForeColor = System.Drawing.Color.DarkRed;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Image = Pictures.warning16;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblCumulatedUsedEnergy
            // 
            resources.ApplyResources(this.lblCumulatedUsedEnergy, "lblCumulatedUsedEnergy");
            this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.lblCumulatedUsedEnergy, 2);
            this.lblCumulatedUsedEnergy.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.iLightGroupBindingSource, "CumulatedEnergyUsage", true, System.Windows.Forms.DataSourceUpdateMode.Never, "-", "0.000 kWh"));
            this.lblCumulatedUsedEnergy.Name = "lblCumulatedUsedEnergy";
            // 
            // iLightGroupBindingSource
            // 
            this.iLightGroupBindingSource.AllowNew = false;
            this.iLightGroupBindingSource.DataSource = typeof(BridaLio.DeviceList.slControlGroupTreeNode);
            // 
            // lblCurrentUsedPower
            // 
            resources.ApplyResources(this.lblCurrentUsedPower, "lblCurrentUsedPower");
            this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.lblCurrentUsedPower, 2);
            this.lblCurrentUsedPower.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.iLightGroupBindingSource, "CurrentPowerUsage", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "-", "0.000 kW"));
            this.lblCurrentUsedPower.Name = "lblCurrentUsedPower";
            // 
            // lblSavedEnergy
            // 
            resources.ApplyResources(this.lblSavedEnergy, "lblSavedEnergy");
            this.lblSavedEnergy.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.iLightGroupBindingSource, "SavedEnergy", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "-", "0.000 kWh"));
            this.lblSavedEnergy.Name = "lblSavedEnergy";
            // 
            // lblSavedEnergyPercent
            // 
            resources.ApplyResources(this.lblSavedEnergyPercent, "lblSavedEnergyPercent");
            this.lblSavedEnergyPercent.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.iLightGroupBindingSource, "SavedEnergyPercent", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, "-", "0.0 \\%"));
            this.lblSavedEnergyPercent.Name = "lblSavedEnergyPercent";
            // 
            // lblGroupDeviceCount
            // 
            resources.ApplyResources(this.lblGroupDeviceCount, "lblGroupDeviceCount");
            this.lblGroupDeviceCount.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.iLightGroupBindingSource, "TotalDeviceCount", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, Resources.TotalDeviceCountLabel));
            this.lblGroupDeviceCount.Name = "lblGroupDeviceCount";
            // 
            // pictureBox3
            // 
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // btnNameCancel
            // 
            resources.ApplyResources(this.btnNameCancel, "btnNameCancel");
            this.btnNameCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnNameCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNameCancel.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnNameCancel.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnNameCancel.Image = Pictures.cross;
            this.btnNameCancel.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnNameCancel.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnNameCancel.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnNameCancel.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnNameCancel.Name = "btnNameCancel";
            this.btnNameCancel.UseVisualStyleBackColor = false;
            this.btnNameCancel.Click += new System.EventHandler(this.btnNameCancel_Click);
            // 
            // btnNameOk
            // 
            resources.ApplyResources(this.btnNameOk, "btnNameOk");
            this.btnNameOk.BackColor = System.Drawing.Color.Transparent;
            this.btnNameOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNameOk.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnNameOk.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnNameOk.Image = Pictures.check;
            this.btnNameOk.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnNameOk.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnNameOk.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnNameOk.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnNameOk.Name = "btnNameOk";
            this.btnNameOk.UseVisualStyleBackColor = false;
            this.btnNameOk.Click += new System.EventHandler(this.btnNameOk_Click);
            // 
            // txbGroupName
            // 
            resources.ApplyResources(this.txbGroupName, "txbGroupName");
            this.txbGroupName.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txbGroupName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txbGroupName.Name = "txbGroupName";
            this.txbGroupName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbGroupName_KeyPress);
            // 
            // btnGroupName
            // 
            resources.ApplyResources(this.btnGroupName, "btnGroupName");
            this.btnGroupName.BackColor = System.Drawing.Color.Transparent;
            this.btnGroupName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGroupName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.iLightGroupBindingSource, "Name", true, System.Windows.Forms.DataSourceUpdateMode.Never, "<" + GlobalStrings.Unnamed + ">"));
            this.btnGroupName.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnGroupName.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnGroupName.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnGroupName.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnGroupName.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnGroupName.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnGroupName.Name = "btnGroupName";
            this.btnGroupName.UseVisualStyleBackColor = false;
            this.btnGroupName.Click += new System.EventHandler(this.btnGroupName_Click);
            // 
            // GroupPropertiesControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.btnNameCancel);
            this.Controls.Add(this.btnNameOk);
            this.Controls.Add(this.txbGroupName);
            this.Controls.Add(this.btnGroupName);
            this.Controls.Add(this.lblGroupDeviceCount);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.xpPanelGroup1);
            this.Controls.Add(this.label2);
            this.Name = "GroupPropertiesControl";
            this.Load += new System.EventHandler(this.GroupPropertiesControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xpPanelGroup1)).EndInit();
            this.xpPanelGroup1.ResumeLayout(false);
            this.panGPS.ResumeLayout(false);
            this.xpPanel2.ResumeLayout(false);
            this.doubleBufferedTableLayoutPanel2.ResumeLayout(false);
            this.xpPanel1.ResumeLayout(false);
            this.doubleBufferedTableLayoutPanel1.ResumeLayout(false);
            this.doubleBufferedTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartSavedEnergy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iLightGroupBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label2;
        private iLightUIHelper.SyncBindingSource iLightGroupBindingSource;
        private UIComponents.ImageSet imageSet1;
        private UIComponents.XPPanel xpPanel1;
        private UIComponents.ImageSet imageSet2;
        private System.Windows.Forms.Label lblCumulatedUsedEnergy;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblCurrentUsedPower;
        private System.Windows.Forms.Label label4;
        private UIComponents.XPPanel xpPanel2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox3;
        private evneRo.FlatButton btnUpdateFirmware;
        private evneRo.FlatButton btnUploadSettings;
        private System.Windows.Forms.Label lblGroupDeviceCount;
        private evneRo.FlatButton btnRefreshMeasurements;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.TextBox textBox1;
        private evneRo.FlatButton btnResetEnergyUsageCounter;
        private evneRo.FlatButton btnUploadPowerProfile;
        private evneRo.FlatButton btnExportEnergyData;
        private UIComponents.XPPanel panGPS;
        private SLedConfigurator.Map.MapControl map;
        private evneRo.FlatButton btnNameCancel;
        private evneRo.FlatButton btnNameOk;
        private System.Windows.Forms.TextBox txbGroupName;
        private evneRo.FlatButton btnGroupName;
        private evneRo.FlatButton btnAutoSetNeighbors;
        private System.Windows.Forms.Label lblSavedEnergyPercent;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label lblSavedEnergy;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartSavedEnergy;
        private evneRo.FlatButton btnOperationMode;
        private evneRo.XPPanelGroupTouch xpPanelGroup1;
        private evneRo.FlatButton btnManualOverrideSwitchGroups;
        private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel2;
        private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel1;
    }
}
