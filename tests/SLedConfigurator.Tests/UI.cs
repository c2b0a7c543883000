using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using BridaLio;
using DeviceStandIn;
using Xunit;

namespace SLedConfigurator.Tests
{
    /// <summary>
    /// What the window tests share: finding controls, waiting for the UI, a free port for the stand-ins.
    /// </summary>
    static class UI
    {
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static Control[] All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c))).ToArray();
        }

        /// <summary>Runs the UI until the condition holds, or fails after the timeout.</summary>
        public static void WaitUntil(Func<bool> condition, Func<string> state = null, int timeoutMs = 60000)
        {
            var sw = Stopwatch.StartNew();
            while (!condition() && sw.ElapsedMilliseconds < timeoutMs)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(condition(), state?.Invoke());
        }

        /// <summary>
        /// Runs the UI until no refresh job of the devices runs (10 s at most): a job that calls
        /// into a view waits for ever if the test closes the view meanwhile (Mono drops the call).
        /// </summary>
        public static void Settle()
        {
            var scheduler = BridaLio.Utils.Singleton<BridaLio.SLedApplicationController>.Instance.KnownDevicesManager.RefreshManager;
            var sw = Stopwatch.StartNew();
            while (scheduler.GetDebugInfo().RunningJobs.Sum() > 0 && sw.ElapsedMilliseconds < 10000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Shows the dialog and, once it is up, runs the user's input on it.</summary>
        public static DialogResult ShowAndDo(Form dialog, Action<Form> input)
        {
            dialog.Shown += (s, e) => input(dialog);
            return dialog.ShowDialog();
        }

        /// <summary>
        /// Runs a command of the window while a thread posts the user's input to each modal dialog
        /// open, until the command returns: a post wakes Mono's message loop, which a modal
        /// dialog's timer sometimes does not.
        /// </summary>
        public static void RunWithDialogs(Form window, Action command, Action<Form> input)
        {
            bool running = true;
            using (var done = new ManualResetEventSlim())
            {
                var poster = new Thread(() =>
                {
                    while (!done.Wait(50))
                        window.BeginInvoke((Action)(() =>
                        {
                            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                                if (running && form.Modal && form.Visible && form.DialogResult == DialogResult.None)
                                    input(form);
                        }));
                }) { IsBackground = true };
                poster.Start();
                try
                {
                    command();
                }
                finally
                {
                    running = false;
                    done.Set();
                    poster.Join();
                }
            }
        }

        /// <summary>The device stand-in on the port, started: the USB stick, then the lights.</summary>
        public static StandInServer StandIn(int port, params StandInDevice[] lights)
        {
            var stick = new StandInDevice { Address = "F0000001", RfAddress = "00C0FFEE", HWType = HWDeviceTypes.USB_Stick, Firmware = "0.139", Name = "USB-Stick" };
            var server = new StandInServer(port, new[] { stick }.Concat(lights));
            server.Start();
            return server;
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
