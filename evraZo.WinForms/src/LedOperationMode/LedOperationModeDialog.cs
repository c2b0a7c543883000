/*
 * Keeps the LED operation mode dialog's mode checkboxes consistent and pushes each edit into the
 * external-switch state. Every Checked handler returns at once while isUpdating is set. When its
 * own box becomes checked, it unchecks the modes it conflicts with. When it is unchecked and no
 * other mode is left, it checks itself again. Otherwise it just reports the change through
 * ChangedState_ExtSwitch. Brightness and time may be checked together, and "on outside" needs one
 * of them, while slider and time edits are copied into multiChannelControl.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BridaLio.OperationMode;
using BridaLio.Sensors;
using evneRo;
using BridaLio;

namespace evraZo.WinForms.LedOperationMode
{
    public partial class LedOperationModeDialog : Form
    {
        #region Methods

        /// <summary>
        /// Handles the plain "on" mode, which excludes every other mode, "on outside" included. It
        /// is the template for the other exclusive handlers: the driver mode and the two dim
        /// interface modes.
        /// </summary>
        private void cbSwitchOn_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(OpCheckboxSimple.Checked))
            {
                // isUpdating makes the handler skip all cascading while the dialog sets checkbox
                // values itself. Without it, loading a stored mode would uncheck its partner modes
                // and fire change notifications.
                if (isUpdating)
                    return;

                // The box is already checked before the others are cleared. So any shown handler
                // that runs for a box being unchecked here finds cbSwitchOn checked and only takes
                // its notify branch. It does not re-check itself. If unchecking would leave no
                // mode at all, the box is checked again, so at least one mode stays selected.
                if (cbSwitchOn.Checked)
                {
                    cbSwitchOff.Checked = false;
                    cbSwitchBrightness.Checked = false;
                    cbSwitchTime.Checked = false;
                    cbSwitch24Hours.Checked = false;
                    cbSwitchLedDriverMode.Checked = false;
                    cbSwitchDimInterfaceMode.Checked = false;
                    cbSwitchDimInterfaceInvMode.Checked = false;

                    cbSwitchOnOutside.Checked = false;

                    // All four exclusive modes (on, driver, dim interface, inverted dim interface)
                    // use the same argument set here.
                    SetExtSwitchControlsVisibility(false, null, false);

                    // The notification comes after the visibility change, so listeners see the
                    // final layout.
                    ChangedState_ExtSwitch();
                }
                else if (!(cbSwitchOff.Checked ||
                           cbSwitchBrightness.Checked ||
                           cbSwitchTime.Checked ||
                           cbSwitch24Hours.Checked ||
                           cbSwitchLedDriverMode.Checked ||
                           cbSwitchDimInterfaceMode.Checked ||
                           cbSwitchDimInterfaceInvMode.Checked))
                    cbSwitchOn.Checked = true;
                else
                {
                    // Another mode is still checked, and its own handler has already done the
                    // exclusive cleanup, so only the change is reported.
                    ChangedState_ExtSwitch();
                }
            }
        }

        /// <summary>
        /// Same pattern as the "on" handler, for LED driver mode, which excludes all other modes
        /// including "on outside".
        /// </summary>
        private void cbSwitchLedDriverMode_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(OpCheckboxSimple.Checked))
            {
                if (isUpdating)
                    return;

                if (cbSwitchLedDriverMode.Checked)
                {
                    cbSwitchOn.Checked = false;
                    cbSwitchOff.Checked = false;
                    cbSwitchBrightness.Checked = false;
                    cbSwitchTime.Checked = false;
                    cbSwitch24Hours.Checked = false;
                    cbSwitchDimInterfaceMode.Checked = false;
                    cbSwitchDimInterfaceInvMode.Checked = false;

                    cbSwitchOnOutside.Checked = false;

                    SetExtSwitchControlsVisibility(false, null, false);

                    ChangedState_ExtSwitch();
                }
                else if (!(cbSwitchOn.Checked ||
                           cbSwitchOff.Checked ||
                           cbSwitchBrightness.Checked ||
                           cbSwitchTime.Checked ||
                           cbSwitch24Hours.Checked ||
                           cbSwitchDimInterfaceMode.Checked ||
                           cbSwitchDimInterfaceInvMode.Checked))
                    cbSwitchLedDriverMode.Checked = true;
                else
                {
                    ChangedState_ExtSwitch();
                }
            }
        }

        /// <summary>
        /// Dim interface mode excludes every other mode. Unlike the plain modes, it also calls
        /// CheckVisibility, both when it turns on and when another mode takes over.
        /// </summary>
        private void cbSwitchDimInterfaceMode_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(OpCheckboxSimple.Checked))
            {
                if (isUpdating)
                    return;

                if (cbSwitchDimInterfaceMode.Checked)
                {
                    cbSwitchOn.Checked = false;
                    cbSwitchOff.Checked = false;
                    cbSwitchBrightness.Checked = false;
                    cbSwitchTime.Checked = false;
                    cbSwitch24Hours.Checked = false;
                    cbSwitchLedDriverMode.Checked = false;
                    cbSwitchDimInterfaceInvMode.Checked = false;

                    cbSwitchOnOutside.Checked = false;

                    SetExtSwitchControlsVisibility(false, null, false);
                    // CheckVisibility runs after SetExtSwitchControlsVisibility, so its result is
                    // applied on top of the shared hide call.
                    CheckVisibility();

                    ChangedState_ExtSwitch();
                }
                else if (!(cbSwitchOn.Checked ||
                           cbSwitchOff.Checked ||
                           cbSwitchBrightness.Checked ||
                           cbSwitchTime.Checked ||
                           cbSwitch24Hours.Checked ||
                           cbSwitchLedDriverMode.Checked ||
                           cbSwitchDimInterfaceInvMode.Checked))
                    cbSwitchDimInterfaceMode.Checked = true;
                else
                {
                    // Visibility is checked again after the notification, because losing this mode
                    // to another one may change which controls apply.
                    ChangedState_ExtSwitch();
                    CheckVisibility();
                }
            }
        }

        /// <summary>
        /// Mirror of the dim interface handler for the inverted variant. The two dim modes exclude
        /// each other.
        /// </summary>
        private void cbSwitchDimInterfaceInvMode_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(OpCheckboxSimple.Checked))
            {
                if (isUpdating)
                    return;

                if (cbSwitchDimInterfaceInvMode.Checked)
                {
                    cbSwitchOn.Checked = false;
                    cbSwitchOff.Checked = false;
                    cbSwitchBrightness.Checked = false;
                    cbSwitchTime.Checked = false;
                    cbSwitch24Hours.Checked = false;
                    cbSwitchLedDriverMode.Checked = false;
                    cbSwitchDimInterfaceMode.Checked = false;

                    cbSwitchOnOutside.Checked = false;

                    SetExtSwitchControlsVisibility(false, null, false);
                    CheckVisibility();

                    ChangedState_ExtSwitch();
                }
                else if (!(cbSwitchOn.Checked ||
                           cbSwitchOff.Checked ||
                           cbSwitchBrightness.Checked ||
                           cbSwitchTime.Checked ||
                           cbSwitch24Hours.Checked ||
                           cbSwitchLedDriverMode.Checked ||
                           cbSwitchDimInterfaceMode.Checked))
                    cbSwitchDimInterfaceInvMode.Checked = true;
                else
                {
                    ChangedState_ExtSwitch();
                    CheckVisibility();
                }
            }
        }

        /// <summary>
        /// Brightness may stay checked together with time and "on outside", so those two are not
        /// cleared here. The handler also carries the slider's on/off thresholds into
        /// multiChannelControl.
        /// </summary>
        private void cbSwitchBrightness_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(OpCheckboxSimple.Checked))
            {
                if (isUpdating)
                    return;

                if (cbSwitchBrightness.Checked)
                {
                    cbSwitchOn.Checked = false;
                    cbSwitchOff.Checked = false;
                    cbSwitch24Hours.Checked = false;
                    cbSwitchLedDriverMode.Checked = false;
                    cbSwitchDimInterfaceMode.Checked = false;
                    cbSwitchDimInterfaceInvMode.Checked = false;

                    // "On outside" sets the Off default output itself. The On default is therefore
                    // applied only when "on outside" is not active, so it does not overwrite that
                    // choice.
                    if (!cbSwitchOnOutside.Checked)
                        btnExtOutputOnDefault.Checked = true;

                    // Brightness, time and "on outside" share this argument set.
                    SetExtSwitchControlsVisibility(true, false, true);
                    ChangedState_ExtSwitch();
                }
                else if (cbSwitchOn.Checked ||
                         cbSwitchOff.Checked ||
                         cbSwitchTime.Checked ||
                         cbSwitch24Hours.Checked ||
                         cbSwitchLedDriverMode.Checked ||
                         cbSwitchDimInterfaceMode.Checked ||
                         cbSwitchDimInterfaceInvMode.Checked)
                {
                    ChangedState_ExtSwitch();
                }
                else
                    cbSwitchBrightness.Checked = true;

                // The brightness controls are locked while the first configured mode is a
                // brightness mode. First() throws InvalidOperationException if Modes is empty, so
                // this assumes at least one mode exists.
                cbSwitchBrightness.ControlsEnabled = !multiChannelControl.Modes.First().IsBrightnessMode();
            }
            else if (multiChannelControl?.ChannelCount == 1)
            {
                // Slider values are copied only when the control has exactly one channel; with
                // several channels or a null control nothing is written here. This branch is not
                // gated by isUpdating.
                if (e.PropertyName == nameof(OpCheckboxSlider.ValueOn))
                {
                    ChangedState_ExtSwitch();
                    // ToArray makes a new array. Slot 0, the single channel, is replaced, and the
                    // whole array is assigned back, so the property setter receives a changed
                    // array instead of an edited shared one.
                    var sensors = multiChannelControl.EnvBrightnessOn.ToArray();
                    // The slider position is converted to lux before it is stored.
                    sensors[0] = BridaLio.Sensors.BrightnessSensor.ValueToLux(cbSwitchBrightness.ValueOn);
                    multiChannelControl.EnvBrightnessOn = sensors;
                }
                else if (e.PropertyName == nameof(OpCheckboxSlider.ValueOff))
                {
                    ChangedState_ExtSwitch();
                    // Same copy-and-replace as above, for the switch-off threshold.
                    var sensors = multiChannelControl.EnvBrightnessOff.ToArray();
                    sensors[0] = BridaLio.Sensors.BrightnessSensor.ValueToLux(cbSwitchBrightness.ValueOff);
                    multiChannelControl.EnvBrightnessOff = sensors;
                }
            }
        }

        /// <summary>
        /// Time mode behaves like brightness mode: it can coexist with brightness and "on outside".
        /// Its TimeFrom and TimeTo edits are copied straight into multiChannelControl.
        /// </summary>
        private void cbSwitchTime_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(OpCheckboxSimple.Checked))
            {
                if (isUpdating)
                    return;

                if (cbSwitchTime.Checked)
                {
                    cbSwitchOn.Checked = false;
                    cbSwitchOff.Checked = false;
                    cbSwitch24Hours.Checked = false;
                    cbSwitchLedDriverMode.Checked = false;
                    cbSwitchDimInterfaceMode.Checked = false;
                    cbSwitchDimInterfaceInvMode.Checked = false;

                    if (!cbSwitchOnOutside.Checked)
                        btnExtOutputOnDefault.Checked = true;

                    SetExtSwitchControlsVisibility(true, false, true);
                    ChangedState_ExtSwitch();
                }
                else if (cbSwitchOn.Checked ||
                         cbSwitchOff.Checked ||
                         cbSwitchBrightness.Checked ||
                         cbSwitch24Hours.Checked ||
                         cbSwitchLedDriverMode.Checked ||
                         cbSwitchDimInterfaceMode.Checked ||
                         cbSwitchDimInterfaceInvMode.Checked)
                {
                    ChangedState_ExtSwitch();
                }
                else
                    cbSwitchTime.Checked = true;

                // The time controls are locked while the first configured mode is a time mode.
                // Again this needs Modes to be non-empty.
                cbSwitchTime.ControlsEnabled = !multiChannelControl.Modes.First().IsTimeMode();
            }
            else if (e.PropertyName == nameof(OpCheckboxTime.TimeFrom))
            {
                // Time edits are not gated by isUpdating or by channel count, and
                // multiChannelControl is used without a null check.
                ChangedState_ExtSwitch();

                multiChannelControl.TimeFrom = cbSwitchTime.TimeFrom;
            }
            else if (e.PropertyName == nameof(OpCheckboxTime.TimeTo))
            {
                ChangedState_ExtSwitch();

                multiChannelControl.TimeTo = cbSwitchTime.TimeTo;
            }
        }

        /// <summary>
        /// 24-hour mode excludes every other mode, "on outside" included. It shows the
        /// external-switch controls with its own argument set.
        /// </summary>
        private void cbSwitch24Hours_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(OpCheckboxSimple.Checked))
            {
                if (isUpdating)
                    return;

                if (cbSwitch24Hours.Checked)
                {
                    cbSwitchOn.Checked = false;
                    cbSwitchOff.Checked = false;
                    cbSwitchBrightness.Checked = false;
                    cbSwitchTime.Checked = false;
                    cbSwitchLedDriverMode.Checked = false;
                    cbSwitchDimInterfaceMode.Checked = false;
                    cbSwitchDimInterfaceInvMode.Checked = false;

                    cbSwitchOnOutside.Checked = false;

                    SetExtSwitchControlsVisibility(true, true, false);
                    ChangedState_ExtSwitch();
                }
                else if (!(cbSwitchOn.Checked ||
                           cbSwitchOff.Checked ||
                           cbSwitchBrightness.Checked ||
                           cbSwitchTime.Checked ||
                           cbSwitchLedDriverMode.Checked ||
                           cbSwitchDimInterfaceMode.Checked ||
                           cbSwitchDimInterfaceInvMode.Checked))
                    cbSwitch24Hours.Checked = true;
                else
                {
                    ChangedState_ExtSwitch();
                }
            }
        }

        /// <summary>
        /// "On outside" depends on brightness or time, so it only combines with those. Checking it
        /// forces brightness on when neither is set and selects the Off default output. Unchecking
        /// it restores the On default.
        /// </summary>
        private void cbSwitchOnOutside_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(OpCheckboxSimple.Checked))
            {
                if (isUpdating)
                    return;

                if (cbSwitchOnOutside.Checked)
                {
                    // Brightness is checked while cbSwitchOnOutside is already true. So if the
                    // brightness handler runs, its step at 191 is skipped, and the Off default set
                    // below is the one that stays.
                    if (!cbSwitchBrightness.Checked &&
                        !cbSwitchTime.Checked)
                        cbSwitchBrightness.Checked = true;

                    // Clears the exclusive modes; brightness and time remain as they were.
                    cbSwitchOn.Checked = false;
                    cbSwitchOff.Checked = false;
                    cbSwitch24Hours.Checked = false;
                    cbSwitchLedDriverMode.Checked = false;
                    cbSwitchDimInterfaceMode.Checked = false;
                    cbSwitchDimInterfaceInvMode.Checked = false;

                    btnExtOutputOffDefault.Checked = true;

                    SetExtSwitchControlsVisibility(true, false, true);
                    ChangedState_ExtSwitch();
                }
                else if (cbSwitchOn.Checked ||
                         cbSwitchOff.Checked ||
                         cbSwitchTime.Checked ||
                         cbSwitchBrightness.Checked ||
                         cbSwitch24Hours.Checked ||
                         cbSwitchLedDriverMode.Checked ||
                         cbSwitchDimInterfaceMode.Checked ||
                         cbSwitchDimInterfaceInvMode.Checked)
                {
                    // With brightness or time still active, dropping "on outside" returns the
                    // default output to On, reversing step 339.
                    if (cbSwitchTime.Checked || cbSwitchBrightness.Checked)
                        btnExtOutputOnDefault.Checked = true;

                    // Passing null for every argument differs from the calls in the other
                    // handlers.
                    SetExtSwitchControlsVisibility(null, null, null);
                    ChangedState_ExtSwitch();
                }
                else
                    cbSwitchOnOutside.Checked = true;
            }
        }

        /// <summary>
        /// Opens help in the current UI language, such as "de" for German. If the lookup returns
        /// null, empty or whitespace, the English file is tried instead.
        /// </summary>
        private void LedOperationModeDialog_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            var culture = Thread.CurrentThread.CurrentUICulture;
            var localizedPath = this.GetFilePathIfExists(culture.TwoLetterISOLanguageName.ToLower());

            if (string.IsNullOrWhiteSpace(localizedPath))
                localizedPath = this.GetFilePathIfExists("en");

            // File.Exists returns false for null or empty paths, so nothing is shown when neither
            // lookup found a file.
            if (File.Exists(localizedPath))
                Help.ShowHelp(this, localizedPath);
        }

        /// <summary>
        /// Any change to the sync option only needs the external-switch state to be reported again.
        /// </summary>
        private void btnSyncExtSwitch_CheckedChanged(object sender, EventArgs e)
        {
            ChangedState_ExtSwitch();
        }

        /// <summary>
        /// Any property change in the graph tab control is reported the same way, whatever property
        /// it is.
        /// </summary>
        private void extSwitchGraphTabControl_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ChangedState_ExtSwitch();
        }

        private void btnExtOutputOnDefault_CheckedChanged(object sender, EventArgs e)
        {
            // Comparing first avoids rewriting BaseStates and sending a change notification when
            // the On base state is already set.
            if (extSwitchGraphTabControl.BaseStates != (byte)RelayBaseMode.On)
            {
                extSwitchGraphTabControl.BaseStates = (byte)RelayBaseMode.On;
                ChangedState_ExtSwitch();
            }
        }

        private void btnExtOutputOffDefault_CheckedChanged(object sender, EventArgs e)
        {
            // Same guard for the Off base state.
            if (extSwitchGraphTabControl.BaseStates != (byte)RelayBaseMode.Off)
            {
                extSwitchGraphTabControl.BaseStates = (byte)RelayBaseMode.Off;
                ChangedState_ExtSwitch();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components, and it is disposed only on an
            // explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Form dispose always runs, whether or not components existed.
            base.Dispose(disposing);
        }

        #endregion Methods
    }
}
