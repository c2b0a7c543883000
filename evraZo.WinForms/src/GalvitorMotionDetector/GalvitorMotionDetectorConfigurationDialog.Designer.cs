namespace evraZo.WinForms.GalvitorMotionDetector
{
    partial class GalvitorMotionDetectorConfigurationDialog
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GalvitorMotionDetectorConfigurationDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnRestoreDefaultConfiguration = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.doubleBufferedTableLayoutPanel1 = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.mediaSliderSensor1Sensitivity = new MediaSlider.MediaSlider();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.fcbSensor1Activated = new evneRo.FlatCheckBox();
            this.fcbZeroDBSwitchSensor1 = new evneRo.FlatCheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.fcbSensor2Activated = new evneRo.FlatCheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.mediaSliderSensor2Sensitivity = new MediaSlider.MediaSlider();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.fcbZeroDBSwitchSensor2 = new evneRo.FlatCheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.lblSensor1Sensitivity = new System.Windows.Forms.Label();
            this.lblSensor2Sensitivity = new System.Windows.Forms.Label();
            this.pBoxActivatedSensors = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.doubleBufferedTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mediaSliderSensor1Sensitivity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaSliderSensor2Sensitivity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxActivatedSensors)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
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
            // btnRestoreDefaultConfiguration
            // 
            resources.ApplyResources(this.btnRestoreDefaultConfiguration, "btnRestoreDefaultConfiguration");
            this.tableLayoutPanel1.SetColumnSpan(this.btnRestoreDefaultConfiguration, 4);
            this.btnRestoreDefaultConfiguration.Name = "btnRestoreDefaultConfiguration";
            this.btnRestoreDefaultConfiguration.Click += new System.EventHandler(this.BtnRestoreDefaultConfiguration_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.doubleBufferedTableLayoutPanel1, 0, 16);
            this.tableLayoutPanel1.Controls.Add(this.mediaSliderSensor1Sensitivity, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.label4, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.label5, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.fcbSensor1Activated, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.fcbZeroDBSwitchSensor1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label6, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.fcbSensor2Activated, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.label3, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.mediaSliderSensor2Sensitivity, 2, 8);
            this.tableLayoutPanel1.Controls.Add(this.label7, 2, 9);
            this.tableLayoutPanel1.Controls.Add(this.label8, 3, 9);
            this.tableLayoutPanel1.Controls.Add(this.fcbZeroDBSwitchSensor2, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.label9, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.lblSensor1Sensitivity, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblSensor2Sensitivity, 2, 10);
            this.tableLayoutPanel1.Controls.Add(this.pBoxActivatedSensors, 2, 12);
            this.tableLayoutPanel1.Controls.Add(this.btnRestoreDefaultConfiguration, 0, 14);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // doubleBufferedTableLayoutPanel1
            // 
            resources.ApplyResources(this.doubleBufferedTableLayoutPanel1, "doubleBufferedTableLayoutPanel1");
            this.tableLayoutPanel1.SetColumnSpan(this.doubleBufferedTableLayoutPanel1, 4);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.btnApply, 3, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.btnCancel, 2, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.btnOK, 1, 0);
            this.doubleBufferedTableLayoutPanel1.Name = "doubleBufferedTableLayoutPanel1";
            // 
            // mediaSliderSensor1Sensitivity
            // 
            resources.ApplyResources(this.mediaSliderSensor1Sensitivity, "mediaSliderSensor1Sensitivity");
            this.mediaSliderSensor1Sensitivity.Animated = false;
            this.mediaSliderSensor1Sensitivity.AnimationSize = 0.2F;
            this.mediaSliderSensor1Sensitivity.AnimationSpeed = MediaSlider.MediaSlider.AnimateSpeed.Medium;
            this.mediaSliderSensor1Sensitivity.BackColor = System.Drawing.Color.Transparent;
            this.mediaSliderSensor1Sensitivity.BackGroundImage = null;
            this.mediaSliderSensor1Sensitivity.ButtonAccentColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.mediaSliderSensor1Sensitivity.ButtonBorderColor = System.Drawing.Color.Black;
            this.mediaSliderSensor1Sensitivity.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(247)))));
            this.mediaSliderSensor1Sensitivity.ButtonCornerRadius = ((uint)(2u));
            this.mediaSliderSensor1Sensitivity.ButtonSize = new System.Drawing.Size(10, 20);
            this.mediaSliderSensor1Sensitivity.ButtonStyle = MediaSlider.MediaSlider.ButtonType.VistaSlimArrow;
            this.tableLayoutPanel1.SetColumnSpan(this.mediaSliderSensor1Sensitivity, 2);
            this.mediaSliderSensor1Sensitivity.ContextMenuStrip = null;
            this.mediaSliderSensor1Sensitivity.HideButtonIfDisabled = false;
            this.mediaSliderSensor1Sensitivity.LargeChange = 1;
            this.mediaSliderSensor1Sensitivity.Maximum = 110;
            this.mediaSliderSensor1Sensitivity.Minimum = 10;
            this.mediaSliderSensor1Sensitivity.Name = "mediaSliderSensor1Sensitivity";
            this.mediaSliderSensor1Sensitivity.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.mediaSliderSensor1Sensitivity.ShowButtonOnHover = false;
            this.mediaSliderSensor1Sensitivity.ShowValueText = true;
            this.mediaSliderSensor1Sensitivity.SliderFlyOut = MediaSlider.MediaSlider.FlyOutStyle.None;
            this.mediaSliderSensor1Sensitivity.SmallChange = 8;
            this.mediaSliderSensor1Sensitivity.SmoothScrolling = true;
            this.mediaSliderSensor1Sensitivity.TickColor = System.Drawing.Color.DarkGray;
            this.mediaSliderSensor1Sensitivity.TickStyle = System.Windows.Forms.TickStyle.None;
            this.mediaSliderSensor1Sensitivity.TickType = MediaSlider.MediaSlider.TickMode.None;
            this.mediaSliderSensor1Sensitivity.TrackBorderColor = System.Drawing.Color.Black;
            this.mediaSliderSensor1Sensitivity.TrackDepth = 14;
            this.mediaSliderSensor1Sensitivity.TrackFillColor = System.Drawing.Color.Transparent;
            this.mediaSliderSensor1Sensitivity.TrackProgressColor = System.Drawing.Color.Lime;
            this.mediaSliderSensor1Sensitivity.TrackShadow = false;
            this.mediaSliderSensor1Sensitivity.TrackShadowColor = System.Drawing.Color.DarkGray;
            this.mediaSliderSensor1Sensitivity.TrackStyle = MediaSlider.MediaSlider.TrackType.Plain;
            this.mediaSliderSensor1Sensitivity.Value = 0;
            this.mediaSliderSensor1Sensitivity.ValueTextFormat = "{0} %";
            this.mediaSliderSensor1Sensitivity.WideTrackClickArea = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.Gray;
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.Gray;
            this.label5.Name = "label5";
            // 
            // fcbSensor1Activated
            // 
            resources.ApplyResources(this.fcbSensor1Activated, "fcbSensor1Activated");
            this.fcbSensor1Activated.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.SetColumnSpan(this.fcbSensor1Activated, 4);
            this.fcbSensor1Activated.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fcbSensor1Activated.DisabledForeColor = System.Drawing.Color.Gray;
            this.fcbSensor1Activated.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.fcbSensor1Activated.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.fcbSensor1Activated.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.fcbSensor1Activated.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.fcbSensor1Activated.Name = "fcbSensor1Activated";
            this.fcbSensor1Activated.UseVisualStyleBackColor = false;
            // 
            // fcbZeroDBSwitchSensor1
            // 
            resources.ApplyResources(this.fcbZeroDBSwitchSensor1, "fcbZeroDBSwitchSensor1");
            this.fcbZeroDBSwitchSensor1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.SetColumnSpan(this.fcbZeroDBSwitchSensor1, 3);
            this.fcbZeroDBSwitchSensor1.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fcbZeroDBSwitchSensor1.DisabledForeColor = System.Drawing.Color.Gray;
            this.fcbZeroDBSwitchSensor1.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.fcbZeroDBSwitchSensor1.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.fcbZeroDBSwitchSensor1.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.fcbZeroDBSwitchSensor1.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.fcbZeroDBSwitchSensor1.Name = "fcbZeroDBSwitchSensor1";
            this.fcbZeroDBSwitchSensor1.UseVisualStyleBackColor = false;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // fcbSensor2Activated
            // 
            resources.ApplyResources(this.fcbSensor2Activated, "fcbSensor2Activated");
            this.fcbSensor2Activated.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.SetColumnSpan(this.fcbSensor2Activated, 4);
            this.fcbSensor2Activated.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fcbSensor2Activated.DisabledForeColor = System.Drawing.Color.Gray;
            this.fcbSensor2Activated.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.fcbSensor2Activated.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.fcbSensor2Activated.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.fcbSensor2Activated.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.fcbSensor2Activated.Name = "fcbSensor2Activated";
            this.fcbSensor2Activated.UseVisualStyleBackColor = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // mediaSliderSensor2Sensitivity
            // 
            resources.ApplyResources(this.mediaSliderSensor2Sensitivity, "mediaSliderSensor2Sensitivity");
            this.mediaSliderSensor2Sensitivity.Animated = false;
            this.mediaSliderSensor2Sensitivity.AnimationSize = 0.2F;
            this.mediaSliderSensor2Sensitivity.AnimationSpeed = MediaSlider.MediaSlider.AnimateSpeed.Medium;
            this.mediaSliderSensor2Sensitivity.BackColor = System.Drawing.Color.Transparent;
            this.mediaSliderSensor2Sensitivity.BackGroundImage = null;
            this.mediaSliderSensor2Sensitivity.ButtonAccentColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.mediaSliderSensor2Sensitivity.ButtonBorderColor = System.Drawing.Color.Black;
            this.mediaSliderSensor2Sensitivity.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(223)))), ((int)(((byte)(247)))));
            this.mediaSliderSensor2Sensitivity.ButtonCornerRadius = ((uint)(2u));
            this.mediaSliderSensor2Sensitivity.ButtonSize = new System.Drawing.Size(10, 20);
            this.mediaSliderSensor2Sensitivity.ButtonStyle = MediaSlider.MediaSlider.ButtonType.VistaSlimArrow;
            this.tableLayoutPanel1.SetColumnSpan(this.mediaSliderSensor2Sensitivity, 2);
            this.mediaSliderSensor2Sensitivity.ContextMenuStrip = null;
            this.mediaSliderSensor2Sensitivity.HideButtonIfDisabled = false;
            this.mediaSliderSensor2Sensitivity.LargeChange = 1;
            this.mediaSliderSensor2Sensitivity.Maximum = 110;
            this.mediaSliderSensor2Sensitivity.Minimum = 10;
            this.mediaSliderSensor2Sensitivity.Name = "mediaSliderSensor2Sensitivity";
            this.mediaSliderSensor2Sensitivity.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.mediaSliderSensor2Sensitivity.ShowButtonOnHover = false;
            this.mediaSliderSensor2Sensitivity.ShowValueText = true;
            this.mediaSliderSensor2Sensitivity.SliderFlyOut = MediaSlider.MediaSlider.FlyOutStyle.None;
            this.mediaSliderSensor2Sensitivity.SmallChange = 8;
            this.mediaSliderSensor2Sensitivity.SmoothScrolling = true;
            this.mediaSliderSensor2Sensitivity.TickColor = System.Drawing.Color.DarkGray;
            this.mediaSliderSensor2Sensitivity.TickStyle = System.Windows.Forms.TickStyle.None;
            this.mediaSliderSensor2Sensitivity.TickType = MediaSlider.MediaSlider.TickMode.None;
            this.mediaSliderSensor2Sensitivity.TrackBorderColor = System.Drawing.Color.Black;
            this.mediaSliderSensor2Sensitivity.TrackDepth = 14;
            this.mediaSliderSensor2Sensitivity.TrackFillColor = System.Drawing.Color.Transparent;
            this.mediaSliderSensor2Sensitivity.TrackProgressColor = System.Drawing.Color.Lime;
            this.mediaSliderSensor2Sensitivity.TrackShadow = false;
            this.mediaSliderSensor2Sensitivity.TrackShadowColor = System.Drawing.Color.DarkGray;
            this.mediaSliderSensor2Sensitivity.TrackStyle = MediaSlider.MediaSlider.TrackType.Plain;
            this.mediaSliderSensor2Sensitivity.Value = 0;
            this.mediaSliderSensor2Sensitivity.ValueTextFormat = "{0} %";
            this.mediaSliderSensor2Sensitivity.WideTrackClickArea = true;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.Gray;
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.Color.Gray;
            this.label8.Name = "label8";
            // 
            // fcbZeroDBSwitchSensor2
            // 
            resources.ApplyResources(this.fcbZeroDBSwitchSensor2, "fcbZeroDBSwitchSensor2");
            this.fcbZeroDBSwitchSensor2.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.SetColumnSpan(this.fcbZeroDBSwitchSensor2, 3);
            this.fcbZeroDBSwitchSensor2.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fcbZeroDBSwitchSensor2.DisabledForeColor = System.Drawing.Color.Gray;
            this.fcbZeroDBSwitchSensor2.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.fcbZeroDBSwitchSensor2.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.fcbZeroDBSwitchSensor2.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.fcbZeroDBSwitchSensor2.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.fcbZeroDBSwitchSensor2.Name = "fcbZeroDBSwitchSensor2";
            this.fcbZeroDBSwitchSensor2.UseVisualStyleBackColor = false;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // lblSensor1Sensitivity
            // 
            this.lblSensor1Sensitivity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblSensor1Sensitivity, "lblSensor1Sensitivity");
            this.lblSensor1Sensitivity.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblSensor1Sensitivity.Name = "lblSensor1Sensitivity";
            // 
            // lblSensor2Sensitivity
            // 
            this.lblSensor2Sensitivity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblSensor2Sensitivity, "lblSensor2Sensitivity");
            this.lblSensor2Sensitivity.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblSensor2Sensitivity.Name = "lblSensor2Sensitivity";
            // 
            // pBoxActivatedSensors
            // 
            resources.ApplyResources(this.pBoxActivatedSensors, "pBoxActivatedSensors");
            this.tableLayoutPanel1.SetColumnSpan(this.pBoxActivatedSensors, 2);
            this.pBoxActivatedSensors.Image = Pictures.galvitor_both_sensors;
            this.pBoxActivatedSensors.Name = "pBoxActivatedSensors";
            this.pBoxActivatedSensors.TabStop = false;
            // 
            // GalvitorMotionDetectorConfigurationDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "GalvitorMotionDetectorConfigurationDialog";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.GalvitorMotionDetectorConfigurationDialog_FormClosed);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.doubleBufferedTableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mediaSliderSensor1Sensitivity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaSliderSensor2Sensitivity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxActivatedSensors)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnRestoreDefaultConfiguration;
        private evneRo.DoubleBufferedTableLayoutPanel tableLayoutPanel1;
        private evneRo.FlatCheckBox fcbSensor1Activated;
        private MediaSlider.MediaSlider mediaSliderSensor1Sensitivity;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private evneRo.FlatCheckBox fcbZeroDBSwitchSensor1;
        private System.Windows.Forms.Label label6;
        private evneRo.FlatCheckBox fcbSensor2Activated;
        private System.Windows.Forms.Label label3;
        private MediaSlider.MediaSlider mediaSliderSensor2Sensitivity;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private evneRo.FlatCheckBox fcbZeroDBSwitchSensor2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblSensor1Sensitivity;
        private System.Windows.Forms.Label lblSensor2Sensitivity;
        private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel1;
        private System.Windows.Forms.PictureBox pBoxActivatedSensors;
    }
}
