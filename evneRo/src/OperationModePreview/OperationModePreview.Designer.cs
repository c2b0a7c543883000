using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace evneRo.OperationModePreview
{
	partial class OperationModePreview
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
			// a disposed preview no longer follows the device (it can't invoke on its handle)
			if (disposing && m_device != null)
			{
				m_device.PropertyChanged -= Device_PropertyChanged;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperationModePreview));
			this.table = new DoubleBufferedTableLayoutPanel(this.components);
			this.brightness1 = new OperationModeBrightness();
			this.brightness2 = new OperationModeBrightness();
			this.brightness4 = new OperationModeBrightness();
			this.brightness3 = new OperationModeBrightness();
			this.relay1 = new OperationModeRelay();
			this.relay2 = new OperationModeRelay();
			this.relay4 = new OperationModeRelay();
			this.relay3 = new OperationModeRelay();
            this.table.SuspendLayout();
            this.SuspendLayout();
			// 
            // table
			// 
			this.table.ColumnCount = 1;
			this.table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            this.table.Controls.Add(this.brightness1, 0, 0);
            this.table.Controls.Add(this.brightness2, 0, 2);
			this.table.Controls.Add(this.brightness4, 0, 6);
			this.table.Controls.Add(this.brightness3, 0, 4);
            this.table.Controls.Add(this.relay1, 0, 1);
            this.table.Controls.Add(this.relay2, 0, 3);
			this.table.Controls.Add(this.relay4, 0, 7);
			this.table.Controls.Add(this.relay3, 0, 5);
			this.table.Dock = DockStyle.Fill;
			this.table.Location = new Point(0, 0);
			this.table.Name = "table";
			this.table.RowCount = 8;
			this.table.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
			this.table.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
			this.table.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
			this.table.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
			this.table.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
			this.table.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
			this.table.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
			this.table.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
			this.table.Size = new Size(910, 480);
			this.table.TabIndex = 0;
			// 
			// brightness1
			// 
			this.brightness1.Channel = 0;
			this.brightness1.Color = ((KeyValuePair<Color, string>?)(resources.GetObject("brightness1.Color")));
			this.brightness1.Editable = true;
			this.brightness1.Location = new Point(0, 0);
			this.brightness1.Margin = new Padding(0);
			this.brightness1.Name = "brightness1";
			this.brightness1.Size = new Size(910, 60);
			this.brightness1.TabIndex = 0;
			this.brightness1.Title = "Kanal 1: Umgebungshelligkeit (Ein: 66 Lux, Basis 102 Lux) mit Rückfallmodus auf Astro-Uhr (18:51 bis 07:30)";
			this.brightness1.Value = ((byte)(10));
			this.brightness1.BrightnessChanged += new System.EventHandler<OperationModeBrightness.BrightnessEventArgs>(this.BrightnessChanged);
            // 
			// brightness2
			// 
			this.brightness2.Channel = 1;
			this.brightness2.Color = ((KeyValuePair<Color, string>?)(resources.GetObject("brightness2.Color")));
			this.brightness2.Editable = true;
			this.brightness2.Location = new Point(0, 120);
			this.brightness2.Margin = new Padding(0);
			this.brightness2.Name = "brightness2";
			this.brightness2.Size = new Size(910, 60);
			this.brightness2.TabIndex = 1;
			this.brightness2.Title = "Kanal 1: Umgebungshelligkeit (Ein: 66 Lux, Basis 102 Lux) mit Rückfallmodus auf Astro-Uhr (18:51 bis 07:30)";
			this.brightness2.Value = ((byte)(10));
			this.brightness2.BrightnessChanged += new System.EventHandler<OperationModeBrightness.BrightnessEventArgs>(this.BrightnessChanged);
			// 
			// brightness4
			// 
			this.brightness4.Channel = 3;
			this.brightness4.Color = ((KeyValuePair<Color, string>?)(resources.GetObject("brightness4.Color")));
			this.brightness4.Editable = true;
			this.brightness4.Location = new Point(0, 360);
			this.brightness4.Margin = new Padding(0);
			this.brightness4.Name = "brightness4";
			this.brightness4.Size = new Size(910, 60);
			this.brightness4.TabIndex = 3;
			this.brightness4.Title = "Kanal 1: Umgebungshelligkeit (Ein: 66 Lux, Basis 102 Lux) mit Rückfallmodus auf Astro-Uhr (18:51 bis 07:30)";
			this.brightness4.Value = ((byte)(10));
			this.brightness4.BrightnessChanged += new System.EventHandler<OperationModeBrightness.BrightnessEventArgs>(this.BrightnessChanged);
			// 
			// brightness3
			// 
			this.brightness3.Channel = 2;
			this.brightness3.Color = ((KeyValuePair<Color, string>?)(resources.GetObject("brightness3.Color")));
			this.brightness3.Editable = true;
			this.brightness3.Location = new Point(0, 240);
			this.brightness3.Margin = new Padding(0);
			this.brightness3.Name = "brightness3";
			this.brightness3.Size = new Size(910, 60);
			this.brightness3.TabIndex = 2;
			this.brightness3.Title = "Kanal 1: Umgebungshelligkeit (Ein: 66 Lux, Basis 102 Lux) mit Rückfallmodus auf Astro-Uhr (18:51 bis 07:30)";
			this.brightness3.Value = ((byte)(10));
			this.brightness3.BrightnessChanged += new System.EventHandler<OperationModeBrightness.BrightnessEventArgs>(this.BrightnessChanged);
			// 
			// relay1
			// 
			this.relay1.Channel = 0;
			this.relay1.Editable = true;
			this.relay1.Location = new Point(0, 60);
			this.relay1.Margin = new Padding(0);
			this.relay1.Name = "relay1";
			this.relay1.Size = new Size(910, 60);
			this.relay1.TabIndex = 4;
			this.relay1.Title = "Kanal 1: Umgebungshelligkeit (Ein: 66 Lux, Basis 102 Lux) mit Rückfallmodus auf Astro-Uhr (18:51 bis 07:30)";
			this.relay1.Value = ((byte)(0));
			this.relay1.StateChanged += new System.EventHandler<OperationModeRelay.StateChangedEventArgs>(this.StateChanged);
            // 
            // relay2
            // 
            this.relay2.Channel = 1;
            this.relay2.Editable = true;
            this.relay2.Location = new Point(0, 180);
            this.relay2.Margin = new Padding(0);
            this.relay2.Name = "relay2";
            this.relay2.Size = new Size(910, 60);
            this.relay2.TabIndex = 5;
            this.relay2.Title = "Kanal 1: Umgebungshelligkeit (Ein: 66 Lux, Basis 102 Lux) mit Rückfallmodus auf Astro-Uhr (18:51 bis 07:30)";
            this.relay2.Value = ((byte)(0));
            this.relay2.StateChanged += new System.EventHandler<OperationModeRelay.StateChangedEventArgs>(this.StateChanged);
			// 
			// relay4
			// 
			this.relay4.Channel = 3;
			this.relay4.Editable = true;
			this.relay4.Location = new Point(0, 420);
			this.relay4.Margin = new Padding(0);
			this.relay4.Name = "relay4";
			this.relay4.Size = new Size(910, 60);
			this.relay4.TabIndex = 7;
			this.relay4.Title = "Kanal 1: Umgebungshelligkeit (Ein: 66 Lux, Basis 102 Lux) mit Rückfallmodus auf Astro-Uhr (18:51 bis 07:30)";
			this.relay4.Value = ((byte)(0));
			this.relay4.StateChanged += new System.EventHandler<OperationModeRelay.StateChangedEventArgs>(this.StateChanged);
			// 
			// relay3
			// 
			this.relay3.Channel = 2;
			this.relay3.Editable = true;
			this.relay3.Location = new Point(0, 300);
			this.relay3.Margin = new Padding(0);
			this.relay3.Name = "relay3";
			this.relay3.Size = new Size(910, 60);
			this.relay3.TabIndex = 8;
			this.relay3.Title = "Kanal 1: Umgebungshelligkeit (Ein: 66 Lux, Basis 102 Lux) mit Rückfallmodus auf Astro-Uhr (18:51 bis 07:30)";
			this.relay3.Value = ((byte)(0));
			this.relay3.StateChanged += new System.EventHandler<OperationModeRelay.StateChangedEventArgs>(this.StateChanged);
            // 
			// OperationModePreview
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.table);
			this.Name = "OperationModePreview";
			this.Size = new Size(910, 480);
			this.table.ResumeLayout(false);
			this.ResumeLayout(false);
		}
        private DoubleBufferedTableLayoutPanel table;
        private OperationModeBrightness brightness1;
        private OperationModeBrightness brightness2;
		private OperationModeBrightness brightness4;
		private OperationModeBrightness brightness3;
        private OperationModeRelay relay1;
        private OperationModeRelay relay2;
		private OperationModeRelay relay4;
		private OperationModeRelay relay3;

        #endregion
    }
}
