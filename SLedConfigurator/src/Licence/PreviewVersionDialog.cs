using System;
using System.Drawing;
using System.Windows.Forms;
using SLedConfigurator.Brandings;

namespace SLedConfigurator.Licence
{
	/// <summary>
	/// Tells at start that this is a preview (beta) version and when it expires.
	/// </summary>
	public class PreviewVersionDialog : Form
	{
		private Label lblMessage;
		private Button btnOK;

		public PreviewVersionDialog()
		{
			this.lblMessage = new Label();
			this.btnOK = new Button();
			this.SuspendLayout();

			this.lblMessage.Location = new Point(12, 12);
			this.lblMessage.Size = new Size(380, 70);
			this.lblMessage.Text = String.Format("This is a preview version of {0}. It is meant for testing and may contain errors. It expires on {1:d}.",
				Branding.ApplicationName, LicenceController.Instance.BetaExpirationDate);

			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(317, 90);
			this.btnOK.Size = new Size(75, 25);
			this.btnOK.Text = "OK";

			this.AcceptButton = this.btnOK;
			this.ClientSize = new Size(404, 127);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Icon = Branding.ApplicationIcon;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Preview version";
			this.ResumeLayout(false);
		}
	}
}
