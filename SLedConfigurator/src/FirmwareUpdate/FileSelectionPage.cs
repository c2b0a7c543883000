/*
 * A wizard page where the user picks a firmware file. The page builds its dialog filter from the
 * context's allowed firmware types. On Next it asks the shared context to load and check the file
 * against the selected devices. Any failure is written to the context's ErrorMessage and sends the
 * wizard to its last page, the error page, which shows that text. The Next button is enabled only
 * while a file name is present, and a file name already in the context is put in the box when the
 * page becomes active.
 */
using SLedConfigurator.FirmwareManagement;
using SLedConfigurator.Properties;
using BridaLio.FirmwareUpdate;
using BridaLio.TeltaDor.Commands;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Wizard.UI;

namespace SLedConfigurator.FirmwareUpdate
{
    public class FileSelectionPage
        : InternalWizardPage
    {
        private FirmwareUpdateContext context;

        private IContainer components;
        private TextBox txbFileName;
        private Label label1;
        private OpenFileDialog openFileDialog1;
        private Button button1;

        public FileSelectionPage(FirmwareUpdateContext context)
            : base()
        {
            this.context = context;
            this.InitializeComponent();
            // The dialog starts in the firmware directory, the same folder that relative file
            // names are resolved against when the context loads them.
            openFileDialog1.InitialDirectory = FirmwareVersionHelper.FirmwareDirectory;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                txbFileName.Text = openFileDialog1.FileName;
            }
            // This runs even when the dialog is cancelled, so the buttons always match the current
            // box text.
            EnableControls();
        }

        /// <summary>
        /// Without a file name the page offers no wizard buttons at all, so Next cannot be pressed
        /// with an empty selection.
        /// </summary>
        private void EnableControls()
        {
            if (String.IsNullOrEmpty(txbFileName.Text))
            {
                SetWizardButtons(WizardButtons.None);
            }
            else
            {
                SetWizardButtons(WizardButtons.Next);
            }
        }

        private void FileSelectionPage_SetActive(object sender, CancelEventArgs e)
        {
            // Each allowed type adds one filter entry, in the fixed order below. For example,
            // slControlDevice plus GalvitorRadarSensor (1 | 32 = 33) yields two entries.
            List<string> lFilter = new List<string>();
            //Filter string
            if (context.AllowedFirmwareTypes.HasFlag(FirmwareUpdateContext.FirmwareType.slControlDevice))
            {
                lFilter.Add(Resources.FileFilter_slControlDevice);
            }

            if (context.AllowedFirmwareTypes.HasFlag(FirmwareUpdateContext.FirmwareType.RalabRadarSensor))
            {
                lFilter.Add(Resources.FileFilter_Ralab);
            }

            if (context.AllowedFirmwareTypes.HasFlag(FirmwareUpdateContext.FirmwareType.QuazharIRSRadarSensor))
            {
                lFilter.Add(Resources.FileFilter_Quazhar);
            }

            if (context.AllowedFirmwareTypes.HasFlag(FirmwareUpdateContext.FirmwareType.QuazharERSRadarSensor))
            {
                lFilter.Add(Resources.FileFilter_Quazhar);
            }

            if (context.AllowedFirmwareTypes.HasFlag(FirmwareUpdateContext.FirmwareType.AsetronicsAselight))
            {
                lFilter.Add(Resources.FileFilter_Asetronics);
            }

            if (context.AllowedFirmwareTypes.HasFlag(FirmwareUpdateContext.FirmwareType.GalvitorRadarSensor))
            {
                lFilter.Add(Resources.FileFilter_Galvitor);
            }
            if (context.AllowedFirmwareTypes.HasFlag(FirmwareUpdateContext.FirmwareType.GalvitorRadarSensor2))
            {
                lFilter.Add(Resources.FileFilter_Galvitor2);
            }

            // AllFiles is 255, so it matches only when all eight low bits are set. That value also
            // satisfies every check above, so every filter is listed and the all-files entry comes
            // last.
            if (context.AllowedFirmwareTypes.HasFlag(FirmwareUpdateContext.FirmwareType.AllFiles))
            {
                lFilter.Add(Resources.FileFilter_AllFiles);
            }

            openFileDialog1.Filter = String.Join("|", lFilter);
            // FilterIndex is one-based, so the first entry built above is preselected.
            openFileDialog1.FilterIndex = 1;

            if (context.Mode == FirmwareUpdateContext.UpdateMode.StoredUpload)
            {
                Banner.Subtitle = FirmwareUpdateResources.Selection_Upload_Subtitle;
            }

            EnableControls();

            // A preset file name is used only if the file still exists. Otherwise the box keeps
            // its text and the buttons from the call above stay in force.
            if (!String.IsNullOrWhiteSpace(context.FileName) && File.Exists(context.FileName))
            {
                txbFileName.Text = context.FileName;
                EnableControls();
            }
        }

        private void FileSelectionPage_WizardNext(object sender, WizardPageEventArgs e)
        {
            try
            {
                // The returned result decides the outcome. The throws below are caught at the end
                // of this method and turned into a jump to the error page.
                switch (context.LoadFirmwareFromFile(txbFileName.Text))
                {
                    case FirmwareUpdateContext.FirmwareCheckResult.FileNotFound:
                        throw new Exception(FirmwareUpdateResources.FirmwareFileNotFound);
                    case FirmwareUpdateContext.FirmwareCheckResult.DeviceIncompatible:
                        // Stored uploads and remote uploads that only store the file accept firmware
                        // that no selected device fits, and the wizard moves on.
                        if (context.Mode == FirmwareUpdateContext.UpdateMode.StoredUpload)
                        {
                            //do nothing here, do not cancel
                        }
                        else if (context.RemoteUploadMode == FirmwareRemoteUploadMode.Upload)
                        {
                            //do nothing here, do not cancel
                        }
                        else
                        {
                            // With several devices, DeviceIncompatible means the firmware fits
                            // none of them. With one device, it means that single device does not
                            // fit.
                            if (context.Devices.Count > 1)
                            {
                                throw new Exception(FirmwareUpdateResources.AllDevicesIncompatible);
                            }
                            else
                            {
                                throw new Exception(FirmwareUpdateResources.IncompatibleDeviceType);
                            }
                        }
                        break;
                    case FirmwareUpdateContext.FirmwareCheckResult.FirmwareInvalid:
                        throw new Exception(FirmwareUpdateResources.InvalidFirmware);
                    case FirmwareUpdateContext.FirmwareCheckResult.SomeDevicesIncompatible:
                        // The warning only matters when devices will actually be flashed. Stored
                        // uploads and store-only remote uploads skip the question.
                        if (context.Mode != FirmwareUpdateContext.UpdateMode.StoredUpload && context.RemoteUploadMode != FirmwareRemoteUploadMode.Upload)
                        {
                            DialogResult result = MessageBox.Show(
                                this,
                                FirmwareUpdateResources.SomeDevicesIncompatibleMsgBoxText,
                                FirmwareUpdateResources.SomeDevicesIncompatibleMsgBoxTitle,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button2);
                            // Any answer other than Yes cancels and closes the whole wizard. Yes
                            // leaves e unchanged.
                            if (result != DialogResult.Yes)
                            {
                                GetWizard().DialogResult = DialogResult.Cancel;
                                GetWizard().Close();
                            }
                        }
                        break;
                }
            }
            catch (Exception exc)
            {
                context.ErrorMessage = exc.Message;
                // The error page is added last to the wizard, so the last index reaches it.
                e.NewPage = GetWizard().Pages[GetWizard().Pages.Count - 1].Name;
            }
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FileSelectionPage));
            this.txbFileName = new TextBox();
            this.label1 = new Label();
            this.openFileDialog1 = new OpenFileDialog();
            this.button1 = new Button();
            this.SuspendLayout();
            // 
            // Banner
            // 
            resources.ApplyResources(this.Banner, "Banner");
            // 
            // txbFileName
            // 
            resources.ApplyResources(this.txbFileName, "txbFileName");
            this.txbFileName.Name = "txbFileName";
            this.txbFileName.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "iLightFW";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // FileSelectionPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.txbFileName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Name = "FileSelectionPage";
            this.SetActive += new CancelEventHandler(this.FileSelectionPage_SetActive);
            this.WizardNext += new WizardPageEventHandler(this.FileSelectionPage_WizardNext);
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.txbFileName, 0);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
