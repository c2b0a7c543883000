/*
 * Base form for small settings dialogs. A derived class adds labelled input rows through AddRow
 * and its typed helpers, and overrides Apply to store the values. OnLoad then sizes the form
 * around the table and places OK and Cancel under it at the right. OK closes the dialog only when
 * Apply returns true. An exception from Apply is shown in a message box and the dialog stays open.
 * ReadOnly disables every input added so far.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace evraZo.WinForms
{
    /// <summary>
    /// Base of the small configuration dialogs: a table of labelled inputs over OK and Cancel. OK
    /// calls Apply, which writes the inputs back to what the dialog edits; when the write fails the
    /// dialog tells why and stays open.
    /// </summary>
    public class ConfigTableDialog : Form
    {
        private readonly TableLayoutPanel table;
        /// <summary>
        /// Every control added through AddRow is kept here, so ReadOnly can enable or disable them
        /// all together.
        /// </summary>
        private readonly List<Control> inputs = new List<Control>();
        private readonly Button btnOK;
        private readonly Button btnCancel;
        private bool readOnly;

        public ConfigTableDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            table = new TableLayoutPanel { Location = new Point(8, 8), AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, ColumnCount = 2 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            btnOK = new Button { Text = "OK", Size = new Size(75, 25) };
            // OK has no DialogResult of its own, so clicking it does not close the form.
            // BtnOK_Click decides that after Apply.
            btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Size = new Size(75, 25) };
            Controls.AddRange(new Control[] { table, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            btnOK.Click += BtnOK_Click;
        }

        /// <summary>
        /// Read only shows the values without letting them change; only Cancel (Close) remains.
        /// </summary>
        public bool ReadOnly
        {
            get => readOnly;
            set
            {
                readOnly = value;
                // Only inputs already added are affected. Rows added later stay enabled, so rows
                // must be added before ReadOnly is set.
                inputs.ForEach(c => c.Enabled = !value);
                btnOK.Visible = !value;
                btnCancel.Text = value ? "Close" : "Cancel";
            }
        }

        /// <summary>
        /// Writes the inputs to what the dialog edits. False keeps the dialog open.
        /// </summary>
        protected virtual bool Apply()
        {
            return true;
        }

        protected T AddRow<T>(string label, T input) where T : Control
        {
            // The post-increment returns the old count as the index of the new row. The first call
            // uses row 0 and leaves RowCount at 1.
            int row = table.RowCount++;
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(3, 6, 12, 3) }, 0, row);
            table.Controls.Add(input, 1, row);
            inputs.Add(input);
            return input;
        }

        protected NumericUpDown AddNumber(string label, decimal value, decimal minimum, decimal maximum, int decimalPlaces = 0)
        {
            return AddRow(label, new NumericUpDown
            {
                Minimum = minimum,
                Maximum = maximum,
                DecimalPlaces = decimalPlaces,
                Increment = decimalPlaces == 0 ? 1 : 1 / (decimal)Math.Pow(10, decimalPlaces),
                Value = Math.Max(minimum, Math.Min(maximum, value)),
                Width = 120,
            });
        }

        protected CheckBox AddCheck(string label, bool value)
        {
            return AddRow(label, new CheckBox { Checked = value, AutoSize = true });
        }

        /// <summary>
        /// A list of the values of the enum of value, with value selected.
        /// </summary>
        protected ComboBox AddChoice(string label, Enum value)
        {
            var choice = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 180 };
            // value.GetType() is the concrete enum type. Every member becomes a boxed item, and
            // the boxed value passed in matches one of them by equality, so it is selected.
            choice.Items.AddRange(Enum.GetValues(value.GetType()).Cast<object>().ToArray());
            choice.SelectedItem = value;
            return AddRow(label, choice);
        }

        protected override void OnLoad(EventArgs e)
        {
            Size tableSize = table.PreferredSize;
            // Table width, or the two buttons plus a 6-pixel gap if wider, plus 8 pixels of margin
            // on each side. A 250-wide table gives 266, so Cancel is at x = 183 and OK at x = 102.
            int width = Math.Max(tableSize.Width, 2 * btnOK.Width + 6) + 16;
            btnCancel.Location = new Point(width - 8 - btnCancel.Width, tableSize.Height + 16);
            btnOK.Location = new Point(btnCancel.Left - 6 - btnOK.Width, btnCancel.Top);
            ClientSize = new Size(width, btnCancel.Bottom + 8);
            // Layout is done before base.OnLoad, so Load handlers already see the final size and
            // button positions.
            base.OnLoad(e);
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            bool applied = false;
            try
            {
                Cursor = Cursors.WaitCursor;
                // Apply may return false to keep the dialog open without any message, so it must
                // report its own validation problems.
                applied = Apply();
            }
            catch (Exception ex)
            {
                // Only the exception message is shown, and the form stays open for another attempt
                // or Cancel.
                MessageBox.Show(this, ex.Message, Resources.MsgBox_Caption_CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Restored in finally, so the wait cursor is cleared on success, on false and on
                // an exception.
                Cursor = Cursors.Default;
            }
            if (applied)
                DialogResult = DialogResult.OK;
        }
    }
}
