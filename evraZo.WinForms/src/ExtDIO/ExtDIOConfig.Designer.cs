namespace evraZo.WinForms.ExtDIO
{
    partial class ExtDIOConfig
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtDIOConfig));
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.rbInputDIO3 = new System.Windows.Forms.RadioButton();
            this.rbOutputDIO3 = new System.Windows.Forms.RadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rbInputDIO2 = new System.Windows.Forms.RadioButton();
            this.rbOutputDIO2 = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rbInputDIO1 = new System.Windows.Forms.RadioButton();
            this.rbOutputDIO1 = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbInputDIO0 = new System.Windows.Forms.RadioButton();
            this.rbOutputDIO0 = new System.Windows.Forms.RadioButton();
            this.label12 = new System.Windows.Forms.Label();
            this.cboFunctionDIO0 = new System.Windows.Forms.ComboBox();
            this.lblPinNameDIO0 = new System.Windows.Forms.Label();
            this.cboFunctionDIO3 = new System.Windows.Forms.ComboBox();
            this.lblPinNameDIO1 = new System.Windows.Forms.Label();
            this.lblPinNameDIO3 = new System.Windows.Forms.Label();
            this.cboFunctionDIO1 = new System.Windows.Forms.ComboBox();
            this.cboFunctionDIO2 = new System.Windows.Forms.ComboBox();
            this.lblPinNameDIO2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.rbInitStatusHighDIO3 = new System.Windows.Forms.RadioButton();
            this.rbInitStatusLowDIO3 = new System.Windows.Forms.RadioButton();
            this.panel6 = new System.Windows.Forms.Panel();
            this.rbInitStatusHighDIO2 = new System.Windows.Forms.RadioButton();
            this.rbInitStatusLowDIO2 = new System.Windows.Forms.RadioButton();
            this.panel7 = new System.Windows.Forms.Panel();
            this.rbInitStatusHighDIO1 = new System.Windows.Forms.RadioButton();
            this.rbInitStatusLowDIO1 = new System.Windows.Forms.RadioButton();
            this.panel8 = new System.Windows.Forms.Panel();
            this.rbInitStatusHighDIO0 = new System.Windows.Forms.RadioButton();
            this.rbInitStatusLowDIO0 = new System.Windows.Forms.RadioButton();
            this.cbkAutoConfigureDIOs = new System.Windows.Forms.CheckBox();
            this.doubleBufferedTableLayoutPanel1 = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.splitLine2 = new evneRo.SplitLine();
            this.label2 = new System.Windows.Forms.Label();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            this.doubleBufferedTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.rbInputDIO3);
            this.panel4.Controls.Add(this.rbOutputDIO3);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // rbInputDIO3
            // 
            resources.ApplyResources(this.rbInputDIO3, "rbInputDIO3");
            this.rbInputDIO3.Name = "rbInputDIO3";
            this.rbInputDIO3.TabStop = true;
            this.rbInputDIO3.UseVisualStyleBackColor = true;
            this.rbInputDIO3.CheckedChanged += new System.EventHandler(this.rbInput_CheckedChanged);
            // 
            // rbOutputDIO3
            // 
            resources.ApplyResources(this.rbOutputDIO3, "rbOutputDIO3");
            this.rbOutputDIO3.Name = "rbOutputDIO3";
            this.rbOutputDIO3.TabStop = true;
            this.rbOutputDIO3.UseVisualStyleBackColor = true;
            this.rbOutputDIO3.CheckedChanged += new System.EventHandler(this.rbOutput_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rbInputDIO2);
            this.panel3.Controls.Add(this.rbOutputDIO2);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // rbInputDIO2
            // 
            resources.ApplyResources(this.rbInputDIO2, "rbInputDIO2");
            this.rbInputDIO2.Name = "rbInputDIO2";
            this.rbInputDIO2.TabStop = true;
            this.rbInputDIO2.UseVisualStyleBackColor = true;
            this.rbInputDIO2.CheckedChanged += new System.EventHandler(this.rbInput_CheckedChanged);
            // 
            // rbOutputDIO2
            // 
            resources.ApplyResources(this.rbOutputDIO2, "rbOutputDIO2");
            this.rbOutputDIO2.Name = "rbOutputDIO2";
            this.rbOutputDIO2.TabStop = true;
            this.rbOutputDIO2.UseVisualStyleBackColor = true;
            this.rbOutputDIO2.CheckedChanged += new System.EventHandler(this.rbOutput_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rbInputDIO1);
            this.panel2.Controls.Add(this.rbOutputDIO1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // rbInputDIO1
            // 
            resources.ApplyResources(this.rbInputDIO1, "rbInputDIO1");
            this.rbInputDIO1.Name = "rbInputDIO1";
            this.rbInputDIO1.TabStop = true;
            this.rbInputDIO1.UseVisualStyleBackColor = true;
            this.rbInputDIO1.CheckedChanged += new System.EventHandler(this.rbInput_CheckedChanged);
            // 
            // rbOutputDIO1
            // 
            resources.ApplyResources(this.rbOutputDIO1, "rbOutputDIO1");
            this.rbOutputDIO1.Name = "rbOutputDIO1";
            this.rbOutputDIO1.TabStop = true;
            this.rbOutputDIO1.UseVisualStyleBackColor = true;
            this.rbOutputDIO1.CheckedChanged += new System.EventHandler(this.rbOutput_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbInputDIO0);
            this.panel1.Controls.Add(this.rbOutputDIO0);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // rbInputDIO0
            // 
            resources.ApplyResources(this.rbInputDIO0, "rbInputDIO0");
            this.rbInputDIO0.Name = "rbInputDIO0";
            this.rbInputDIO0.TabStop = true;
            this.rbInputDIO0.UseVisualStyleBackColor = true;
            this.rbInputDIO0.CheckedChanged += new System.EventHandler(this.rbInput_CheckedChanged);
            // 
            // rbOutputDIO0
            // 
            resources.ApplyResources(this.rbOutputDIO0, "rbOutputDIO0");
            this.rbOutputDIO0.Name = "rbOutputDIO0";
            this.rbOutputDIO0.TabStop = true;
            this.rbOutputDIO0.UseVisualStyleBackColor = true;
            this.rbOutputDIO0.CheckedChanged += new System.EventHandler(this.rbOutput_CheckedChanged);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // cboFunctionDIO0
            // 
            resources.ApplyResources(this.cboFunctionDIO0, "cboFunctionDIO0");
            this.cboFunctionDIO0.DisplayMember = "DisplayName";
            this.cboFunctionDIO0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFunctionDIO0.FormattingEnabled = true;
            this.cboFunctionDIO0.Name = "cboFunctionDIO0";
            this.cboFunctionDIO0.ValueMember = "Function";
            this.cboFunctionDIO0.SelectedValueChanged += new System.EventHandler(this.cboFunction_SelectedValueChanged);
            // 
            // lblPinNameDIO0
            // 
            resources.ApplyResources(this.lblPinNameDIO0, "lblPinNameDIO0");
            this.lblPinNameDIO0.Name = "lblPinNameDIO0";
            // 
            // cboFunctionDIO3
            // 
            resources.ApplyResources(this.cboFunctionDIO3, "cboFunctionDIO3");
            this.cboFunctionDIO3.DisplayMember = "DisplayName";
            this.cboFunctionDIO3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFunctionDIO3.FormattingEnabled = true;
            this.cboFunctionDIO3.Name = "cboFunctionDIO3";
            this.cboFunctionDIO3.ValueMember = "Function";
            this.cboFunctionDIO3.SelectedValueChanged += new System.EventHandler(this.cboFunction_SelectedValueChanged);
            // 
            // lblPinNameDIO1
            // 
            resources.ApplyResources(this.lblPinNameDIO1, "lblPinNameDIO1");
            this.lblPinNameDIO1.Name = "lblPinNameDIO1";
            // 
            // lblPinNameDIO3
            // 
            resources.ApplyResources(this.lblPinNameDIO3, "lblPinNameDIO3");
            this.lblPinNameDIO3.Name = "lblPinNameDIO3";
            // 
            // cboFunctionDIO1
            // 
            resources.ApplyResources(this.cboFunctionDIO1, "cboFunctionDIO1");
            this.cboFunctionDIO1.DisplayMember = "DisplayName";
            this.cboFunctionDIO1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFunctionDIO1.FormattingEnabled = true;
            this.cboFunctionDIO1.Name = "cboFunctionDIO1";
            this.cboFunctionDIO1.ValueMember = "Function";
            this.cboFunctionDIO1.SelectedValueChanged += new System.EventHandler(this.cboFunction_SelectedValueChanged);
            // 
            // cboFunctionDIO2
            // 
            resources.ApplyResources(this.cboFunctionDIO2, "cboFunctionDIO2");
            this.cboFunctionDIO2.DisplayMember = "DisplayName";
            this.cboFunctionDIO2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFunctionDIO2.FormattingEnabled = true;
            this.cboFunctionDIO2.Name = "cboFunctionDIO2";
            this.cboFunctionDIO2.ValueMember = "Function";
            this.cboFunctionDIO2.SelectedValueChanged += new System.EventHandler(this.cboFunction_SelectedValueChanged);
            // 
            // lblPinNameDIO2
            // 
            resources.ApplyResources(this.lblPinNameDIO2, "lblPinNameDIO2");
            this.lblPinNameDIO2.Name = "lblPinNameDIO2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.rbInitStatusHighDIO3);
            this.panel5.Controls.Add(this.rbInitStatusLowDIO3);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // rbInitStatusHighDIO3
            // 
            resources.ApplyResources(this.rbInitStatusHighDIO3, "rbInitStatusHighDIO3");
            this.rbInitStatusHighDIO3.Name = "rbInitStatusHighDIO3";
            this.rbInitStatusHighDIO3.TabStop = true;
            this.rbInitStatusHighDIO3.UseVisualStyleBackColor = true;
            this.rbInitStatusHighDIO3.CheckedChanged += new System.EventHandler(this.rbInitHigh_CheckedChanged);
            // 
            // rbInitStatusLowDIO3
            // 
            resources.ApplyResources(this.rbInitStatusLowDIO3, "rbInitStatusLowDIO3");
            this.rbInitStatusLowDIO3.Name = "rbInitStatusLowDIO3";
            this.rbInitStatusLowDIO3.TabStop = true;
            this.rbInitStatusLowDIO3.UseVisualStyleBackColor = true;
            this.rbInitStatusLowDIO3.CheckedChanged += new System.EventHandler(this.rbInitLow_CheckedChanged);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.rbInitStatusHighDIO2);
            this.panel6.Controls.Add(this.rbInitStatusLowDIO2);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // rbInitStatusHighDIO2
            // 
            resources.ApplyResources(this.rbInitStatusHighDIO2, "rbInitStatusHighDIO2");
            this.rbInitStatusHighDIO2.Name = "rbInitStatusHighDIO2";
            this.rbInitStatusHighDIO2.TabStop = true;
            this.rbInitStatusHighDIO2.UseVisualStyleBackColor = true;
            this.rbInitStatusHighDIO2.CheckedChanged += new System.EventHandler(this.rbInitHigh_CheckedChanged);
            // 
            // rbInitStatusLowDIO2
            // 
            resources.ApplyResources(this.rbInitStatusLowDIO2, "rbInitStatusLowDIO2");
            this.rbInitStatusLowDIO2.Name = "rbInitStatusLowDIO2";
            this.rbInitStatusLowDIO2.TabStop = true;
            this.rbInitStatusLowDIO2.UseVisualStyleBackColor = true;
            this.rbInitStatusLowDIO2.CheckedChanged += new System.EventHandler(this.rbInitLow_CheckedChanged);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.rbInitStatusHighDIO1);
            this.panel7.Controls.Add(this.rbInitStatusLowDIO1);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // rbInitStatusHighDIO1
            // 
            resources.ApplyResources(this.rbInitStatusHighDIO1, "rbInitStatusHighDIO1");
            this.rbInitStatusHighDIO1.Name = "rbInitStatusHighDIO1";
            this.rbInitStatusHighDIO1.TabStop = true;
            this.rbInitStatusHighDIO1.UseVisualStyleBackColor = true;
            this.rbInitStatusHighDIO1.CheckedChanged += new System.EventHandler(this.rbInitHigh_CheckedChanged);
            // 
            // rbInitStatusLowDIO1
            // 
            resources.ApplyResources(this.rbInitStatusLowDIO1, "rbInitStatusLowDIO1");
            this.rbInitStatusLowDIO1.Name = "rbInitStatusLowDIO1";
            this.rbInitStatusLowDIO1.TabStop = true;
            this.rbInitStatusLowDIO1.UseVisualStyleBackColor = true;
            this.rbInitStatusLowDIO1.CheckedChanged += new System.EventHandler(this.rbInitLow_CheckedChanged);
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.rbInitStatusHighDIO0);
            this.panel8.Controls.Add(this.rbInitStatusLowDIO0);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // 
            // rbInitStatusHighDIO0
            // 
            resources.ApplyResources(this.rbInitStatusHighDIO0, "rbInitStatusHighDIO0");
            this.rbInitStatusHighDIO0.Name = "rbInitStatusHighDIO0";
            this.rbInitStatusHighDIO0.TabStop = true;
            this.rbInitStatusHighDIO0.UseVisualStyleBackColor = true;
            this.rbInitStatusHighDIO0.CheckedChanged += new System.EventHandler(this.rbInitHigh_CheckedChanged);
            // 
            // rbInitStatusLowDIO0
            // 
            resources.ApplyResources(this.rbInitStatusLowDIO0, "rbInitStatusLowDIO0");
            this.rbInitStatusLowDIO0.Name = "rbInitStatusLowDIO0";
            this.rbInitStatusLowDIO0.TabStop = true;
            this.rbInitStatusLowDIO0.UseVisualStyleBackColor = true;
            this.rbInitStatusLowDIO0.CheckedChanged += new System.EventHandler(this.rbInitLow_CheckedChanged);
            // 
            // cbkAutoConfigureDIOs
            // 
            resources.ApplyResources(this.cbkAutoConfigureDIOs, "cbkAutoConfigureDIOs");
            this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.cbkAutoConfigureDIOs, 4);
            this.cbkAutoConfigureDIOs.Name = "cbkAutoConfigureDIOs";
            this.cbkAutoConfigureDIOs.UseVisualStyleBackColor = true;
            this.cbkAutoConfigureDIOs.CheckedChanged += new System.EventHandler(this.cbkAutoConfigureDIOs_CheckedChanged);
            // 
            // doubleBufferedTableLayoutPanel1
            // 
            resources.ApplyResources(this.doubleBufferedTableLayoutPanel1, "doubleBufferedTableLayoutPanel1");
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.splitLine2, 0, 1);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.panel5, 3, 6);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.cbkAutoConfigureDIOs, 0, 3);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.panel6, 3, 5);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.label13, 0, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.panel7, 3, 4);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.label12, 1, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.panel8, 3, 2);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.label14, 2, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.panel4, 2, 6);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.label1, 3, 0);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.panel3, 2, 5);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblPinNameDIO0, 0, 2);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.panel2, 2, 4);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblPinNameDIO1, 0, 4);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.panel1, 2, 2);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblPinNameDIO2, 0, 5);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.cboFunctionDIO0, 1, 2);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.lblPinNameDIO3, 0, 6);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.cboFunctionDIO1, 1, 4);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.cboFunctionDIO3, 1, 6);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.cboFunctionDIO2, 1, 5);
            this.doubleBufferedTableLayoutPanel1.Controls.Add(this.label2, 0, 7);
            this.doubleBufferedTableLayoutPanel1.Name = "doubleBufferedTableLayoutPanel1";
            // 
            // splitLine2
            // 
            resources.ApplyResources(this.splitLine2, "splitLine2");
            this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.splitLine2, 4);
            this.splitLine2.LineColor = System.Drawing.SystemColors.ControlDark;
            this.splitLine2.Name = "splitLine2";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.doubleBufferedTableLayoutPanel1.SetColumnSpan(this.label2, 4);
            this.label2.Image = global::evraZo.WinForms.Pictures.warning16;
            this.label2.Name = "label2";
            // 
            // ExtDIOConfig
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.doubleBufferedTableLayoutPanel1);
            this.Name = "ExtDIOConfig";
            resources.ApplyResources(this, "$this");
            this.VisibleChanged += new System.EventHandler(this.ExtDIOConfig_VisibleChanged);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.doubleBufferedTableLayoutPanel1.ResumeLayout(false);
            this.doubleBufferedTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.RadioButton rbInputDIO3;
        private System.Windows.Forms.RadioButton rbOutputDIO3;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RadioButton rbInputDIO2;
        private System.Windows.Forms.RadioButton rbOutputDIO2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton rbInputDIO1;
        private System.Windows.Forms.RadioButton rbOutputDIO1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbInputDIO0;
        private System.Windows.Forms.RadioButton rbOutputDIO0;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cboFunctionDIO0;
        private System.Windows.Forms.Label lblPinNameDIO0;
        private System.Windows.Forms.ComboBox cboFunctionDIO3;
        private System.Windows.Forms.Label lblPinNameDIO1;
        private System.Windows.Forms.Label lblPinNameDIO3;
        private System.Windows.Forms.ComboBox cboFunctionDIO1;
        private System.Windows.Forms.ComboBox cboFunctionDIO2;
        private System.Windows.Forms.Label lblPinNameDIO2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.RadioButton rbInitStatusHighDIO3;
        private System.Windows.Forms.RadioButton rbInitStatusLowDIO3;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.RadioButton rbInitStatusHighDIO2;
        private System.Windows.Forms.RadioButton rbInitStatusLowDIO2;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.RadioButton rbInitStatusHighDIO1;
        private System.Windows.Forms.RadioButton rbInitStatusLowDIO1;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.RadioButton rbInitStatusHighDIO0;
        private System.Windows.Forms.RadioButton rbInitStatusLowDIO0;
        private System.Windows.Forms.CheckBox cbkAutoConfigureDIOs;
        private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel1;
        private evneRo.SplitLine splitLine2;
        private System.Windows.Forms.Label label2;
    }
}
