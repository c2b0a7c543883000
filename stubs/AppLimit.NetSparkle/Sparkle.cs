// Stand-in for the AppLimit.NetSparkle update service library, which no package registry serves.
// The update server cannot be had, so this plain stand-in only reads the appcast feed it is given
// and answers "no update" (or an error where the feed can't be read): it never offers, downloads or
// installs anything. The check loop runs on a background thread, raising checkLoopStarted and
// checkLoopFinished around each check.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace AppLimit.NetSparkle
{
    public enum UpdateCheckResult
    {
        Started,
        Error,
        NoUpdateAvailable,
        UpdateAvailable
    }

    public delegate void LoopStartedOperation(object sender);
    public delegate void LoopFinishedOperation(object sender, UpdateCheckResult result);

    public class Sparkle
    {
        private static readonly TimeSpan checkFrequency = TimeSpan.FromHours(24);

        private readonly string appcastUrl;
        private readonly object sync = new object();
        private readonly AutoResetEvent checkRequested = new AutoResetEvent(false);
        // Set while a loop runs; cancelled by StopLoop.
        private CancellationTokenSource loopCancel;

        public event LoopStartedOperation checkLoopStarted;
        public event LoopFinishedOperation checkLoopFinished;

        public Sparkle(string appcastUrl)
        {
            this.appcastUrl = appcastUrl;
        }

        public bool TrustEverySSLConnection { get; set; }
        public bool EnableServiceMode { get; set; }
        public bool EnableSilentMode { get; set; }

        public bool IsUpdateLoopRunning
        {
            get { lock (sync) return loopCancel != null; }
        }

        public void StartLoop(bool doInitialCheck)
        {
            lock (sync)
            {
                if (loopCancel != null)
                    return;
                loopCancel = new CancellationTokenSource();
                CancellationToken token = loopCancel.Token;
                new Thread(() => Loop(doInitialCheck, token)) { IsBackground = true, Name = "Sparkle update loop" }.Start();
            }
        }

        public void StopLoop()
        {
            lock (sync)
            {
                if (loopCancel == null)
                    return;
                loopCancel.Cancel();
                loopCancel = null;
            }
        }

        /// <summary>
        /// Checks at once: starts the loop with an initial check, or wakes the running loop.
        /// </summary>
        public void CheckNow(bool force)
        {
            lock (sync)
            {
                if (loopCancel == null)
                {
                    StartLoop(true);
                    return;
                }
            }
            checkRequested.Set();
        }

        private void Loop(bool check, CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                if (check)
                {
                    checkLoopStarted?.Invoke(this);
                    UpdateCheckResult result = CheckForUpdate();
                    checkLoopFinished?.Invoke(this, result);
                }
                check = true;
                WaitHandle.WaitAny(new WaitHandle[] { token.WaitHandle, checkRequested }, checkFrequency);
            }
        }

        private UpdateCheckResult CheckForUpdate()
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(appcastUrl);
                if (TrustEverySSLConnection)
                    request.ServerCertificateValidationCallback = delegate { return true; };
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    reader.ReadToEnd();
                }
            }
            catch (Exception)
            {
                // Feed unreachable: the check itself failed.
                return UpdateCheckResult.Error;
            }
            return UpdateCheckResult.NoUpdateAvailable;
        }
    }
}
