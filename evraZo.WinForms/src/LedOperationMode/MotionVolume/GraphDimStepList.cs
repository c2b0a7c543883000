/*
 * An observable collection of DimGraphStep that also implements IBindingList so that WinForms
 * binding sees its changes. OnCollectionChanged attaches to the PropertyChanged event of added
 * steps and detaches from removed ones. It then turns collection changes into ListChanged events;
 * a property change on a step surfaces as ItemPropertyChanged and as ListChanged ItemChanged.
 * AddNew builds a new step from the last one, and LoadItems replaces the contents from command
 * items. Sorting, searching and indexing throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using BridaLio.TeltaDor.Commands;
using Logging;

namespace evraZo.WinForms.LedOperationMode.MotionVolume
{
    public class GraphDimStepList : ObservableCollection<DimGraphStep>, IBindingList
    {
        public delegate void ItemPropertyChangedDelegate(DimGraphStep item, String propertyName);
        public delegate void CanAddNewItemChangedDelegate(GraphDimStepList sender);
        public delegate void ItemDelegate(DimGraphStep item);

        public event ItemPropertyChangedDelegate ItemPropertyChanged;

        public event CanAddNewItemChangedDelegate CanAddNewItemChanged;

        public event ItemDelegate NewItemCreated;

        public event ItemDelegate NewItemLoaded;

        /// <summary>
        /// Holds while the list has fewer than 8 steps; listeners hear of possible changes through
        /// CanAddNewItemChanged.
        /// </summary>
        public bool CanAddNewItem { get { return Count < 8; } }
        public GraphDimStepList() : base() { }

        public GraphDimStepList(IEnumerable<MotionVolumeControlStepItem> list) : this()
        {
            LoadItems(list);
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnCollectionChanged(e);

            // Replace appears in both branches, so the replaced step is detached and its successor
            // attached.
            if (e.NewItems != null)
            {
                if (e.Action == NotifyCollectionChangedAction.Add || e.Action == NotifyCollectionChangedAction.Replace || e.Action == NotifyCollectionChangedAction.Reset)
                {
                    foreach (DimGraphStep step in e.NewItems)
                    {
                        step.PropertyChanged += item_PropertyChanged;
                    }
                }
            }

            if (e.OldItems != null)
            {
                if (e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Replace || e.Action == NotifyCollectionChangedAction.Reset)
                {
                    foreach (DimGraphStep step in e.OldItems)
                    {
                        step.PropertyChanged -= item_PropertyChanged;
                    }
                }
            }

            // Raised after every collection change, whatever its kind, so listeners re-read
            // CanAddNewItem.
            CanAddNewItemChanged?.Invoke(this);

            if (ListChanged != null)
            {
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:

                        // A multi-item add is split into one event per item; for example, three
                        // items at index 2 give ItemAdded for 2, 3 and 4.
                        if (e.NewItems.Count > 1)
                        {
                            for (var i = 0; i < e.NewItems.Count; ++i)
                            {
                                ListChanged(this, new ListChangedEventArgs(ListChangedType.ItemAdded, e.NewStartingIndex + i));
                            }
                        }
                        else
                        {
                            ListChanged(this, new ListChangedEventArgs(ListChangedType.ItemAdded, e.NewStartingIndex));
                        }

                        break;

                    case NotifyCollectionChangedAction.Move:

                        // ListChangedEventArgs takes the new index first and the old index second.
                        ListChanged(this, new ListChangedEventArgs(ListChangedType.ItemMoved, e.NewStartingIndex, e.OldStartingIndex));

                        break;

                    case NotifyCollectionChangedAction.Remove:

                        if (e.OldItems.Count > 1)
                        {
                            for (var i = 0; i < e.OldItems.Count; ++i)
                            {
                                ListChanged(this, new ListChangedEventArgs(ListChangedType.ItemDeleted, e.OldStartingIndex + i));
                            }
                        }
                        else
                        {
                            ListChanged(this, new ListChangedEventArgs(ListChangedType.ItemDeleted, e.OldStartingIndex));
                        }
                        break;

                    case NotifyCollectionChangedAction.Replace:
                    // Replace and Reset both become a full Reset so that bound controls re-read
                    // every row.
                    case NotifyCollectionChangedAction.Reset:
                        ListChanged(this, new ListChangedEventArgs(ListChangedType.Reset, 0));
                        break;
                }
            }
        }

        protected override void ClearItems()
        {
            base.ClearItems();
        }

        private void item_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            if (!(sender is DimGraphStep))
                return;

            // The item-level event fires before ListChanged, and IndexOf finds the step by
            // reference because DimGraphStep does not override Equals.
            ItemPropertyChanged?.Invoke((DimGraphStep)sender, e.PropertyName);

            ListChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.ItemChanged, this.IndexOf((DimGraphStep)sender)));
        }

        #region Implementation of IBindingList

        public void AddIndex(PropertyDescriptor property)
        {
            throw new NotSupportedException();
        }

        public object AddNew()
        {
            var newItem = new DimGraphStep();
            if (Count > 0)
            {
                var lastStep = this[Count - 1];
                // Doubling is done in int, so it cannot wrap before the clamp; for example, 40000
                // becomes 65535, and brightness 95 becomes 100.
                newItem.CounterVolume = (ushort)Math.Min(65535, lastStep.CounterVolume * 2);
                newItem.LedBrightness = (byte)Math.Min(100, lastStep.LedBrightness + 10);
            }
            else
            {
                // An empty list starts at volume 100 and brightness 20.
                newItem.CounterVolume = 100;
                newItem.LedBrightness = 20;
            }

            // Handlers see the step before it is inserted, so changes they make are already in
            // place when the ItemAdded notifications go out.
            NewItemCreated?.Invoke(newItem);
            Add(newItem);
            return newItem;
        }

        public bool AllowEdit { get { return true; } }

        public bool AllowNew { get { return true; } }

        public bool AllowRemove { get { return true; } }

        public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            throw new NotSupportedException();
        }

        public int Find(PropertyDescriptor property, object key)
        {
            throw new NotSupportedException();
        }

        public bool IsSorted { get { return false; } }

        public event ListChangedEventHandler ListChanged;

        public void RemoveIndex(PropertyDescriptor property)
        {
            throw new NotSupportedException();
        }

        public void RemoveSort()
        {
            throw new NotSupportedException();
        }

        public ListSortDirection SortDirection { get { throw new NotSupportedException(); } }

        public PropertyDescriptor SortProperty { get { throw new NotSupportedException(); } }

        public bool SupportsChangeNotification { get { return true; } }

        public bool SupportsSearching { get { return false; } }

        public bool SupportsSorting { get { return false; } }

        #endregion

        public void LoadItems(IEnumerable<MotionVolumeControlStepItem> list)
        {
            // Clearing first means LoadItems replaces the contents instead of adding to them.
            Clear();
            foreach (var item in list)
            {
                var newItem = new DimGraphStep(item);
                // NewItemLoaded fires before each Add, and each Add attaches the step and raises
                // ItemAdded.
                NewItemLoaded?.Invoke(newItem);
                Add(newItem);
            }
        }
    }
}
