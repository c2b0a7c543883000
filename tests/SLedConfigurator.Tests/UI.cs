using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using BridaLio;
using DeviceStandIn;
using evraZo.WinForms.Progress;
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
        /// Runs the input while each modal dialog it opens (progress dialogs aside) is answered:
        /// by answer where given, else closed with OK; gives their captions. Posted from another
        /// thread: a post wakes Mono's modal loop, which a Forms timer sometimes does not.
        /// </summary>
        public static List<string> Answering(Control owner, Action input, Action<Form> answer = null)
        {
            var captions = new List<string>();
            using (var done = new ManualResetEventSlim())
            {
                Action answerOpen = () =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (done.IsSet || form is ProgressDialog || !form.Visible || !form.Modal || form.DialogResult != DialogResult.None)
                            continue;
                        captions.Add(form.Text);
                        if (answer != null)
                            answer(form);
                        else
                            form.DialogResult = DialogResult.OK;
                    }
                };
                var poster = new Thread(() =>
                {
                    while (!done.Wait(50))
                        owner.BeginInvoke(answerOpen);
                }) { IsBackground = true };
                poster.Start();
                try
                {
                    input();
                }
                finally
                {
                    done.Set();
                    poster.Join();
                }
            }
            return captions;
        }

        /// <summary>
        /// The program's device of the address (added to the known devices when new), found online,
        /// and where asked loaded as the program loads each device.
        /// </summary>
        public static slControlDevice OnlineDevice(uint address, bool loaded = false)
        {
            var controller = BridaLio.Utils.Singleton<SLedApplicationController>.Instance;
            var device = controller.KnownDevices[address] ?? controller.KnownDevicesManager.AddDeviceByAddress(address);
            Assert.True(device.CheckOnlineStatus());
            if (loaded)
                device.RefreshDeviceProperties(slControlDevice.AutoLoadDeviceProperties, true);
            return device;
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
