namespace evneRo
{
    partial class OpCheckboxTime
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpCheckboxTime));
            this.doubleBufferedTableLayoutPanel1 = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.lblFrom = new System.Windows.Forms.Label();
            this.lblTo = new System.Windows.Forms.Label();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.flatButton1 = new FlatButton();
            this.doubleBufferedTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // doubleBufferedTableLayoutPanel1
            // 
            resources.ApplyResources(this.doubleBufferedTableLayoutPanel1, "doubleBufferedTableLayoutPanel1");
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblFrom, 0, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblTo, 1, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.dtpFrom, 0, 1);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.dtpTo, 1, 1);
            this.doubleBufferedTableLayoutPanel1.Name = "doubleBufferedTableLayoutPanel1";
            this.doubleBufferedTableLayoutPanel1.Click += new System.EventHandler(this.ControlsMouseClick);
            this.doubleBufferedTableLayoutPanel1.MouseLeave += new System.EventHandler(this.ControlsMouseLeave);
            this.doubleBufferedTableLayoutPanel1.MouseHover += new System.EventHandler(this.ControlsMouseHover);
            // 
            // lblFrom
            // 
            resources.ApplyResources(this.lblFrom, "lblFrom");
            this.lblFrom.ForeColor = System.Drawing.Color.Gray;
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Click += new System.EventHandler(this.ControlsMouseClick);
            this.lblFrom.MouseLeave += new System.EventHandler(this.ControlsMouseLeave);
            this.lblFrom.MouseHover += new System.EventHandler(this.ControlsMouseHover);
            // 
            // lblTo
            // 
            resources.ApplyResources(this.lblTo, "lblTo");
            this.lblTo.ForeColor = System.Drawing.Color.Gray;
            this.lblTo.Name = "lblTo";
            this.lblTo.Click += new System.EventHandler(this.ControlsMouseClick);
            this.lblTo.MouseLeave += new System.EventHandler(this.ControlsMouseLeave);
            this.lblTo.MouseHover += new System.EventHandler(this.ControlsMouseHover);
            // 
            // dtpFrom
            // 
            resources.ApplyResources(this.dtpFrom, "dtpFrom");
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.ShowUpDown = true;
            this.dtpFrom.Value = new System.DateTime(2021, 6, 1, 5, 0, 0, 0);
            this.dtpFrom.ValueChanged += new System.EventHandler(this.dtpFrom_ValueChanged);
            // 
            // dtpTo
            // 
            resources.ApplyResources(this.dtpTo, "dtpTo");
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.ShowUpDown = true;
            this.dtpTo.Value = new System.DateTime(2021, 6, 1, 22, 0, 0, 0);
            this.dtpTo.ValueChanged += new System.EventHandler(this.dtpTo_ValueChanged);
            // 
            // flatButton1
            // 
            this.flatButton1.BackColor = System.Drawing.Color.Transparent;
            this.flatButton1.BorderEdgeRadius = 10;
            this.flatButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButton1.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            resources.ApplyResources(this.flatButton1, "flatButton1");
            this.flatButton1.DisabledForeColor = System.Drawing.Color.Gray;
            this.flatButton1.FlatAppearance.BorderColor = System.Drawing.Color.Green;
            this.flatButton1.FlatAppearance.BorderSize = 4;
            this.flatButton1.MouseDownBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.flatButton1.MouseDownForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.flatButton1.MouseOverBorderColor = System.Drawing.Color.Gray;
            this.flatButton1.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.flatButton1.Name = "flatButton1";
            this.flatButton1.UseVisualStyleBackColor = false;
            this.flatButton1.Click += new System.EventHandler(this.ControlsMouseClick);
            // 
            // OpCheckboxTime
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.doubleBufferedTableLayoutPanel1);
            this.Controls.Add(this.flatButton1);
            this.Name = "OpCheckboxTime";
            this.Load += new System.EventHandler(this.OpCheckboxTime_Load);
            this.doubleBufferedTableLayoutPanel1.ResumeLayout(false);
            this.doubleBufferedTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private FlatButton flatButton1;
        private DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel1;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.DateTimePicker dtpTo;
    }
}
