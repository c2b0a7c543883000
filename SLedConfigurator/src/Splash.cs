using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SLedConfigurator.Brandings;

namespace SLedConfigurator
{
	/// <summary>
	/// Splash screen of the start: the branding splash image, the version and the current start
	/// step. The static methods do nothing when no splash screen is shown.
	/// </summary>
	internal class Splash : Form
	{
		private static Splash splashForm;

		private PictureBox picSplash;
		private Label lblApplicationName;
		private Label lblVersion;
		private Label lblStatus;

		private Splash()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			// Branding.SplashLabelsOffset ("x, y") moves all labels together.
			Point offset = Point.Empty;
			if (!string.IsNullOrWhiteSpace(Branding.SplashLabelsOffset))
				offset = (Point)TypeDescriptor.GetConverter(typeof(Point)).ConvertFromInvariantString(Branding.SplashLabelsOffset);

			this.picSplash = new PictureBox();
			this.lblApplicationName = new Label();
			this.lblVersion = new Label();
			this.lblStatus = new Label();
			this.SuspendLayout();

			this.picSplash.Location = new Point(20, 20);
			this.picSplash.Size = new Size(440, 150);
			this.picSplash.SizeMode = PictureBoxSizeMode.Zoom;
			this.picSplash.BackColor = Color.Transparent;
			this.picSplash.Image = Branding.Splash;

			this.lblApplicationName.AutoSize = false;
			this.lblApplicationName.BackColor = Color.Transparent;
			this.lblApplicationName.Font = new Font(FontFamily.GenericSansSerif, 16F, FontStyle.Bold);
			this.lblApplicationName.ForeColor = Branding.SplashTextColor;
			this.lblApplicationName.Location = new Point(20 + offset.X, 180 + offset.Y);
			this.lblApplicationName.Size = new Size(440, 32);
			this.lblApplicationName.Text = Branding.ApplicationName;

			this.lblVersion.AutoSize = false;
			this.lblVersion.BackColor = Color.Transparent;
			this.lblVersion.ForeColor = Branding.SplashTextColor;
			this.lblVersion.Location = new Point(20 + offset.X, 214 + offset.Y);
			this.lblVersion.Size = new Size(440, 20);
			this.lblVersion.Text = "Version " + Application.ProductVersion;
			this.lblVersion.Visible = Branding.SplashStartupVersionVisible;

			this.lblStatus.AutoSize = false;
			this.lblStatus.BackColor = Color.Transparent;
			this.lblStatus.ForeColor = Branding.SplashStatusTextColor;
			this.lblStatus.Location = new Point(20 + offset.X, 260 + offset.Y);
			this.lblStatus.Size = new Size(440, 20);

			this.BackColor = Color.White;
			this.BackgroundImage = Branding.SplashBackground;
			this.BackgroundImageLayout = ImageLayout.Stretch;
			this.ClientSize = new Size(480, 300);
			this.Controls.Add(this.picSplash);
			this.Controls.Add(this.lblApplicationName);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblStatus);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Icon = Branding.ApplicationIcon;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = Branding.ApplicationName;
			this.TopMost = true;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Shows the splash screen. It belongs to the thread that shows it and is painted anew at
		/// each status (Windows Forms under Mono does not take windows of two threads at once).
		/// </summary>
		public static void ShowSplashScreen()
		{
			if (splashForm != null)
				return;

			splashForm = new Splash();
			splashForm.Show();
			splashForm.Refresh();
		}

		public static void SetStatus(string status)
		{
			OnSplash(form =>
			{
				form.lblStatus.Text = status;
				form.Refresh();
			});
		}

		/// <summary>
		/// The splash screen stays above other windows; it is lowered while a dialog is shown.
		/// </summary>
		public static void SetTopMost(bool topMost)
		{
			OnSplash(form => form.TopMost = topMost);
		}

		public static void CloseForm()
		{
			OnSplash(form => form.Close());
			splashForm = null;
		}

		/// <summary>
		/// Runs the action on the splash screen's thread: at once on that thread, queued from
		/// another (such as the handler of an unhandled exception), so no thread waits on it.
		/// </summary>
		private static void OnSplash(Action<Splash> action)
		{
			Splash form = splashForm;
			if (form == null || form.IsDisposed)
				return;
			if (form.InvokeRequired)
				form.BeginInvoke(new Action(() => { if (!form.IsDisposed) action(form); }));
			else
				action(form);
		}
	}
}
