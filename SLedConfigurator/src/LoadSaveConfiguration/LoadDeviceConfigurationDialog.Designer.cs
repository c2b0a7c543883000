namespace SLedConfigurator.LoadSaveConfiguration
{
    partial class LoadDeviceConfigurationDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadDeviceConfigurationDialog));
            this.button3 = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txbFileName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txbConfigDescription = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txbConfigName = new System.Windows.Forms.TextBox();
            this.btnLoad = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSelectNone = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.trvPropertiesToSave = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txbFileName
            // 
            resources.ApplyResources(this.txbFileName, "txbFileName");
            this.txbFileName.Name = "txbFileName";
            this.txbFileName.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txbConfigDescription
            // 
            resources.ApplyResources(this.txbConfigDescription, "txbConfigDescription");
            this.txbConfigDescription.BackColor = System.Drawing.SystemColors.Window;
            this.txbConfigDescription.Name = "txbConfigDescription";
            this.txbConfigDescription.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txbConfigName
            // 
            resources.ApplyResources(this.txbConfigName, "txbConfigName");
            this.txbConfigName.BackColor = System.Drawing.SystemColors.Window;
            this.txbConfigName.Name = "txbConfigName";
            this.txbConfigName.ReadOnly = true;
            // 
            // btnLoad
            // 
            resources.ApplyResources(this.btnLoad, "btnLoad");
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnSelectNone
            // 
            resources.ApplyResources(this.btnSelectNone, "btnSelectNone");
            this.btnSelectNone.Name = "btnSelectNone";
            this.btnSelectNone.UseVisualStyleBackColor = true;
            this.btnSelectNone.Click += new System.EventHandler(this.btnSelectNone_Click);
            // 
            // btnSelectAll
            // 
            resources.ApplyResources(this.btnSelectAll, "btnSelectAll");
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "iLightConfig";
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // trvPropertiesToSave
            // 
            resources.ApplyResources(this.trvPropertiesToSave, "trvPropertiesToSave");
            this.trvPropertiesToSave.CheckBoxes = true;
            this.trvPropertiesToSave.Name = "trvPropertiesToSave";
            this.trvPropertiesToSave.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("trvPropertiesToSave.Nodes"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("trvPropertiesToSave.Nodes1"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("trvPropertiesToSave.Nodes2")))});
            this.trvPropertiesToSave.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.trvPropertiesToSave_AfterCheck);
            // 
            // LoadDeviceConfigurationDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.trvPropertiesToSave);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txbFileName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txbConfigDescription);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txbConfigName);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSelectNone);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoadDeviceConfigurationDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LoadDeviceConfigurationDialog_FormClosed);
            this.Load += new System.EventHandler(this.LoadDeviceConfigurationDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txbFileName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txbConfigDescription;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txbConfigName;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSelectNone;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.TreeView trvPropertiesToSave;
    }
}
