using System.Drawing;
using System.Windows.Forms;

namespace evneRo.OperationModePreview
{
    partial class OperationModeRelay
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperationModeRelay));
            this.tblMain = new DoubleBufferedTableLayoutPanel(this.components);
            this.image = new ImageBlender();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblCurrentDeviceState = new System.Windows.Forms.Label();
            this.btnRelay = new evneRo.FlatButton();
            this.tblMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblMain
            // 
            resources.ApplyResources(this.tblMain, "tblMain");
            this.tblMain.Controls.Add(this.image, 0, 1);
            this.tblMain.Controls.Add(this.lblTitle, 0, 0);
            this.tblMain.Controls.Add(this.lblCurrentDeviceState, 1, 1);
            this.tblMain.Controls.Add(this.btnRelay, 2, 1);
            this.tblMain.Name = "tblMain";
            // 
            // image
            // 
            this.image.BackColor = Color.Transparent;
            resources.ApplyResources(this.image, "image");
            this.image.Image1 = global::evneRo.Properties.Resources.OnOff32;
            this.image.Image2 = global::evneRo.Properties.Resources.On32;
            this.image.Name = "image";
            this.image.Value = 100;
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.tblMain.SetColumnSpan(this.lblTitle, 5);
            this.lblTitle.Name = "lblTitle";
            // 
            // lblCurrentDeviceState
            // 
            resources.ApplyResources(this.lblCurrentDeviceState, "lblCurrentDeviceState");
            this.lblCurrentDeviceState.Name = "lblCurrentDeviceState";
            // 
            // btnRelay
            // 
            this.btnRelay.BackColor = Color.Transparent;
            this.btnRelay.Cursor = Cursors.Hand;
            this.btnRelay.DescriptionFont = new Font("Microsoft Sans Serif", 8.25F);
            resources.ApplyResources(this.btnRelay, "btnRelay");
            this.btnRelay.DisabledForeColor = Color.Black;
            this.btnRelay.MouseDownBorderColor = Color.DarkGray;
            this.btnRelay.MouseDownForeColor = Color.FromArgb(66, 142, 255);
            this.btnRelay.MouseOverBorderColor = Color.Gray;
            this.btnRelay.MouseOverForeColor = Color.FromArgb(66, 142, 255);
            this.btnRelay.Name = "btnRelay";
            this.btnRelay.UseVisualStyleBackColor = false;
            this.btnRelay.Click += new System.EventHandler(this.BtnRelay_Click);
            // 
            // OperationModeRelay
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tblMain);
            this.Name = "OperationModeRelay";
            this.tblMain.ResumeLayout(false);
            this.tblMain.PerformLayout();
            this.ResumeLayout(false);

        }

        private DoubleBufferedTableLayoutPanel tblMain;
        private Label lblCurrentDeviceState;
        private ImageBlender image;
        private Label lblTitle;
        private FlatButton btnRelay;
        #endregion

    }
}
