/*
 * Edits one light switch entry of an LED operation mode on a cloned copy bound to the dialog's
 * controls, and writes it back only on Apply or OK. One public constructor takes a shared
 * SyncRefValueSlim holder; the other takes a known device, wraps its mode in a new holder and
 * blocks that device's removal from the known-device list while the dialog is open. On Load,
 * FullRefresh binds the controls, loads values and recomputes enabled state. After that, binding
 * list changes, checkbox and timeout edits set ChangedState, which drives the Apply button and
 * reruns RefreshVisibility. Saving runs a worker under a progress dialog that clones the whole
 * mode, replaces the entry at the index and assigns it back.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using evraZo.WinForms.Progress;
using evraZo.WinForms.LightSwitch;
using evneRo;

using BridaLio;
using BridaLio.OperationMode;
using BridaLio.TeltaDor.Commands;
using BridaLio.Utils;

namespace evraZo.WinForms.LedOperationMode.LightSwitch
{
	public partial class LightSwitchModeDialog : Form
	{
		/// <summary>
		/// Working copy edited through the bindings; the item inside the mode stays untouched until
		/// SaveValues_Worker replaces it.
		/// </summary>
		private LightSwitchItem configLightSwitchCopy;

		/// <summary>
		/// Stays null in the operation-mode constructor; when set, saving also assigns the new mode
		/// to the device, and Dispose unsubscribes from KnownDevices.
		/// </summary>
		private slControlDevice device;
		private SyncRefValueSlim<BridaLio.OperationMode.LedOperationMode> ledOpMode;
		private bool isSwitchNotPushbutton;
		/// <summary>
		/// Index into LightSwitchItems; it appears as number + 1 in the enable checkbox text, so
		/// item 0 shows as #1.
		/// </summary>
		private uint? number;
		private bool supportsExtSwitch;

		private BindingSource bs;

		/// <summary>
		/// Uses btnApply.Enabled as its storage, so the flag still works when Apply is hidden; the
		/// setter reruns RefreshVisibility even when the value does not change.
		/// </summary>
		private bool ChangedState
		{
			get { return btnApply.Enabled; }
			set
			{
				if (btnApply.Enabled != value)
				{
					btnApply.Enabled = value;
				}
				RefreshVisibility();
			}
		}

		/// <summary>
		/// Needed to satisfy designer
		/// </summary>
		private LightSwitchModeDialog()
		{
			InitializeComponent();
		}

		#region Constructor for New Device (supports External switch/pushbutton)

		/// <summary>
		/// Constructor for a new device ...
		/// </summary>
		/// <param name="ledOperationMode">The operation mode</param>
		/// <param name="isSwitch">is switch or pushbutton</param>
		/// <param name="number">switch/pushbutton number</param>
		public LightSwitchModeDialog(SyncRefValueSlim<BridaLio.OperationMode.LedOperationMode> ledOperationMode, bool isSwitch, uint number)
			: this()
		{
			// An out-of-range index disposes the form and returns with every field unset, so the
			// caller receives an already disposed dialog.
			if (number >= ledOperationMode.Value.LightSwitchConfig.LightSwitchItems.Count)
			{
				Dispose();
				return;
			}

			this.supportsExtSwitch = true;
			this.device = null;
			this.ledOpMode = ledOperationMode;
			this.number = number;
			this.isSwitchNotPushbutton = isSwitch;

			// Cloned so that edits do not reach the shared mode before a save.
			this.configLightSwitchCopy =
				ledOpMode.Value.LightSwitchConfig.LightSwitchItems[(int) this.number].Clone();

			if (configLightSwitchCopy == null)
				Dispose();
			
			// In this mode only OK saves; the Apply column's width is set to 0 so the remaining
			// buttons close the gap.
			this.btnApply.Visible = false;
			this.doubleBufferedTableLayoutPanel3.ColumnStyles[this.doubleBufferedTableLayoutPanel3.GetColumn(this.btnApply)].Width = 0.0f;
			
			ChangedState = false;
		}
		#endregion

		#region Constructor for known device (supports Light switch/switch)
		/// <summary>
		/// Constructor for a known device ...
		/// </summary>
		/// <param name="device">The known device</param>
		/// <param name="number">Switch / pushbutton number</param>
		public LightSwitchModeDialog(slControlDevice device, uint number)
			: this()
		{
			if (device == null || number >= device.LedOperationMode.LightSwitchConfig.LightSwitchItems.Count)
			{
				Dispose();
				return;
			}

			this.supportsExtSwitch = device.Capabilities.SupportsExtSwitch;
			this.device = device;
			// The device's current mode gets a private holder; the device sees the result only
			// through the device.LedOperationMode assignment in the worker.
			this.ledOpMode = new SyncRefValueSlim<BridaLio.OperationMode.LedOperationMode>(device.LedOperationMode);
			this.number = number;
			this.isSwitchNotPushbutton = device.IsUsingSwitchInsteadButtonEnabled;
			this.configLightSwitchCopy =
				ledOpMode.Value.LightSwitchConfig.LightSwitchItems[(int) this.number].Clone();
			
			// The handler is subscribed only when the clone exists; Dispose removes it whenever
			// device is non-null.
			if (configLightSwitchCopy == null)
				Dispose();
			else
				Singleton<SLedApplicationController>.Instance.KnownDevices.BeforeItemRemoved += KnownDevices_BeforeItemRemoved;
			ChangedState = false;
		}
		#endregion

		#region Static (helper) methods
		/// <summary>
		/// Converts a uint16 (seconds) to a DateTime (time only = seconds)
		/// </summary>
		/// <param name="seconds">Seconds to convert</param>
		/// <returns></returns>
		private DateTime ToDateTime(ushort seconds)
		{
			// Maps seconds to a time of day on a fixed date, for example 125 becomes 00:02:05; the
			// picker caps input at 32767, which is 09:06:07.
			return new DateTime(2000, 1, 1).AddSeconds(seconds);
		}

		/// <summary>
		/// Converts a DateTime (time only = seconds) to a seconds (uint16)
		/// </summary>
		/// <param name="dateTime">Time to convert</param>
		/// <returns></returns>
		private ushort ToSeconds(DateTime dateTime)
		{
			// Reads only hours, minutes and seconds and drops the date; 09:06:07 gives 9*3600 +
			// 6*60 + 7 = 32767, which fits a ushort.
			return (ushort) (dateTime.Hour*60*60 + dateTime.Minute*60 + dateTime.Second);
		}
		#endregion

		#region Local helpers

		/// <summary>
		/// The order matters: bindings must exist before LoadValues, and ChangedState is reset last
		/// because setting the picker value in LoadValues fires ValueChanged, which marks the
		/// dialog dirty.
		/// </summary>
		private void FullRefresh()
		{
			DefineBindings();
			LoadValues();
			RefreshVisibility();
			ChangedState = false;
			
			Select(false, false);
		}

		private void RefreshVisibility()
		{
			// When the light switch is disabled, every option below the enable checkbox is greyed
			// out.
			bool enable = configLightSwitchCopy.EnableLightSwitch;
			
			btnLightSwitchModeOff.Enabled = enable;
			btnLightSwitchModeBrightness.Enabled = enable;
			btnLightSwitchModeFlashing.Enabled = enable;
			
			// The slider is usable only in Brightness mode; its track colours switch to grey when
			// it is disabled.
			sliderBrightness.Enabled = enable && configLightSwitchCopy.LightSwitchMode == APLightSwitchOnlyModes.Brightness;
			sliderBrightness.TrackProgressColor = sliderBrightness.Enabled ? Color.Gold : Color.Gray;
			sliderBrightness.TrackFillColor = sliderBrightness.Enabled ? Color.Transparent : Color.LightGray;

			btnUseToggleModeForPushbutton.Enabled = enable;
			// These options apply to pushbuttons only; a row height of 0 collapses the row, and
			// the form height is recomputed at the end.
			btnUseToggleModeForPushbutton.Visible = !isSwitchNotPushbutton;
			this.doubleBufferedTableLayoutPanel1.RowStyles[this.doubleBufferedTableLayoutPanel1.GetRow(this.btnUseToggleModeForPushbutton)].Height = this.btnUseToggleModeForPushbutton.Visible ? 64 : 0;

			btnBrightnessOverride.Enabled = enable;
			btnBrightnessOverride.Visible =!isSwitchNotPushbutton;	
			this.doubleBufferedTableLayoutPanel1.RowStyles[this.doubleBufferedTableLayoutPanel1.GetRow(this.btnBrightnessOverride)].Height = this.btnBrightnessOverride.Visible ? 64 : 0; ;

			btnAutomaticDeactivation.Enabled = enable;
			// The timeout picker and retrigger only make sense with automatic deactivation
			// checked.
			dtpTimeoutValue.Enabled = enable && btnAutomaticDeactivation.Checked;
			btnRetrigger.Enabled = enable && btnAutomaticDeactivation.Checked;

			btnGroups.Enabled = enable;
			StringBuilder sb = new StringBuilder();
			int numberOfSelectedGroups = 0;
			// Builds the group summary. For groups 0, 2 and 5 it gives the "some" text followed by
			// ": 1, 3, 6"; with 10 groups it lists the first 8 and then ", ...".
			if (configLightSwitchCopy.GroupSelection == ManualOverrideSwitchGroupSelection.None)
			{
				sb.Append(Properties.Resources.GroupSelectionNone);
			}
			else if (configLightSwitchCopy.GroupSelection == ManualOverrideSwitchGroupSelection.All)
			{
				sb.Append(Properties.Resources.GroupSelectionAll);
			}
			else
			{
				if (configLightSwitchCopy.GroupSelection.SelectCount == 1)
				{
					sb.Append(Properties.Resources.GroupSelectionOne);
				}
				else
				{
					sb.Append(Properties.Resources.GroupSelectionSome);
				}
				sb.Append(": ");
				// Scans the 64 group slots in order and shows 1-based numbers.
				for (int i = 0; i < 64; i++)
				{
					if (configLightSwitchCopy.GroupSelection[i])
					{
						if (numberOfSelectedGroups != 0)
							sb.Append(", ");
						sb.Append(i + 1);
						numberOfSelectedGroups++;
					}
					if (numberOfSelectedGroups >= 8)
					{
						if (configLightSwitchCopy.GroupSelection.SelectCount > numberOfSelectedGroups)
							sb.Append(", ...");
						break;
					}
				}
			}
			lblSelectedGroup.Text = sb.ToString();

			// The form height follows the table's height plus 45 pixels.
			this.Height = this.doubleBufferedTableLayoutPanel1.Size.Height + 45;
		}

		/// <summary>
		/// Binds a radio button's Checked property to the enum property: Tag holds the enum value,
		/// Format checks the button when the property equals Tag, and Parse supplies Tag when the
		/// button is checked.
		/// </summary>
		private void InitRadioButtonBinding(BindingSource bs, string propertyToBind, RadioButton rb, Enum enumEntry)
		{
			// Clearing first keeps a repeated FullRefresh from adding duplicate bindings.
			rb.DataBindings.Clear();
			Binding b = new Binding("Checked", bs ,propertyToBind, true, DataSourceUpdateMode.OnPropertyChanged);
			b.Format += Binding_Format;
			b.Parse += this.Binding_Parse;
			rb.Tag = enumEntry;
			rb.DataBindings.Add(b);
		}

		private void DefineBindings()
		{

			// A new BindingSource over the current copy on each call.
			bs = new BindingSource
			{
				DataSource = configLightSwitchCopy
			};

			btnEnableLightSwitch.DataBindings.Clear();
			btnEnableLightSwitch.DataBindings.Add("Checked", bs, nameof(configLightSwitchCopy.EnableLightSwitch),
				false, DataSourceUpdateMode.OnPropertyChanged);

			sliderBrightness.DataBindings.Clear();
			sliderBrightness.DataBindings.Add("Value", bs, nameof(configLightSwitchCopy.Brightness), false,
				DataSourceUpdateMode.OnPropertyChanged);

			lblBrightnessValue.DataBindings.Clear();
			// ReSharper disable once LocalizableElement
			lblBrightnessValue.DataBindings.Add("Text", bs, nameof(configLightSwitchCopy.Brightness), true,
				DataSourceUpdateMode.OnPropertyChanged, null, string.Format("{0} \\%", 0));

			btnUseToggleModeForPushbutton.DataBindings.Clear();
			btnUseToggleModeForPushbutton.DataBindings.Add("Checked", bs, nameof(configLightSwitchCopy.EnableToggleModeForPushButton), false,
				DataSourceUpdateMode.OnPropertyChanged);

			btnAutomaticDeactivation.DataBindings.Clear();
			btnAutomaticDeactivation.DataBindings.Add("Checked", bs, nameof(configLightSwitchCopy.DeactivationTimeout),
				false,
				DataSourceUpdateMode.OnPropertyChanged);

			btnRetrigger.DataBindings.Clear();
			btnRetrigger.DataBindings.Add("Checked", bs, nameof(configLightSwitchCopy.EnableRetrigger), false,
				DataSourceUpdateMode.OnPropertyChanged);

			btnBrightnessOverride.DataBindings.Clear();
			btnBrightnessOverride.DataBindings.Add("Checked", bs, "EnableBrightnessOverride", false, DataSourceUpdateMode.OnPropertyChanged);

			InitRadioButtonBinding(bs, nameof(configLightSwitchCopy.LightSwitchMode), btnLightSwitchModeOff, APLightSwitchOnlyModes.Off);
			InitRadioButtonBinding(bs, nameof(configLightSwitchCopy.LightSwitchMode), btnLightSwitchModeBrightness, APLightSwitchOnlyModes.Brightness);
			InitRadioButtonBinding(bs, nameof(configLightSwitchCopy.LightSwitchMode), btnLightSwitchModeFlashing, APLightSwitchOnlyModes.Flashing);
			
			// Any change reported by the binding source marks the dialog dirty.
			bs.ListChanged += ControlChanged;
		}

		private void LoadValues()
		{
			btnEnableLightSwitch.Text = string.Format("{0} #{1}", Properties.Resources.EnablingLightSwitch, number + 1);
			lblHwType.Text = isSwitchNotPushbutton ? Properties.Resources.InputIsASwitch : Properties.Resources.InputIsAPushbutton;
			// The picker range is 0 to 32767 seconds, that is 00:00:00 to 09:06:07.
			dtpTimeoutValue.MinDate = ToDateTime(0);
			dtpTimeoutValue.MaxDate = ToDateTime(32767);
			dtpTimeoutValue.Value = ToDateTime(configLightSwitchCopy.DeactivationTimeout);
		}

		/// <summary>
		/// Returns true only when the progress dialog returns OK; an exception is shown in a
		/// message box and gives false. ChangedState is cleared only on success, so Apply stays
		/// enabled after a failure.
		/// </summary>
		private bool SaveValues()
		{
			DialogResult r = DialogResult.None;

			try
			{
				r = ProgressDialog.ExecuteTaskAndShow(this,
							Properties.Resources.UploadingLightSwitchConfig,
							ProgressDialog.IconTypes.USBStickSending,
							SaveValues_Worker);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this,
						ex.Message,
						Properties.Resources.MsgBox_Caption_CommunicationError,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
			}

			if (r == DialogResult.OK)
				ChangedState = false;

			return r == DialogResult.OK;
		}
		#endregion

		#region Local helper methods
		/// <summary>
		/// This part runs in the context of the thread ...
		/// </summary>
		private void SaveValues_Worker()
		{
			// The worker may run off the UI thread, yet it reads the picker and changes the bound
			// copy, so it re-enters itself through Invoke.
			if (InvokeRequired)
			{
				Invoke(() => { SaveValues_Worker(); });
				return;
			}

			if (configLightSwitchCopy != null)
			{
				// The timeout is taken from the picker at save time rather than through a binding.
				configLightSwitchCopy.DeactivationTimeout = ToSeconds(dtpTimeoutValue.Value);

				BridaLio.OperationMode.LedOperationMode newOperationMode = ledOpMode.Value.Clone();
				// A second clone is stored so that later edits in the dialog after Apply do not
				// alias the saved item.
				newOperationMode.LightSwitchConfig.LightSwitchItems[(int)number] = configLightSwitchCopy.Clone();
					
				ledOpMode.Value = newOperationMode;
				if (device != null)
				{
					device.LedOperationMode = ledOpMode.Value;
				}
			}
		}
		#endregion
		#region Ledcore Agent specific handlers
		/// <summary>
		/// Cancels removal of the device this dialog is editing.
		/// </summary>
		private void KnownDevices_BeforeItemRemoved(object sender, slControlDeviceListItem item, ref bool cancel)
		{
			if (item.Device == this.device)
				cancel = true;
		}
		#endregion

		#region Event handlers
		private void btnApply_Click(object sender, EventArgs e)
		{
			SaveValues();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// OK saves only when there are unsaved changes; a failed save keeps the dialog open.
			if (ChangedState && !SaveValues())
				return;

            DialogResult = DialogResult.OK;
		}

		private void ControlChanged(object sender, EventArgs e)
		{
			ChangedState = true;
		}

		private void Binding_Format(object sender, ConvertEventArgs e)
		{
			// Evaluates to false when the binding has no control or the control has no Tag.
			e.Value = ((Binding)sender).Control?.Tag?.Equals(e.Value) ?? false;
		}

		private void Binding_Parse(object sender, ConvertEventArgs e)
		{
			if ((bool)e.Value)
				e.Value = ((Binding)sender).Control?.Tag;
		}

		private void btnAutomaticDeactivation_CheckedChanged(object sender, EventArgs e)
		{
			// Enabling with a zero timeout sets a default of 120 seconds (00:02:00); disabling
			// sets 0, which fires the picker handler, and that handler leaves the already
			// unchecked box alone.
			if (btnAutomaticDeactivation.Checked && ToSeconds(dtpTimeoutValue.Value) == 0)
			{
				dtpTimeoutValue.Value = ToDateTime(120);
			}
			else if (!btnAutomaticDeactivation.Checked)
				dtpTimeoutValue.Value = ToDateTime(0);

			ChangedState = true;
		}

		private void dtpTimeoutValue_ValueChanged(object sender, EventArgs e)
		{
			// A zero timeout unchecks automatic deactivation, so the checkbox and the picker stay
			// consistent in both directions.
			if (ToSeconds(dtpTimeoutValue.Value) == 0)
				btnAutomaticDeactivation.Checked = false;

			ChangedState = true;
		}

		private void btnGroups_Click(object sender, EventArgs e)
		{
			DeviceManualOverrideSwitchGroupsDialog d = new DeviceManualOverrideSwitchGroupsDialog();
			d.ShowOkCancelButton = true;
			d.ShowOkCancelButton = false;
			d.GroupSelection = configLightSwitchCopy.GroupSelection;
			// Any result other than None is accepted; the selection is copied back, and the dialog
			// marked dirty, only when it compares unequal with !=.
			if (d.ShowDialog() != DialogResult.None)
			{
				if (configLightSwitchCopy.GroupSelection != d.GroupSelection)
				{
					configLightSwitchCopy.GroupSelection = d.GroupSelection;
					ChangedState = true;
				}
			}
		}

		private void LightSwitchModeDialog_Load(object sender, EventArgs e)
		{
			// Bindings and values are set up on Load rather than in the constructors.
			FullRefresh();
		}
		#endregion
	}
}
