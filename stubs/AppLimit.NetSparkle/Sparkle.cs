// Stand-in for the AppLimit.NetSparkle update service library, which no package registry serves.
// The update server cannot be had, so this plain stand-in reads the appcast feed it is given (an RSS
// feed: each <item> of the channel holds an <enclosure url="link of the release"
// sparkle:version="version"/>) and compares the newest version there with the version of the
// program (the assembly that creates the Sparkle). A newer one is "update available", shown in a
// plain notice with that version and its link; else "no update", or an error where the feed can't
// be read. It never downloads or installs anything. The check loop runs on a background thread,
// raising checkLoopStarted and checkLoopFinished around each check; the notice is shown on the
// thread that started the loop (its synchronization context), before checkLoopFinished.
using System;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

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

        private static readonly XNamespace sparkleNamespace = "http://www.andymatuschak.org/xml-namespaces/sparkle";

        private readonly string appcastUrl;
        private readonly Version programVersion;
        private readonly object sync = new object();
        private readonly AutoResetEvent checkRequested = new AutoResetEvent(false);
        // Set while a loop runs; cancelled by StopLoop.
        private CancellationTokenSource loopCancel;
        // Where the notice is shown: the context of the thread that started the loop.
        private SynchronizationContext noticeContext;

        public event LoopStartedOperation checkLoopStarted;
        public event LoopFinishedOperation checkLoopFinished;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Sparkle(string appcastUrl)
        {
            this.appcastUrl = appcastUrl;
            programVersion = Assembly.GetCallingAssembly().GetName().Version;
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
                noticeContext = SynchronizationContext.Current;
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
            // the newest release: its version and link
            Tuple<Version, string> newest;
            try
            {
                WebRequest request = WebRequest.Create(appcastUrl);
                if (TrustEverySSLConnection && request is HttpWebRequest httpRequest)
                    httpRequest.ServerCertificateValidationCallback = delegate { return true; };
                using (WebResponse response = request.GetResponse())
                {
                    newest = XDocument.Load(response.GetResponseStream()).Descendants("item").Select(item => item.Element("enclosure"))
                        .Select(enclosure => Tuple.Create(new Version((string)enclosure.Attribute(sparkleNamespace + "version")), (string)enclosure.Attribute("url")))
                        .OrderByDescending(release => release.Item1).FirstOrDefault();
                }
            }
            catch (Exception)
            {
                // Feed unreachable or unreadable: the check itself failed.
                return UpdateCheckResult.Error;
            }
            if (newest == null || newest.Item1 <= programVersion)
                return UpdateCheckResult.NoUpdateAvailable;
            if (!EnableServiceMode && !EnableSilentMode)
                ShowNotice(string.Format("Version {0} is available (this is version {1}):\n{2}", newest.Item1, programVersion, newest.Item2));
            return UpdateCheckResult.UpdateAvailable;
        }

        private void ShowNotice(string text)
        {
            SendOrPostCallback show = state => MessageBox.Show(text, "Update available", MessageBoxButtons.OK, MessageBoxIcon.Information);
            if (noticeContext != null)
                noticeContext.Send(show, null);
            else
                show(null);
        }
    }
}
