using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace iLightUIHelper
{
    /// <summary>
    /// BindingSource whose list-change notifications always reach the bound controls on the
    /// thread that created it (the UI thread), even when the data object raises PropertyChanged
    /// on a worker thread.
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

        protected override void OnListChanged(ListChangedEventArgs e)
        {
            if (context == null || Thread.CurrentThread == thread)
            {
                base.OnListChanged(e);
            }
            else
            {
                context.Send(_ => base.OnListChanged(e), null);
            }
        }
    }
}
