/*
 * A user control that edits the initial configuration of four extended digital I/O pins, one table
 * row per pin with a function list, a direction choice and an initial high/low choice. Assigning
 * ExtDIOConfiguration pushes the object into the controls while isUpdating makes the event
 * handlers ignore those programmatic changes. User edits go through the handlers into
 * NotifyChanged, which marks the control changed and raises OnChanged. Reading the property then
 * rebuilds a new configuration from the controls. Device and the auto-configure box decide which
 * rows collapse and how tall the control is.
 */
using evraZo.WinForms.Slm;

using Logging;

using BridaLio;

using BridaLio.Utils;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace evraZo.WinForms.ExtDIO
{
    public partial class ExtDIOConfig : UserControl
    {
        /// <summary>
        /// Wraps one ExtDIOFunction for data binding; the designer binds ValueMember "Function" and
        /// DisplayMember "DisplayName", so a combo's SelectedValue is the ExtDIOFunction itself.
        /// </summary>
        private class ExtDIOComboBoxItem
        {
            public ExtDIOFunction Function { get; }

            public string DisplayName => ToString();

            public ExtDIOComboBoxItem(ExtDIOFunction function)
            {
                Function = function;
            }

            public override string ToString()
            {
                // The text is resolved on every call with the current UI culture, so the shown
                // name follows the culture in effect when the list is drawn.
                return EnumHelper.GetDescription(Function, System.Threading.Thread.CurrentThread.CurrentUICulture);
            }

            /// <summary>
            /// Returns an item for each function
            /// </summary>
            public static List<ExtDIOComboBoxItem> GetItems()
            {
                // A new list is built on every call; each combo needs its own list, because combos
                // bound to the same list object in one BindingContext share a CurrencyManager and
                // would keep their selections in sync.
                return Enum.GetValues(typeof(ExtDIOFunction)).Cast<ExtDIOFunction>().
                    Select(i => new ExtDIOComboBoxItem(i)).ToList();
            }
        }

        /// <summary>
        /// The last loaded or rebuilt configuration; it is stale while changed is true.
        /// </summary>
        private ExtDIOInitConfiguration extDIOConfig;
        /// <summary>
        /// True only inside LoadConfig, so handlers skip programmatic Checked and SelectedValue
        /// assignments.
        /// </summary>
        private bool isUpdating;
        private bool changed;
        private slControlDevice device;

        /// <summary>
        /// The getter rebuilds lazily from the controls only when there are pending edits. The
        /// setter reloads when the value differs under != or edits are pending, so assigning the
        /// same object again discards those edits; null disables every row.
        /// </summary>
        public ExtDIOInitConfiguration ExtDIOConfiguration
        {
            get
            {
                if (changed)
                {
                    UpdateConfig();
                }
                return extDIOConfig;
            }
            set
            {
                if (changed || value != extDIOConfig)
                {
                    extDIOConfig = value;
                    LoadConfig();
                }
            }
        }

        public slControlDevice Device
        {
            get => device;
            set
            {
                // Only a different device triggers a relayout; the configuration is not reloaded.
                if (device != value)
                {
                    device = value;
                    UpdateVisibility();
                }
            }
        }

        /// <summary>
        /// Ties one pin to its row's controls; handlers find the row by comparing sender against
        /// these fields.
        /// </summary>
        private class PinItemControls
        {
            public readonly ComboBox FunctionComboBox;
            public readonly RadioButton InputRadioButton;
            public readonly RadioButton OutputRadioButton;
            public readonly RadioButton InitStatusHighRadioButton;
            public readonly RadioButton InitStatusLowRadioButton;
            public readonly ExtDIOPin Pin;
            public readonly Label PinNameLabel;

            public PinItemControls(ExtDIOPin pin, Label pinNameLabel, ComboBox functionComboBox, RadioButton inputRadioButton, RadioButton outputRadioButton, RadioButton initHighRadioButton, RadioButton initLowRadioButton)
            {
                Pin = pin;
                PinNameLabel = pinNameLabel;
                FunctionComboBox = functionComboBox;
                InputRadioButton = inputRadioButton;
                OutputRadioButton = outputRadioButton;
                InitStatusHighRadioButton = initHighRadioButton;
                InitStatusLowRadioButton = initLowRadioButton;
            }

            public ExtDIOFunctionAttribute GetFunctionAttribute()
            {
                // Returns null while nothing is selected, for example after LoadConfig clears the
                // combo for a null configuration.
                if (FunctionComboBox.SelectedValue != null)
                {
                    return ((ExtDIOFunction)FunctionComboBox.SelectedValue).GetFunctionAttribute();
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Fixed order from the constructor; UpdateConfig emits pin configurations in this same
        /// order.
        /// </summary>
        private readonly PinItemControls[] pinItemControls = new PinItemControls[4];

        public event Action OnChanged;

        public ExtDIOConfig()
        {
            InitializeComponent();
            // The array is filled before the combos are bound, because the handlers locate rows
            // through it.
            pinItemControls[0] = new PinItemControls(ExtDIOPin.P0_0, lblPinNameDIO0, cboFunctionDIO0, rbInputDIO0, rbOutputDIO0, rbInitStatusHighDIO0, rbInitStatusLowDIO0);
            pinItemControls[1] = new PinItemControls(ExtDIOPin.CoreDIO1, lblPinNameDIO1, cboFunctionDIO1, rbInputDIO1, rbOutputDIO1, rbInitStatusHighDIO1, rbInitStatusLowDIO1);
            pinItemControls[2] = new PinItemControls(ExtDIOPin.CoreDIO2, lblPinNameDIO2, cboFunctionDIO2, rbInputDIO2, rbOutputDIO2, rbInitStatusHighDIO2, rbInitStatusLowDIO2);
            pinItemControls[3] = new PinItemControls(ExtDIOPin.CoreDIO3, lblPinNameDIO3, cboFunctionDIO3, rbInputDIO3, rbOutputDIO3, rbInitStatusHighDIO3, rbInitStatusLowDIO3);
            LoadExtDIOFunctionComboboxes();
        }

        /// <summary>
        /// Layout is refreshed and the flag set before raising OnChanged, so a subscriber that
        /// reads ExtDIOConfiguration gets a configuration rebuilt from the current controls.
        /// </summary>
        private void NotifyChanged()
        {
            UpdateVisibility();
            changed = true;
            OnChanged?.Invoke();
        }

        private void LoadExtDIOFunctionComboboxes()
        {
            foreach (var i in pinItemControls)
            {
                i.FunctionComboBox.DataSource = ExtDIOComboBoxItem.GetItems();
                // The label shows the pin's value text followed by a colon.
                i.PinNameLabel.Text = i.Pin.GetValueText() + ":";
            }
        }

        /// <summary>
        /// Load configuration from property to UI
        /// </summary>
        private void LoadConfig()
        {
            var extDIOConfig = this.extDIOConfig;
            // The try/finally clears isUpdating and changed even if loading throws.
            isUpdating = true;
            try
            {
                foreach (var i in pinItemControls)
                {
                    if (extDIOConfig != null)
                    {
                        var funcAttribute = extDIOConfig[i.Pin].Function.GetFunctionAttribute();
                        i.FunctionComboBox.Enabled = true;
                        // The function is selected first because UpdateInitStatusRadioButtons
                        // reads the attribute of the current selection.
                        i.FunctionComboBox.SelectedValue = extDIOConfig[i.Pin].Function;

                        i.InputRadioButton.Enabled = funcAttribute.IsDirectionCustomizable;
                        i.InputRadioButton.Checked = extDIOConfig[i.Pin].Direction == ExtDIODirection.Input;

                        i.OutputRadioButton.Enabled = funcAttribute.IsDirectionCustomizable;
                        i.OutputRadioButton.Checked = extDIOConfig[i.Pin].Direction == ExtDIODirection.Output;
                        // With resetStatus false this only sets visibility, which depends on the
                        // Output button checked just above; the stored init status is applied
                        // next.
                        UpdateInitStatusRadioButtons(i, false);
                        i.InitStatusHighRadioButton.Checked = extDIOConfig[i.Pin].InitOutStatus;
                        i.InitStatusLowRadioButton.Checked = !extDIOConfig[i.Pin].InitOutStatus;
                    }
                    else
                    {
                        // A null configuration disables and clears every row and hides its init
                        // buttons.
                        i.FunctionComboBox.Enabled = false;
                        i.FunctionComboBox.SelectedValue = null;
                        i.InputRadioButton.Enabled = false;
                        i.InputRadioButton.Checked = false;
                        i.OutputRadioButton.Enabled = false;
                        i.OutputRadioButton.Checked = false;
                        i.InitStatusHighRadioButton.Visible = false;
                        i.InitStatusHighRadioButton.Checked = false;
                        i.InitStatusLowRadioButton.Visible = false;
                        i.InitStatusLowRadioButton.Checked = false;
                    }
                }
                // The auto-configure handler has no isUpdating guard, so a change here runs
                // NotifyChanged and raises OnChanged during loading; the finally block then clears
                // changed again.
                cbkAutoConfigureDIOs.Checked = extDIOConfig != null && extDIOConfig.UseAutoConfigOutputTypes.Value;

                UpdateVisibility();
            }
            finally
            {
                changed = false;
                isUpdating = false;
            }
        }

        private void UpdateVisibility()
        {
            var hasGps = Device != null && Device.Capabilities.HasGPSModule;
            var isIntegratedSolutionPrimary = Device != null && SlmHelper.IsIntegratedSolutionPrimary(Device);
            var autoConfigureUsed = cbkAutoConfigureDIOs.Checked && !isIntegratedSolutionPrimary;
            // Any null along the chain yields false; only the item at index 1 is checked.
            var lightswitchUsed = Device?.LedOperationMode?.LightSwitchConfig?.LightSwitchItems[1]?.EnableLightSwitch == true;
            cboFunctionDIO0.Enabled = !lightswitchUsed;
            cbkAutoConfigureDIOs.Visible = !isIntegratedSolutionPrimary;
            // Only the combos are hidden here; setting the row heights to 0 below collapses the
            // label and radio panels in the same rows.
            cboFunctionDIO0.Visible = !(hasGps || isIntegratedSolutionPrimary);
            cboFunctionDIO1.Visible = !(autoConfigureUsed || isIntegratedSolutionPrimary);
            cboFunctionDIO2.Visible = !(autoConfigureUsed || isIntegratedSolutionPrimary);
            cboFunctionDIO3.Visible = !autoConfigureUsed;

            var singleRowHeight = 24;
            doubleBufferedTableLayoutPanel1.RowStyles[doubleBufferedTableLayoutPanel1.GetRow(cbkAutoConfigureDIOs)].Height = isIntegratedSolutionPrimary ? 0 : singleRowHeight;
            doubleBufferedTableLayoutPanel1.RowStyles[doubleBufferedTableLayoutPanel1.GetRow(cboFunctionDIO0)].Height = (hasGps || isIntegratedSolutionPrimary) ? 0 : singleRowHeight;
            doubleBufferedTableLayoutPanel1.RowStyles[doubleBufferedTableLayoutPanel1.GetRow(cboFunctionDIO1)].Height = (autoConfigureUsed || isIntegratedSolutionPrimary) ? 0 : singleRowHeight;
            doubleBufferedTableLayoutPanel1.RowStyles[doubleBufferedTableLayoutPanel1.GetRow(cboFunctionDIO2)].Height = (autoConfigureUsed || isIntegratedSolutionPrimary) ? 0 : singleRowHeight;
            doubleBufferedTableLayoutPanel1.RowStyles[doubleBufferedTableLayoutPanel1.GetRow(cboFunctionDIO3)].Height = autoConfigureUsed ? 0 : singleRowHeight;

            // 180 is the full height; each collapsed row removes 24. Example: a primary integrated
            // device loses the checkbox, DIO0 and DIO1/DIO2 rows, 180-24-24-48 = 84; a non-primary
            // device with auto-configure checked and no GPS loses DIO1 to DIO3, 180-48-24 = 108.
            var height = 180;
            if (isIntegratedSolutionPrimary)
            {
                height -= singleRowHeight;
            }
            if (hasGps || isIntegratedSolutionPrimary)
            {
                height -= singleRowHeight;
            }
            if (autoConfigureUsed || isIntegratedSolutionPrimary)
            {
                height -= 2 * singleRowHeight;
            }
            if (autoConfigureUsed)
            {
                height -= singleRowHeight;
            }
            doubleBufferedTableLayoutPanel1.Height = height;
            // The control is kept 4 pixels taller than the table.
            Height = doubleBufferedTableLayoutPanel1.Height + 4;
        }

        /// <summary>
        /// Update configuration from UI to property
        /// </summary>
        private void UpdateConfig()
        {
            // No selection maps to default(ExtDIOFunction); direction is Input unless Output is
            // checked, so a row with neither button checked yields Input.
            var pinConfigs = pinItemControls.Select(i => new ExtDIOInitConfiguration.PinConfiguration(
                    ((ExtDIOFunction?)i.FunctionComboBox.SelectedValue).GetValueOrDefault(),
                    i.OutputRadioButton.Checked ? ExtDIODirection.Output : ExtDIODirection.Input,
                    i.InitStatusHighRadioButton.Checked)
            ).ToArray();
            // A new object replaces the field; the previously returned configuration is not
            // modified.
            extDIOConfig = new ExtDIOInitConfiguration(cbkAutoConfigureDIOs.Checked, pinConfigs);
            changed = false;
        }

        private void UpdateInitStatusRadioButtons(PinItemControls item, bool resetStatus = false)
        {
            var func = item.GetFunctionAttribute();
            var isOutput = item.OutputRadioButton.Checked;
            // The init buttons show for outputs and for inputs whose function has a notification
            // type other than None.
            item.InitStatusHighRadioButton.Visible = isOutput || func.NotifcationType != ExtDIOFunctionNotificationType.None;
            item.InitStatusLowRadioButton.Visible = isOutput || func.NotifcationType != ExtDIOFunctionNotificationType.None;
            if (resetStatus)
            {
                // On reset an output starts low; an input starts high only when the function's
                // DefaultNotificationActiveValue is true.
                item.InitStatusHighRadioButton.Checked = !isOutput && func.DefaultNotificationActiveValue;
                item.InitStatusLowRadioButton.Checked = !item.InitStatusHighRadioButton.Checked;
            }
        }

        #region Event handler

        /// <summary>
        /// Applies the new function's default direction. Setting Checked here raises the radio
        /// handlers whenever the value actually changes, which reset the init status and raise
        /// OnChanged themselves; the call below only updates visibility.
        /// </summary>
        private void cboFunction_SelectedValueChanged(object sender, EventArgs e)
        {
            if (isUpdating)
            {
                return;
            }
            var item = pinItemControls.Where(i => i.FunctionComboBox == sender).FirstOrDefault();
            if (item == null)
            {
                return;
            }

            var funcAttribute = item.GetFunctionAttribute();

            item.InputRadioButton.Enabled = funcAttribute.IsDirectionCustomizable;
            item.OutputRadioButton.Enabled = funcAttribute.IsDirectionCustomizable;
            item.InputRadioButton.Checked = funcAttribute.DefaultDirection == ExtDIODirection.Input;
            item.OutputRadioButton.Checked = funcAttribute.DefaultDirection == ExtDIODirection.Output;
            UpdateInitStatusRadioButtons(item);
            NotifyChanged();
        }

        /// <summary>
        /// CheckedChanged fires both on the button being checked and on its panel partner being
        /// unchecked, so one click runs this handler and rbOutput_CheckedChanged, each resetting
        /// the init status and notifying.
        /// </summary>
        private void rbInput_CheckedChanged(object sender, EventArgs e)
        {
            if (isUpdating)
            {
                return;
            }
            var item = pinItemControls.Where(i => i.InputRadioButton == sender).FirstOrDefault();
            if (item == null)
            {
                return;
            }
            UpdateInitStatusRadioButtons(item, true);
            NotifyChanged();
        }

        private void rbOutput_CheckedChanged(object sender, EventArgs e)
        {
            if (isUpdating)
            {
                return;
            }
            var item = pinItemControls.Where(i => i.OutputRadioButton == sender).FirstOrDefault();
            if (item == null)
            {
                return;
            }

            UpdateInitStatusRadioButtons(item, true);
            NotifyChanged();
        }

        /// <summary>
        /// Switching high/low also fires this pair twice, once per button, and each raises
        /// OnChanged.
        /// </summary>
        private void rbInitHigh_CheckedChanged(object sender, EventArgs e)
        {
            if (isUpdating)
            {
                return;
            }
            var item = pinItemControls.Where(i => i.InitStatusHighRadioButton == sender).FirstOrDefault();
            if (item == null)
            {
                return;
            }
            NotifyChanged();
        }

        private void rbInitLow_CheckedChanged(object sender, EventArgs e)
        {
            if (isUpdating)
            {
                return;
            }
            var item = pinItemControls.Where(i => i.InitStatusLowRadioButton == sender).FirstOrDefault();
            if (item == null)
            {
                return;
            }
            NotifyChanged();
        }

        /// <summary>
        /// Unlike the other handlers this one runs during LoadConfig as well.
        /// </summary>
        private void cbkAutoConfigureDIOs_CheckedChanged(object sender, EventArgs e)
        {
            NotifyChanged();
        }

        /// <summary>
        /// Each visibility change re-reads Device, so rows collapse according to the device
        /// properties current at that moment.
        /// </summary>
        private void ExtDIOConfig_VisibleChanged(object sender, EventArgs e)
        {
            UpdateVisibility();
        }
        #endregion
    }
}
