/*
 * Keeps one working PowerProfile that is the grid's DataSource, so cell edits change it directly,
 * and every source replaces it through the Profile setter: the constructor and Reset take a Clone
 * of the first device's profile, Load takes one from a file. Save writes the working copy with any
 * edits. OK assigns each device its own Clone of it inside a progress task. ReadOnly and
 * ForceLoadProfile are only read in OnLoad, so they must be set before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using evraZo.WinForms.Progress;
using BridaLio;
using BridaLio.DeviceConfiguration;

namespace SLedConfigurator.PowerGraph
{
	using PowerProfile = BridaLio.PowerProfile;

	/// <summary>
	/// Shows the power profile (power at each dim level) of one device, or edits one for several
	/// devices: it can be loaded from and saved to a file, reset to the device's stored profile
	/// and, unless ReadOnly, uploaded to every device with OK.
	/// </summary>
	public class PowerGraphDialog : Form
	{
		private const string FileFilter = "Power profile (*.iLightPowerProfile)|*.iLightPowerProfile";

		private readonly List<slControlDevice> devices;
		/// <summary>
		/// Replace only through Profile, which also rebinds the grid.
		/// </summary>
		private PowerProfile profile;
		private DataGridView grid;
		private Button btnReset;

		public PowerGraphDialog(slControlDevice device) : this(new[] { device })
		{
		}

		public PowerGraphDialog(IEnumerable<slControlDevice> devices)
		{
			this.devices = devices.ToList();
			this.Text = GlobalStrings.PropertyName_PowerProfile;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(360, 380);
			this.MinimizeBox = false;

			this.grid = new DataGridView { Name = "grid", Location = new Point(12, 12), Size = new Size(336, 320), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
				AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
			var btnLoad = new Button { Text = "Load...", Location = new Point(12, 344), Size = new Size(60, 25), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
			var btnSave = new Button { Text = "Save...", Location = new Point(78, 344), Size = new Size(60, 25), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
			this.btnReset = new Button { Text = "Reset", Location = new Point(144, 344), Size = new Size(60, 25), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
			var btnOK = new Button { Name = "btnOK", Text = "OK", Location = new Point(222, 344), Size = new Size(60, 25), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
			var btnCancel = new Button { Text = "Cancel", Location = new Point(288, 344), Size = new Size(60, 25), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
			btnLoad.Click += (s, e) => this.LoadProfile();
			btnSave.Click += (s, e) => this.SaveProfile();
			this.btnReset.Click += (s, e) => this.ResetProfile();
			btnOK.Click += (s, e) => this.Upload();
			this.Controls.AddRange(new Control[] { this.grid, btnLoad, btnSave, this.btnReset, btnOK, btnCancel });
			this.CancelButton = btnCancel;
			this.ShowResetButton = true;
			// Runs last because the Profile setter writes grid.DataSource, so the grid must
			// already exist.
			this.ResetProfile();
		}

		/// <summary>
		/// Shows the profile without uploading it: OK only closes the dialog.
		/// </summary>
		public bool ReadOnly { get; set; }

		/// <summary>
		/// The dialog starts by asking for a profile file and closes if none is chosen.
		/// </summary>
		public bool ForceLoadProfile { get; set; }

		/// <summary>
		/// Mirrors the Reset button's visibility; the constructor starts it as visible.
		/// </summary>
		public bool ShowResetButton
		{
			get { return this.btnReset.Visible; }
			set { this.btnReset.Visible = value; }
		}

		public PowerProfile Profile
		{
			get { return this.profile; }
			// A null value throws here at value.Items.
			private set
			{
				this.profile = value;
				this.grid.DataSource = value.Items;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Applied here rather than in the constructor so that ReadOnly set after construction
			// still locks the grid.
			this.grid.ReadOnly = this.ReadOnly;
			if (this.ForceLoadProfile && !this.LoadProfile())
			{
				// Setting DialogResult closes a modal dialog, so cancelling the file choice or a
				// failed load ends the dialog at once.
				this.DialogResult = DialogResult.Cancel;
			}
		}

		private void ResetProfile()
		{
			// With no devices, or a first device with no stored profile, an empty new PowerProfile
			// is shown instead.
			this.Profile = this.devices.FirstOrDefault()?.PowerProfile?.Clone() ?? new PowerProfile();
		}

		private bool LoadProfile()
		{
			using (var dlg = new OpenFileDialog { Filter = FileFilter })
			{
				if (dlg.ShowDialog(this) != DialogResult.OK)
					return false;
				try
				{
					// Profile is assigned only after a successful load, so on any error the
					// current profile and grid stay unchanged.
					this.Profile = PowerProfileConfiguration.LoadFromFile(dlg.FileName).PowerProfile;
					return true;
				}
				catch (Exception ex)
				{
					// The exception text is shown and false makes a forced load cancel the dialog.
					MessageBox.Show(this, ex.Message, GlobalStrings.ExceptionMsgBox_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}
		}

		private void SaveProfile()
		{
			using (var dlg = new SaveFileDialog { Filter = FileFilter })
			{
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					new PowerProfileConfiguration(this.profile).Save(dlg.FileName);
				}
			}
		}

		private void Upload()
		{
			if (!this.ReadOnly)
			{
				try
				{
					ProgressDialog.ExecuteTaskAndShow(this, this.Text, ProgressDialog.IconTypes.Device, () =>
					{
						foreach (var device in this.devices)
						{
							// Each device gets a separate Clone of the working profile.
							device.PowerProfile = this.profile.Clone();
						}
					});
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, ex.Message, GlobalStrings.MsgBox_Caption_CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
					// Returning without setting DialogResult keeps the dialog open, so OK can be
					// pressed again.
					return;
				}
			}
			// Reached in ReadOnly mode or after the upload task finishes without an exception.
			this.DialogResult = DialogResult.OK;
		}
	}
}
