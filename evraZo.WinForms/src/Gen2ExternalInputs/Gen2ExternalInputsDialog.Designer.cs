namespace evraZo.WinForms.Gen2ExternalInputs {
    partial class Gen2ExternalInputsDialog {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Gen2ExternalInputsDialog));
            this.doubleBufferedTableLayoutPanel2 = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.btnOk = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.table = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.lblIn1Name = new System.Windows.Forms.Label();
            this.lblIn2Name = new System.Windows.Forms.Label();
            this.lblIn3Name = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.splitLine1 = new evneRo.SplitLine();
            this.splitLine2 = new evneRo.SplitLine();
            this.coboIn3Mode = new PopupControl.ComboBox();
            this.pbInverted3 = new System.Windows.Forms.PictureBox();
            this.pbInverted2 = new System.Windows.Forms.PictureBox();
            this.coboIn2Mode = new PopupControl.ComboBox();
            this.pbInverted1 = new System.Windows.Forms.PictureBox();
            this.coboIn1Mode = new PopupControl.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblDummy = new System.Windows.Forms.Label();
            this.lblWarningMotionExtInput_Icon = new System.Windows.Forms.Label();
            this.lblWarningMotionExtInput_Text = new System.Windows.Forms.Label();
            this.relayOutputs1 = new ExternalInputControl();
            this.relayOutputs2 = new ExternalInputControl();
            this.relayOutputs3 = new ExternalInputControl();
            this.doubleBufferedTableLayoutPanel2.SuspendLayout();
            this.table.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbInverted3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbInverted2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbInverted1)).BeginInit();
            this.SuspendLayout();
            // 
            // doubleBufferedTableLayoutPanel2
            // 
            resources.ApplyResources(this.doubleBufferedTableLayoutPanel2, "doubleBufferedTableLayoutPanel2");
            this.table.SetColumnSpan(this.doubleBufferedTableLayoutPanel2, 6);
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.btnOk, 1, 0);
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.btnApply, 5, 0);
            this.doubleBufferedTableLayoutPanel2.Controls.Add(this.btnCancel, 3, 0);
            this.doubleBufferedTableLayoutPanel2.Name = "doubleBufferedTableLayoutPanel2";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // table
            // 
            resources.ApplyResources(this.table, "table");
            this.table.Controls.Add(this.doubleBufferedTableLayoutPanel2, 0, 12);
            this.table.Controls.Add(this.label1, 0, 0);
            this.table.Controls.Add(this.lblIn1Name, 0, 2);
            this.table.Controls.Add(this.lblIn2Name, 0, 5);
            this.table.Controls.Add(this.lblIn3Name, 0, 8);
            this.table.Controls.Add(this.label4, 5, 0);
            this.table.Controls.Add(this.splitLine1, 0, 7);
            this.table.Controls.Add(this.splitLine2, 0, 4);
            this.table.Controls.Add(this.coboIn3Mode, 1, 8);
            this.table.Controls.Add(this.pbInverted3, 3, 8);
            this.table.Controls.Add(this.pbInverted2, 3, 5);
            this.table.Controls.Add(this.coboIn2Mode, 1, 5);
            this.table.Controls.Add(this.pbInverted1, 3, 2);
            this.table.Controls.Add(this.coboIn1Mode, 1, 2);
            this.table.Controls.Add(this.label2, 3, 0);
            this.table.Controls.Add(this.label3, 1, 0);
            this.table.Controls.Add(this.lblDummy, 0, 9);
            this.table.Controls.Add(this.lblWarningMotionExtInput_Icon, 0, 10);
            this.table.Controls.Add(this.lblWarningMotionExtInput_Text, 1, 10);
            this.table.Controls.Add(this.relayOutputs1, 5, 2);
            this.table.Controls.Add(this.relayOutputs2, 5, 5);
            this.table.Controls.Add(this.relayOutputs3, 5, 8);
            this.table.Name = "table";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblIn1Name
            // 
            resources.ApplyResources(this.lblIn1Name, "lblIn1Name");
            this.lblIn1Name.Name = "lblIn1Name";
            // 
            // lblIn2Name
            // 
            resources.ApplyResources(this.lblIn2Name, "lblIn2Name");
            this.lblIn2Name.Name = "lblIn2Name";
            // 
            // lblIn3Name
            // 
            resources.ApplyResources(this.lblIn3Name, "lblIn3Name");
            this.lblIn3Name.Name = "lblIn3Name";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // splitLine1
            // 
            resources.ApplyResources(this.splitLine1, "splitLine1");
            this.table.SetColumnSpan(this.splitLine1, 6);
            this.splitLine1.LineColor = System.Drawing.SystemColors.ControlDark;
            this.splitLine1.Name = "splitLine1";
            // 
            // splitLine2
            // 
            resources.ApplyResources(this.splitLine2, "splitLine2");
            this.table.SetColumnSpan(this.splitLine2, 6);
            this.splitLine2.LineColor = System.Drawing.SystemColors.ControlDark;
            this.splitLine2.Name = "splitLine2";
            // 
            // coboIn3Mode
            // 
            resources.ApplyResources(this.coboIn3Mode, "coboIn3Mode");
            this.coboIn3Mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.coboIn3Mode.FormattingEnabled = true;
            this.coboIn3Mode.Name = "coboIn3Mode";
            this.coboIn3Mode.SelectedIndexChanged += new System.EventHandler(this.coboIn3Mode_SelectedIndexChanged);
            // 
            // pbInverted3
            // 
            resources.ApplyResources(this.pbInverted3, "pbInverted3");
            this.pbInverted3.Image = Pictures.Unchecked20;
            this.pbInverted3.Name = "pbInverted3";
            this.pbInverted3.TabStop = false;
            this.pbInverted3.Click += new System.EventHandler(this.pbInverted3_Click);
            // 
            // pbInverted2
            // 
            resources.ApplyResources(this.pbInverted2, "pbInverted2");
            this.pbInverted2.Image = Pictures.Unchecked20;
            this.pbInverted2.Name = "pbInverted2";
            this.pbInverted2.TabStop = false;
            this.pbInverted2.Click += new System.EventHandler(this.pbInverted2_Click);
            // 
            // coboIn2Mode
            // 
            resources.ApplyResources(this.coboIn2Mode, "coboIn2Mode");
            this.coboIn2Mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.coboIn2Mode.FormattingEnabled = true;
            this.coboIn2Mode.Name = "coboIn2Mode";
            this.coboIn2Mode.SelectedIndexChanged += new System.EventHandler(this.coboIn2Mode_SelectedIndexChanged);
            // 
            // pbInverted1
            // 
            resources.ApplyResources(this.pbInverted1, "pbInverted1");
            this.pbInverted1.Image = Pictures.Unchecked20;
            this.pbInverted1.Name = "pbInverted1";
            this.pbInverted1.TabStop = false;
            this.pbInverted1.Click += new System.EventHandler(this.pbInverted1_Click);
            // 
            // coboIn1Mode
            // 
            resources.ApplyResources(this.coboIn1Mode, "coboIn1Mode");
            this.coboIn1Mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.coboIn1Mode.FormattingEnabled = true;
            this.coboIn1Mode.Name = "coboIn1Mode";
            this.coboIn1Mode.SelectedIndexChanged += new System.EventHandler(this.coboIn1Mode_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblDummy
            // 
            resources.ApplyResources(this.lblDummy, "lblDummy");
            this.lblDummy.Name = "lblDummy";
            // 
            // lblWarningMotionExtInput_Icon
            // 
            resources.ApplyResources(this.lblWarningMotionExtInput_Icon, "lblWarningMotionExtInput_Icon");
            this.lblWarningMotionExtInput_Icon.Image = Pictures.warning16;
            this.lblWarningMotionExtInput_Icon.Name = "lblWarningMotionExtInput_Icon";
            // 
            // lblWarningMotionExtInput_Text
            // 
            resources.ApplyResources(this.lblWarningMotionExtInput_Text, "lblWarningMotionExtInput_Text");
            this.table.SetColumnSpan(this.lblWarningMotionExtInput_Text, 5);
            this.lblWarningMotionExtInput_Text.Name = "lblWarningMotionExtInput_Text";
            // 
            // relayOutputs1
            // 
            resources.ApplyResources(this.relayOutputs1, "relayOutputs1");
            this.relayOutputs1.Name = "relayOutputs1";
            this.relayOutputs1.NumberOfInputs = 3;
            this.table.SetRowSpan(this.relayOutputs1, 2);
            this.relayOutputs1.States = new byte[4];
            this.relayOutputs1.ViewModes = new ExternalInputControl.ViewMode[] {
                ExternalInputControl.ViewMode.Scene,
                ExternalInputControl.ViewMode.Scene,
                ExternalInputControl.ViewMode.Scene};
            this.relayOutputs1.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.relayOutputs_PropertyChanged);
            // 
            // relayOutputs2
            // 
            resources.ApplyResources(this.relayOutputs2, "relayOutputs2");
            this.relayOutputs2.Name = "relayOutputs2";
            this.relayOutputs2.NumberOfInputs = 3;
            this.table.SetRowSpan(this.relayOutputs2, 2);
            this.relayOutputs2.States = new byte[4];
            this.relayOutputs2.ViewModes = new ExternalInputControl.ViewMode[] {
                ExternalInputControl.ViewMode.Scene,
                ExternalInputControl.ViewMode.Scene,
                ExternalInputControl.ViewMode.Scene};
            this.relayOutputs2.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.relayOutputs_PropertyChanged);
            // 
            // relayOutputs3
            // 
            resources.ApplyResources(this.relayOutputs3, "relayOutputs3");
            this.relayOutputs3.Name = "relayOutputs3";
            this.relayOutputs3.NumberOfInputs = 3;
            this.table.SetRowSpan(this.relayOutputs3, 2);
            this.relayOutputs3.States = new byte[4];
            this.relayOutputs3.ViewModes = new ExternalInputControl.ViewMode[] {
                ExternalInputControl.ViewMode.Scene,
                ExternalInputControl.ViewMode.Scene,
                ExternalInputControl.ViewMode.Scene};
            this.relayOutputs3.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.relayOutputs_PropertyChanged);
            // 
            // Gen2ExternalInputsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.table);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Gen2ExternalInputsDialog";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Gen2ExternalInputsDialog_FormClosed);
            this.doubleBufferedTableLayoutPanel2.ResumeLayout(false);
            this.table.ResumeLayout(false);
            this.table.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbInverted3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbInverted2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbInverted1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private evneRo.DoubleBufferedTableLayoutPanel table;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnCancel;
        private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblIn1Name;
        private System.Windows.Forms.Label lblIn2Name;
        private System.Windows.Forms.Label lblIn3Name;
        private PopupControl.ComboBox coboIn1Mode;
        private PopupControl.ComboBox coboIn2Mode;
        private PopupControl.ComboBox coboIn3Mode;
        private System.Windows.Forms.PictureBox pbInverted1;
        private System.Windows.Forms.PictureBox pbInverted2;
        private System.Windows.Forms.PictureBox pbInverted3;
        private evneRo.SplitLine splitLine1;
        private evneRo.SplitLine splitLine2;
        private System.Windows.Forms.Label lblDummy;
        private System.Windows.Forms.Label lblWarningMotionExtInput_Icon;
        private System.Windows.Forms.Label lblWarningMotionExtInput_Text;
        private ExternalInputControl relayOutputs1;
        private ExternalInputControl relayOutputs2;
        private ExternalInputControl relayOutputs3;
    }
}
