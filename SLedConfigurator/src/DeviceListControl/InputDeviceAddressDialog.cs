/*
 * Builds a fixed-size dialog in code with one hex text box and OK and Cancel buttons. OK stays
 * disabled until the text parses as a hexadecimal uint. Address parses the same text again when it
 * is read, after the dialog has closed.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace SLedConfigurator.DeviceListControl
{
    /// <summary>
    /// Asks for the address of a device to add by hand, in the eight hex digits the device list
    /// shows (e.g. 00A10001).
    /// </summary>
    public class InputDeviceAddressDialog : Form
    {
        private TextBox txtAddress;
        private Button btnOK;

        public InputDeviceAddressDialog()
        {
            this.Text = "Add device";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(300, 80);

            // Eight hex digits always fit a uint, so the length limit keeps parsing from
            // overflowing. Input is shown in upper case.
            this.txtAddress = new TextBox { Name = "txtAddress", Location = new Point(160, 12), Size = new Size(128, 20), MaxLength = 8, CharacterCasing = CharacterCasing.Upper };
            this.btnOK = new Button { Name = "btnOK", Text = "OK", Location = new Point(132, 44), Size = new Size(75, 25), DialogResult = DialogResult.OK, Enabled = false };
            var btnCancel = new Button { Text = "Cancel", Location = new Point(213, 44), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            this.txtAddress.TextChanged += (s, e) =>
            {
                uint address;
                // AllowHexSpecifier accepts bare digits only, with no "0x" prefix and no spaces.
                // Empty text fails, so OK starts and stays disabled until a value such as 00A10001
                // is typed.
                this.btnOK.Enabled = uint.TryParse(this.txtAddress.Text, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out address);
            };

            this.Controls.Add(new Label { Text = "Device address (hex):", Location = new Point(12, 15), AutoSize = true });
            this.Controls.AddRange(new Control[] { this.txtAddress, this.btnOK, btnCancel });
            this.AcceptButton = this.btnOK;
            this.CancelButton = btnCancel;
        }

        public uint Address
        {
            // Parses on every read. With text that does not parse, such as an empty box after
            // Cancel, uint.Parse throws FormatException, so read this only after DialogResult.OK.
            get { return uint.Parse(this.txtAddress.Text, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture); }
        }
    }
}
