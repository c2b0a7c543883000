/*
 * Keeps the name and key entry open until the licence controller accepts the key or the user
 * cancels. OK has no DialogResult of its own, so a click or Enter only runs btnOK_Click. That
 * handler rejects blank fields, asks the controller, and then either closes with OK or writes the
 * refusal reason into the red result label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SLedConfigurator.Brandings;

namespace SLedConfigurator.Licence
{
	/// <summary>
	/// Asks for the licence owner's name and the licence key. OK hands both to
	/// <see cref="LicenceController.CheckAndAddLicenceKey"/>; the dialog closes with OK only for a key
	/// the controller accepts, otherwise it shows why the key was refused.
	/// </summary>
	public class LicenceKeyInputDialog : Form
	{
		private Label lblInfo;
		private Label lblUserName;
		private TextBox txtUserName;
		private Label lblLicenceKey;
		private TextBox txtLicenceKey;
		private Label lblResult;
		private Button btnOK;
		private Button btnCancel;

		public LicenceKeyInputDialog()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblInfo = new Label();
			this.lblUserName = new Label();
			this.txtUserName = new TextBox();
			this.lblLicenceKey = new Label();
			this.txtLicenceKey = new TextBox();
			this.lblResult = new Label();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();

			this.lblInfo.Location = new Point(12, 12);
			this.lblInfo.Size = new Size(420, 36);
			this.lblInfo.Text = "No valid licence was found. Please enter the user name and the licence key exactly as you received them.";

			this.lblUserName.AutoSize = true;
			this.lblUserName.Location = new Point(12, 60);
			this.lblUserName.Text = "User name:";

			this.txtUserName.Location = new Point(110, 57);
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.Size = new Size(322, 20);

			this.lblLicenceKey.AutoSize = true;
			this.lblLicenceKey.Location = new Point(12, 92);
			this.lblLicenceKey.Text = "Licence key:";

			this.txtLicenceKey.Location = new Point(110, 89);
			this.txtLicenceKey.Name = "txtLicenceKey";
			this.txtLicenceKey.Size = new Size(322, 20);

			this.lblResult.ForeColor = Color.Firebrick;
			this.lblResult.Location = new Point(12, 120);
			this.lblResult.Name = "lblResult";
			this.lblResult.Size = new Size(420, 36);

			this.btnOK.Location = new Point(276, 164);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 25);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);

			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(357, 164);
			this.btnCancel.Size = new Size(75, 25);
			this.btnCancel.Text = "Cancel";

			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(444, 201);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.lblUserName);
			this.Controls.Add(this.txtUserName);
			this.Controls.Add(this.lblLicenceKey);
			this.Controls.Add(this.txtLicenceKey);
			this.Controls.Add(this.lblResult);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Icon = Branding.ApplicationIcon;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = Branding.ApplicationName + " - Licence";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// A stored licence is only read back when both the name and the key are not blank
			// (iLightLicense.LoadFromRegistry), so blank entries are refused here already.
			if (string.IsNullOrWhiteSpace(this.txtUserName.Text) || string.IsNullOrWhiteSpace(this.txtLicenceKey.Text))
			{
				this.lblResult.Text = "Please enter the user name and the licence key.";
				return;
			}

			// The text is passed as typed, including any leading or trailing spaces; the check
			// above only rejects entries that are empty or all whitespace.
			LicenceController.LicenceKeyCheckResult result = LicenceController.Instance.CheckAndAddLicenceKey(this.txtUserName.Text, this.txtLicenceKey.Text);
			if (result == LicenceController.LicenceKeyCheckResult.Valid)
			{
				// Setting DialogResult on a modal form closes it; this is the only place the
				// handler closes the dialog.
				this.DialogResult = DialogResult.OK;
				return;
			}

			this.lblResult.Text = GetResultText(result);
		}

		private static string GetResultText(LicenceController.LicenceKeyCheckResult result)
		{
			switch (result)
			{
				case LicenceController.LicenceKeyCheckResult.InvalidForProduct:
					return "The licence key is not valid for this product.";
				case LicenceController.LicenceKeyCheckResult.InvalidForProductVersion:
					return "The licence key is not valid for this version of the product.";
				case LicenceController.LicenceKeyCheckResult.InvalidForBeta:
					return "The licence key is not valid for this preview version.";
				case LicenceController.LicenceKeyCheckResult.Expired:
					return "The licence key has expired.";
				// Any result not listed above, Valid excepted since it never reaches here, gets
				// this generic message.
				default:
					return "The licence key is not valid.";
			}
		}
	}
}
