/*
 * Shows the error text held in the shared firmware-update context as a wizard page with only the
 * Back button enabled. Back returns to the wizard's first page rather than the previous one.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Wizard.UI;

namespace SLedConfigurator.FirmwareUpdate
{
    public class ErrorPage
        : ExternalWizardPage
    {
        private FirmwareUpdateContext context;

        private IContainer components;
        private Label label1;
        private Label lblErrorMessage;

        public ErrorPage(FirmwareUpdateContext context)
        {
            this.context = context;
            InitializeComponent();
        }

        private void ErrorPage_SetActive(object sender, CancelEventArgs e)
        {
            SetWizardButtons(WizardButtons.Back);

            lblErrorMessage.Text = context.ErrorMessage;
        }

        private void ErrorPage_WizardBack(object sender, WizardPageEventArgs e)
        {
            // In the dialog's page order the first page is the file selection page, so the user
            // lands where another file can be chosen.
            e.NewPage = GetWizard().Pages[0].Name;
            e.Cancel = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ErrorPage));
            this.label1 = new Label();
            this.lblErrorMessage = new Label();
            this.SuspendLayout();
            // 
            // Sidebar
            // 
            resources.ApplyResources(this.Sidebar, "Sidebar");
            this.Sidebar.BackgroundImage = Pictures.error128;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblErrorMessage
            // 
            resources.ApplyResources(this.lblErrorMessage, "lblErrorMessage");
            this.lblErrorMessage.Name = "lblErrorMessage";
            // 
            // ErrorPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblErrorMessage);
            this.Name = "ErrorPage";
            this.SetActive += new CancelEventHandler(this.ErrorPage_SetActive);
            this.WizardBack += new WizardPageEventHandler(this.ErrorPage_WizardBack);
            this.Controls.SetChildIndex(this.lblErrorMessage, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.Sidebar, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
