/*
 * Builds a small modal dialog in code that shows an optional system icon, the message, a check box
 * and one OK button. It reports the check box state back through a ref parameter. The form and its
 * controls last only for one call, and the check box is read after ShowDialog returns but before
 * the form is disposed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace evneRo
{
    /// <summary>
    /// Message box with a check box below the text (e.g. "Do not show this message again").
    /// </summary>
    public static class MessageBoxCheck
    {
        /// <summary>
        /// None makes IconOf return null, which leaves the picture box empty.
        /// </summary>
        public enum MsgBoxCheckIcon
        {
            None, Information, Warning, Error, Question
        }

        /// <summary>
        /// Shows the message modally. <paramref name="checkState"/> starts the check box and
        /// returns its state when the box is closed.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, MsgBoxCheckIcon icon, string text, string caption, ref bool checkState, string checkText)
        {
            using (var form = new Form())
            {
                var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 3, AutoSize = true, Padding = new Padding(10) };
                var picture = new PictureBox { Size = new Size(32, 32), Image = IconOf(icon)?.ToBitmap(), Margin = new Padding(0, 0, 10, 0) };
                // MaximumSize with zero height wraps the text at 400 pixels and lets the label
                // grow downward as far as it needs.
                var label = new Label { Text = text, AutoSize = true, MaximumSize = new Size(400, 0), Margin = new Padding(0, 0, 0, 10) };
                var check = new CheckBox { Text = checkText, Checked = checkState, AutoSize = true };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right };
                table.Controls.Add(picture, 0, 0);
                table.Controls.Add(label, 1, 0);
                table.Controls.Add(check, 1, 1);
                table.Controls.Add(ok, 1, 2);
                form.Controls.Add(table);
                form.Text = caption;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                form.ShowInTaskbar = false;
                // Without an owner, the dialog centres on the screen and opens through the
                // ownerless ShowDialog overload.
                form.StartPosition = owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
                form.AutoSize = true;
                form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                form.AcceptButton = ok;
                // OK is both the accept and the cancel button, so Enter and Esc both return
                // DialogResult.OK. Only closing with the title bar gives Cancel.
                form.CancelButton = ok;
                DialogResult result = owner != null ? form.ShowDialog(owner) : form.ShowDialog();
                // Read before the using block disposes the form. The caller gets the state
                // whatever result the dialog returns.
                checkState = check.Checked;
                return result;
            }
        }

        private static Icon IconOf(MsgBoxCheckIcon icon)
        {
            switch (icon)
            {
                case MsgBoxCheckIcon.Information: return SystemIcons.Information;
                case MsgBoxCheckIcon.Warning: return SystemIcons.Warning;
                case MsgBoxCheckIcon.Error: return SystemIcons.Error;
                case MsgBoxCheckIcon.Question: return SystemIcons.Question;
                default: return null;
            }
        }
    }
}
