/*
 * Keeps an ordered, observable list of SmartWireGraphStep entries and also exposes it as an
 * IBindingList for WinForms binding. Each collection change passes through OnCollectionChanged,
 * which hooks or unhooks the steps' PropertyChanged and translates the change into ListChanged
 * events. A step's own change comes back through item_PropertyChanged as ItemPropertyChanged plus
 * a ListChanged ItemChanged at the step's index. AddNew builds a step from the last one by
 * narrowing its time window, and LoadItems rebuilds the list from LedOpModeDimItem entries;
 * sorting, searching and indexes are not supported.
 */
using BridaLio.TeltaDor.Commands;
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.ComponentModel;

#region SmartWireGraphStepList

namespace evraZo.WinForms.LedOperationMode.SmartWireGraph
{
    public class SmartWireGraphStepList : System.Collections.ObjectModel.ObservableCollection<SmartWireGraphStep>, IBindingList, System.ComponentModel.INotifyPropertyChanged
    {
        #region Events and Delegates

        /// <summary>
        /// Raised with the step and the property name whenever a step in the list reports a change.
        /// </summary>
        public delegate void ItemPropertyChangedDelegate(SmartWireGraphStep item, string propertyName);

        public event ItemPropertyChangedDelegate ItemPropertyChanged;

        public delegate void CanAddNewItemChangedDelegate(SmartWireGraphStepList sender);

        public event CanAddNewItemChangedDelegate CanAddNewItemChanged;

        public delegate void ItemDelegate(SmartWireGraphStep item);

        /// <summary>
        /// NewItemCreated fires from AddNew and NewItemLoaded from LoadItems, both before the step
        /// is added, so handlers can adjust it before any ListChanged event; IndexOf still returns
        /// -1 at that point.
        /// </summary>
        public event ItemDelegate NewItemCreated;
        public event ItemDelegate NewItemLoaded;

        #endregion

        private bool canAddNewItem = true;
        private bool _disableMotionDetection = false;

        /// <summary>
        /// Raises CanAddNewItemChanged only on an actual change; nothing in this class reads the
        /// flag.
        /// </summary>
        public bool CanAddNewItem
        {
            get
            {
                return canAddNewItem;
            }
            set
            {
                if (value != canAddNewItem)
                {
                    canAddNewItem = value;

                    if (CanAddNewItemChanged != null)
                        CanAddNewItemChanged(this);
                }
            }
        }

        /// <summary>
        /// Overwrites the flag on every current step, each of which raises ItemPropertyChanged and
        /// ListChanged ItemChanged if its value differs. AddNew copies the list value into new
        /// steps, but LoadItems keeps each item's own value.
        /// </summary>
        public bool DisableMotionDetection
        {
            get
            {
                return _disableMotionDetection;
            }
            set
            {
                _disableMotionDetection = value;
                foreach (var item in this)
                    item.DisableMotionDetection = _disableMotionDetection;

            }
        }


        #region Construktor

        public SmartWireGraphStepList() : base()
        {
            // Matches the field's initial value, so no CanAddNewItemChanged is raised here.
            CanAddNewItem = true;
        }

        /// <summary>
        /// Initialize a new List with the items from a LedOpModeDimItem List
        /// </summary>
        /// <param name="list">The LedOpModeDimItem List</param>
        public SmartWireGraphStepList(List<LedOpModeDimItem> list) : this()
        {
            // Runs during construction, so no NewItemLoaded handler can be attached yet.
            LoadItems(list);
        }

        #endregion

        #region Overrides

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // The base call comes first, so CollectionChanged listeners see the change before the
            // ListChanged translation.
            base.OnCollectionChanged(e);

            if (e.NewItems != null)
            {
                // Subscribing on add and unsubscribing on remove limits item_PropertyChanged to
                // steps currently in the list; a Replace does both.
                if ((e.Action == NotifyCollectionChangedAction.Add) ||
                    (e.Action == NotifyCollectionChangedAction.Replace) ||
                    (e.Action == NotifyCollectionChangedAction.Reset))
                {
                    foreach (SmartWireGraphStep item in e.NewItems)
                        item.PropertyChanged += item_PropertyChanged;
                }
            }

            if (e.OldItems != null)
            {
                if ((e.Action == NotifyCollectionChangedAction.Remove) ||
                    (e.Action == NotifyCollectionChangedAction.Replace) ||
                    (e.Action == NotifyCollectionChangedAction.Reset))
                {
                    foreach (SmartWireGraphStep item in e.OldItems)
                        item.PropertyChanged -= item_PropertyChanged;
                }
            }

            if (ListChanged != null)
            {
                switch (e.Action)
                {
                    // Several added items get one ItemAdded per position, e.g. three items at
                    // index 4 give indexes 4, 5 and 6.
                    case NotifyCollectionChangedAction.Add:

                        if (e.NewItems.Count > 1)
                        {
                            for (int i = 0; i < e.NewItems.Count; i++)
                                ListChanged(this, new ListChangedEventArgs(ListChangedType.ItemAdded, e.NewStartingIndex + i));
                        }
                        else
                            ListChanged(this, new ListChangedEventArgs(ListChangedType.ItemAdded, e.NewStartingIndex));
                        break;

                    case NotifyCollectionChangedAction.Move:

                        // ListChangedEventArgs takes the new index first and the old index second.
                        ListChanged(this, new ListChangedEventArgs(ListChangedType.ItemMoved, e.NewStartingIndex, e.OldStartingIndex));
                        break;

                    case NotifyCollectionChangedAction.Remove:

                        if (e.OldItems.Count > 1)
                        {
                            for (int i = 0; i < e.OldItems.Count; i++)
                                ListChanged(this, new ListChangedEventArgs(ListChangedType.ItemDeleted, e.OldStartingIndex + i));
                        }
                        else
                            ListChanged(this, new ListChangedEventArgs(ListChangedType.ItemDeleted, e.OldStartingIndex));
                        break;

                    // Replace and Reset both end here, so a replaced step is reported as a full
                    // Reset with index 0.
                    default:

                        ListChanged(this, new ListChangedEventArgs(ListChangedType.Reset, 0));
                        break;
                }
            }
        }

        /// <summary>
        /// ObservableCollection's clear raises a Reset, which OnCollectionChanged turns into a
        /// ListChanged Reset.
        /// </summary>
        protected override void ClearItems()
        {
            base.ClearItems();
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// The index comes from IndexOf, a linear search. The handler is attached only while the
        /// step is in the list, so the step is found.
        /// </summary>
        private void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is SmartWireGraphStep)
            {
                if (ItemPropertyChanged != null)
                    ItemPropertyChanged((SmartWireGraphStep)sender, e.PropertyName);

                if (ListChanged != null)
                    ListChanged(this, new ListChangedEventArgs(ListChangedType.ItemChanged, IndexOf((SmartWireGraphStep)sender)));
            }
        }

        #endregion

        #region IBindingList Members


        public void AddIndex(System.ComponentModel.PropertyDescriptor property)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// With an empty list, the new step runs from 18:00 to 07:00 next day at brightness 5 and
        /// motion 7. Otherwise it sits inside the last step.
        /// </summary>
        public object AddNew()
        {
            SmartWireGraphStep item = new SmartWireGraphStep();

            if (Count > 0)
            {
                SmartWireGraphStep last = this[Count - 1];

                TimeSpan state = last.EndTime - last.StartTime;

                TimeSpan delta;

                // The last window's length picks a margin trimmed from both ends. E.g. 18:00–07:00
                // is 13 h, at least 5 h, so delta is 2 h and the new step runs 20:00–05:00.
                if (state >= new TimeSpan(5, 00, 0))
                    delta = new TimeSpan(2, 00, 0);
                else if (state >= new TimeSpan(2, 30, 0))
                    delta = new TimeSpan(1, 00, 0);
                else if (state >= new TimeSpan(1, 15, 0))
                    delta = new TimeSpan(0, 30, 0);
                else if (state >= new TimeSpan(0, 45, 0))
                    delta = new TimeSpan(0, 15, 0);
                else if (state >= new TimeSpan(0, 30, 0))
                    delta = new TimeSpan(0, 10, 0);
                else if (state >= new TimeSpan(0, 15, 0))
                    delta = new TimeSpan(0, 05, 0);
                else
                    delta = new TimeSpan(0, 01, 0);

                // A window shorter than two minutes cannot lose delta at both ends; the setters
                // then pull start and end to the same time.
                item.StartTime = last.StartTime + delta;
                item.EndTime = last.EndTime - delta;
                // Halves the last brightness and rounds to a multiple of 5. Math.Round defaults to
                // round-half-to-even, so 7 gives 3.5/5 = 0.7, which becomes 5, while 5 gives 0.5,
                // which becomes 0. The largest input, 255, gives 130, so the +2 below stays within
                // a byte.
                item.LedBrightness = (byte)(5 * Math.Round((last.LedBrightness * 0.5) / 5));

                item.MotionLedBrightness = (byte)(item.LedBrightness + 2);
            }
            else
            {
                item.StartTime = DateTime.FromOADate(0).AddHours(18);
                item.EndTime = DateTime.FromOADate(0).AddHours(31);
                item.LedBrightness = 5;
                item.MotionLedBrightness = 7;
            }

            // New steps follow the list-wide motion setting.
            item.DisableMotionDetection = DisableMotionDetection;

            // Raised before Add, so the step is not yet in the list and not yet subscribed.
            if (NewItemCreated != null)
                NewItemCreated(item);

            Add(item);
            return item;
        }

        public bool AllowEdit
        {
            get { return true; }
        }

        public bool AllowNew
        {
            get { return true; }
        }

        public bool AllowRemove
        {
            get { return true; }
        }

        /// <summary>
        /// Sorting, searching and index members throw NotSupportedException, consistent with
        /// SupportsSorting and SupportsSearching returning false.
        /// </summary>
        public void ApplySort(System.ComponentModel.PropertyDescriptor property, System.ComponentModel.ListSortDirection direction)
        {
            throw new NotSupportedException();
        }

        public int Find(System.ComponentModel.PropertyDescriptor property, object key)
        {
            throw new NotSupportedException();
        }

        public bool IsSorted
        {
            get { return false; }
        }

        public event System.ComponentModel.ListChangedEventHandler ListChanged;

        public void RemoveIndex(System.ComponentModel.PropertyDescriptor property)
        {
            throw new NotSupportedException();
        }

        public void RemoveSort()
        {
            throw new NotSupportedException();
        }

        public System.ComponentModel.ListSortDirection SortDirection
        {
            get { throw new NotSupportedException(); }
        }

        public System.ComponentModel.PropertyDescriptor SortProperty
        {
            get { throw new NotSupportedException(); }
        }

        public bool SupportsChangeNotification
        {
            get { return true; }
        }

        public bool SupportsSearching
        {
            get { return false; }
        }

        public bool SupportsSorting
        {
            get { return false; }
        }
        #endregion

        /// <summary>
        /// Load the sample values from a TeltaDor.Commands.LedOpModeDimItem List
        /// </summary>
        /// <param name="list">The LedOpModeDimItem List with the sample values</param>
        public void LoadItems(List<LedOpModeDimItem> list)
        {
            // Clear raises a single Reset first; each step is then added on its own, giving one
            // ItemAdded per step.
            Clear();

            foreach (LedOpModeDimItem item in list)
            {
                // Conversion goes through the step's setters, so the loaded times are folded and
                // clamped as well.
                SmartWireGraphStep loadedItem = new SmartWireGraphStep(item);

                if (NewItemLoaded != null)
                    NewItemLoaded(loadedItem);

                Add(loadedItem);
            }
        }
    }
}

#endregion
