/*
 * Shows a checked list of 64 manual override switch groups, plus an "all groups" box that is kept
 * in step with it. The isUpdating flag stops the list and the box from setting each other in a
 * loop. GroupSelection fills the list when it is set and rebuilds a selection from the checked
 * entries when it is read. When a device was given, OK uploads the groups to it behind a progress
 * dialog and closes only if the upload succeeds. Without a device, OK just closes, and the caller
 * reads the selection. An optional note about groups appears once the dialog is shown.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BridaLio;
using evneRo;
using evraZo.WinForms.Progress;

namespace evraZo.WinForms.LightSwitch
{
    /// <summary>
    /// Picks the manual override switch groups (0 to 63) a light follows. With a device, OK writes
    /// them to it; without one (a group of devices, or a light switch input), the caller reads
    /// GroupSelection.
    /// </summary>
    public class DeviceManualOverrideSwitchGroupsDialog : Form
    {
        private const int GroupCount = 64;

        /// <summary>
        /// Null when the dialog only collects a selection; BtnOK_Click uses this to decide whether
        /// to upload.
        /// </summary>
        private readonly slControlDevice device;
        private readonly CheckBox ckbAllGroups;
        private readonly CheckedListBox lstGroups;
        private readonly Button btnOK;
        private readonly Button btnCancel;
        /// <summary>
        /// Set while the code itself changes checks, so the two check handlers ignore those
        /// changes.
        /// </summary>
        private bool isUpdating;
        private bool showOkCancelButton;

        public DeviceManualOverrideSwitchGroupsDialog()
        {
            Text = Resources.Group;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 420);

            ckbAllGroups = new CheckBox { Text = Resources.AllGroups, AutoSize = true, Location = new Point(12, 12) };
            lstGroups = new CheckedListBox { CheckOnClick = true, Location = new Point(12, 40), Size = new Size(276, 330), IntegralHeight = false };
            // List index i stands for group i. The entry at index 0 reads "Group 1", and
            // GroupSelection uses the same indices.
            lstGroups.Items.AddRange(Enumerable.Range(1, GroupCount).Select(i => (object)$"{Resources.Group} {i}").ToArray());
            btnOK = new Button { Text = "OK", Location = new Point(132, 383), Size = new Size(75, 25) };
            btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(213, 383), Size = new Size(75, 25) };
            Controls.AddRange(new Control[] { ckbAllGroups, lstGroups, btnOK, btnCancel });

            ckbAllGroups.CheckedChanged += CkbAllGroups_CheckedChanged;
            lstGroups.ItemCheck += LstGroups_ItemCheck;
            btnOK.Click += BtnOK_Click;
            // Deferred until the dialog is shown, so the note appears over the visible dialog and
            // ShowGroupInfo can still be set after construction.
            Shown += (s, e) => ShowGroupInfoMsgBox();

            ShowOkCancelButton = true;
            // Starts with nothing checked. The device constructor then replaces this with the
            // device's groups when it has any.
            GroupSelection = ManualOverrideSwitchGroupSelection.None;
        }

        public DeviceManualOverrideSwitchGroupsDialog(slControlDevice device) : this()
        {
            this.device = device;
            if (device?.ManualOverrideSwitchGroups != null)
                GroupSelection = device.ManualOverrideSwitchGroups;
        }

        /// <summary>
        /// The groups checked in the list.
        /// </summary>
        public ManualOverrideSwitchGroupSelection GroupSelection
        {
            get
            {
                var selection = ManualOverrideSwitchGroupSelection.None;
                // Each call to Select returns the new selection, which is kept. With entries 0 and
                // 5 checked, the result selects groups 0 and 5.
                foreach (int index in lstGroups.CheckedIndices)
                    selection = selection.Select(index);
                return selection;
            }
            set
            {
                // Setting checks raises ItemCheck and CheckedChanged, and the flag makes those
                // handlers return at once. The finally block clears it even if a setter throws.
                isUpdating = true;
                try
                {
                    for (int i = 0; i < GroupCount; i++)
                        lstGroups.SetItemChecked(i, value != null && value[i]);
                    // The box is checked only when all 64 groups are selected.
                    ckbAllGroups.Checked = value != null && value.SelectCount == GroupCount;
                }
                finally
                {
                    isUpdating = false;
                }
            }
        }

        /// <summary>
        /// Shows OK and Cancel; otherwise a single button closes the dialog, keeping the choice.
        /// </summary>
        public bool ShowOkCancelButton
        {
            get => showOkCancelButton;
            set
            {
                showOkCancelButton = value;
                btnCancel.Visible = value;
                // Without Cancel, OK moves into Cancel's place. Escape then clicks OK, which keeps
                // the choice (and uploads it when a device is set).
                btnOK.Left = value ? 132 : 213;
                CancelButton = value ? btnCancel : btnOK;
                AcceptButton = btnOK;
            }
        }

        /// <summary>
        /// Shows the note about group settings when the dialog opens; false once the user asked not
        /// to see it again.
        /// </summary>
        public bool ShowGroupInfo { get; set; }

        private void ShowGroupInfoMsgBox()
        {
            if (!ShowGroupInfo)
                return;
            bool neverShow = false;
            MessageBoxCheck.Show(this, MessageBoxCheck.MsgBoxCheckIcon.Information,
                Resources.MsgBox_GroupInfo_Text, Resources.MsgBox_GroupInfo_Caption,
                ref neverShow, Resources.MsgBox_GroupInfo_CheckBox);
            // Cleared when the user ticks the box, so later openings skip the note as long as the
            // caller keeps this value.
            ShowGroupInfo = !neverShow;
        }

        private void CkbAllGroups_CheckedChanged(object sender, EventArgs e)
        {
            if (isUpdating)
                return;
            // Checking the box selects all 64 groups; unchecking it clears every group.
            GroupSelection = ckbAllGroups.Checked ? ManualOverrideSwitchGroupSelection.All : ManualOverrideSwitchGroupSelection.None;
        }

        private void LstGroups_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (isUpdating)
                return;
            // The list reports the new state only after this event, so it is counted here.
            int checkedCount = lstGroups.CheckedIndices.Count + (e.NewValue == CheckState.Checked ? 1 : -1);
            // The flag stops the box's handler from overwriting the list. Example: with 63 entries
            // checked and one more being checked, the count is 64 and the box becomes checked.
            isUpdating = true;
            ckbAllGroups.Checked = checkedCount == GroupCount;
            isUpdating = false;
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            if (device != null)
            {
                // Read before the task starts, so the task uploads a fixed selection.
                var groups = GroupSelection;
                DialogResult result = DialogResult.None;
                try
                {
                    // The ignore flags stay as the device has them.
                    result = ProgressDialog.ExecuteTaskAndShow(this, Resources.UploadingManualOverrideSwitchGroups, ProgressDialog.IconTypes.USBStickSending,
                        () =>
                        {
                            if (!device.SetManualOverrideSwitchGroups(groups, null, null))
                                throw new InvalidOperationException(Resources.MsgBox_Caption_CommunicationError);
                        });
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, Resources.MsgBox_Caption_CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Communication errors and a cancelled or failed progress dialog all leave the
                // result other than OK, so the dialog stays open and the user can retry.
                if (result != DialogResult.OK)
                    return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
