/*
 * Runs the bundled driver installer that matches the operating system's bitness from a "USB
 * Driver" folder beside the executing assembly, waits for it to exit and reports unaccepted exit
 * codes in a message box. The setup framework calls Install, which calls InstallUSBDriver with
 * isSetup true; the flag changes only the hint shown on failure.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using System.Windows.Forms;

namespace SLedConfigurator.Install
{
    [RunInstaller(true)]
    public class DriverInstaller : System.Configuration.Install.Installer
    {
        /// <summary>
        /// Any exception from the role check yields false, so an undeterminable status counts as
        /// non-administrator.
        /// </summary>
        public bool IsUserAdministrator()
        {
            try
            {
                if (new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static void InstallUSBDriver(bool isSetup)
        {
            string installerFilePath;
            // The installer is chosen by the operating system's bitness, not the process's, so a
            // 32-bit process on 64-bit Windows still runs dpinst64.exe.
            if (Environment.Is64BitOperatingSystem)
            {
                installerFilePath = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "USB Driver", "dpinst64.exe");
            }
            else
            {
                installerFilePath = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "USB Driver", "dpinst32.exe");
            }

            // A missing installer is reported and the method returns without throwing.
            if (!File.Exists(installerFilePath))
            {
                MessageBox.Show("USB-Stick Driver installation failed! Installer file (dpinst) '" + installerFilePath + "' does not exist.");
                return;
            }

            var processStartInfo = new ProcessStartInfo();
            
            // On major version 6 or higher, elevation is requested through the runas verb, which
            // needs UseShellExecute true as set below.
            if (Environment.OSVersion.Version.Major >= 6)
            {
                processStartInfo.Verb = "runas";
            }
            processStartInfo.Arguments = "";
            processStartInfo.WindowStyle = ProcessWindowStyle.Normal;
            processStartInfo.UseShellExecute = true;
            processStartInfo.FileName = installerFilePath;
            processStartInfo.WorkingDirectory = Path.GetDirectoryName(installerFilePath);

            var process = new Process();
            process.StartInfo = processStartInfo;
            process.Start();
            process.WaitForExit();
            // Only exit codes 1 and 256 count as success; any other code, including 0, shows a
            // failure message.
            if (process.ExitCode != 1 && process.ExitCode != 256)
            {
                if (isSetup)
                {
                    MessageBox.Show("iLight USB-Stick Driver installation failed! dpInst exit code: " + process.ExitCode.ToString() + "\r\nYou can try to execute the driver installation later in the application in the help menu.");
                }
                else
                {
                    MessageBox.Show("iLight USB-Stick Driver installation failed! dpInst exit code: " + process.ExitCode.ToString() + "\r\nYou can try to install the driver manually. The .inf file is located at: \"" + Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "USB Driver", "fenvozoUSBStick", "Driver_fenvozo_USB-Stick.inf") + "\"");
                }                
            }
        }

        public override void Install(IDictionary stateSaver)
        {
            // The base installation runs first, and driver-step exceptions are shown instead of
            // propagating out of Install.
            base.Install(stateSaver);
            try
            {
                InstallUSBDriver(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("USB-Stick Driver installation failed! " + ex.Message);
            }
        }
    }
}
