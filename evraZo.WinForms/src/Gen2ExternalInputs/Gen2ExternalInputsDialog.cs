/*
 * Edits the external input setup of one device: for each of up to three inputs, a mode, an
 * inverted flag and, in manual switch mode, per-channel states held by an ExternalInputControl.
 * LoadValues copies the device's configuration, or a new default one, into the controls.
 * RefreshView shows or hides rows based on the chosen modes and the switch count. Each user edit
 * sets ChangedState, which is stored as the Apply button's enabled state. Apply and OK call
 * SaveValues, which runs SaveValues_Worker under a progress dialog to build a new item array and
 * write a clone back to the device.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using evraZo.WinForms.Progress;
using BridaLio;
using BridaLio.TeltaDor.Commands;
using BridaLio.OperationMode;
using BridaLio.Utils;
using ProgressDialog = evraZo.WinForms.Progress.ProgressDialog;

namespace evraZo.WinForms.Gen2ExternalInputs {
    public partial class Gen2ExternalInputsDialog : Form, INotifyPropertyChanged {
        /// <summary>
        /// LED operation modes that map to view mode 1 in the relay controls; every other mode maps
        /// to 0.
        /// </summary>
        private static readonly OperationModes[] s_smartWireModes = new[] { OperationModes.JaldetiaSmartWire, OperationModes.JaldetiaSmartWireInverse };

        /// <summary>
        /// Modes offered in each combo box, in display order. EnergyPulse_DEPRECATED exists in the
        /// enum but is not listed here.
        /// </summary>
        private static readonly List<Gen2ExternalInputsComboboxItem<ExternalInputInputModes>> s_coboModes =
            new List<Gen2ExternalInputsComboboxItem<ExternalInputInputModes>> {
                new Gen2ExternalInputsComboboxItem<ExternalInputInputModes>(ExternalInputInputModes.Inactive, Resources.Gen2ExternalInputs_Description_Inactiv),
                new Gen2ExternalInputsComboboxItem<ExternalInputInputModes>(ExternalInputInputModes.ManualSwitchControl, Resources.Gen2ExternalInputs_Description_ManualSwitchControl),
                new Gen2ExternalInputsComboboxItem<ExternalInputInputModes>(ExternalInputInputModes.BrightnessReferenceValue,Resources.Gen2ExternalInputs_Description_BrightnessReferenceValue),
            };
        /// <summary>
        /// Values match the byte stored in ExternalInputConfigItem.InputMode, which is cast both
        /// ways in LoadValues and SaveValues_Worker.
        /// </summary>
        public enum ExternalInputInputModes {
            Inactive = 0,
            ManualSwitchControl = 1,
            BrightnessReferenceValue = 2,
            EnergyPulse_DEPRECATED = 3,
        }

        /// <summary>
        /// Combo box entry. The combo boxes bind to it through ValueMember "Value" and
        /// DisplayMember "Name", so those property names must stay as they are.
        /// </summary>
        private class Gen2ExternalInputsComboboxItem<T> {
            public string Name { get; }
            public T Value { get; }

            public Gen2ExternalInputsComboboxItem(T value, string name) {
                this.Name = name;
                this.Value = value;
            }
        }

        private slControlDevice device;
        /// <summary>
        /// Stays false until LoadValues has filled the controls; RefreshView does nothing before
        /// then.
        /// </summary>
        private bool IsInitialized;
        /// <summary>
        /// Relay controls in input order, so list index i pairs with GetInMode(i) and
        /// GetInIsInverted(i) when saving.
        /// </summary>
        private readonly List<ExternalInputControl> m_outputRelays;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Uses btnApply.Enabled as its storage, so "has unsaved changes" and "Apply is clickable"
        /// cannot differ.
        /// </summary>
        private bool ChangedState {
            get => btnApply.Enabled;
            set {
                if (btnApply.Enabled == value) {
                    return;
                }

                btnApply.Enabled = value;
            }
        }

        private bool in1IsInverted;

        private bool in2IsInverted;

        private bool in3IsInverted;

        /// <summary>
        /// Setting a new value also swaps the checkbox image of its PictureBox; setting the same
        /// value changes nothing.
        /// </summary>
        public bool In1IsInverted {
            get => in1IsInverted;
            set {
                if (in1IsInverted == value) {
                    return;
                }

                in1IsInverted = value;
                pbInverted1.Image = In1IsInverted ? Pictures.Checked20 : Pictures.Unchecked20;
            }
        }

        public bool In2IsInverted {
            get => in2IsInverted;
            set {
                if (in2IsInverted == value) {
                    return;
                }

                in2IsInverted = value;
                pbInverted2.Image = In2IsInverted ? Pictures.Checked20 : Pictures.Unchecked20;
            }
        }

        public bool In3IsInverted {
            get => in3IsInverted;
            set {
                if (in3IsInverted == value) {
                    return;
                }

                in3IsInverted = value;
                pbInverted3.Image = In3IsInverted ? Pictures.Checked20 : Pictures.Unchecked20;
            }
        }

        /// <summary>
        /// Maps a zero-based input index to its inverted flag; indexes outside 0 to 2 give null.
        /// </summary>
        public bool? GetInIsInverted(int index) {
            switch (index) {
                case 0: return In1IsInverted;
                case 1: return In2IsInverted;
                case 2: return In3IsInverted;
                default: return null;
            }
        }

        /// <summary>
        /// Reads the bound value of the selected item, or null when no item is selected.
        /// </summary>
        public ExternalInputInputModes? In1Mode {
            get {
                if (coboIn1Mode.SelectedIndex != -1) {
                    return (ExternalInputInputModes) coboIn1Mode.SelectedValue;
                } else {
                    return null;
                }
            }
            // Raises PropertyChanged only when the value differs from the current selection.
            internal set {
                if (value == (ExternalInputInputModes) coboIn1Mode.SelectedValue) {
                    return;
                }

                coboIn1Mode.SelectedValue = value;
                NotifyPropertyChanged("In1Mode");
            }
        }

        public ExternalInputInputModes? In2Mode {
            get {
                if (coboIn2Mode.SelectedIndex != -1) {
                    return (ExternalInputInputModes)coboIn2Mode.SelectedValue;
                } else {
                    return null;
                }
            }
            internal set {
                if (value == (ExternalInputInputModes)coboIn2Mode.SelectedValue) {
                    return;
                }

                coboIn2Mode.SelectedValue = value;
                NotifyPropertyChanged("In2Mode");
            }
        }

        public ExternalInputInputModes? In3Mode {
            get {
                if (coboIn3Mode.SelectedIndex != -1) {
                    return (ExternalInputInputModes)coboIn3Mode.SelectedValue;
                } else {
                    return null;
                }
            }
            internal set {
                if (value == (ExternalInputInputModes)coboIn3Mode.SelectedValue) {
                    return;
                }

                coboIn3Mode.SelectedValue = value;
                NotifyPropertyChanged("In3Mode");
            }
        }

        /// <summary>
        /// Zero-based access to In1Mode through In3Mode; any other index gives null.
        /// </summary>
        public ExternalInputInputModes? GetInMode(int index)
        {
            switch (index)
            {
                case 0: return In1Mode;
                case 1: return In2Mode;
                case 2: return In3Mode;
            }
            return null;
        }

        /// <summary>
        /// Number of switch inputs. It falls back to 2 when the device reports no capabilities,
        /// which hides the third input's row in RefreshView.
        /// </summary>
        private int numberOfInOut = 2;

        /// <summary>
        /// Used only through the device constructor; it builds the designer controls and fixes the
        /// order of m_outputRelays.
        /// </summary>
        private Gen2ExternalInputsDialog() {
            InitializeComponent();
            m_outputRelays = new List<ExternalInputControl> {
                relayOutputs1,
                relayOutputs2,
                relayOutputs3,
            };
        }

        public Gen2ExternalInputsDialog(slControlDevice device): this() {
            this.device = device;
            LoadValues();
            // This subscription is removed in Gen2ExternalInputsDialog_FormClosed.
            BridaLio.Utils.Singleton<SLedApplicationController>.Instance.KnownDevices.BeforeItemRemoved += this.KnownDevices_BeforeItemRemoved;
        }

        /// <summary>
        /// Fills every control from the device, then clears ChangedState, because setting the modes
        /// fires the combo box handlers, which mark the dialog as changed.
        /// </summary>
        private void LoadValues()
        {
            ExternalInputConfiguration external = null;
            // A device without a configuration is shown with a new ExternalInputConfiguration.
            // Items 0 to 2 are read below, so that object must supply at least three items.
            if (device?.ExternalInputConfiguration != null) {
                external = device.ExternalInputConfiguration;
            } else {
                external = new ExternalInputConfiguration();
            }

            // For example, MaxSwitchesCount 3 gives numberOfInOut 3, so the third input's row
            // stays visible.
            numberOfInOut = device?.Capabilities != null ? device.Capabilities.MaxSwitchesCount : 2;
            In1IsInverted = external.Items[0].IsInverted;
            In2IsInverted = external.Items[1].IsInverted;
            In3IsInverted = external.Items[2].IsInverted;

            // Each combo box gets its own list. WinForms shares the current position of one data
            // source instance among the controls bound to it on a form, so a shared list would
            // keep the three selections in step.
            var sources1 = new List<Gen2ExternalInputsComboboxItem<ExternalInputInputModes>>();
            sources1.AddRange(s_coboModes);
            coboIn1Mode.DataSource = sources1;
            coboIn1Mode.ValueMember = "Value";
            coboIn1Mode.DisplayMember = "Name";
            coboIn1Mode.SelectedIndexChanged += this.coboIn1Mode_SelectedIndexChanged;

            var sources2 = new List<Gen2ExternalInputsComboboxItem<ExternalInputInputModes>>();
            sources2.AddRange(s_coboModes);
            coboIn2Mode.DataSource = sources2;
            coboIn2Mode.DisplayMember = "Name";
            coboIn2Mode.ValueMember = "Value";
            coboIn2Mode.SelectedIndexChanged += this.coboIn2Mode_SelectedIndexChanged;

            var sources3 = new List<Gen2ExternalInputsComboboxItem<ExternalInputInputModes>>();
            sources3.AddRange(s_coboModes);
            coboIn3Mode.DataSource = sources3;
            coboIn3Mode.DisplayMember = "Name";
            coboIn3Mode.ValueMember = "Value";
            coboIn3Mode.SelectedIndexChanged += this.coboIn3Mode_SelectedIndexChanged;

            // A stored byte that is not an ExternalInputInputModes value, such as 7, is shown as
            // Inactive.
            if (Enum.IsDefined(typeof(ExternalInputInputModes), (ExternalInputInputModes)external.Items[0].InputMode))
            {
                In1Mode = (ExternalInputInputModes)external.Items[0].InputMode;
            }
            else
            {
                In1Mode = ExternalInputInputModes.Inactive;
            }
            if (Enum.IsDefined(typeof(ExternalInputInputModes), (ExternalInputInputModes)external.Items[1].InputMode))
            {
                In2Mode = (ExternalInputInputModes)external.Items[1].InputMode;
            }
            else
            {
                In2Mode = ExternalInputInputModes.Inactive;
            }
            if (Enum.IsDefined(typeof(ExternalInputInputModes), (ExternalInputInputModes)external.Items[2].InputMode))
            {
                In3Mode = (ExternalInputInputModes)external.Items[2].InputMode;
            }
            else
            {
                In3Mode = ExternalInputInputModes.Inactive;
            }
            
            // The same input count goes to all three relay controls.
            this.relayOutputs1.NumberOfInputs = this.relayOutputs2.NumberOfInputs = this.relayOutputs3.NumberOfInputs = numberOfInOut;
            this.relayOutputs1.States = external.Items[0].InputModeDependentConfig;
            this.relayOutputs2.States = external.Items[1].InputModeDependentConfig;
            this.relayOutputs3.States = external.Items[2].InputModeDependentConfig;

            BridaLio.OperationMode.LedOperationMode ledMode = device.LedOperationMode;
            foreach (var item in m_outputRelays) {
                // There is one ViewMode for the main mode plus one per extra channel. It is 1 when
                // that mode is in s_smartWireModes and 0 otherwise. For example, a main
                // Plus_No_Reset with two extra channels in other modes gives {1, 0, 0}. Without
                // XtraChannels the three extra channels count as Off.
                item.ViewModes = new[] { ledMode.Mode }.Concat(ledMode.XtraChannels?.Mode ?? Enumerable.Repeat(OperationModes.Off, 3))
                    .Select(mode => (ExternalInputControl.ViewMode)Convert.ToInt32(s_smartWireModes.Contains(mode))).ToArray();
            }

            // Set before RefreshView, which returns early while this flag is false.
            this.IsInitialized = true;
            this.RefreshView();
            this.ChangedState = false;
        }

        /// <summary>
        /// Returns true only when the progress dialog ends with OK. A thrown exception is shown as
        /// a communication error and leaves ChangedState set, so the changes can be applied again.
        /// </summary>
        private bool SaveValues() {
            var dr = DialogResult.None;

            try {
                // The worker runs inside the progress dialog. Its result decides below whether the
                // changes count as saved.
                dr = ProgressDialog.ExecuteTaskAndShow(this, Resources.UploadingExternalInputConfig, ProgressDialog.IconTypes.USBStickSending,
                    delegate () { this.SaveValues_Worker(); });
            }
            catch (Exception ex) {
                MessageBox.Show(this, ex.Message, Resources.MsgBox_Caption_CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (dr == DialogResult.OK) {
                this.ChangedState = false;
            }

            return dr == DialogResult.OK;
        }

        /// <summary>
        /// Builds one ExternalInputConfigItem per relay control from the current UI state and
        /// assigns a clone to the device. Nothing is written when the device lacks Gen2 external
        /// input support.
        /// </summary>
        private void SaveValues_Worker() {
            if (this.InvokeRequired) {
                // The body reads combo boxes and relay controls, so it has to run on the UI
                // thread. When called from another thread it is run there with Invoke, and this
                // call waits for it to finish.
                this.Invoke(this.SaveValues_Worker);
                return;
            }

            if (this.device != null) {
                ExternalInputConfiguration external = null;
                if (device?.ExternalInputConfiguration != null) {
                    external = device.ExternalInputConfiguration;
                } else {
                    external = new ExternalInputConfiguration();
                }

                // A missing mode is stored as Inactive (0) and a missing inverted flag as false.
                // Relay states are kept only for ManualSwitchControl; every other mode stores four
                // bytes of 101.
                external.Items = this.m_outputRelays.Select((control, i) => new ExternalInputConfigItem {
                    IsInverted = GetInIsInverted(i) ?? false,
                    InputMode = (byte)(GetInMode(i) ?? default(ExternalInputInputModes)),
                    InputModeDependentConfig = GetInMode(i) == ExternalInputInputModes.ManualSwitchControl ? control.States : Enumerable.Repeat<byte>(101, 4).ToArray()
                }).ToArray();

                // Only devices that report SupportsExternalInputsGen2 receive the new
                // configuration.
                if (device.Capabilities.SupportsExternalInputsGen2) {
                    device.ExternalInputConfiguration = external.Clone();
                }
            }
        }

        /// <summary>
        /// Recomputes visibility and row heights from the current modes and numberOfInOut, then
        /// resizes the form to fit the table.
        /// </summary>
        private void RefreshView() {
            if (!this.IsInitialized) {
                return;
            }

            relayOutputs1.Visible = this.In1Mode == ExternalInputInputModes.ManualSwitchControl;
            relayOutputs2.Visible = this.In2Mode == ExternalInputInputModes.ManualSwitchControl;
            // The third input's controls and their rows are shown only when the device has at
            // least three switches.
            bool _3thInput = this.numberOfInOut >= 3;
            if (_3thInput) { relayOutputs3.Visible = this.In3Mode == ExternalInputInputModes.ManualSwitchControl; }

            splitLine1.Visible = lblIn3Name.Visible = pbInverted3.Visible = coboIn3Mode.Visible = _3thInput;
            // Row heights are set to 0 to collapse rows whose controls are hidden. For example,
            // with two switches, the divider, third-input and spacer rows drop from 10, 30 and 60
            // to 0.
            table.RowStyles[table.GetRow(splitLine1)].Height = _3thInput ? 10 : 0;
            table.RowStyles[table.GetRow(lblIn3Name)].Height = _3thInput ? 30 : 0;
            table.RowStyles[table.GetRow(lblDummy)].Height = _3thInput ? 60 : 0;

            // The warning row appears only when all three inputs are Inactive.
            bool motionExtInputWarning = this.In1Mode == ExternalInputInputModes.Inactive && this.In2Mode == ExternalInputInputModes.Inactive && this.In3Mode == ExternalInputInputModes.Inactive;

            lblWarningMotionExtInput_Text.Visible = lblWarningMotionExtInput_Icon.Visible = motionExtInputWarning;
            table.RowStyles[table.GetRow(lblWarningMotionExtInput_Icon)].Height = motionExtInputWarning ? 50 : 0;

            // Adds a fixed margin of 40 by 60 pixels around the table for the form's border and
            // title bar.
            this.Size = new Size(table.Width + 40, table.Height + 60);
        }

        /// <summary>
        /// Removes the handler added in the public constructor.
        /// </summary>
        private void Gen2ExternalInputsDialog_FormClosed(object sender, FormClosedEventArgs e) {
            BridaLio.Utils.Singleton<SLedApplicationController>.Instance.KnownDevices.BeforeItemRemoved -= this.KnownDevices_BeforeItemRemoved;
        }

        /// <summary>
        /// Cancels the removal of the device this dialog edits while the dialog is open. Other
        /// devices are not affected.
        /// </summary>
        private void KnownDevices_BeforeItemRemoved(object sender, slControlDeviceListItem item, ref bool cancel) {
            if (item.Device == this.device) {
                cancel = true;
            }
        }

        /// <summary>
        /// A mode change can show or hide the relay control and the warning row, so the view is
        /// refreshed before listeners are notified.
        /// </summary>
        private void coboIn1Mode_SelectedIndexChanged(object sender, EventArgs e) {
            this.RefreshView();

            this.NotifyPropertyChanged("In1Mode");
            this.ChangedState = true;
        }

        private void coboIn2Mode_SelectedIndexChanged(object sender, EventArgs e) {
            this.RefreshView();

            NotifyPropertyChanged("In2Mode");
            this.ChangedState = true;
        }

        private void coboIn3Mode_SelectedIndexChanged(object sender, EventArgs e) {
            this.RefreshView();

            this.NotifyPropertyChanged("In3Mode");
            this.ChangedState = true;
        }

        /// <summary>
        /// Clicking the picture toggles the flag; the setter updates the image.
        /// </summary>
        private void pbInverted1_Click(object sender, EventArgs e) {
            this.In1IsInverted = !this.In1IsInverted;
            this.ChangedState = true;
        }

        private void pbInverted2_Click(object sender, EventArgs e) {
            this.In2IsInverted = !this.In2IsInverted;
            this.ChangedState = true;
        }

        private void pbInverted3_Click(object sender, EventArgs e) {
            this.In3IsInverted = !this.In3IsInverted;
            this.ChangedState = true;
        }

        private void relayInputs_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyName != "States") {
                return;
            }

            this.NotifyPropertyChanged(e.PropertyName);
            this.ChangedState = true;
        }

        /// <summary>
        /// Raises PropertyChanged only when a handler is attached.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName) {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Saves without closing the dialog. On success, ChangedState turns off, and with it the
        /// Apply button.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e) {
            this.SaveValues();
        }

        /// <summary>
        /// Closes with OK right away when nothing has changed. Otherwise it stays open if the save
        /// fails or is not confirmed.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e) {
            if (this.ChangedState && !this.SaveValues()) {
                return;
            }

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Only changes to a relay control's States count as edits; other property names are
        /// ignored.
        /// </summary>
        private void relayOutputs_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyName != "States") {
                return;
            }

            this.NotifyPropertyChanged(e.PropertyName);
            this.ChangedState = true;
        }
    }
}
