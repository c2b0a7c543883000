namespace evraZo.WinForms.LedOperationMode.MotionVolume
{
    partial class ColoringMotionVolumeControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColoringMotionVolumeControl));
            this.tblMain = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.motionGraph = new MotionVolumeStepGraph();
            this.pnlEditor = new System.Windows.Forms.Panel();
            this.color = new evneRo.Colors.EditableDisplayColor();
            this.nudVolumeCount = new System.Windows.Forms.NumericUpDown();
            this.tbStepLedPower = new MediaSlider.MediaSlider();
            this.lblColor = new System.Windows.Forms.Label();
            this.lblLedPower = new System.Windows.Forms.Label();
            this.lblVolumeCount = new System.Windows.Forms.Label();
            this.lblSelectedItem = new evneRo.SplitLine();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.lstSteps = new evneRo.Colors.CustomDrawableListBox();
            this.splitLine = new evneRo.SplitLine();
            this.tblInfo = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.lblColoringInfo = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tblMain.SuspendLayout();
            this.pnlEditor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudVolumeCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbStepLedPower)).BeginInit();
            this.tblInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tblMain
            // 
            resources.ApplyResources(this.tblMain, "tblMain");
            this.tblMain.Controls.Add(this.motionGraph, 0, 2);
            this.tblMain.Controls.Add(this.pnlEditor, 0, 3);
            this.tblMain.Controls.Add(this.splitLine, 0, 0);
            this.tblMain.Controls.Add(this.tblInfo, 0, 1);
            this.tblMain.Name = "tblMain";
            // 
            // motionGraph
            // 
            this.motionGraph.BackColor = System.Drawing.Color.Transparent;
            this.motionGraph.BaseBrightness = 100;
            this.motionGraph.DimItems = null;
            this.motionGraph.DisableBaseBrightnessEditing = false;
            resources.ApplyResources(this.motionGraph, "motionGraph");
            this.motionGraph.Name = "motionGraph";
            // 
            // pnlEditor
            // 
            this.pnlEditor.Controls.Add(this.color);
            this.pnlEditor.Controls.Add(this.nudVolumeCount);
            this.pnlEditor.Controls.Add(this.tbStepLedPower);
            this.pnlEditor.Controls.Add(this.lblColor);
            this.pnlEditor.Controls.Add(this.lblLedPower);
            this.pnlEditor.Controls.Add(this.lblVolumeCount);
            this.pnlEditor.Controls.Add(this.lblSelectedItem);
            this.pnlEditor.Controls.Add(this.btnUp);
            this.pnlEditor.Controls.Add(this.btnDown);
            this.pnlEditor.Controls.Add(this.lstSteps);
            resources.ApplyResources(this.pnlEditor, "pnlEditor");
            this.pnlEditor.Name = "pnlEditor";
            // 
            // color
            // 
            resources.ApplyResources(this.color, "color");
            this.color.BackColor = System.Drawing.Color.Transparent;
            this.color.Cursor = System.Windows.Forms.Cursors.Hand;
            this.color.Direction = evneRo.Colors.ColorDropDownDirection.Up;
            this.color.DisabledForeColor = System.Drawing.Color.Gray;
            this.color.DropDown = null;
            this.color.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.color.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.color.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.color.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.color.Name = "color";
            this.color.SelectedValue = ((byte)(0));
            this.color.UseVisualStyleBackColor = false;
            this.color.SelectedValueChanged += new System.EventHandler(this.Color_SelectedValueChanged);
            // 
            // nudVolumeCount
            // 
            resources.ApplyResources(this.nudVolumeCount, "nudVolumeCount");
            this.nudVolumeCount.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudVolumeCount.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudVolumeCount.Name = "nudVolumeCount";
            // 
            // tbStepLedPower
            // 
            resources.ApplyResources(this.tbStepLedPower, "tbStepLedPower");
            this.tbStepLedPower.Animated = false;
            this.tbStepLedPower.AnimationSize = 0.2F;
            this.tbStepLedPower.AnimationSpeed = MediaSlider.MediaSlider.AnimateSpeed.Normal;
            this.tbStepLedPower.BackColor = System.Drawing.Color.Transparent;
            this.tbStepLedPower.BackGroundImage = null;
            this.tbStepLedPower.ButtonAccentColor = System.Drawing.Color.DimGray;
            this.tbStepLedPower.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tbStepLedPower.ButtonColor = System.Drawing.Color.DimGray;
            this.tbStepLedPower.ButtonCornerRadius = ((uint)(2u));
            this.tbStepLedPower.ButtonSize = new System.Drawing.Size(10, 20);
            this.tbStepLedPower.ButtonStyle = MediaSlider.MediaSlider.ButtonType.GlassOverlap;
            this.tbStepLedPower.ContextMenuStrip = null;
            this.tbStepLedPower.HideButtonIfDisabled = false;
            this.tbStepLedPower.LargeChange = 10;
            this.tbStepLedPower.Maximum = 100;
            this.tbStepLedPower.Minimum = 0;
            this.tbStepLedPower.Name = "tbStepLedPower";
            this.tbStepLedPower.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.tbStepLedPower.ShowButtonOnHover = false;
            this.tbStepLedPower.ShowValueText = true;
            this.tbStepLedPower.SliderFlyOut = MediaSlider.MediaSlider.FlyOutStyle.None;
            this.tbStepLedPower.SmallChange = 1;
            this.tbStepLedPower.SmoothScrolling = true;
            this.tbStepLedPower.TickColor = System.Drawing.Color.DarkGray;
            this.tbStepLedPower.TickStyle = System.Windows.Forms.TickStyle.BottomRight;
            this.tbStepLedPower.TickType = MediaSlider.MediaSlider.TickMode.LargeStepped;
            this.tbStepLedPower.TrackBorderColor = System.Drawing.Color.DimGray;
            this.tbStepLedPower.TrackDepth = 14;
            this.tbStepLedPower.TrackFillColor = System.Drawing.SystemColors.ControlLight;
            this.tbStepLedPower.TrackProgressColor = System.Drawing.Color.Gold;
            this.tbStepLedPower.TrackShadow = true;
            this.tbStepLedPower.TrackShadowColor = System.Drawing.Color.Silver;
            this.tbStepLedPower.TrackStyle = MediaSlider.MediaSlider.TrackType.Progress;
            this.tbStepLedPower.Value = 40;
            this.tbStepLedPower.ValueTextFormat = "{0} %";
            this.tbStepLedPower.WideTrackClickArea = true;
            // 
            // lblColor
            // 
            resources.ApplyResources(this.lblColor, "lblColor");
            this.lblColor.Name = "lblColor";
            // 
            // lblLedPower
            // 
            resources.ApplyResources(this.lblLedPower, "lblLedPower");
            this.lblLedPower.Name = "lblLedPower";
            // 
            // lblVolumeCount
            // 
            resources.ApplyResources(this.lblVolumeCount, "lblVolumeCount");
            this.lblVolumeCount.Name = "lblVolumeCount";
            // 
            // lblSelectedItem
            // 
            resources.ApplyResources(this.lblSelectedItem, "lblSelectedItem");
            this.lblSelectedItem.LineColor = System.Drawing.Color.Black;
            this.lblSelectedItem.Name = "lblSelectedItem";
            // 
            // btnUp
            // 
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.Image = Pictures.up;
            this.btnUp.Name = "btnUp";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.BtnUp_Click);
            // 
            // btnDown
            // 
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Image = Pictures.down;
            this.btnDown.Name = "btnDown";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.BtnDown_Click);
            // 
            // lstSteps
            // 
            this.lstSteps.DrawItemsSelector = null;
            this.lstSteps.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lstSteps.FormattingEnabled = true;
            resources.ApplyResources(this.lstSteps, "lstSteps");
            this.lstSteps.Name = "lstSteps";
            this.lstSteps.Click += new System.EventHandler(this.LstSteps_Click);
            this.lstSteps.SelectedIndexChanged += new System.EventHandler(this.LstSteps_SelectedIndexChanged);
            // 
            // splitLine
            // 
            resources.ApplyResources(this.splitLine, "splitLine");
            this.splitLine.LineColor = System.Drawing.SystemColors.ControlDark;
            this.splitLine.Name = "splitLine";
            // 
            // tblInfo
            // 
            resources.ApplyResources(this.tblInfo, "tblInfo");
            this.tblInfo.Controls.Add(this.lblColoringInfo, 1, 0);
            this.tblInfo.Controls.Add(this.pictureBox1, 0, 0);
            this.tblInfo.Name = "tblInfo";
            // 
            // lblColoringInfo
            // 
            resources.ApplyResources(this.lblColoringInfo, "lblColoringInfo");
            this.lblColoringInfo.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblColoringInfo.Name = "lblColoringInfo";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Pictures.info24;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // ColoringMotionVolumeControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblMain);
            this.Name = "ColoringMotionVolumeControl";
            this.tblMain.ResumeLayout(false);
            this.pnlEditor.ResumeLayout(false);
            this.pnlEditor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudVolumeCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbStepLedPower)).EndInit();
            this.tblInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        private MotionVolumeStepGraph motionGraph;
        private evneRo.DoubleBufferedTableLayoutPanel tblMain;
        private System.Windows.Forms.Panel pnlEditor;
        private evneRo.Colors.CustomDrawableListBox lstSteps;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;
        private evneRo.SplitLine lblSelectedItem;
        private System.Windows.Forms.Label lblLedPower;
        private System.Windows.Forms.Label lblVolumeCount;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.NumericUpDown nudVolumeCount;
        private MediaSlider.MediaSlider tbStepLedPower;
        private evneRo.Colors.EditableDisplayColor color;
        private evneRo.SplitLine splitLine;
        private evneRo.DoubleBufferedTableLayoutPanel tblInfo;
        private System.Windows.Forms.Label lblColoringInfo;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
