/*
 * Edits a light's manual override switch groups and two ignore flags, and writes all three to the
 * light in one call. The groups are kept in a field and edited through
 * DeviceManualOverrideSwitchGroupsDialog without a device, so that dialog never uploads anything
 * itself. The flags are shown as check boxes. Apply reads everything into locals and runs the
 * upload behind a progress dialog.
 */
using System;
using System.Windows.Forms;
using BridaLio;
using evraZo.WinForms.Progress;

namespace evraZo.WinForms.LightSwitch
{
    /// <summary>
    /// The manual override switch groups of a light together with whether the light ignores the
    /// light switch while its operation mode is not active (for the dimming interface and for the
    /// external switch). OK writes all three to the light.
    /// </summary>
    public class LightSwitchIgnoreDialog : ConfigTableDialog
    {
        private readonly slControlDevice device;
        private readonly Button btnGroups;
        private readonly CheckBox ckbIgnoreForDimm, ckbIgnoreForExtSwitch;
        private ManualOverrideSwitchGroupSelection groups;

        public LightSwitchIgnoreDialog(slControlDevice device)
        {
            this.device = device;
            // With no device, or a device without groups, it starts with no groups.
            groups = device?.ManualOverrideSwitchGroups ?? ManualOverrideSwitchGroupSelection.None;

            Text = Resources.Group;
            btnGroups = AddRow(Resources.Group, new Button { AutoSize = true });
            ckbIgnoreForDimm = AddCheck("Ignore light switch while the operation mode of the dimming interface is not active", device?.IgnoreLightSwitchIfOpModeNotActiveForDimmInterface ?? false);
            ckbIgnoreForExtSwitch = AddCheck("Ignore light switch while the operation mode of the external switch is not active", device?.IgnoreLightSwitchIfOpModeNotActiveForExtSwitch ?? false);
            ShowGroupCount();
            btnGroups.Click += BtnGroups_Click;
        }

        private void ShowGroupCount()
        {
            // Shows only the count, for example "3 …" when three groups are selected.
            btnGroups.Text = $"{groups.SelectCount} …";
        }

        private void BtnGroups_Click(object sender, EventArgs e)
        {
            // Opened without a device, so it only edits the selection; the field is replaced only
            // when that dialog ends with OK.
            using (var dialog = new DeviceManualOverrideSwitchGroupsDialog { GroupSelection = groups })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    groups = dialog.GroupSelection;
                    ShowGroupCount();
                }
            }
        }

        protected override bool Apply()
        {
            // Read before the task starts, so the upload works with fixed values.
            bool ignoreForDimm = ckbIgnoreForDimm.Checked, ignoreForExtSwitch = ckbIgnoreForExtSwitch.Checked;
            var selection = groups;
            return ProgressDialog.ExecuteTaskAndShow(this, Resources.UploadingIgnoreFlagsForLightSwitch, ProgressDialog.IconTypes.USBStickSending,
                () =>
                {
                    if (!device.SetManualOverrideSwitchGroups(selection, ignoreForDimm, ignoreForExtSwitch))
                        throw new InvalidOperationException(Resources.MsgBox_Caption_CommunicationError);
                }) == DialogResult.OK;
        }
    }
}
