/*
 * Shows the five Pure sensor settings as byte spin boxes that edit a cloned config, and uploads
 * that clone only when the user asks. Each spin box writes straight into the working copy through
 * reflection and enables Apply. The Apply button doubles as the "unsaved changes" flag: SaveValues
 * clears it after a successful upload, and OK consults it to skip the upload when nothing changed.
 */
using evraZo.WinForms.Progress;
using BridaLio.Sensors.Galvitor;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace evraZo.WinForms.GalvitorMotionDetector
{
    /// <summary>
    /// Edits the five settings of a Galvitor Pure motion sensor on a working copy of its config.
    /// Apply and OK write the copy through the sensor behind a progress dialog.
    /// </summary>
    public class GalvitorPureDialog : Form
    {
        readonly GalvitorPure sensor;
        readonly GalvitorPureConfig sensorConfigWorkingCopy;
        readonly Button btnApply = new Button { Name = "btnApply", Text = "Apply", Location = new Point(222, 160), Size = new Size(75, 25), Enabled = false };

        public GalvitorPureDialog(GalvitorPure sensor)
        {
            this.sensor = sensor;
            // As in the GalvitorOne dialog: without a config the form disposes itself.
            this.sensorConfigWorkingCopy = sensor?.Config?.Clone() as GalvitorPureConfig;
            if (this.sensorConfigWorkingCopy == null)
            {
                Dispose();
                // Returning here leaves the form with no controls, and a disposed form cannot be
                // shown.
                return;
            }

            this.Text = "Radar motion sensor";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(310, 197);

            // The property names and the texts array pair up by index, so both arrays must keep
            // the same order and length.
            string[] settings = { nameof(GalvitorPureConfig.ApproachSensitivity), nameof(GalvitorPureConfig.LeaveSensitivity),
                nameof(GalvitorPureConfig.ApproachFilter), nameof(GalvitorPureConfig.LeaveFilter), nameof(GalvitorPureConfig.TargetVelocity) };
            string[] texts = { "Approach sensitivity", "Leave sensitivity", "Approach filter", "Leave filter", "Target velocity" };
            for (int i = 0; i < settings.Length; i++)
            {
                // Each property must be of type byte, because the unboxing cast below throws for
                // any other type.
                var property = typeof(GalvitorPureConfig).GetProperty(settings[i]);
                // The spin box range is the default minimum 0 up to 255, the full byte range, so
                // the cast back to byte never overflows. Rows are 28 px apart, so row 4 sits at y
                // 124.
                var value = new NumericUpDown { Name = "nud" + settings[i], Location = new Point(190, 12 + i * 28), Size = new Size(107, 20), Maximum = byte.MaxValue, Value = (byte)property.GetValue(this.sensorConfigWorkingCopy) };
                // Value is set before this handler is attached, so loading the form does not mark
                // it as changed.
                value.ValueChanged += (s, e) =>
                {
                    property.SetValue(this.sensorConfigWorkingCopy, (byte)value.Value);
                    this.btnApply.Enabled = true;
                };
                this.Controls.Add(new Label { Text = texts[i], Location = new Point(12, 15 + i * 28), AutoSize = true });
                this.Controls.Add(value);
            }

            var btnOK = new Button { Name = "btnOK", Text = "OK", Location = new Point(60, 160), Size = new Size(75, 25) };
            var btnCancel = new Button { Name = "btnCancel", Text = "Cancel", Location = new Point(141, 160), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            // OK without changes closes without uploading; a failed save keeps the dialog open.
            btnOK.Click += (s, e) =>
            {
                if (!this.btnApply.Enabled || SaveValues())
                    this.DialogResult = DialogResult.OK;
            };
            // The result is ignored here, because SaveValues already disables Apply on success.
            this.btnApply.Click += (s, e) => SaveValues();
            this.Controls.AddRange(new Control[] { btnOK, btnCancel, this.btnApply });
            // Esc closes with Cancel and drops unsaved edits, but values already uploaded with
            // Apply stay on the sensor.
            this.CancelButton = btnCancel;
        }

        bool SaveValues()
        {
            // Stays None if the upload throws, so a failure returns false and leaves Apply enabled
            // for a retry.
            DialogResult result = DialogResult.None;
            try
            {
                // A clone is written, so later edits do not alias the sensor's config.
                result = ProgressDialog.ExecuteTaskAndShow(this, Resources.UploadingGalvitorSensorConfig, ProgressDialog.IconTypes.USBStickSending,
                    () => this.sensor.Config = this.sensorConfigWorkingCopy.Clone());
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Resources.MsgBox_Caption_CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Any result other than OK keeps the edits pending.
            if (result == DialogResult.OK)
                this.btnApply.Enabled = false;
            return result == DialogResult.OK;
        }
    }
}
