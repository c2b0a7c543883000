using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Threading;

namespace evneRo
{
    /// <summary>
    /// Ensures a single instance of the application. All additional
    /// instances will activate the first instance.
    /// </summary>
    public class SingleProgramInstance : IDisposable
    {
        #region Consts

        private const int SW_RESTORE = 9;

        #endregion

        #region Data

        private Mutex _processSync;

        private bool _owned;

        private FileStream _lockFile;

        #endregion

        #region Interop

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
 
        [DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        private static extern bool IsIconic(IntPtr hWnd);

        #endregion

        #region Construction and destruction

        public SingleProgramInstance()
        {
            // The mutex is named after the assembly and requested with initial ownership. _owned
            // is true only if this call created it, meaning no other instance holds the name. A
            // name without a Global\ prefix is per session.
            _processSync = new Mutex(true, Assembly.GetExecutingAssembly().GetName().Name, out _owned);
        }
        public SingleProgramInstance(String identifier)
        {
            // The suffix gives separate single-instance scopes within one assembly.
            _processSync = new Mutex(true, Assembly.GetExecutingAssembly().GetName().Name + identifier, out _owned);
            LockAcrossProcesses(Assembly.GetExecutingAssembly().GetName().Name + identifier);
        }

        /// <summary>
        /// Mono keeps a named mutex within its own process. There a lock on a file of the same name,
        /// which the system drops with the process, tells whether another instance runs.
        /// </summary>
        private void LockAcrossProcesses(string name)
        {
            if (!_owned || Type.GetType("Mono.Runtime") == null) return;
            _lockFile = new FileStream(Path.Combine(Path.GetTempPath(), name + ".lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            try
            {
                _lockFile.Lock(0, 1);
            }
            catch (IOException)
            {
                Release();
            }
        }

        /// <summary>
        /// The mutex is held until Dispose or finalization, so keep this object reachable for the
        /// whole run.
        /// </summary>
        ~SingleProgramInstance()
        {
            Release();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets a value indicating whether this instance is the only instance. 
        /// </summary>
        public bool IsSingleInstance
        {
            get { return _owned; }
        }

        /// <summary>
        /// Raises the other process.
        /// </summary>
        public void RaiseOtherProcess()
        {
            Process current = Process.GetCurrentProcess();
            // Process names are matched against the program's assembly name, and only the first
            // other instance found is raised.
            foreach (Process process in Process.GetProcessesByName(Assembly.GetEntryAssembly().GetName().Name))
            {
                // Ignore the current process
                if (current.Id != process.Id)
                {
                    // Get the window handle
                    IntPtr hWnd = process.MainWindowHandle;

                    // Restore it if it's iconic.  Seems to also work if the window
                    // is maximized.
                    if (IsIconic(hWnd))
                    {
                        // Restore before SetForegroundWindow, or a minimized window would stay
                        // minimized.
                        ShowWindowAsync(hWnd, SW_RESTORE);
                    }

                    // Bring it to the forground
                    SetForegroundWindow(hWnd);
                    return;
                }
            }
        }
        private void Release()
        {
            // The guard keeps ReleaseMutex to one call, since both Dispose and the finalizer come
            // here.
            if (_owned)
            {
                try
                {
                    this._processSync.ReleaseMutex();
                }
                catch (ApplicationException)
                {
                    // The finalizer thread does not own the mutex; the system releases it when
                    // the owning thread exits.
                }
                _owned = false;
            }
            _lockFile?.Dispose();
        }

        #region IDisposable Members

        public void Dispose()
        {
            Release();
            GC.SuppressFinalize(this);
        }

        #endregion

        #endregion
    }
}
