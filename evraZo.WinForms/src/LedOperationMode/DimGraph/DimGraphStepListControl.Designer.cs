namespace evraZo.WinForms.LedOperationMode.DimGraph {
    partial class DimGraphStepListControl {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DimGraphStepListControl));
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.dtpStepEndTime = new System.Windows.Forms.DateTimePicker();
            this.label17 = new System.Windows.Forms.Label();
            this.dtpStepStartTime = new System.Windows.Forms.DateTimePicker();
            this.btnMoveItemUp = new System.Windows.Forms.Button();
            this.btnMoveItemDown = new System.Windows.Forms.Button();
            this.btnAddItem = new System.Windows.Forms.Button();
            this.btnDeleteItem = new System.Windows.Forms.Button();
            this.ckbStepMotionDetection = new evneRo.FlatCheckBox();
            this.tbStepMotionPower = new MediaSlider.MediaSlider();
            this.tbStepLedPower = new MediaSlider.MediaSlider();
            this.lblMotionPower = new System.Windows.Forms.Label();
            this.lstItems = new System.Windows.Forms.ListBox();
            this.lblSelectedItem = new evneRo.SplitLine();
            ((System.ComponentModel.ISupportInitialize)(this.tbStepMotionPower)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbStepLedPower)).BeginInit();
            this.SuspendLayout();
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // dtpStepEndTime
            // 
            resources.ApplyResources(this.dtpStepEndTime, "dtpStepEndTime");
            this.dtpStepEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStepEndTime.MaxDate = new System.DateTime(1899, 12, 31, 0, 0, 0, 0);
            this.dtpStepEndTime.MinDate = new System.DateTime(1899, 12, 30, 0, 0, 0, 0);
            this.dtpStepEndTime.Name = "dtpStepEndTime";
            this.dtpStepEndTime.ShowUpDown = true;
            this.dtpStepEndTime.Value = new System.DateTime(1899, 12, 31, 0, 0, 0, 0);
            this.dtpStepEndTime.ValueChanged += new System.EventHandler(this.dtpStepEndTime_ValueChanged);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // dtpStepStartTime
            // 
            resources.ApplyResources(this.dtpStepStartTime, "dtpStepStartTime");
            this.dtpStepStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStepStartTime.MaxDate = new System.DateTime(1899, 12, 31, 0, 0, 0, 0);
            this.dtpStepStartTime.MinDate = new System.DateTime(1899, 12, 30, 0, 0, 0, 0);
            this.dtpStepStartTime.Name = "dtpStepStartTime";
            this.dtpStepStartTime.ShowUpDown = true;
            this.dtpStepStartTime.Value = new System.DateTime(1899, 12, 31, 0, 0, 0, 0);
            this.dtpStepStartTime.ValueChanged += new System.EventHandler(this.dtpStepStartTime_ValueChanged);
            // 
            // btnMoveItemUp
            // 
            resources.ApplyResources(this.btnMoveItemUp, "btnMoveItemUp");
            this.btnMoveItemUp.Image = Pictures.up;
            this.btnMoveItemUp.Name = "btnMoveItemUp";
            this.btnMoveItemUp.UseVisualStyleBackColor = true;
            this.btnMoveItemUp.Click += new System.EventHandler(this.btnMoveItemUp_Click);
            // 
            // btnMoveItemDown
            // 
            resources.ApplyResources(this.btnMoveItemDown, "btnMoveItemDown");
            this.btnMoveItemDown.Image = Pictures.down;
            this.btnMoveItemDown.Name = "btnMoveItemDown";
            this.btnMoveItemDown.UseVisualStyleBackColor = true;
            this.btnMoveItemDown.Click += new System.EventHandler(this.btnMoveItemDown_Click);
            // 
            // btnAddItem
            // 
            resources.ApplyResources(this.btnAddItem, "btnAddItem");
            this.btnAddItem.Image = Pictures.add;
            this.btnAddItem.Name = "btnAddItem";
            this.btnAddItem.UseVisualStyleBackColor = true;
            this.btnAddItem.Click += new System.EventHandler(this.btnAddItem_Click);
            // 
            // btnDeleteItem
            // 
            resources.ApplyResources(this.btnDeleteItem, "btnDeleteItem");
            this.btnDeleteItem.Image = Pictures.cross;
            this.btnDeleteItem.Name = "btnDeleteItem";
            this.btnDeleteItem.UseVisualStyleBackColor = true;
            this.btnDeleteItem.Click += new System.EventHandler(this.btnDeleteItem_Click);
            // 
            // ckbStepMotionDetection
            // 
            resources.ApplyResources(this.ckbStepMotionDetection, "ckbStepMotionDetection");
            this.ckbStepMotionDetection.BackColor = System.Drawing.Color.Transparent;
            this.ckbStepMotionDetection.CanvasWidth = 2;
            this.ckbStepMotionDetection.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbStepMotionDetection.DisabledForeColor = System.Drawing.Color.Gray;
            this.ckbStepMotionDetection.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.ckbStepMotionDetection.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.ckbStepMotionDetection.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.ckbStepMotionDetection.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.ckbStepMotionDetection.Name = "ckbStepMotionDetection";
            this.ckbStepMotionDetection.TextImageSpace = 0;
            this.ckbStepMotionDetection.UseVisualStyleBackColor = false;
            this.ckbStepMotionDetection.CheckedChanged += new System.EventHandler(this.ckbStepMotionDetection_CheckedChanged);
            // 
            // tbStepMotionPower
            // 
            resources.ApplyResources(this.tbStepMotionPower, "tbStepMotionPower");
            this.tbStepMotionPower.Animated = false;
            this.tbStepMotionPower.AnimationSize = 0.2F;
            this.tbStepMotionPower.AnimationSpeed = MediaSlider.MediaSlider.AnimateSpeed.Normal;
            this.tbStepMotionPower.BackColor = System.Drawing.Color.Transparent;
            this.tbStepMotionPower.BackGroundImage = null;
            this.tbStepMotionPower.ButtonAccentColor = System.Drawing.Color.DimGray;
            this.tbStepMotionPower.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tbStepMotionPower.ButtonColor = System.Drawing.Color.DimGray;
            this.tbStepMotionPower.ButtonCornerRadius = ((uint)(2u));
            this.tbStepMotionPower.ButtonSize = new System.Drawing.Size(10, 20);
            this.tbStepMotionPower.ButtonStyle = MediaSlider.MediaSlider.ButtonType.GlassOverlap;
            this.tbStepMotionPower.ContextMenuStrip = null;
            this.tbStepMotionPower.HideButtonIfDisabled = false;
            this.tbStepMotionPower.LargeChange = 10;
            this.tbStepMotionPower.Maximum = 100;
            this.tbStepMotionPower.Minimum = 0;
            this.tbStepMotionPower.Name = "tbStepMotionPower";
            this.tbStepMotionPower.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.tbStepMotionPower.ShowButtonOnHover = false;
            this.tbStepMotionPower.ShowValueText = true;
            this.tbStepMotionPower.SliderFlyOut = MediaSlider.MediaSlider.FlyOutStyle.None;
            this.tbStepMotionPower.SmallChange = 1;
            this.tbStepMotionPower.SmoothScrolling = true;
            this.tbStepMotionPower.TickColor = System.Drawing.Color.DarkGray;
            this.tbStepMotionPower.TickStyle = System.Windows.Forms.TickStyle.BottomRight;
            this.tbStepMotionPower.TickType = MediaSlider.MediaSlider.TickMode.LargeStepped;
            this.tbStepMotionPower.TrackBorderColor = System.Drawing.Color.DimGray;
            this.tbStepMotionPower.TrackDepth = 12;
            this.tbStepMotionPower.TrackFillColor = System.Drawing.SystemColors.ControlLight;
            this.tbStepMotionPower.TrackProgressColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(255)))));
            this.tbStepMotionPower.TrackShadow = true;
            this.tbStepMotionPower.TrackShadowColor = System.Drawing.Color.Silver;
            this.tbStepMotionPower.TrackStyle = MediaSlider.MediaSlider.TrackType.Progress;
            this.tbStepMotionPower.Value = 40;
            this.tbStepMotionPower.ValueTextFormat = "{0} %";
            this.tbStepMotionPower.WideTrackClickArea = true;
            this.tbStepMotionPower.ValueChanged += new System.EventHandler(this.tbStepMotionPower_ValueChanged);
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
            this.tbStepLedPower.TrackDepth = 12;
            this.tbStepLedPower.TrackFillColor = System.Drawing.SystemColors.ControlLight;
            this.tbStepLedPower.TrackProgressColor = System.Drawing.Color.Gold;
            this.tbStepLedPower.TrackShadow = true;
            this.tbStepLedPower.TrackShadowColor = System.Drawing.Color.Silver;
            this.tbStepLedPower.TrackStyle = MediaSlider.MediaSlider.TrackType.Progress;
            this.tbStepLedPower.Value = 40;
            this.tbStepLedPower.ValueTextFormat = "{0} %";
            this.tbStepLedPower.WideTrackClickArea = true;
            this.tbStepLedPower.ValueChanged += new System.EventHandler(this.tbStepLedPower_ValueChanged);
            // 
            // lblMotionPower
            // 
            resources.ApplyResources(this.lblMotionPower, "lblMotionPower");
            this.lblMotionPower.Name = "lblMotionPower";
            // 
            // lstItems
            // 
            resources.ApplyResources(this.lstItems, "lstItems");
            this.lstItems.FormattingEnabled = true;
            this.lstItems.Name = "lstItems";
            this.lstItems.SelectedIndexChanged += new System.EventHandler(this.lstItems_SelectedIndexChanged);
            // 
            // lblSelectedItem
            // 
            resources.ApplyResources(this.lblSelectedItem, "lblSelectedItem");
            this.lblSelectedItem.LineColor = System.Drawing.Color.Black;
            this.lblSelectedItem.Name = "lblSelectedItem";
            // 
            // DimGraphStepListControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tbStepMotionPower);
            this.Controls.Add(this.tbStepLedPower);
            this.Controls.Add(this.lstItems);
            this.Controls.Add(this.ckbStepMotionDetection);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.btnMoveItemUp);
            this.Controls.Add(this.dtpStepEndTime);
            this.Controls.Add(this.btnMoveItemDown);
            this.Controls.Add(this.dtpStepStartTime);
            this.Controls.Add(this.btnAddItem);
            this.Controls.Add(this.lblMotionPower);
            this.Controls.Add(this.btnDeleteItem);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.lblSelectedItem);
            this.Name = "DimGraphStepListControl";
            resources.ApplyResources(this, "$this");
            this.SizeChanged += new System.EventHandler(this.DimGraphStepListControl_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.tbStepMotionPower)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbStepLedPower)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MediaSlider.MediaSlider tbStepLedPower;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.DateTimePicker dtpStepEndTime;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.DateTimePicker dtpStepStartTime;
        private System.Windows.Forms.Button btnMoveItemUp;
        private System.Windows.Forms.Button btnMoveItemDown;
        private System.Windows.Forms.Button btnAddItem;
        private System.Windows.Forms.Button btnDeleteItem;
        private evneRo.FlatCheckBox ckbStepMotionDetection;
        private System.Windows.Forms.ListBox lstItems;
        private MediaSlider.MediaSlider tbStepMotionPower;
        private System.Windows.Forms.Label lblMotionPower;
        private evneRo.SplitLine lblSelectedItem;
    }
}
