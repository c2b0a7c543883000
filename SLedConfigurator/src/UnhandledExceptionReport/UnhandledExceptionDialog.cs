/*
 * Builds the error window for one exception: the message, the full exception text and the
 * in-memory log in two tabs. The caller gets Ignore or Abort from the buttons' DialogResult when
 * the window is shown as a dialog. Saving a report leaves the window open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Logging;

namespace SLedConfigurator.UnhandledExceptionReport
{
	/// <summary>
	/// Shows an unhandled exception with its details and the recent log. Continue (only where the
	/// program can go on) closes with Ignore, Abort with Abort; the report can be saved as a
	/// <see cref="BugReport"/> file.
	/// </summary>
	public class UnhandledExceptionDialog : Form
	{
		private readonly Exception exception;

		private Label lblMessage;
		private TabControl tabDetails;
		private TextBox txtDetails;
		private TextBox txtLog;
		private Button btnSaveReport;
		private Button btnContinue;
		private Button btnAbort;

		public UnhandledExceptionDialog(Exception exception, bool canContinue, MemoryLogWriter memoryLog)
		{
			this.exception = exception;
			// Must run first, since the lines below fill controls that it creates.
			InitializeComponent();

			this.Text = GlobalStrings.ExceptionMsgBox_Title + " " + exception.GetType().Name;
			this.lblMessage.Text = "An unexpected error occurred:" + Environment.NewLine + exception.Message;
			this.txtDetails.Text = exception.ToString();
			// Without a log writer the Log tab stays empty.
			this.txtLog.Text = memoryLog != null ? memoryLog.GetItemsAsString() : "";
			this.btnContinue.Visible = canContinue;
		}

		private void InitializeComponent()
		{
			this.lblMessage = new Label();
			this.tabDetails = new TabControl();
			this.txtDetails = new TextBox();
			this.txtLog = new TextBox();
			this.btnSaveReport = new Button();
			this.btnContinue = new Button();
			this.btnAbort = new Button();
			TabPage tpgDetails = new TabPage("Details");
			TabPage tpgLog = new TabPage("Log");
			this.SuspendLayout();

			this.lblMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.lblMessage.Location = new Point(12, 12);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new Size(576, 48);

			foreach (TextBox textBox in new[] { this.txtDetails, this.txtLog })
			{
				textBox.Dock = DockStyle.Fill;
				textBox.Multiline = true;
				textBox.ReadOnly = true;
				textBox.ScrollBars = ScrollBars.Both;
				textBox.WordWrap = false;
			}
			this.txtDetails.Name = "txtDetails";
			this.txtLog.Name = "txtLog";
			tpgDetails.Controls.Add(this.txtDetails);
			tpgLog.Controls.Add(this.txtLog);

			this.tabDetails.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tabDetails.Location = new Point(12, 66);
			this.tabDetails.Size = new Size(576, 280);
			this.tabDetails.TabPages.Add(tpgDetails);
			this.tabDetails.TabPages.Add(tpgLog);

			this.btnSaveReport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.btnSaveReport.Location = new Point(12, 356);
			this.btnSaveReport.Size = new Size(110, 25);
			this.btnSaveReport.Text = "Save report...";
			this.btnSaveReport.Click += new EventHandler(this.btnSaveReport_Click);

			this.btnContinue.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnContinue.DialogResult = DialogResult.Ignore;
			this.btnContinue.Location = new Point(432, 356);
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.Size = new Size(75, 25);
			this.btnContinue.Text = "Continue";

			this.btnAbort.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnAbort.DialogResult = DialogResult.Abort;
			this.btnAbort.Location = new Point(513, 356);
			this.btnAbort.Size = new Size(75, 25);
			this.btnAbort.Text = "Abort";

			this.ClientSize = new Size(600, 393);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.tabDetails);
			this.Controls.Add(this.btnSaveReport);
			this.Controls.Add(this.btnContinue);
			this.Controls.Add(this.btnAbort);
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.ResumeLayout(false);
		}

		private void btnSaveReport_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog dlg = new SaveFileDialog())
			{
				dlg.Filter = "Bug report (*.xml)|*.xml";
				dlg.FileName = "BugReport.xml";
				// If the user cancels the file dialog, nothing is written.
				if (dlg.ShowDialog(this) != DialogResult.OK)
					return;

				BugReport report = new BugReport();
				report.ApplicationName = Application.ProductName;
				report.ApplicationVersion = Application.ProductVersion;
				report.UserName = Environment.UserName;
				report.Subject = this.exception.Message;
				report.Text = this.exception.ToString();
				report.CreationDate = DateTime.Now;
				// The attachment takes the text already shown in the Log tab.
				report.Attachments.Add(new ErrorReportAttachment("Log.txt", this.txtLog.Text));
				try
				{
					report.Save(dlg.FileName);
				}
				catch (Exception ex)
				{
					// A failed save is shown to the user, and the error window stays open.
					MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
	}
}
