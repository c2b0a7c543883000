namespace evraZo.WinForms.LedOperationMode.FourChannelDimGraph {
    partial class FourChannelDimGraphTabControl {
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

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            tabControl = new evneRo.FlatTabControl();
            SuspendLayout();
            // 
            // tabControl
            // 
            tabControl.Alignment = System.Windows.Forms.TabAlignment.Left;
            tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            tabControl.ItemSize = new System.Drawing.Size(48, 110);
            tabControl.Location = new System.Drawing.Point(0, 0);
            tabControl.Margin = new System.Windows.Forms.Padding(4, 4, 0, 4);
            tabControl.Multiline = true;
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new System.Drawing.Size(510, 343);
            tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            tabControl.TabDescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tabControl.TabDescriptionForeColor = System.Drawing.Color.Gray;
            tabControl.TabHeight = 48;
            tabControl.TabIndex = 33;
            tabControl.TabMouseDownBorderColor = System.Drawing.Color.DarkGray;
            tabControl.TabMouseOverBorderColor = System.Drawing.Color.Gray;
            tabControl.TabWidth = 110;
            // 
            // FourChannelDimGraphTabControl
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(tabControl);
            Name = "FourChannelDimGraphTabControl";
            Size = new System.Drawing.Size(510, 343);
            ResumeLayout(false);
        }

        #endregion

        private evneRo.FlatTabControl tabControl;
    }
}
