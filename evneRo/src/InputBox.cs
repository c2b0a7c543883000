/*
 * Provides a modal prompt dialog with a label, a text box and OK and Cancel buttons, whose layout
 * and texts come from the form's resources. All four static ShowDialog overloads funnel into the
 * one taking an owner and a maximum length. That overload fills a new form, shows it, and copies
 * the text box back into the ref value whichever way the dialog closed. Enter and Escape map to OK
 * and Cancel through AcceptButton and CancelButton.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace evneRo
{
    public class InputBox : Form
    {
        public string Title
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public string Prompt
        {
            get { return this.lblPrompt.Text; }
            set { this.lblPrompt.Text = value; }
        }

        public string Value
        {
            get { return this.txbInput.Text; }
            set { this.txbInput.Text = value; }
        }

        public int MaxLength
        {
            get { return this.txbInput.MaxLength; }
            set { this.txbInput.MaxLength = value; }
        }

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblPrompt;
        private System.Windows.Forms.TextBox txbInput;
        private System.ComponentModel.IContainer components = null;

        public InputBox()
            : base()
        {
            InitializeComponent();
        }

        public static DialogResult ShowDialog(string title, string promptText, ref string value)
        {
            return InputBox.ShowDialog(null, title, promptText, ref value);
        }

        public static DialogResult ShowDialog(string title, string promptText, ref string value, int maxInputLength)
        {
            return InputBox.ShowDialog(null, title, promptText, ref value, maxInputLength);
        }
        public static DialogResult ShowDialog(IWin32Window owner, string title, string promptText, ref string value)
        {
            return InputBox.ShowDialog(owner, title, promptText, ref value, 0);
        }

        public static DialogResult ShowDialog(IWin32Window owner, string title, string promptText, ref string value, int maxInputLength)
        {
            InputBox win = new InputBox();
            win.Title = title;
            win.Prompt = promptText;
            win.Value = value;
            // Zero or less leaves the text box at its default maximum length, which is why the
            // shorter overloads pass 0.
            if (maxInputLength > 0)
            {
                win.MaxLength = maxInputLength;
            }

            DialogResult result;

            if (owner != null)
            {
                result = win.ShowDialog(owner);
            }
            else
            {
                result = win.ShowDialog();
            }

            // The value is copied back even on Cancel, so callers check the returned DialogResult
            // to tell an accepted entry from a cancelled one.
            value = win.Value;
            return result;
        }

        /// <summary>
        /// Runs when the form is first shown, focusing the box and selecting its text so typing
        /// replaces the initial value.
        /// </summary>
        private void InputBox_Shown(object sender, EventArgs e)
        {
            this.txbInput.Focus();
            this.txbInput.SelectAll();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Resources supply positions and texts, the buttons' DialogResult values close the modal
        /// form, and Shown is wired to the focus handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputBox));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblPrompt = new System.Windows.Forms.Label();
            this.txbInput = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // lblPrompt
            // 
            resources.ApplyResources(this.lblPrompt, "lblPrompt");
            this.lblPrompt.Name = "lblPrompt";
            // 
            // txbInput
            // 
            resources.ApplyResources(this.txbInput, "txbInput");
            this.txbInput.Name = "txbInput";
            // 
            // InputBox
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.txbInput);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.InputBox_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
