namespace evraZo.WinForms.LedOperationMode.MotionVolume
{
	partial class MotionVolumeStepListControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MotionVolumeStepListControl));
			this.tbStepLedPower = new MediaSlider.MediaSlider();
			this.lstItems = new System.Windows.Forms.ListBox();
			this.btnAddItem = new System.Windows.Forms.Button();
			this.btnDeleteItem = new System.Windows.Forms.Button();
			this.label15 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.nudVolumeCount = new System.Windows.Forms.NumericUpDown();
			this.lblSelectedItem = new evneRo.SplitLine();
			((System.ComponentModel.ISupportInitialize)(this.tbStepLedPower)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudVolumeCount)).BeginInit();
			this.SuspendLayout();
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
			this.tbStepLedPower.ValueChanged += new System.EventHandler(this.tbStepLedPower_ValueChanged);
			// 
			// lstItems
			// 
			resources.ApplyResources(this.lstItems, "lstItems");
			this.lstItems.FormattingEnabled = true;
			this.lstItems.Name = "lstItems";
			this.lstItems.SelectedIndexChanged += new System.EventHandler(this.lstItems_SelectedIndexChanged);
			// 
			// btnAddItem
			// 
			this.btnAddItem.Image = Pictures.add;
			resources.ApplyResources(this.btnAddItem, "btnAddItem");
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
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			// 
			// label17
			// 
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			// 
			// nudVolumeCount
			// 
			this.nudVolumeCount.Increment = new decimal(new int[] {
			10,
			0,
			0,
			0});
			resources.ApplyResources(this.nudVolumeCount, "nudVolumeCount");
			this.nudVolumeCount.Maximum = new decimal(new int[] {
			65535,
			0,
			0,
			0});
			this.nudVolumeCount.Name = "nudVolumeCount";
			this.nudVolumeCount.ValueChanged += new System.EventHandler(this.nudVolumeCount_ValueChanged);
			// 
			// lblSelectedItem
			// 
			resources.ApplyResources(this.lblSelectedItem, "lblSelectedItem");
			this.lblSelectedItem.LineColor = System.Drawing.Color.Black;
			this.lblSelectedItem.Name = "lblSelectedItem";
			// 
			// MotionVolumeStepListControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.nudVolumeCount);
			this.Controls.Add(this.tbStepLedPower);
			this.Controls.Add(this.lstItems);
			this.Controls.Add(this.btnAddItem);
			this.Controls.Add(this.btnDeleteItem);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.label17);
			this.Controls.Add(this.lblSelectedItem);
			this.Name = "MotionVolumeStepListControl";
			resources.ApplyResources(this, "$this");
			this.SizeChanged += new System.EventHandler(this.MotionVolumeStepListControl_SizeChanged);
			((System.ComponentModel.ISupportInitialize)(this.tbStepLedPower)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudVolumeCount)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private MediaSlider.MediaSlider tbStepLedPower;
		private System.Windows.Forms.ListBox lstItems;
		private System.Windows.Forms.Button btnAddItem;
		private System.Windows.Forms.Button btnDeleteItem;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label17;
		private evneRo.SplitLine lblSelectedItem;
		private System.Windows.Forms.NumericUpDown nudVolumeCount;
	}
}
