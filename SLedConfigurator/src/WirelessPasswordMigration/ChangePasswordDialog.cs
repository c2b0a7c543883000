/*
 * Collects a new system password from two masked text boxes. Every text change re-checks IsValid
 * and enables OK only for a matching, nonzero 16-bit number, so a caller that gets DialogResult.OK
 * can read Password.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SLedConfigurator.WirelessPasswordMigration
{
	/// <summary>
	/// Asks for a new system password (a number from 1 to 65535) twice; OK is enabled only when
	/// both entries are equal and valid.
	/// </summary>
	public class ChangePasswordDialog : Form
	{
		private TextBox txtPassword;
		private TextBox txtRepeat;
		private Button btnOK;

		public ChangePasswordDialog()
		{
			this.Text = "Change system password";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(330, 110);

			this.txtPassword = new TextBox { Name = "txtPassword", Location = new Point(160, 12), Size = new Size(158, 20), UseSystemPasswordChar = true };
			this.txtRepeat = new TextBox { Name = "txtRepeat", Location = new Point(160, 40), Size = new Size(158, 20), UseSystemPasswordChar = true };
			this.btnOK = new Button { Name = "btnOK", Text = "OK", Location = new Point(162, 74), Size = new Size(75, 25), DialogResult = DialogResult.OK, Enabled = false };
			var btnCancel = new Button { Text = "Cancel", Location = new Point(243, 74), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
			this.txtPassword.TextChanged += (s, e) => this.btnOK.Enabled = this.IsValid;
			this.txtRepeat.TextChanged += (s, e) => this.btnOK.Enabled = this.IsValid;

			this.Controls.Add(new Label { Text = "New system password:", Location = new Point(12, 15), AutoSize = true });
			this.Controls.Add(new Label { Text = "Repeat password:", Location = new Point(12, 43), AutoSize = true });
			this.Controls.AddRange(new Control[] { this.txtPassword, this.txtRepeat, this.btnOK, btnCancel });
			this.AcceptButton = this.btnOK;
			this.CancelButton = btnCancel;
		}

		private bool IsValid
		{
			get
			{
				UInt16 password;
				// Both texts must match exactly and parse as a nonzero UInt16: "1234" in both
				// boxes passes, while "0", "65536" or letters keep OK disabled.
				return this.txtPassword.Text == this.txtRepeat.Text && UInt16.TryParse(this.txtPassword.Text, out password) && password != 0;
			}
		}

		public UInt16 Password
		{
			// Parses the text again and throws FormatException or OverflowException on text that
			// is not a number in the UInt16 range, so read it after the dialog has closed with OK.
			get { return UInt16.Parse(this.txtPassword.Text); }
		}
	}
}
