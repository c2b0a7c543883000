namespace evneRo.Colors
{
	partial class ColorWarmthSelector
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorWarmthSelector));
			this.grdColors = new Cyotek.Windows.Forms.ColorGrid();
			this.cbxColors = new Cyotek.Windows.Forms.ColorComboBox();
			this.lblCustomColors = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// grdColors
			// 
			this.grdColors.AutoAddColors = false;
			this.grdColors.CellBorderStyle = Cyotek.Windows.Forms.ColorCellBorderStyle.None;
			this.grdColors.CellSize = new System.Drawing.Size(15, 15);
			this.grdColors.Columns = 8;
			this.grdColors.EditMode = Cyotek.Windows.Forms.ColorEditingMode.None;
			resources.ApplyResources(this.grdColors, "grdColors");
			this.grdColors.Name = "grdColors";
			this.grdColors.Palette = Cyotek.Windows.Forms.ColorPalette.Standard;
			this.grdColors.SelectedCellStyle = Cyotek.Windows.Forms.ColorGridSelectedCellStyle.Standard;
			this.grdColors.ShowCustomColors = false;
			this.grdColors.Spacing = new System.Drawing.Size(0, 0);
			this.grdColors.ColorChanged += new System.EventHandler(this.Color_ValueChanged);
			// 
			// cbxColors
			// 
			this.cbxColors.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cbxColors, "cbxColors");
			this.cbxColors.Name = "cbxColors";
			this.cbxColors.SelectedIndexChanged += new System.EventHandler(this.Color_ValueChanged);
			// 
			// lblCustomColors
			// 
			resources.ApplyResources(this.lblCustomColors, "lblCustomColors");
			this.lblCustomColors.Name = "lblCustomColors";
			// 
			// ColorWarmthSelector
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grdColors);
			this.Controls.Add(this.cbxColors);
			this.Controls.Add(this.lblCustomColors);
			this.Name = "ColorWarmthSelector";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private Cyotek.Windows.Forms.ColorGrid grdColors;
		private Cyotek.Windows.Forms.ColorComboBox cbxColors;
		private System.Windows.Forms.Label lblCustomColors;
	}
}
