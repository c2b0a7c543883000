namespace evraZo.WinForms.BrightnessSensor
{
    partial class BrightnessSensorControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrightnessSensorControl));
            this.cboEnvSensorMode = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.doubleBufferedTableLayoutPanel1 = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.fcbFilter = new evneRo.FlatCheckBox();
            this.fcbTiming = new evneRo.FlatCheckBox();
            this.lblTimeout = new System.Windows.Forms.Label();
            this.msTimeout = new MediaSlider.MediaSlider();
            this.fbPlus = new evneRo.FlatButton();
            this.fbMinus = new evneRo.FlatButton();
            this.splitLine1 = new evneRo.SplitLine();
            this.lblBrightnessSensorDescription = new System.Windows.Forms.Label();
            this.cboEnvSensorEnabled = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.doubleBufferedTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.msTimeout)).BeginInit();
            this.SuspendLayout();
            // 
            // cboEnvSensorMode
            // 
            resources.ApplyResources(this.cboEnvSensorMode, "cboEnvSensorMode");
            this.cboEnvSensorMode.BackColor = System.Drawing.SystemColors.Window;
            this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.cboEnvSensorMode, 3);
            this.cboEnvSensorMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEnvSensorMode.FormattingEnabled = true;
            this.cboEnvSensorMode.Name = "cboEnvSensorMode";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // doubleBufferedTableLayoutPanel1
            // 
            resources.ApplyResources(this.doubleBufferedTableLayoutPanel1, "doubleBufferedTableLayoutPanel1");
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.label19, 0, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.fcbFilter, 0, 2);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.fcbTiming, 0, 3);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblTimeout, 2, 4);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.msTimeout, 2, 5);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.cboEnvSensorMode, 1, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.fbPlus, 3, 5);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.fbMinus, 1, 5);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.splitLine1, 0, 6);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblBrightnessSensorDescription, 0, 7);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.cboEnvSensorEnabled, 1, 1);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.doubleBufferedTableLayoutPanel1.Name = "doubleBufferedTableLayoutPanel1";
            this.doubleBufferedTableLayoutPanel1.SizeChanged += new System.EventHandler(this.doubleBufferedTableLayoutPanel1_SizeChanged);
            // 
            // fcbFilter
            // 
            resources.ApplyResources(this.fcbFilter, "fcbFilter");
            this.fcbFilter.BackColor = System.Drawing.Color.Transparent;
            this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.fcbFilter, 5);
            this.fcbFilter.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fcbFilter.DisabledForeColor = System.Drawing.Color.Gray;
            this.fcbFilter.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.fcbFilter.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.fcbFilter.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.fcbFilter.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.fcbFilter.Name = "fcbFilter";
            this.fcbFilter.UseVisualStyleBackColor = false;
            this.fcbFilter.CheckedChanged += new System.EventHandler(this.fcbFilter_CheckedChanged);
            // 
            // fcbTiming
            // 
            resources.ApplyResources(this.fcbTiming, "fcbTiming");
            this.fcbTiming.BackColor = System.Drawing.Color.Transparent;
            this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.fcbTiming, 5);
            this.fcbTiming.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fcbTiming.DisabledForeColor = System.Drawing.Color.Gray;
            this.fcbTiming.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.fcbTiming.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.fcbTiming.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.fcbTiming.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.fcbTiming.Name = "fcbTiming";
            this.fcbTiming.UseVisualStyleBackColor = false;
            this.fcbTiming.CheckedChanged += new System.EventHandler(this.fcbTiming_CheckedChanged);
            // 
            // lblTimeout
            // 
            resources.ApplyResources(this.lblTimeout, "lblTimeout");
            this.lblTimeout.Name = "lblTimeout";
            // 
            // msTimeout
            // 
            resources.ApplyResources(this.msTimeout, "msTimeout");
            this.msTimeout.Animated = false;
            this.msTimeout.AnimationSize = 0.2F;
            this.msTimeout.AnimationSpeed = MediaSlider.MediaSlider.AnimateSpeed.Normal;
            this.msTimeout.BackColor = System.Drawing.Color.Transparent;
            this.msTimeout.BackGroundImage = null;
            this.msTimeout.ButtonAccentColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.msTimeout.ButtonBorderColor = System.Drawing.Color.Black;
            this.msTimeout.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.msTimeout.ButtonCornerRadius = ((uint)(4u));
            this.msTimeout.ButtonSize = new System.Drawing.Size(14, 20);
            this.msTimeout.ButtonStyle = MediaSlider.MediaSlider.ButtonType.Square;
            this.msTimeout.ContextMenuStrip = null;
            this.msTimeout.HideButtonIfDisabled = false;
            this.msTimeout.LargeChange = 5;
            this.msTimeout.Maximum = 255;
            this.msTimeout.Minimum = 0;
            this.msTimeout.Name = "msTimeout";
            this.msTimeout.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.msTimeout.ShowButtonOnHover = false;
            this.msTimeout.SliderFlyOut = MediaSlider.MediaSlider.FlyOutStyle.None;
            this.msTimeout.SmallChange = 1;
            this.msTimeout.SmoothScrolling = true;
            this.msTimeout.TickColor = System.Drawing.Color.DarkGray;
            this.msTimeout.TickStyle = System.Windows.Forms.TickStyle.None;
            this.msTimeout.TickType = MediaSlider.MediaSlider.TickMode.Auto;
            this.msTimeout.TrackBorderColor = System.Drawing.Color.Black;
            this.msTimeout.TrackDepth = 14;
            this.msTimeout.TrackFillColor = System.Drawing.Color.Transparent;
            this.msTimeout.TrackProgressColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(101)))), ((int)(((byte)(188)))));
            this.msTimeout.TrackShadow = false;
            this.msTimeout.TrackShadowColor = System.Drawing.Color.DarkGray;
            this.msTimeout.TrackStyle = MediaSlider.MediaSlider.TrackType.Fill;
            this.msTimeout.Value = 0;
            this.msTimeout.WideTrackClickArea = true;
            this.msTimeout.ValueChanged += new System.EventHandler(this.msTimeout_ValueChanged);
            // 
            // fbPlus
            // 
            resources.ApplyResources(this.fbPlus, "fbPlus");
            this.fbPlus.BackColor = System.Drawing.Color.Transparent;
            this.fbPlus.Cursor = System.Windows.Forms.Cursors.Hand;
            this.fbPlus.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.fbPlus.DisabledForeColor = System.Drawing.Color.Gray;
            this.fbPlus.Image = global::evraZo.WinForms.Pictures.add;
            this.fbPlus.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.fbPlus.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.fbPlus.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.fbPlus.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.fbPlus.Name = "fbPlus";
            this.fbPlus.UseVisualStyleBackColor = false;
            this.fbPlus.Click += new System.EventHandler(this.fbPlus_Click);
            // 
            // fbMinus
            // 
            resources.ApplyResources(this.fbMinus, "fbMinus");
            this.fbMinus.BackColor = System.Drawing.Color.Transparent;
            this.fbMinus.Cursor = System.Windows.Forms.Cursors.Hand;
            this.fbMinus.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.fbMinus.DisabledForeColor = System.Drawing.Color.Gray;
            this.fbMinus.Image = global::evraZo.WinForms.Pictures.remove;
            this.fbMinus.MouseDownBorderColor = System.Drawing.Color.DarkGray;
            this.fbMinus.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.fbMinus.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.fbMinus.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.fbMinus.Name = "fbMinus";
            this.fbMinus.UseVisualStyleBackColor = false;
            this.fbMinus.Click += new System.EventHandler(this.fbMinus_Click);
            // 
            // splitLine1
            // 
            resources.ApplyResources(this.splitLine1, "splitLine1");
            this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.splitLine1, 5);
            this.splitLine1.LineColor = System.Drawing.SystemColors.ControlDark;
            this.splitLine1.Name = "splitLine1";
            // 
            // lblBrightnessSensorDescription
            // 
            resources.ApplyResources(this.lblBrightnessSensorDescription, "lblBrightnessSensorDescription");
            this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.lblBrightnessSensorDescription, 5);
            this.lblBrightnessSensorDescription.Name = "lblBrightnessSensorDescription";
            // 
            // cboEnvSensorEnabled
            // 
            resources.ApplyResources(this.cboEnvSensorEnabled, "cboEnvSensorEnabled");
            this.cboEnvSensorEnabled.BackColor = System.Drawing.SystemColors.Window;
            this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.cboEnvSensorEnabled, 3);
            this.cboEnvSensorEnabled.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEnvSensorEnabled.FormattingEnabled = true;
            this.cboEnvSensorEnabled.Name = "cboEnvSensorEnabled";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // BrightnessSensorControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.doubleBufferedTableLayoutPanel1);
            this.Name = "BrightnessSensorControl";
            this.Load += new System.EventHandler(this.BrightnessSensorControl_Load);
            this.doubleBufferedTableLayoutPanel1.ResumeLayout(false);
            this.doubleBufferedTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.msTimeout)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cboEnvSensorMode;
        private System.Windows.Forms.Label label19;
        private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel1;
        private evneRo.FlatCheckBox fcbFilter;
        private evneRo.FlatCheckBox fcbTiming;
        private System.Windows.Forms.Label lblTimeout;
        private MediaSlider.MediaSlider msTimeout;
        private evneRo.FlatButton fbPlus;
        private evneRo.FlatButton fbMinus;
        private evneRo.SplitLine splitLine1;
        private System.Windows.Forms.Label lblBrightnessSensorDescription;
        private System.Windows.Forms.ComboBox cboEnvSensorEnabled;
        private System.Windows.Forms.Label label1;
    }
}
