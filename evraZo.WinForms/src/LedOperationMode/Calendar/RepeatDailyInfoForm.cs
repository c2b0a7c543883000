/*
 * A fixed modal text box that describes the Time Window and Repeat Daily modes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace evraZo.WinForms.LedOperationMode.Calendar
{
    /// <summary>
    /// Explains the two calendar modes (the help button of the calendar editor).
    /// </summary>
    public class RepeatDailyInfoForm : Form
    {
        public RepeatDailyInfoForm()
        {
            Text = "Repeat Daily";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            // Being a child dialog, it gets no taskbar button of its own.
            ShowInTaskbar = false;
            ClientSize = new Size(400, 150);
            var lblInfo = new Label
            {
                Text = "Time Window: the steps bound to the calendar entry apply once, from the start of the first day to the end of the last day.\r\n\r\n" +
                       "Repeat Daily: the steps apply on every day from the first to the last day, each day at the step's own times.",
                Location = new Point(12, 12),
                Size = new Size(376, 90)
            };
            // Setting DialogResult lets the button close the modal form without a click handler.
            var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(313, 113), Size = new Size(75, 25) };
            Controls.AddRange(new Control[] { lblInfo, btnOk });
            // Enter also closes it. No CancelButton is set, so Esc does not.
            AcceptButton = btnOk;
        }
    }
}
