#region Using Directives

using BridaLio;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace SLedConfigurator.DeviceProperties
{
    public partial class DevicePropertiesControl : UserControl
    {
        #region Methods

        #region Private

        /// <summary>
        /// Position spinners span latitude ±90 and longitude ±180 with step 0.001, starting at 0.1.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DevicePropertiesControl));
            this.xpPanelGroup1.Controls.Add(this.panPhotinus);
            this.xpPanelGroup1.Controls.Add(this.panSensors);
            this.xpPanelGroup1.Controls.Add(this.panGen2ExtInputs);
            this.xpPanelGroup1.Controls.Add(this.panCellular);
            this.xpPanelGroup1.Controls.Add(this.panEnergy);
            this.xpPanelGroup1.Controls.Add(this.panDeviceOperation);
            this.xpPanelGroup1.Name = "xpPanelGroup1";
            this.xpPanelGroup1.PanelGradient = ((UIComponents.GradientColor)(resources.GetObject("xpPanelGroup1.PanelGradient")));
            this.xpPanelGroup1.PanelSpacing = 4;
            // 
            // panGPS
            // 
            resources.ApplyResources(this.panGPS, "panGPS");
            this.panGPS.AnimationRate = 0;
            this.panGPS.BackColor = System.Drawing.Color.Transparent;
            this.panGPS.CaptionCornerType = UIComponents.CornerType.Uppper;
            this.panGPS.CaptionGradient.End = System.Drawing.Color.AliceBlue;
            this.panGPS.CaptionGradient.Start = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(213)))), ((int)(((byte)(247)))));
            this.panGPS.CaptionGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panGPS.CaptionUnderline = System.Drawing.Color.DarkGray;
            this.panGPS.CollapsedGlyphs.Disabled = 1;
            this.panGPS.CollapsedGlyphs.Highlight = 0;
            this.panGPS.CollapsedGlyphs.ImageSet = this.imageSet2;
            this.panGPS.CollapsedGlyphs.Normal = 1;
            this.panGPS.CollapsedGlyphs.Pressed = 0;
            this.panGPS.Controls.Add(this.tlpGPS);
            this.panGPS.CurveRadius = 12;
            this.panGPS.ExpandedGlyphs.Disabled = 3;
            this.panGPS.ExpandedGlyphs.Highlight = 2;
            this.panGPS.ExpandedGlyphs.ImageSet = this.imageSet2;
            this.panGPS.ExpandedGlyphs.Normal = 3;
            this.panGPS.ExpandedGlyphs.Pressed = 2;
            this.panGPS.ForeColor = System.Drawing.SystemColors.WindowText;
            this.panGPS.HorzAlignment = System.Drawing.StringAlignment.Near;
            this.panGPS.ImageItems.Disabled = 3;
            this.panGPS.ImageItems.Highlight = 3;
            this.panGPS.ImageItems.ImageSet = this.imageSet1;
            this.panGPS.ImageItems.Normal = 3;
            this.panGPS.ImageItems.Pressed = 3;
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
            // tlpGPS
            // 
            resources.ApplyResources(this.tlpGPS, "tlpGPS");
            this.tlpGPS.Controls.Add(this.panel2, 2, 0);
            this.tlpGPS.Controls.Add(this.map, 0, 4);
            this.tlpGPS.Controls.Add(this.btnRefreshGPS, 5, 0);
            this.tlpGPS.Controls.Add(this.lblGPSTimeCaption, 1, 1);
            this.tlpGPS.Controls.Add(this.picGPSStatus, 0, 0);
            this.tlpGPS.Controls.Add(this.lblGPSTime, 2, 1);
            this.tlpGPS.Controls.Add(this.label25, 1, 0);
            this.tlpGPS.Controls.Add(this.btnSetPositionCurrentGPS, 0, 2);
            this.tlpGPS.Controls.Add(this.btnSetManualGPSPosition, 0, 3);
            this.tlpGPS.Name = "tlpGPS";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.tlpGPS.SetColumnSpan(this.panel2, 3);
            this.panel2.Controls.Add(this.panEditPosition);
            this.panel2.Controls.Add(this.btnGPSPositionCoords);
            this.panel2.Name = "panel2";
            // 
            // panEditPosition
            // 
            this.panEditPosition.Controls.Add(this.lblLong);
            this.panEditPosition.Controls.Add(this.lblLat);
            this.panEditPosition.Controls.Add(this.btnPositionCancel);
            this.panEditPosition.Controls.Add(this.btnPositionAccept);
            this.panEditPosition.Controls.Add(this.nudPositionLongitude);
            this.panEditPosition.Controls.Add(this.nudPositionLatitude);
            resources.ApplyResources(this.panEditPosition, "panEditPosition");
            this.panEditPosition.Name = "panEditPosition";
            // 
            // lblLong
            // 
            resources.ApplyResources(this.lblLong, "lblLong");
            this.lblLong.Name = "lblLong";
            // 
            // lblLat
            // 
            resources.ApplyResources(this.lblLat, "lblLat");
            this.lblLat.Name = "lblLat";
            // 
            // btnPositionCancel
            // 
            this.btnPositionCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnPositionCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPositionCancel.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            resources.ApplyResources(this.btnPositionCancel, "btnPositionCancel");
            this.btnPositionCancel.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnPositionCancel.Image = global::Pictures.cross;
            this.btnPositionCancel.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnPositionCancel.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnPositionCancel.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnPositionCancel.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnPositionCancel.Name = "btnPositionCancel";
            this.btnPositionCancel.UseVisualStyleBackColor = false;
            this.btnPositionCancel.Click += new System.EventHandler(this.btnPositionCancel_Click);
            // 
            // btnPositionAccept
            // 
            this.btnPositionAccept.BackColor = System.Drawing.Color.Transparent;
            this.btnPositionAccept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPositionAccept.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            resources.ApplyResources(this.btnPositionAccept, "btnPositionAccept");
            this.btnPositionAccept.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnPositionAccept.Image = global::Pictures.check;
            this.btnPositionAccept.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnPositionAccept.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnPositionAccept.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnPositionAccept.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnPositionAccept.Name = "btnPositionAccept";
            this.btnPositionAccept.UseVisualStyleBackColor = false;
            this.btnPositionAccept.Click += new System.EventHandler(this.btnPositionAccept_Click);
            // 
            // nudPositionLongitude
            // 
            this.nudPositionLongitude.DecimalPlaces = 4;
            this.nudPositionLongitude.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            resources.ApplyResources(this.nudPositionLongitude, "nudPositionLongitude");
            this.nudPositionLongitude.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.nudPositionLongitude.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.nudPositionLongitude.Name = "nudPositionLongitude";
            this.nudPositionLongitude.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudPositionLongitude.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nudPositionLongitude_KeyPress);
            // 
            // nudPositionLatitude
            // 
            this.nudPositionLatitude.DecimalPlaces = 4;
            this.nudPositionLatitude.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            resources.ApplyResources(this.nudPositionLatitude, "nudPositionLatitude");
            this.nudPositionLatitude.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.nudPositionLatitude.Minimum = new decimal(new int[] {
            90,
            0,
            0,
            -2147483648});
            this.nudPositionLatitude.Name = "nudPositionLatitude";
            this.nudPositionLatitude.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudPositionLatitude.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nudPositionLatitude_KeyPress);
            // 
            // btnGPSPositionCoords
            // 
            resources.ApplyResources(this.btnGPSPositionCoords, "btnGPSPositionCoords");
            this.btnGPSPositionCoords.BackColor = System.Drawing.Color.Transparent;
            this.btnGPSPositionCoords.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGPSPositionCoords.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.gpsModuleBindingSource, "PositionString", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, global::SLedConfigurator.DeviceProperties.Strings.PositionNotSet));
            this.btnGPSPositionCoords.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnGPSPositionCoords.DisabledForeColor = System.Drawing.SystemColors.ControlText;
            this.btnGPSPositionCoords.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnGPSPositionCoords.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnGPSPositionCoords.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnGPSPositionCoords.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnGPSPositionCoords.Name = "btnGPSPositionCoords";
            this.btnGPSPositionCoords.UseVisualStyleBackColor = false;
            this.btnGPSPositionCoords.Click += new System.EventHandler(this.btnGPSPositionCoords_Click);
            // 
            // gpsModuleBindingSource
            // 
            this.gpsModuleBindingSource.DataSource = typeof(BridaLio.GPSModule);
            // 
            // map
            // 
            resources.ApplyResources(this.map, "map");
            this.map.AutopositionMap = true;
            this.tlpGPS.SetColumnSpan(this.map, 6);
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
            // btnRefreshGPS
            // 
            resources.ApplyResources(this.btnRefreshGPS, "btnRefreshGPS");
            this.btnRefreshGPS.BackColor = System.Drawing.Color.Transparent;
            this.btnRefreshGPS.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRefreshGPS.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnRefreshGPS.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnRefreshGPS.Image = global::Pictures.refresh;
            this.btnRefreshGPS.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnRefreshGPS.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnRefreshGPS.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnRefreshGPS.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnRefreshGPS.Name = "btnRefreshGPS";
            this.tlpGPS.SetRowSpan(this.btnRefreshGPS, 2);
            this.btnRefreshGPS.UseVisualStyleBackColor = false;
            this.btnRefreshGPS.Click += new System.EventHandler(this.btnRefreshGPS_Click);
            // 
            // lblGPSTimeCaption
            // 
            resources.ApplyResources(this.lblGPSTimeCaption, "lblGPSTimeCaption");
            this.lblGPSTimeCaption.Name = "lblGPSTimeCaption";
            // 
            // picGPSStatus
            // 
            resources.ApplyResources(this.picGPSStatus, "picGPSStatus");
            this.picGPSStatus.Name = "picGPSStatus";
            this.tlpGPS.SetRowSpan(this.picGPSStatus, 2);
            this.picGPSStatus.TabStop = false;
            // 
            // lblGPSTime
            // 
            resources.ApplyResources(this.lblGPSTime, "lblGPSTime");
            this.lblGPSTime.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.gpsModuleBindingSource, "DateTimeUTC", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "G"));
            this.lblGPSTime.Name = "lblGPSTime";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // btnSetPositionCurrentGPS
            // 
            resources.ApplyResources(this.btnSetPositionCurrentGPS, "btnSetPositionCurrentGPS");
            this.btnSetPositionCurrentGPS.BackColor = System.Drawing.Color.Transparent;
            this.btnSetPositionCurrentGPS.CanvasWidth = 2;
            this.tlpGPS.SetColumnSpan(this.btnSetPositionCurrentGPS, 6);
            this.btnSetPositionCurrentGPS.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSetPositionCurrentGPS.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetPositionCurrentGPS.DescriptionIndentation = 8;
            this.btnSetPositionCurrentGPS.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnSetPositionCurrentGPS.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnSetPositionCurrentGPS.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnSetPositionCurrentGPS.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnSetPositionCurrentGPS.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnSetPositionCurrentGPS.Name = "btnSetPositionCurrentGPS";
            this.btnSetPositionCurrentGPS.TextImageSpace = 6;
            this.btnSetPositionCurrentGPS.UseVisualStyleBackColor = false;
            this.btnSetPositionCurrentGPS.Click += new System.EventHandler(this.btnSetPositionCurrentGPS_Click);
            // 
            // btnSetManualGPSPosition
            // 
            resources.ApplyResources(this.btnSetManualGPSPosition, "btnSetManualGPSPosition");
            this.btnSetManualGPSPosition.BackColor = System.Drawing.Color.Transparent;
            this.btnSetManualGPSPosition.CanvasWidth = 2;
            this.tlpGPS.SetColumnSpan(this.btnSetManualGPSPosition, 6);
            this.btnSetManualGPSPosition.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSetManualGPSPosition.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetManualGPSPosition.DescriptionIndentation = 8;
            this.btnSetManualGPSPosition.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnSetManualGPSPosition.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnSetManualGPSPosition.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnSetManualGPSPosition.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnSetManualGPSPosition.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnSetManualGPSPosition.Name = "btnSetManualGPSPosition";
            this.btnSetManualGPSPosition.TextImageSpace = 6;
            this.btnSetManualGPSPosition.UseVisualStyleBackColor = false;
            this.btnSetManualGPSPosition.Click += new System.EventHandler(this.btnSetManualGPSPosition_Click);
            // 
            // imageSet1
            // 
            this.imageSet1.Images.AddRange(new System.Drawing.Image[] {
            ((System.Drawing.Image)(resources.GetObject("imageSet1.Images"))),
            ((System.Drawing.Image)(resources.GetObject("imageSet1.Images1"))),
            ((System.Drawing.Image)(resources.GetObject("imageSet1.Images2"))),
            ((System.Drawing.Image)(resources.GetObject("imageSet1.Images3"))),
            ((System.Drawing.Image)(resources.GetObject("imageSet1.Images4"))),
            ((System.Drawing.Image)(resources.GetObject("imageSet1.Images5"))),
            ((System.Drawing.Image)(resources.GetObject("imageSet1.Images6"))),
            ((System.Drawing.Image)(resources.GetObject("imageSet1.Images7"))),
            ((System.Drawing.Image)(resources.GetObject("imageSet1.Images8"))),
            ((System.Drawing.Image)(resources.GetObject("imageSet1.Images9"))),
            ((System.Drawing.Image)(resources.GetObject("imageSet1.Images10"))),
            ((System.Drawing.Image)(resources.GetObject("imageSet1.Images11"))),
            ((System.Drawing.Image)(resources.GetObject("imageSet1.Images12"))),
            ((System.Drawing.Image)(resources.GetObject("imageSet1.Images13")))});
            this.imageSet1.Size = new System.Drawing.Size(64, 64);
            this.imageSet1.TransparentColor = System.Drawing.Color.Empty;
            // 
            // panDeviceInformation
            // 
            resources.ApplyResources(this.panDeviceInformation, "panDeviceInformation");
            this.panDeviceInformation.AnimationRate = 0;
            this.panDeviceInformation.BackColor = System.Drawing.Color.Transparent;
            this.panDeviceInformation.CaptionCornerType = UIComponents.CornerType.Uppper;
            this.panDeviceInformation.CaptionGradient.End = System.Drawing.Color.AliceBlue;
            this.panDeviceInformation.CaptionGradient.Start = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(213)))), ((int)(((byte)(247)))));
            this.panDeviceInformation.CaptionGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panDeviceInformation.CaptionUnderline = System.Drawing.Color.DarkGray;
            this.panDeviceInformation.CollapsedGlyphs.Disabled = 1;
            this.panDeviceInformation.CollapsedGlyphs.Highlight = 0;
            this.panDeviceInformation.CollapsedGlyphs.ImageSet = this.imageSet2;
            this.panDeviceInformation.CollapsedGlyphs.Normal = 1;
            this.panDeviceInformation.CollapsedGlyphs.Pressed = 0;
            this.panDeviceInformation.Controls.Add(this.tlpDeviceInfo);
            this.panDeviceInformation.CurveRadius = 12;
            this.panDeviceInformation.ExpandedGlyphs.Disabled = 3;
            this.panDeviceInformation.ExpandedGlyphs.Highlight = 2;
            this.panDeviceInformation.ExpandedGlyphs.ImageSet = this.imageSet2;
            this.panDeviceInformation.ExpandedGlyphs.Normal = 3;
            this.panDeviceInformation.ExpandedGlyphs.Pressed = 2;
            this.panDeviceInformation.ForeColor = System.Drawing.SystemColors.WindowText;
            this.panDeviceInformation.HorzAlignment = System.Drawing.StringAlignment.Near;
            this.panDeviceInformation.ImageItems.Disabled = 6;
            this.panDeviceInformation.ImageItems.Highlight = 6;
            this.panDeviceInformation.ImageItems.ImageSet = this.imageSet1;
            this.panDeviceInformation.ImageItems.Normal = 6;
            this.panDeviceInformation.ImageItems.Pressed = 6;
            this.panDeviceInformation.Name = "panDeviceInformation";
            this.panDeviceInformation.PanelGradient.End = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(247)))));
            this.panDeviceInformation.PanelGradient.Start = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(247)))));
            this.panDeviceInformation.PanelGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panDeviceInformation.TextColors.Foreground = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(93)))), ((int)(((byte)(198)))));
            this.panDeviceInformation.TextHighlightColors.Foreground = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.panDeviceInformation.VertAlignment = System.Drawing.StringAlignment.Center;
            // 
            // tlpDeviceInfo
            // 
            resources.ApplyResources(this.tlpDeviceInfo, "tlpDeviceInfo");
            this.tlpDeviceInfo.Controls.Add(this.doubleBufferedTableLayoutPanel20, 4, 0);
            this.tlpDeviceInfo.Controls.Add(this.label10, 1, 0);
            this.tlpDeviceInfo.Controls.Add(this.label12, 1, 1);
            this.tlpDeviceInfo.Controls.Add(this.label9, 2, 0);
            this.tlpDeviceInfo.Controls.Add(this.label11, 2, 1);
            this.tlpDeviceInfo.Controls.Add(this.label13, 2, 2);
            this.tlpDeviceInfo.Controls.Add(this.label14, 1, 2);
            this.tlpDeviceInfo.Controls.Add(this.label33, 1, 3);
            this.tlpDeviceInfo.Controls.Add(this.label29, 2, 3);
            this.tlpDeviceInfo.Controls.Add(this.label16, 1, 4);
            this.tlpDeviceInfo.Controls.Add(this.label15, 2, 4);
            this.tlpDeviceInfo.Name = "tlpDeviceInfo";
            // 
            // doubleBufferedTableLayoutPanel20
            // 
            resources.ApplyResources(this.doubleBufferedTableLayoutPanel20, "doubleBufferedTableLayoutPanel20");
            this.tlpDeviceInfo.SetColumnSpan(this.doubleBufferedTableLayoutPanel20, 2);
            this.doubleBufferedTableLayoutPanel20.Controls.Add(this.label21, 0, 0);
            this.doubleBufferedTableLayoutPanel20.Controls.Add(this.label17, 1, 1);
            this.doubleBufferedTableLayoutPanel20.Controls.Add(this.label19, 1, 0);
            this.doubleBufferedTableLayoutPanel20.Controls.Add(this.lblWeightedLEDOperationTime, 1, 4);
            this.doubleBufferedTableLayoutPanel20.Controls.Add(this.lblTotalLedOperationTime, 1, 3);
            this.doubleBufferedTableLayoutPanel20.Controls.Add(this.lblTotalOperationTime, 1, 2);
            this.doubleBufferedTableLayoutPanel20.Controls.Add(this.label36, 0, 1);
            this.doubleBufferedTableLayoutPanel20.Controls.Add(this.lblTotalOperationTimeName, 0, 2);
            this.doubleBufferedTableLayoutPanel20.Controls.Add(this.lblTotalLedOperationTimeName, 0, 3);
            this.doubleBufferedTableLayoutPanel20.Controls.Add(this.lblWeightedLEDOperationTimeName, 0, 4);
            this.doubleBufferedTableLayoutPanel20.Name = "doubleBufferedTableLayoutPanel20";
            this.tlpDeviceInfo.SetRowSpan(this.doubleBufferedTableLayoutPanel20, 5);
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.deviceBindingSource, "DeviceTypeName", true, System.Windows.Forms.DataSourceUpdateMode.Never, "-"));
            this.label17.Name = "label17";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.deviceBindingSource, "HWDeviceType", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.label19.Name = "label19";
            // 
            // lblWeightedLEDOperationTime
            // 
            resources.ApplyResources(this.lblWeightedLEDOperationTime, "lblWeightedLEDOperationTime");
            this.lblWeightedLEDOperationTime.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.deviceBindingSource, "LedWeightedOperationTime", true, System.Windows.Forms.DataSourceUpdateMode.Never, "-"));
            this.lblWeightedLEDOperationTime.Name = "lblWeightedLEDOperationTime";
            // 
            // lblTotalLedOperationTime
            // 
            resources.ApplyResources(this.lblTotalLedOperationTime, "lblTotalLedOperationTime");
            this.lblTotalLedOperationTime.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.deviceBindingSource, "LedTime", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.lblTotalLedOperationTime.Name = "lblTotalLedOperationTime";
            // 
            // lblTotalOperationTime
            // 
            resources.ApplyResources(this.lblTotalOperationTime, "lblTotalOperationTime");
            this.lblTotalOperationTime.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.deviceBindingSource, "TotalOperationTime", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.lblTotalOperationTime.Name = "lblTotalOperationTime";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // lblTotalOperationTimeName
            // 
            resources.ApplyResources(this.lblTotalOperationTimeName, "lblTotalOperationTimeName");
            this.lblTotalOperationTimeName.Name = "lblTotalOperationTimeName";
            // 
            // lblTotalLedOperationTimeName
            // 
            resources.ApplyResources(this.lblTotalLedOperationTimeName, "lblTotalLedOperationTimeName");
            this.lblTotalLedOperationTimeName.Name = "lblTotalLedOperationTimeName";
            // 
            // lblWeightedLEDOperationTimeName
            // 
            resources.ApplyResources(this.lblWeightedLEDOperationTimeName, "lblWeightedLEDOperationTimeName");
            this.lblWeightedLEDOperationTimeName.Name = "lblWeightedLEDOperationTimeName";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.deviceBindingSource, "HardwareVersionAsString", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.label9.Name = "label9";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.deviceBindingSource, "FullFirmwareVersionString", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.label11.Name = "label11";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.deviceBindingSource, "BootloaderVersionAsString", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.label13.Name = "label13";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.deviceBindingSource, "PCBSerialNumber", true, System.Windows.Forms.DataSourceUpdateMode.Never, "-"));
            this.label29.Name = "label29";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.deviceBindingSource, "Address", true));
            this.label15.Name = "label15";
            // 
            // panStoredFirmware
            // 
            resources.ApplyResources(this.panStoredFirmware, "panStoredFirmware");
            this.panStoredFirmware.AnimationRate = 0;
            this.panStoredFirmware.BackColor = System.Drawing.Color.Transparent;
            this.panStoredFirmware.CaptionCornerType = UIComponents.CornerType.Uppper;
            this.panStoredFirmware.CaptionGradient.End = System.Drawing.Color.AliceBlue;
            this.panStoredFirmware.CaptionGradient.Start = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(213)))), ((int)(((byte)(247)))));
            this.panStoredFirmware.CaptionGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panStoredFirmware.CaptionUnderline = System.Drawing.Color.DarkGray;
            this.panStoredFirmware.CollapsedGlyphs.Disabled = 1;
            this.panStoredFirmware.CollapsedGlyphs.Highlight = 0;
            this.panStoredFirmware.CollapsedGlyphs.ImageSet = this.imageSet2;
            this.panStoredFirmware.CollapsedGlyphs.Normal = 1;
            this.panStoredFirmware.CollapsedGlyphs.Pressed = 0;
            this.panStoredFirmware.Controls.Add(this.storedFirmware);
            this.panStoredFirmware.CurveRadius = 12;
            this.panStoredFirmware.ExpandedGlyphs.Disabled = 3;
            this.panStoredFirmware.ExpandedGlyphs.Highlight = 2;
            this.panStoredFirmware.ExpandedGlyphs.ImageSet = this.imageSet2;
            this.panStoredFirmware.ExpandedGlyphs.Normal = 3;
            this.panStoredFirmware.ExpandedGlyphs.Pressed = 2;
            this.panStoredFirmware.ForeColor = System.Drawing.SystemColors.WindowText;
            this.panStoredFirmware.HorzAlignment = System.Drawing.StringAlignment.Near;
            this.panStoredFirmware.ImageItems.Disabled = 1;
            this.panStoredFirmware.ImageItems.Highlight = 1;
            this.panStoredFirmware.ImageItems.ImageSet = this.imageSet1;
            this.panStoredFirmware.ImageItems.Normal = 1;
            this.panStoredFirmware.ImageItems.Pressed = 1;
            this.panStoredFirmware.Name = "panStoredFirmware";
            this.panStoredFirmware.PanelGradient.End = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(247)))));
            this.panStoredFirmware.PanelGradient.Start = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(247)))));
            this.panStoredFirmware.PanelGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panStoredFirmware.TextColors.Foreground = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(93)))), ((int)(((byte)(198)))));
            this.panStoredFirmware.TextHighlightColors.Foreground = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.panStoredFirmware.VertAlignment = System.Drawing.StringAlignment.Center;
            // 
            // storedFirmware
            // 
            resources.ApplyResources(this.storedFirmware, "storedFirmware");
            this.storedFirmware.Device = null;
            this.storedFirmware.Name = "storedFirmware";
            this.storedFirmware.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.StoredFirmware_PropertyChanged);
            // 
            // panLightSwitchStatus
            // 
            resources.ApplyResources(this.panLightSwitchStatus, "panLightSwitchStatus");
            this.panLightSwitchStatus.AnimationRate = 0;
            this.panLightSwitchStatus.BackColor = System.Drawing.Color.Transparent;
            this.panLightSwitchStatus.CaptionCornerType = UIComponents.CornerType.Uppper;
            this.panLightSwitchStatus.CaptionGradient.End = System.Drawing.Color.AliceBlue;
            this.panLightSwitchStatus.CaptionGradient.Start = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(213)))), ((int)(((byte)(247)))));
            this.panLightSwitchStatus.CaptionGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panLightSwitchStatus.CaptionUnderline = System.Drawing.Color.DarkGray;
            this.panLightSwitchStatus.CollapsedGlyphs.Disabled = 1;
            this.panLightSwitchStatus.CollapsedGlyphs.Highlight = 0;
            this.panLightSwitchStatus.CollapsedGlyphs.ImageSet = this.imageSet2;
            this.panLightSwitchStatus.CollapsedGlyphs.Normal = 1;
            this.panLightSwitchStatus.CollapsedGlyphs.Pressed = 0;
            this.panLightSwitchStatus.Controls.Add(this.tlpLightSwitchStatus);
            this.panLightSwitchStatus.CurveRadius = 12;
            this.panLightSwitchStatus.ExpandedGlyphs.Disabled = 3;
            this.panLightSwitchStatus.ExpandedGlyphs.Highlight = 2;
            this.panLightSwitchStatus.ExpandedGlyphs.ImageSet = this.imageSet2;
            this.panLightSwitchStatus.ExpandedGlyphs.Normal = 3;
            this.panLightSwitchStatus.ExpandedGlyphs.Pressed = 2;
            this.panLightSwitchStatus.ForeColor = System.Drawing.SystemColors.WindowText;
            this.panLightSwitchStatus.HorzAlignment = System.Drawing.StringAlignment.Near;
            this.panLightSwitchStatus.ImageItems.Disabled = 13;
            this.panLightSwitchStatus.ImageItems.Highlight = 13;
            this.panLightSwitchStatus.ImageItems.ImageSet = this.imageSet1;
            this.panLightSwitchStatus.ImageItems.Normal = 13;
            this.panLightSwitchStatus.ImageItems.Pressed = 13;
            this.panLightSwitchStatus.Name = "panLightSwitchStatus";
            this.panLightSwitchStatus.PanelGradient.End = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(247)))));
            this.panLightSwitchStatus.PanelGradient.Start = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(247)))));
            this.panLightSwitchStatus.PanelGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panLightSwitchStatus.TextColors.Foreground = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(93)))), ((int)(((byte)(198)))));
            this.panLightSwitchStatus.TextHighlightColors.Foreground = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.panLightSwitchStatus.VertAlignment = System.Drawing.StringAlignment.Center;
            // 
            // tlpLightSwitchStatus
            // 
            resources.ApplyResources(this.tlpLightSwitchStatus, "tlpLightSwitchStatus");
            this.tlpLightSwitchStatus.Controls.Add(this.lblLightSwitchStatusCurrentModeValue, 2, 1);
            this.tlpLightSwitchStatus.Controls.Add(this.RefreshLightSwitch, 5, 0);
            this.tlpLightSwitchStatus.Controls.Add(this.lblLightSwitchStatusThisDeviceText, 2, 0);
            this.tlpLightSwitchStatus.Controls.Add(this.lblLightSwitchStatusMode2Value, 4, 1);
            this.tlpLightSwitchStatus.Controls.Add(this.lblLightSwitchStatusMode1Value, 3, 1);
            this.tlpLightSwitchStatus.Controls.Add(this.lblLightSwitchStatusCurrentModeText, 1, 1);
            this.tlpLightSwitchStatus.Controls.Add(this.lblLightSwitchStatusBrightnessText, 1, 2);
            this.tlpLightSwitchStatus.Controls.Add(this.lblLightSwitchStatusDeactivationText, 1, 3);
            this.tlpLightSwitchStatus.Controls.Add(this.lblLightSwitchStatusTimeoutText, 1, 4);
            this.tlpLightSwitchStatus.Controls.Add(this.lblLightSwitchStatusBrightnessValue, 2, 2);
            this.tlpLightSwitchStatus.Controls.Add(this.lblLightSwitchStatusDeactivationValue, 2, 3);
            this.tlpLightSwitchStatus.Controls.Add(this.lblLightSwitchStatusTimeoutValue, 2, 4);
            this.tlpLightSwitchStatus.Controls.Add(this.lblLightSwitchStatusBrightness1Value, 3, 2);
            this.tlpLightSwitchStatus.Controls.Add(this.lblLightSwitchStatusDeactivation1Value, 3, 3);
            this.tlpLightSwitchStatus.Controls.Add(this.lblLightSwitchStatusTimeout1Value, 3, 4);
            this.tlpLightSwitchStatus.Controls.Add(this.lblLightSwitchStatusBrightness2Value, 4, 2);
            this.tlpLightSwitchStatus.Controls.Add(this.lblLightSwitchStatusDeactivation2Value, 4, 3);
            this.tlpLightSwitchStatus.Controls.Add(this.lblLightSwitchStatusTimeout2Value, 4, 4);
            this.tlpLightSwitchStatus.Controls.Add(this.lblLightSwitchStatusInputText, 1, 5);
            this.tlpLightSwitchStatus.Controls.Add(this.lblLightSwitchStatusInput1Value, 3, 5);
            this.tlpLightSwitchStatus.Controls.Add(this.lblLightSwitchStatusInput2Value, 4, 5);
            this.tlpLightSwitchStatus.Controls.Add(this.doubleBufferedTableLayoutPanel10, 3, 0);
            this.tlpLightSwitchStatus.Controls.Add(this.doubleBufferedTableLayoutPanel11, 4, 0);
            this.tlpLightSwitchStatus.Controls.Add(this.label180, 2, 5);
            this.tlpLightSwitchStatus.Controls.Add(this.lblLightSwitchStatusIsScheduledText, 1, 6);
            this.tlpLightSwitchStatus.Controls.Add(this.lblLightSwitchStatusIsScheduledValue, 2, 6);
            this.tlpLightSwitchStatus.Name = "tlpLightSwitchStatus";
            // 
            // lblLightSwitchStatusCurrentModeValue
            // 
            resources.ApplyResources(this.lblLightSwitchStatusCurrentModeValue, "lblLightSwitchStatusCurrentModeValue");
            this.lblLightSwitchStatusCurrentModeValue.Name = "lblLightSwitchStatusCurrentModeValue";
            // 
            // RefreshLightSwitch
            // 
            resources.ApplyResources(this.RefreshLightSwitch, "RefreshLightSwitch");
            this.RefreshLightSwitch.BackColor = System.Drawing.Color.Transparent;
            this.RefreshLightSwitch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RefreshLightSwitch.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.RefreshLightSwitch.DisabledForeColor = System.Drawing.Color.Gray;
            this.RefreshLightSwitch.Image = global::Pictures.refresh;
            this.RefreshLightSwitch.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.RefreshLightSwitch.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.RefreshLightSwitch.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.RefreshLightSwitch.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.RefreshLightSwitch.Name = "RefreshLightSwitch";
            this.tlpLightSwitchStatus.SetRowSpan(this.RefreshLightSwitch, 3);
            this.RefreshLightSwitch.UseVisualStyleBackColor = false;
            this.RefreshLightSwitch.Click += new System.EventHandler(this.RefreshLightSwitch_Click);
            // 
            // lblLightSwitchStatusThisDeviceText
            // 
            resources.ApplyResources(this.lblLightSwitchStatusThisDeviceText, "lblLightSwitchStatusThisDeviceText");
            this.lblLightSwitchStatusThisDeviceText.Name = "lblLightSwitchStatusThisDeviceText";
            // 
            // lblLightSwitchStatusMode2Value
            // 
            resources.ApplyResources(this.lblLightSwitchStatusMode2Value, "lblLightSwitchStatusMode2Value");
            this.lblLightSwitchStatusMode2Value.Name = "lblLightSwitchStatusMode2Value";
            // 
            // lblLightSwitchStatusMode1Value
            // 
            resources.ApplyResources(this.lblLightSwitchStatusMode1Value, "lblLightSwitchStatusMode1Value");
            this.lblLightSwitchStatusMode1Value.Name = "lblLightSwitchStatusMode1Value";
            // 
            // lblLightSwitchStatusCurrentModeText
            // 
            resources.ApplyResources(this.lblLightSwitchStatusCurrentModeText, "lblLightSwitchStatusCurrentModeText");
            this.lblLightSwitchStatusCurrentModeText.Name = "lblLightSwitchStatusCurrentModeText";
            // 
            // lblLightSwitchStatusBrightnessText
            // 
            resources.ApplyResources(this.lblLightSwitchStatusBrightnessText, "lblLightSwitchStatusBrightnessText");
            this.lblLightSwitchStatusBrightnessText.Name = "lblLightSwitchStatusBrightnessText";
            // 
            // lblLightSwitchStatusDeactivationText
            // 
            resources.ApplyResources(this.lblLightSwitchStatusDeactivationText, "lblLightSwitchStatusDeactivationText");
            this.lblLightSwitchStatusDeactivationText.Name = "lblLightSwitchStatusDeactivationText";
            // 
            // lblLightSwitchStatusTimeoutText
            // 
            resources.ApplyResources(this.lblLightSwitchStatusTimeoutText, "lblLightSwitchStatusTimeoutText");
            this.lblLightSwitchStatusTimeoutText.Name = "lblLightSwitchStatusTimeoutText";
            // 
            // lblLightSwitchStatusBrightnessValue
            // 
            resources.ApplyResources(this.lblLightSwitchStatusBrightnessValue, "lblLightSwitchStatusBrightnessValue");
            this.lblLightSwitchStatusBrightnessValue.Name = "lblLightSwitchStatusBrightnessValue";
            // 
            // lblLightSwitchStatusDeactivationValue
            // 
            resources.ApplyResources(this.lblLightSwitchStatusDeactivationValue, "lblLightSwitchStatusDeactivationValue");
            this.lblLightSwitchStatusDeactivationValue.Name = "lblLightSwitchStatusDeactivationValue";
            // 
            // lblLightSwitchStatusTimeoutValue
            // 
            resources.ApplyResources(this.lblLightSwitchStatusTimeoutValue, "lblLightSwitchStatusTimeoutValue");
            this.lblLightSwitchStatusTimeoutValue.Name = "lblLightSwitchStatusTimeoutValue";
            // 
            // lblLightSwitchStatusBrightness1Value
            // 
            resources.ApplyResources(this.lblLightSwitchStatusBrightness1Value, "lblLightSwitchStatusBrightness1Value");
            this.lblLightSwitchStatusBrightness1Value.Name = "lblLightSwitchStatusBrightness1Value";
            // 
            // lblLightSwitchStatusDeactivation1Value
            // 
            resources.ApplyResources(this.lblLightSwitchStatusDeactivation1Value, "lblLightSwitchStatusDeactivation1Value");
            this.lblLightSwitchStatusDeactivation1Value.Name = "lblLightSwitchStatusDeactivation1Value";
            // 
            // lblLightSwitchStatusTimeout1Value
            // 
            resources.ApplyResources(this.lblLightSwitchStatusTimeout1Value, "lblLightSwitchStatusTimeout1Value");
            this.lblLightSwitchStatusTimeout1Value.Name = "lblLightSwitchStatusTimeout1Value";
            // 
            // lblLightSwitchStatusBrightness2Value
            // 
            resources.ApplyResources(this.lblLightSwitchStatusBrightness2Value, "lblLightSwitchStatusBrightness2Value");
            this.lblLightSwitchStatusBrightness2Value.Name = "lblLightSwitchStatusBrightness2Value";
            // 
            // lblLightSwitchStatusDeactivation2Value
            // 
            resources.ApplyResources(this.lblLightSwitchStatusDeactivation2Value, "lblLightSwitchStatusDeactivation2Value");
            this.lblLightSwitchStatusDeactivation2Value.Name = "lblLightSwitchStatusDeactivation2Value";
            // 
            // lblLightSwitchStatusTimeout2Value
            // 
            resources.ApplyResources(this.lblLightSwitchStatusTimeout2Value, "lblLightSwitchStatusTimeout2Value");
            this.lblLightSwitchStatusTimeout2Value.Name = "lblLightSwitchStatusTimeout2Value";
            // 
            // lblLightSwitchStatusInputText
            // 
            resources.ApplyResources(this.lblLightSwitchStatusInputText, "lblLightSwitchStatusInputText");
            this.lblLightSwitchStatusInputText.Name = "lblLightSwitchStatusInputText";
            // 
            // lblLightSwitchStatusInput1Value
            // 
            resources.ApplyResources(this.lblLightSwitchStatusInput1Value, "lblLightSwitchStatusInput1Value");
            this.lblLightSwitchStatusInput1Value.Name = "lblLightSwitchStatusInput1Value";
            // 
            // lblLightSwitchStatusInput2Value
            // 
            resources.ApplyResources(this.lblLightSwitchStatusInput2Value, "lblLightSwitchStatusInput2Value");
            this.lblLightSwitchStatusInput2Value.Name = "lblLightSwitchStatusInput2Value";
            // 
            // doubleBufferedTableLayoutPanel10
            // 
            resources.ApplyResources(this.doubleBufferedTableLayoutPanel10, "doubleBufferedTableLayoutPanel10");
            this.doubleBufferedTableLayoutPanel10.Controls.Add(this.lblLightSwitchStatus1Text, 1, 0);
            this.doubleBufferedTableLayoutPanel10.Controls.Add(this.lblLightSwitchStatus1Image, 0, 0);
            this.doubleBufferedTableLayoutPanel10.Name = "doubleBufferedTableLayoutPanel10";
            // 
            // lblLightSwitchStatus1Text
            // 
            resources.ApplyResources(this.lblLightSwitchStatus1Text, "lblLightSwitchStatus1Text");
            this.lblLightSwitchStatus1Text.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblLightSwitchStatus1Text.Name = "lblLightSwitchStatus1Text";
            // 
            // lblLightSwitchStatus1Image
            // 
            resources.ApplyResources(this.lblLightSwitchStatus1Image, "lblLightSwitchStatus1Image");
            this.lblLightSwitchStatus1Image.Image = global::Pictures.input_off;
            this.lblLightSwitchStatus1Image.Name = "lblLightSwitchStatus1Image";
            this.lblLightSwitchStatus1Image.TabStop = false;
            // 
            // doubleBufferedTableLayoutPanel11
            // 
            resources.ApplyResources(this.doubleBufferedTableLayoutPanel11, "doubleBufferedTableLayoutPanel11");
            this.doubleBufferedTableLayoutPanel11.Controls.Add(this.lblLightSwitchStatus2Text, 1, 0);
            this.doubleBufferedTableLayoutPanel11.Controls.Add(this.lblLightSwitchStatus2Image, 0, 0);
            this.doubleBufferedTableLayoutPanel11.Name = "doubleBufferedTableLayoutPanel11";
            // 
            // lblLightSwitchStatus2Text
            // 
            resources.ApplyResources(this.lblLightSwitchStatus2Text, "lblLightSwitchStatus2Text");
            this.lblLightSwitchStatus2Text.Name = "lblLightSwitchStatus2Text";
            // 
            // lblLightSwitchStatus2Image
            // 
            resources.ApplyResources(this.lblLightSwitchStatus2Image, "lblLightSwitchStatus2Image");
            this.lblLightSwitchStatus2Image.Image = global::Pictures.input_on;
            this.lblLightSwitchStatus2Image.Name = "lblLightSwitchStatus2Image";
            this.lblLightSwitchStatus2Image.TabStop = false;
            // 
            // label180
            // 
            resources.ApplyResources(this.label180, "label180");
            this.label180.Name = "label180";
            // 
            // lblLightSwitchStatusIsScheduledText
            // 
            resources.ApplyResources(this.lblLightSwitchStatusIsScheduledText, "lblLightSwitchStatusIsScheduledText");
            this.lblLightSwitchStatusIsScheduledText.Name = "lblLightSwitchStatusIsScheduledText";
            // 
            // lblLightSwitchStatusIsScheduledValue
            // 
            resources.ApplyResources(this.lblLightSwitchStatusIsScheduledValue, "lblLightSwitchStatusIsScheduledValue");
            this.tlpLightSwitchStatus.SetColumnSpan(this.lblLightSwitchStatusIsScheduledValue, 3);
            this.lblLightSwitchStatusIsScheduledValue.Name = "lblLightSwitchStatusIsScheduledValue";
            // 
            // panIOExtension
            // 
            resources.ApplyResources(this.panIOExtension, "panIOExtension");
            this.panIOExtension.AnimationRate = 0;
            this.panIOExtension.BackColor = System.Drawing.Color.Transparent;
            this.panIOExtension.CaptionCornerType = UIComponents.CornerType.Uppper;
            this.panIOExtension.CaptionGradient.End = System.Drawing.Color.AliceBlue;
            this.panIOExtension.CaptionGradient.Start = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(213)))), ((int)(((byte)(247)))));
            this.panIOExtension.CaptionGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panIOExtension.CaptionUnderline = System.Drawing.Color.DarkGray;
            this.panIOExtension.CollapsedGlyphs.Disabled = 1;
            this.panIOExtension.CollapsedGlyphs.Highlight = 0;
            this.panIOExtension.CollapsedGlyphs.ImageSet = this.imageSet2;
            this.panIOExtension.CollapsedGlyphs.Normal = 1;
            this.panIOExtension.CollapsedGlyphs.Pressed = 0;
            this.panIOExtension.Controls.Add(this.tlpExtDIO);
            this.panIOExtension.CurveRadius = 12;
            this.panIOExtension.ExpandedGlyphs.Disabled = 3;
            this.panIOExtension.ExpandedGlyphs.Highlight = 2;
            this.panIOExtension.ExpandedGlyphs.ImageSet = this.imageSet2;
            this.panIOExtension.ExpandedGlyphs.Normal = 3;
            this.panIOExtension.ExpandedGlyphs.Pressed = 2;
            this.panIOExtension.ForeColor = System.Drawing.SystemColors.WindowText;
            this.panIOExtension.HorzAlignment = System.Drawing.StringAlignment.Near;
            this.panIOExtension.ImageItems.Disabled = 10;
            this.panIOExtension.ImageItems.Highlight = 10;
            this.panIOExtension.ImageItems.ImageSet = this.imageSet1;
            this.panIOExtension.ImageItems.Normal = 10;
            this.panIOExtension.ImageItems.Pressed = 10;
            this.panIOExtension.Name = "panIOExtension";
            this.panIOExtension.PanelGradient.End = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(247)))));
            this.panIOExtension.PanelGradient.Start = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(247)))));
            this.panIOExtension.PanelGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panIOExtension.TextColors.Foreground = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(93)))), ((int)(((byte)(198)))));
            this.panIOExtension.TextHighlightColors.Foreground = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.panIOExtension.VertAlignment = System.Drawing.StringAlignment.Center;
            // 
            // tlpExtDIO
            // 
            resources.ApplyResources(this.tlpExtDIO, "tlpExtDIO");
            this.tlpExtDIO.Controls.Add(this.btnRefreshIOExt, 6, 0);
            this.tlpExtDIO.Controls.Add(this.lblDIONameDIO0, 1, 0);
            this.tlpExtDIO.Controls.Add(this.lblDIONameDIO1, 1, 1);
            this.tlpExtDIO.Controls.Add(this.lblDIONameDIO2, 1, 2);
            this.tlpExtDIO.Controls.Add(this.lblDIONameDIO3, 1, 3);
            this.tlpExtDIO.Controls.Add(this.lblDIOStatusDIO0, 3, 0);
            this.tlpExtDIO.Controls.Add(this.lblDIOStatusDIO1, 3, 1);
            this.tlpExtDIO.Controls.Add(this.lblDIOStatusDIO2, 3, 2);
            this.tlpExtDIO.Controls.Add(this.lblDIOStatusDIO3, 3, 3);
            this.tlpExtDIO.Controls.Add(this.lblDIOStatusMsgDIO0, 5, 0);
            this.tlpExtDIO.Controls.Add(this.lblDIOStatusMsgDIO1, 5, 1);
            this.tlpExtDIO.Controls.Add(this.lblDIOStatusMsgDIO2, 5, 2);
            this.tlpExtDIO.Controls.Add(this.lblDIOStatusMsgDIO3, 5, 3);
            this.tlpExtDIO.Controls.Add(this.picDIOStatusDIO0, 2, 0);
            this.tlpExtDIO.Controls.Add(this.picDIOStatusDIO1, 2, 1);
            this.tlpExtDIO.Controls.Add(this.picDIOStatusDIO2, 2, 2);
            this.tlpExtDIO.Controls.Add(this.picDIOStatusDIO3, 2, 3);
            this.tlpExtDIO.Name = "tlpExtDIO";
            // 
            // btnRefreshIOExt
            // 
            resources.ApplyResources(this.btnRefreshIOExt, "btnRefreshIOExt");
            this.btnRefreshIOExt.BackColor = System.Drawing.Color.Transparent;
            this.btnRefreshIOExt.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRefreshIOExt.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnRefreshIOExt.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnRefreshIOExt.Image = global::Pictures.refresh;
            this.btnRefreshIOExt.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.btnRefreshIOExt.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnRefreshIOExt.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.btnRefreshIOExt.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.btnRefreshIOExt.Name = "btnRefreshIOExt";
            this.tlpExtDIO.SetRowSpan(this.btnRefreshIOExt, 2);
            this.btnRefreshIOExt.UseVisualStyleBackColor = false;
            this.btnRefreshIOExt.Click += new System.EventHandler(this.btnRefreshIOExt_Click);
            // 
            // lblDIONameDIO0
            // 
            resources.ApplyResources(this.lblDIONameDIO0, "lblDIONameDIO0");
            this.lblDIONameDIO0.Name = "lblDIONameDIO0";
            // 
            // lblDIONameDIO1
            // 
            resources.ApplyResources(this.lblDIONameDIO1, "lblDIONameDIO1");
            this.lblDIONameDIO1.Name = "lblDIONameDIO1";
            // 
            // lblDIONameDIO2
            // 
            resources.ApplyResources(this.lblDIONameDIO2, "lblDIONameDIO2");
            this.lblDIONameDIO2.Name = "lblDIONameDIO2";
            // 
            // lblDIONameDIO3
            // 
            resources.ApplyResources(this.lblDIONameDIO3, "lblDIONameDIO3");
            this.lblDIONameDIO3.Name = "lblDIONameDIO3";
            // 
            // lblDIOStatusDIO0
            // 
            resources.ApplyResources(this.lblDIOStatusDIO0, "lblDIOStatusDIO0");
            this.lblDIOStatusDIO0.Name = "lblDIOStatusDIO0";
            // 
            // lblDIOStatusDIO1
            // 
            resources.ApplyResources(this.lblDIOStatusDIO1, "lblDIOStatusDIO1");
            this.lblDIOStatusDIO1.Name = "lblDIOStatusDIO1";
            // 
            // lblDIOStatusDIO2
            // 
            resources.ApplyResources(this.lblDIOStatusDIO2, "lblDIOStatusDIO2");
            this.lblDIOStatusDIO2.Name = "lblDIOStatusDIO2";
            // 
            // lblDIOStatusDIO3
            // 
            resources.ApplyResources(this.lblDIOStatusDIO3, "lblDIOStatusDIO3");
            this.lblDIOStatusDIO3.Name = "lblDIOStatusDIO3";
            // 
            // lblDIOStatusMsgDIO0
            // 
            resources.ApplyResources(this.lblDIOStatusMsgDIO0, "lblDIOStatusMsgDIO0");
            this.lblDIOStatusMsgDIO0.Name = "lblDIOStatusMsgDIO0";
            // 
            // lblDIOStatusMsgDIO1
            // 
            resources.ApplyResources(this.lblDIOStatusMsgDIO1, "lblDIOStatusMsgDIO1");
            this.lblDIOStatusMsgDIO1.Name = "lblDIOStatusMsgDIO1";
            // 
            // lblDIOStatusMsgDIO2
            // 
            resources.ApplyResources(this.lblDIOStatusMsgDIO2, "lblDIOStatusMsgDIO2");
            this.lblDIOStatusMsgDIO2.Name = "lblDIOStatusMsgDIO2";
            // 
            // lblDIOStatusMsgDIO3
            // 
            resources.ApplyResources(this.lblDIOStatusMsgDIO3, "lblDIOStatusMsgDIO3");
            this.lblDIOStatusMsgDIO3.Name = "lblDIOStatusMsgDIO3";
            // 
            // picDIOStatusDIO0
            // 
            resources.ApplyResources(this.picDIOStatusDIO0, "picDIOStatusDIO0");
            this.picDIOStatusDIO0.Image = global::Pictures.warning16;
            this.picDIOStatusDIO0.Name = "picDIOStatusDIO0";
            this.picDIOStatusDIO0.TabStop = false;
            // 
            // picDIOStatusDIO1
            // 
            resources.ApplyResources(this.picDIOStatusDIO1, "picDIOStatusDIO1");
            this.picDIOStatusDIO1.Image = global::Pictures.warning16;
            this.picDIOStatusDIO1.Name = "picDIOStatusDIO1";
            this.picDIOStatusDIO1.TabStop = false;
            // 
            // picDIOStatusDIO2
            // 
            resources.ApplyResources(this.picDIOStatusDIO2, "picDIOStatusDIO2");
            this.picDIOStatusDIO2.Image = global::Pictures.warning16;
            this.picDIOStatusDIO2.Name = "picDIOStatusDIO2";
            this.picDIOStatusDIO2.TabStop = false;
            // 
            // picDIOStatusDIO3
            // 
            resources.ApplyResources(this.picDIOStatusDIO3, "picDIOStatusDIO3");
            this.picDIOStatusDIO3.Image = global::Pictures.warning16;
            this.picDIOStatusDIO3.Name = "picDIOStatusDIO3";
            this.picDIOStatusDIO3.TabStop = false;
            // 
            // panTiltSensors
            // 
            resources.ApplyResources(this.panTiltSensors, "panTiltSensors");
            this.panTiltSensors.AnimationRate = 0;
            this.panTiltSensors.BackColor = System.Drawing.Color.Transparent;
            this.panTiltSensors.CaptionCornerType = UIComponents.CornerType.Uppper;
            this.panTiltSensors.CaptionGradient.End = System.Drawing.Color.AliceBlue;
            this.panTiltSensors.CaptionGradient.Start = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(213)))), ((int)(((byte)(247)))));
            this.panTiltSensors.CaptionGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panTiltSensors.CaptionUnderline = System.Drawing.Color.DarkGray;
            this.panTiltSensors.CollapsedGlyphs.Disabled = 1;
            this.panTiltSensors.CollapsedGlyphs.Highlight = 0;
            this.panTiltSensors.CollapsedGlyphs.ImageSet = this.imageSet2;
            this.panTiltSensors.CollapsedGlyphs.Normal = 1;
            this.panTiltSensors.CollapsedGlyphs.Pressed = 0;
            this.panTiltSensors.Controls.Add(this.doubleBufferedTableLayoutPanel6);
            this.panTiltSensors.CurveRadius = 12;
            this.panTiltSensors.ExpandedGlyphs.Disabled = 3;
            this.panTiltSensors.ExpandedGlyphs.Highlight = 2;
            this.panTiltSensors.ExpandedGlyphs.ImageSet = this.imageSet2;
            this.panTiltSensors.ExpandedGlyphs.Normal = 3;
            this.panTiltSensors.ExpandedGlyphs.Pressed = 2;
            this.panTiltSensors.ForeColor = System.Drawing.SystemColors.WindowText;
            this.panTiltSensors.HorzAlignment = System.Drawing.StringAlignment.Near;
            this.panTiltSensors.ImageItems.Disabled = 0;
            this.panTiltSensors.ImageItems.Highlight = 0;
            this.panTiltSensors.ImageItems.ImageSet = this.imageSet1;
            this.panTiltSensors.ImageItems.Normal = 0;
            this.panTiltSensors.ImageItems.Pressed = 0;
            this.panTiltSensors.Name = "panTiltSensors";
            this.panTiltSensors.PanelGradient.End = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(247)))));
            this.panTiltSensors.PanelGradient.Start = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(247)))));
            this.panTiltSensors.PanelGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.panTiltSensors.TextColors.Foreground = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(93)))), ((int)(((byte)(198)))));
            this.panTiltSensors.TextHighlightColors.Foreground = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.panTiltSensors.VertAlignment = System.Drawing.StringAlignment.Center;
            // 
            // doubleBufferedTableLayoutPanel6
            // 
            resources.ApplyResources(this.doubleBufferedTableLayoutPanel6, "doubleBufferedTableLayoutPanel6");
            this.doubleBufferedTableLayoutPanel6.Controls.Add(this.lblXAxisTiltAngle, 2, 0);
            this.doubleBufferedTableLayoutPanel6.Controls.Add(this.label100, 1, 0);
            this.doubleBufferedTableLayoutPanel6.Controls.Add(this.btnRefreshTiltSensors, 6, 0);
            this.doubleBufferedTableLayoutPanel6.Controls.Add(this.pictureBox14, 0, 0);
            this.doubleBufferedTableLayoutPanel6.Controls.Add(this.label88, 1, 1);
            this.doubleBufferedTableLayoutPanel6.Controls.Add(this.label91, 1, 2);
            this.doubleBufferedTableLayoutPanel6.Controls.Add(this.lblYAxisTiltAngle, 2, 1);
        }

        #endregion

        #endregion
    }
}
