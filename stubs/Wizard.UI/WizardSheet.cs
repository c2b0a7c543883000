// Stand-in for the Wizard.UI wizard framework library, which no package registry serves.
// WizardSheet: a dialog showing one page of Pages at a time above Back/Next/Finish/Cancel.
// Next/Back raise WizardNext/WizardBack on the active page (Cancel stays, NewPage redirects),
// then activate the target page and raise its SetActive; Finish raises WizardFinish and closes
// with OK; closing any other way (Cancel, Esc, the close box) first asks QueryCancel.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Wizard.UI
{
    public class WizardSheet : Form
    {
        protected Button backButton;
        protected Button nextButton;
        protected Button finishButton;
        protected Button cancelButton;
        private Panel pagePanel;
        private FlowLayoutPanel buttonPanel;
        private WizardPage activePage;
        private bool finished;

        public List<WizardPage> Pages { get; } = new List<WizardPage>();

        public WizardSheet()
        {
            pagePanel = new Panel { Dock = DockStyle.Fill };
            buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 45, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(8, 10, 8, 0) };
            cancelButton = new Button { Text = "Cancel", Name = "cancelButton" };
            finishButton = new Button { Text = "Finish", Name = "finishButton" };
            nextButton = new Button { Text = "Next >", Name = "nextButton" };
            backButton = new Button { Text = "< Back", Name = "backButton" };
            buttonPanel.Controls.AddRange(new Control[] { cancelButton, finishButton, nextButton, backButton });
            cancelButton.Click += (s, e) => Close();
            finishButton.Click += (s, e) => Finish();
            nextButton.Click += (s, e) => Navigate(true);
            backButton.Click += (s, e) => Navigate(false);
            CancelButton = cancelButton;
            // Closing goes through Close() alone, so QueryCancel is asked once per click.
            cancelButton.DialogResult = DialogResult.None;
            Controls.Add(pagePanel);
            Controls.Add(buttonPanel);
            SetWizardButtons(WizardButtons.None);
        }

        public void SetWizardButtons(WizardButtons buttons)
        {
            backButton.Enabled = (buttons & WizardButtons.Back) != 0;
            nextButton.Enabled = (buttons & WizardButtons.Next) != 0;
            finishButton.Enabled = (buttons & WizardButtons.Finish) != 0;
        }

        /// <summary>
        /// Acts like a click: a disabled button does nothing.
        /// </summary>
        public void PressButton(WizardButtons button)
        {
            if ((button & WizardButtons.Finish) != 0 && finishButton.Enabled)
                Finish();
            else if ((button & WizardButtons.Next) != 0 && nextButton.Enabled)
                Navigate(true);
            else if ((button & WizardButtons.Back) != 0 && backButton.Enabled)
                Navigate(false);
        }

        public void SetActivePage(int index)
        {
            Activate(Pages[index]);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Grow the sheet so the largest page fits above the buttons.
            Size needed = Size.Empty;
            foreach (WizardPage page in Pages)
                needed = new Size(Math.Max(needed.Width, page.Width), Math.Max(needed.Height, page.Height));
            ClientSize = new Size(Math.Max(ClientSize.Width, needed.Width), Math.Max(ClientSize.Height, needed.Height + buttonPanel.Height));
            base.OnLoad(e);
            if (activePage == null && Pages.Count > 0)
                Activate(Pages[0]);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!finished && activePage != null)
            {
                CancelEventArgs args = new CancelEventArgs();
                activePage.RaiseQueryCancel(args);
                e.Cancel = args.Cancel;
            }
            base.OnFormClosing(e);
        }

        private void Activate(WizardPage page)
        {
            if (page.Parent != pagePanel)
            {
                page.Visible = false;
                page.Dock = DockStyle.Fill;
                pagePanel.Controls.Add(page);
            }
            if (activePage != null && activePage != page)
                activePage.Visible = false;
            activePage = page;
            page.Visible = true;
            // Raised last: a handler may press a button and move on at once.
            page.RaiseSetActive(new CancelEventArgs());
        }

        private void Navigate(bool forward)
        {
            if (activePage == null)
                return;
            WizardPageEventArgs args = new WizardPageEventArgs();
            if (forward)
                activePage.RaiseWizardNext(args);
            else
                activePage.RaiseWizardBack(args);
            if (args.Cancel)
                return;
            int index = args.NewPage != null
                ? Pages.FindIndex(p => p.Name == args.NewPage)
                : Pages.IndexOf(activePage) + (forward ? 1 : -1);
            if (index >= 0 && index < Pages.Count)
                Activate(Pages[index]);
        }

        private void Finish()
        {
            if (activePage == null)
                return;
            CancelEventArgs args = new CancelEventArgs();
            activePage.RaiseWizardFinish(args);
            if (args.Cancel)
                return;
            finished = true;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
