using System;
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

        /// <summary>
        /// The data member given. Mono's BindingSource clears it while the parent source's item
        /// type is not known yet (the designer sets it first), and fails to read it while the
        /// parent has no current item: it is taken again once the parent has one.
        /// </summary>
        private string member = string.Empty;

        /// <summary>
        /// The single data object shown, whose PropertyChanged Mono's BindingSource does not follow.
        /// </summary>
        private INotifyPropertyChanged item;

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
                Follow(null);
                DataSource = null;
            }
            base.Dispose(disposing);
        }

        protected override void OnDataMemberChanged(EventArgs e)
        {
            if (DataMember.Length > 0)
                member = DataMember;
            base.OnDataMemberChanged(e);
        }

        protected override void OnListChanged(ListChangedEventArgs e)
        {
            if (disposed)
                return;
            if (context == null || Thread.CurrentThread == thread)
            {
                PassOn(e);
            }
            else
            {
                context.Post(_ =>
                {
                    if (!disposed)
                        PassOn(e);
                }, null);
            }
        }

        /// <summary>
        /// On the UI thread: takes the data member again where it was cleared, and follows the
        /// single object of a new list.
        /// </summary>
        private void PassOn(ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.Reset)
            {
                BindingSource parent = DataSource as BindingSource;
                string shown = parent != null && (parent.Count == 0 || parent.Position < 0
                    || parent.GetItemProperties(null).Find(member, true) == null) ? string.Empty : member;
                if (parent != null && DataMember != shown)
                {
                    DataMember = shown;
                    return;
                }
                Follow(Count == 1 ? List[0] as INotifyPropertyChanged : null);
            }
            base.OnListChanged(e);
        }

        private void Follow(INotifyPropertyChanged value)
        {
            if (item == value)
                return;
            if (item != null)
                item.PropertyChanged -= Item_PropertyChanged;
            item = value;
            if (item != null)
                item.PropertyChanged += Item_PropertyChanged;
        }

        /// <summary>
        /// Reads the object again: its new values, and the objects of its properties that the
        /// sources on a data member of it show.
        /// </summary>
        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorChanged, null));
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }
    }
}
