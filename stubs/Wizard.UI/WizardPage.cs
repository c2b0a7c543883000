// Stand-in for the Wizard.UI wizard framework library, which no package registry serves.
// The pages a WizardSheet hosts: a plain UserControl raising SetActive, WizardNext, WizardBack,
// WizardFinish and QueryCancel when the sheet asks it to, and forwarding button requests to
// the sheet. InternalWizardPage carries a Banner on top, ExternalWizardPage a Sidebar on the left.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Wizard.UI
{
    [Flags]
    public enum WizardButtons
    {
        None = 0,
        Back = 1,
        Next = 2,
        Finish = 4
    }

    /// <summary>
    /// Arguments of WizardNext/WizardBack: Cancel keeps the current page, NewPage (a page Name)
    /// goes to that page instead of the neighbouring one.
    /// </summary>
    public class WizardPageEventArgs : CancelEventArgs
    {
        public string NewPage { get; set; }
    }

    public delegate void WizardPageEventHandler(object sender, WizardPageEventArgs e);

    public class WizardPage : UserControl
    {
        public event CancelEventHandler SetActive;
        public event WizardPageEventHandler WizardNext;
        public event WizardPageEventHandler WizardBack;
        public event CancelEventHandler WizardFinish;
        public event CancelEventHandler QueryCancel;

        public WizardSheet GetWizard()
        {
            return FindForm() as WizardSheet;
        }

        protected void SetWizardButtons(WizardButtons buttons)
        {
            GetWizard().SetWizardButtons(buttons);
        }

        protected void PressButton(WizardButtons button)
        {
            GetWizard().PressButton(button);
        }

        internal void RaiseSetActive(CancelEventArgs e) { SetActive?.Invoke(this, e); }
        internal void RaiseWizardNext(WizardPageEventArgs e) { WizardNext?.Invoke(this, e); }
        internal void RaiseWizardBack(WizardPageEventArgs e) { WizardBack?.Invoke(this, e); }
        internal void RaiseWizardFinish(CancelEventArgs e) { WizardFinish?.Invoke(this, e); }
        internal void RaiseQueryCancel(CancelEventArgs e) { QueryCancel?.Invoke(this, e); }
    }

    /// <summary>
    /// Inner page: a Banner (title and subtitle) across the top.
    /// </summary>
    public class InternalWizardPage : WizardPage
    {
        public Banner Banner { get; } = new Banner();

        public InternalWizardPage()
        {
            Controls.Add(Banner);
        }
    }

    /// <summary>
    /// Start or end page: a Sidebar picture panel on the left.
    /// </summary>
    public class ExternalWizardPage : WizardPage
    {
        public Sidebar Sidebar { get; } = new Sidebar();

        public ExternalWizardPage()
        {
            Controls.Add(Sidebar);
        }
    }
}
