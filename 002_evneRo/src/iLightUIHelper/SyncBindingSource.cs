using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace iLightUIHelper
{
    /// <summary>
    /// BindingSource whose list-change notifications always reach the bound controls on the
    /// thread that created it (the UI thread), even when the data object raises PropertyChanged
    /// on a worker thread. The worker does not wait for them: a UI thread that waits for device
    /// work (a synchronous refresh) would otherwise never take them.
    /// </summary>
    public class SyncBindingSource : BindingSource
    {
        private readonly SynchronizationContext context = SynchronizationContext.Current;
        private readonly Thread thread = Thread.CurrentThread;

        public SyncBindingSource()
        {
        }

        public SyncBindingSource(IContainer container)
            : base(container)
        {
        }

        private bool disposed;

        /// <summary>
        /// Lets go of the data object, as the framework's BindingSource does when disposed. Mono's
        /// stays subscribed to the lists it had, so a disposed source passes no more changes on.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                disposed = true;
                DataSource = null;
            }
            base.Dispose(disposing);
        }

        protected override void OnListChanged(ListChangedEventArgs e)
        {
            if (disposed)
                return;
            if (context == null || Thread.CurrentThread == thread)
            {
                base.OnListChanged(e);
            }
            else
            {
                context.Post(_ =>
                {
                    if (!disposed)
                        base.OnListChanged(e);
                }, null);
            }
        }
    }
}
