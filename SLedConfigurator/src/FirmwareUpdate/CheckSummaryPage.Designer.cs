namespace SLedConfigurator.FirmwareUpdate
{
	partial class CheckSummaryPage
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckSummaryPage));
			this.lblCurrentFWVersionTitle = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblCurrentFWVersion = new System.Windows.Forms.Label();
			this.lblNewFWVersion = new System.Windows.Forms.Label();
			this.lblHWVersionTitle = new System.Windows.Forms.Label();
			this.lblHWVersion = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblChecksum = new System.Windows.Forms.Label();
			this.lblChecksumTitle = new System.Windows.Forms.Label();
			this.lblReleaseDate = new System.Windows.Forms.Label();
			this.lblReleaseDateTitle = new System.Windows.Forms.Label();
			this.lblReleaseNotesTitle = new System.Windows.Forms.Label();
			this.ckbOnlyUpdateOlder = new System.Windows.Forms.CheckBox();
			this.txbReleaseNotes = new System.Windows.Forms.RichTextBox();
			this.ckbForceUncompressedUpload = new System.Windows.Forms.CheckBox();
			this.ckbTryCompressedUpload = new System.Windows.Forms.CheckBox();
			this.lblHex = new System.Windows.Forms.Label();
			this.nupTargetAddress = new System.Windows.Forms.NumericUpDown();
			this.ckbTargetAddress = new System.Windows.Forms.CheckBox();
			this.table = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
			this.ckbRemoteDevice = new System.Windows.Forms.CheckBox();
			this.doubleBufferedTableLayoutPanel2 = new evneRo.DoubleBufferedTableLayoutPanel(this.components);
			this.cbxDevice = new System.Windows.Forms.ComboBox();
			this.cbxMode = new System.Windows.Forms.ComboBox();
			this.lblSelectDevice = new System.Windows.Forms.Label();
			this.lblUploadMode = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.nupTargetAddress)).BeginInit();
			this.table.SuspendLayout();
			this.doubleBufferedTableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// Banner
			// 
			resources.ApplyResources(this.Banner, "Banner");
			// 
			// lblCurrentFWVersionTitle
			// 
			resources.ApplyResources(this.lblCurrentFWVersionTitle, "lblCurrentFWVersionTitle");
			this.lblCurrentFWVersionTitle.Name = "lblCurrentFWVersionTitle";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// lblCurrentFWVersion
			// 
			resources.ApplyResources(this.lblCurrentFWVersion, "lblCurrentFWVersion");
			this.lblCurrentFWVersion.Name = "lblCurrentFWVersion";
			// 
			// lblNewFWVersion
			// 
			resources.ApplyResources(this.lblNewFWVersion, "lblNewFWVersion");
			this.lblNewFWVersion.Name = "lblNewFWVersion";
			// 
			// lblHWVersionTitle
			// 
			resources.ApplyResources(this.lblHWVersionTitle, "lblHWVersionTitle");
			this.lblHWVersionTitle.Name = "lblHWVersionTitle";
			// 
			// lblHWVersion
			// 
			resources.ApplyResources(this.lblHWVersion, "lblHWVersion");
			this.lblHWVersion.Name = "lblHWVersion";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.table.SetColumnSpan(this.label4, 2);
			this.label4.Name = "label4";
			// 
			// lblChecksum
			// 
			resources.ApplyResources(this.lblChecksum, "lblChecksum");
			this.lblChecksum.Name = "lblChecksum";
			// 
			// lblChecksumTitle
			// 
			resources.ApplyResources(this.lblChecksumTitle, "lblChecksumTitle");
			this.lblChecksumTitle.Name = "lblChecksumTitle";
			// 
			// lblReleaseDate
			// 
			resources.ApplyResources(this.lblReleaseDate, "lblReleaseDate");
			this.lblReleaseDate.Name = "lblReleaseDate";
			// 
			// lblReleaseDateTitle
			// 
			resources.ApplyResources(this.lblReleaseDateTitle, "lblReleaseDateTitle");
			this.lblReleaseDateTitle.Name = "lblReleaseDateTitle";
			// 
			// lblReleaseNotesTitle
			// 
			resources.ApplyResources(this.lblReleaseNotesTitle, "lblReleaseNotesTitle");
			this.lblReleaseNotesTitle.Name = "lblReleaseNotesTitle";
			// 
			// ckbOnlyUpdateOlder
			// 
			resources.ApplyResources(this.ckbOnlyUpdateOlder, "ckbOnlyUpdateOlder");
			this.ckbOnlyUpdateOlder.Checked = true;
			this.ckbOnlyUpdateOlder.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckbOnlyUpdateOlder.Name = "ckbOnlyUpdateOlder";
			this.ckbOnlyUpdateOlder.UseVisualStyleBackColor = true;
			this.ckbOnlyUpdateOlder.CheckedChanged += new System.EventHandler(this.ckbOnlyUpdateOlder_CheckedChanged);
			// 
			// txbReleaseNotes
			// 
			resources.ApplyResources(this.txbReleaseNotes, "txbReleaseNotes");
			this.txbReleaseNotes.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txbReleaseNotes.Cursor = System.Windows.Forms.Cursors.Default;
			this.txbReleaseNotes.Name = "txbReleaseNotes";
			this.txbReleaseNotes.ReadOnly = true;
			// 
			// ckbForceUncompressedUpload
			// 
			resources.ApplyResources(this.ckbForceUncompressedUpload, "ckbForceUncompressedUpload");
			this.ckbForceUncompressedUpload.Name = "ckbForceUncompressedUpload";
			this.ckbForceUncompressedUpload.UseVisualStyleBackColor = true;
			this.ckbForceUncompressedUpload.CheckedChanged += new System.EventHandler(this.ckbForceUncompressedUpload_CheckedChanged);
			// 
			// ckbTryCompressedUpload
			// 
			resources.ApplyResources(this.ckbTryCompressedUpload, "ckbTryCompressedUpload");
			this.ckbTryCompressedUpload.Name = "ckbTryCompressedUpload";
			this.ckbTryCompressedUpload.UseVisualStyleBackColor = true;
			this.ckbTryCompressedUpload.CheckedChanged += new System.EventHandler(this.ckbTryCompressedUpload_CheckedChanged);
			// 
			// lblHex
			// 
			resources.ApplyResources(this.lblHex, "lblHex");
			this.lblHex.Name = "lblHex";
			// 
			// nupTargetAddress
			// 
			resources.ApplyResources(this.nupTargetAddress, "nupTargetAddress");
			this.nupTargetAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.nupTargetAddress.Hexadecimal = true;
			this.nupTargetAddress.Maximum = new decimal(new int[] {
			-1,
			0,
			0,
			0});
			this.nupTargetAddress.Name = "nupTargetAddress";
			this.nupTargetAddress.Value = new decimal(new int[] {
			-1,
			0,
			0,
			0});
			this.nupTargetAddress.ValueChanged += new System.EventHandler(this.nupTargetAddress_ValueChanged);
			this.nupTargetAddress.VisibleChanged += new System.EventHandler(this.nupTargetAddress_VisibleChanged);
			// 
			// ckbTargetAddress
			// 
			resources.ApplyResources(this.ckbTargetAddress, "ckbTargetAddress");
			this.ckbTargetAddress.Name = "ckbTargetAddress";
			this.ckbTargetAddress.UseVisualStyleBackColor = true;
			this.ckbTargetAddress.CheckedChanged += new System.EventHandler(this.ckbTargetAddress_CheckedChanged);
			// 
			// table
			// 
			resources.ApplyResources(this.table, "table");
			this.table.Controls.Add(this.ckbRemoteDevice, 0, 5);
			this.table.Controls.Add(this.doubleBufferedTableLayoutPanel2, 1, 9);
			this.table.Controls.Add(this.lblHWVersionTitle, 0, 0);
			this.table.Controls.Add(this.ckbTargetAddress, 0, 9);
			this.table.Controls.Add(this.lblHWVersion, 1, 0);
			this.table.Controls.Add(this.ckbOnlyUpdateOlder, 0, 12);
			this.table.Controls.Add(this.ckbForceUncompressedUpload, 0, 11);
			this.table.Controls.Add(this.ckbTryCompressedUpload, 0, 10);
			this.table.Controls.Add(this.lblCurrentFWVersionTitle, 0, 1);
			this.table.Controls.Add(this.lblCurrentFWVersion, 1, 1);
			this.table.Controls.Add(this.label2, 0, 2);
			this.table.Controls.Add(this.lblNewFWVersion, 1, 2);
			this.table.Controls.Add(this.lblReleaseDateTitle, 0, 3);
			this.table.Controls.Add(this.lblReleaseDate, 1, 3);
			this.table.Controls.Add(this.lblChecksumTitle, 0, 4);
			this.table.Controls.Add(this.lblChecksum, 1, 4);
			this.table.Controls.Add(this.label4, 0, 13);
			this.table.Controls.Add(this.cbxDevice, 1, 6);
			this.table.Controls.Add(this.cbxMode, 1, 7);
			this.table.Controls.Add(this.lblSelectDevice, 0, 6);
			this.table.Controls.Add(this.lblUploadMode, 0, 7);
			this.table.Controls.Add(this.lblReleaseNotesTitle, 0, 8);
			this.table.Controls.Add(this.txbReleaseNotes, 1, 8);
			this.table.Name = "table";
			// 
			// ckbRemoteDevice
			// 
			resources.ApplyResources(this.ckbRemoteDevice, "ckbRemoteDevice");
			this.ckbRemoteDevice.Name = "ckbRemoteDevice";
			this.ckbRemoteDevice.UseVisualStyleBackColor = true;
			this.ckbRemoteDevice.CheckedChanged += new System.EventHandler(this.CkbRemoteDevice_CheckedChanged);
			// 
			// doubleBufferedTableLayoutPanel2
			// 
			resources.ApplyResources(this.doubleBufferedTableLayoutPanel2, "doubleBufferedTableLayoutPanel2");
			this.doubleBufferedTableLayoutPanel2.Controls.Add(this.nupTargetAddress, 1, 0);
			this.doubleBufferedTableLayoutPanel2.Controls.Add(this.lblHex, 0, 0);
			this.doubleBufferedTableLayoutPanel2.Name = "doubleBufferedTableLayoutPanel2";
			// 
			// cbxDevice
			// 
			resources.ApplyResources(this.cbxDevice, "cbxDevice");
			this.cbxDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxDevice.FormattingEnabled = true;
			this.cbxDevice.Items.AddRange(new object[] {
			resources.GetString("cbxDevice.Items")});
			this.cbxDevice.Name = "cbxDevice";
			this.cbxDevice.SelectedIndexChanged += new System.EventHandler(this.CbxDevice_SelectedIndexChanged);
			// 
			// cbxMode
			// 
			resources.ApplyResources(this.cbxMode, "cbxMode");
			this.cbxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxMode.FormattingEnabled = true;
			this.cbxMode.Name = "cbxMode";
			this.cbxMode.SelectedIndexChanged += new System.EventHandler(this.CbxMode_SelectedIndexChanged);
			// 
			// lblSelectDevice
			// 
			resources.ApplyResources(this.lblSelectDevice, "lblSelectDevice");
			this.lblSelectDevice.Name = "lblSelectDevice";
			// 
			// lblUploadMode
			// 
			resources.ApplyResources(this.lblUploadMode, "lblUploadMode");
			this.lblUploadMode.Name = "lblUploadMode";
			// 
			// CheckSummaryPage
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.table);
			this.Name = "CheckSummaryPage";
			this.SetActive += new System.ComponentModel.CancelEventHandler(this.CheckSummaryPage_SetActive);
			this.Controls.SetChildIndex(this.Banner, 0);
			this.Controls.SetChildIndex(this.table, 0);
			((System.ComponentModel.ISupportInitialize)(this.nupTargetAddress)).EndInit();
			this.table.ResumeLayout(false);
			this.table.PerformLayout();
			this.doubleBufferedTableLayoutPanel2.ResumeLayout(false);
			this.doubleBufferedTableLayoutPanel2.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label lblCurrentFWVersionTitle;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblCurrentFWVersion;
		private System.Windows.Forms.Label lblNewFWVersion;
		private System.Windows.Forms.Label lblHWVersionTitle;
		private System.Windows.Forms.Label lblHWVersion;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblChecksum;
		private System.Windows.Forms.Label lblChecksumTitle;
		private System.Windows.Forms.Label lblReleaseDate;
		private System.Windows.Forms.Label lblReleaseDateTitle;
		private System.Windows.Forms.Label lblReleaseNotesTitle;
		private System.Windows.Forms.CheckBox ckbOnlyUpdateOlder;
		private System.Windows.Forms.RichTextBox txbReleaseNotes;
		private System.Windows.Forms.CheckBox ckbForceUncompressedUpload;
		private System.Windows.Forms.CheckBox ckbTryCompressedUpload;
		private System.Windows.Forms.Label lblHex;
		private System.Windows.Forms.NumericUpDown nupTargetAddress;
		private System.Windows.Forms.CheckBox ckbTargetAddress;
		private evneRo.DoubleBufferedTableLayoutPanel table;
		private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel2;
		private System.Windows.Forms.CheckBox ckbRemoteDevice;
		private System.Windows.Forms.ComboBox cbxDevice;
		private System.Windows.Forms.ComboBox cbxMode;
		private System.Windows.Forms.Label lblSelectDevice;
		private System.Windows.Forms.Label lblUploadMode;
	}
}
