/*
 * Keeps an observable list of GraphGenericStep items and presents it to WinForms data binding as
 * an IBindingList. OnCollectionChanged hooks the PropertyChanged event of each added item and
 * unhooks removed ones, then turns collection changes into ListChanged events. Item edits come
 * back through item_PropertyChanged as ItemPropertyChanged, plus a ListChanged ItemChanged at the
 * item's index. AddNew builds a new step nested inside the last one, and LoadItems rebuilds the
 * list from LedOpModeDimItem entries. The list-wide MaxNumberOfStates and DisableMotionDetection
 * values are pushed down onto the items.
 */
using evraZo.WinForms.LedOperationMode.GenericGraph;
using BridaLio.TeltaDor.Commands;
using BridaLio.OperationMode;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace evraZo.WinForms.LedOperationMode.GenericGraph
{
	public class GraphGenericStepList<T> : ObservableCollection<T>, IBindingList, IList where T : GraphGenericStep, new()
	{
		/// <summary>
		/// Raised for every property change of any item in the list, with the item and the property
		/// name.
		/// </summary>
		public delegate void ItemPropertyChangedDelegate(T item, string propertyName);
		public event ItemPropertyChangedDelegate ItemPropertyChanged;

		public delegate void CanAddNewItemChangedDelegate(GraphGenericStepList<T> sender);
		/// <summary>
		/// Raised only when CanAddNewItem actually changes.
		/// </summary>
		public event CanAddNewItemChangedDelegate CanAddNewItemChanged;

		public delegate void ItemDelegate(T item);
		/// <summary>
		/// Both events fire before the item is added, so handlers can adjust the item while it is
		/// not yet in the list.
		/// </summary>
		public event ItemDelegate NewItemCreated;
		public event ItemDelegate NewItemLoaded;

		private bool canAddNewItem = true;
		public bool CanAddNewItem
		{
			get
			{
				return canAddNewItem;
			}
			set
			{
				if(value != canAddNewItem)
				{
					canAddNewItem = value;
					if(CanAddNewItemChanged != null)
					{
						CanAddNewItemChanged(this);
					}
				}
			}
		}

		private int _maxNumberOfStates;

		public int MaxNumberOfStates
		{
			get
			{
				return _maxNumberOfStates;
			}
			set
			{
				if(_maxNumberOfStates != value)
				{
					_maxNumberOfStates = value;

					// Only a real change copies the value onto every current item; AddNew and
					// LoadItems copy it onto items created later.
					foreach(var item in this)
					{
						item.MaxNumberOfStates = this._maxNumberOfStates;
					}
				}
			}
		}

		private bool _disableMotionDetection;

		public bool DisableMotionDetection
		{
			get
			{
				return _disableMotionDetection;
			}
			// Unlike MaxNumberOfStates, this pushes to every item on each assignment, even with an
			// unchanged value, and overwrites the per-item flags that were loaded from the dim
			// items.
			set
			{
				_disableMotionDetection = value;

				foreach(var item in this)
				{
					item.DisableMotionDetection = _disableMotionDetection;
				}
			}
		}

		public GraphGenericStepList()
		{
			CanAddNewItem = true;
		}

		/// <summary>
		/// LoadItems runs first, so the loaded items receive the field's value of 0 in a new list.
		/// The two setters then overwrite every item with the values passed in.
		/// </summary>
		public GraphGenericStepList(List<LedOpModeDimItem> list, int maxNumberOfStates, bool disableMotionDetection) : this()
		{
			LoadItems(list);
			this.MaxNumberOfStates = maxNumberOfStates;
			this.DisableMotionDetection = disableMotionDetection;
		}

		protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			base.OnCollectionChanged(e);

			// Subscribing keeps item edits flowing to ItemPropertyChanged and ListChanged.
			// Unsubscribing removed items stops a deleted step from raising events against this
			// list.
			if(e.NewItems != null)
			{
				if(e.Action == NotifyCollectionChangedAction.Add || e.Action == NotifyCollectionChangedAction.Replace ||
					e.Action == NotifyCollectionChangedAction.Reset)
				{
					foreach(object item in e.NewItems)
					{
						((T)item).PropertyChanged += item_PropertyChanged;
					}
				}
			}

			if(e.OldItems != null)
			{
				if(e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Replace ||
					e.Action == NotifyCollectionChangedAction.Reset)
				{
					foreach(object item in e.OldItems)
					{
						((T)item).PropertyChanged -= item_PropertyChanged;
					}
				}
			}

			// Binding consumers get one ItemAdded or ItemDeleted event per index; for example, two
			// items added at index 3 give events for 3 and 4. Replace and Reset both collapse to a
			// single Reset.
			if(ListChanged != null)
			{
				switch(e.Action)
				{
					case NotifyCollectionChangedAction.Add:
						if(e.NewItems.Count > 1)
						{
							for(int i = 0; i < e.NewItems.Count; i++)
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
						ListChanged(this, new ListChangedEventArgs(ListChangedType.ItemMoved, e.NewStartingIndex, e.OldStartingIndex));
						break;

					case NotifyCollectionChangedAction.Remove:
						if(e.OldItems.Count > 1)
						{
							for(int i = 0; i < e.OldItems.Count; i++)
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

		private void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if(sender is T)
			{
				if(ItemPropertyChanged != null)
				{
					ItemPropertyChanged((T)sender, e.PropertyName);
				}
				if(ListChanged != null)
				{
					// The index is looked up when the event fires, so it reflects the item's
					// current position.
					ListChanged(this, new ListChangedEventArgs(ListChangedType.ItemChanged, this.IndexOf((T)sender)));
				}
			}
		}

		#region IBindingList Implementation
		public bool AllowNew
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		public bool AllowEdit
		{
			get
			{
				return true;
			}
		}

		public bool AllowRemove
		{
			get
			{
				return true;
			}
		}

		public bool SupportsChangeNotification
		{
			get
			{
				return true;
			}
		}

		public bool SupportsSearching
		{
			get
			{
				return false;
			}
		}

		public bool SupportsSorting
		{
			get
			{
				return false;
			}
		}

		public bool IsSorted
		{
			get
			{
				return false;
			}
		}

		public PropertyDescriptor SortProperty
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		public ListSortDirection SortDirection
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		public event ListChangedEventHandler ListChanged;

		public void AddIndex(PropertyDescriptor property)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// The new step is nested inside the last one, with a margin chosen from that step's span.
		/// For example, 18:00 to 07:00 is 13 h, which is at least 5 h, so 2 h is added to the start
		/// and taken from the end, giving 20:00 to 05:00. Spans under 15 min use 1 min.
		/// </summary>
		public object AddNew()
		{
			T newItem = new T();

			if(this.Count > 0)
			{
				T prevItem = this[this.Count - 1];

				var ts = prevItem.EndTime - prevItem.StartTime;

				TimeSpan addTime;

				if(ts >= new TimeSpan(5, 0, 0))
				{
					addTime = new TimeSpan(2, 0, 0);
				}
				else if(ts >= new TimeSpan(2, 30, 0))
				{
					addTime = new TimeSpan(1, 0, 0);
				}
				else if(ts >= new TimeSpan(1, 15, 0))
				{
					addTime = new TimeSpan(0, 30, 0);
				}
				else if(ts >= new TimeSpan(0, 45, 0))
				{
					addTime = new TimeSpan(0, 15, 0);
				}
				else if(ts >= new TimeSpan(0, 30, 0))
				{
					addTime = new TimeSpan(0, 10, 0);
				}
				else if(ts >= new TimeSpan(0, 15, 0))
				{
					addTime = new TimeSpan(0, 5, 0);
				}
				else
				{
					addTime = new TimeSpan(0, 1, 0);
				}

				// The start is set first and both values go through the step setters; if the
				// margins cross, the EndTime setter pulls the start back.
				newItem.StartTime = prevItem.StartTime + addTime;
				newItem.EndTime = prevItem.EndTime - addTime;
			}
			else
			{
				// FromOADate(0.0) is midnight of day 0, so adding 31 hours reaches the next
				// morning, inside the end window.
				newItem.StartTime = DateTime.FromOADate(0.0).AddHours(18); // default value will be 18:00 - 07:00
				newItem.EndTime = DateTime.FromOADate(0.0).AddHours(31);
			}

			// The new step copies the list-wide settings and starts with no states selected.
			newItem.DisableMotionDetection = this.DisableMotionDetection;
			newItem.States = 0;
			newItem.MotionStates = (byte)(newItem.MotionStates | 0);
			newItem.MaxNumberOfStates = this.MaxNumberOfStates;

			if(NewItemCreated != null)
			{
				NewItemCreated(newItem);
			}

			// Add raises CollectionChanged, which hooks the item and reports ItemAdded; the caller
			// gets back the same instance.
			this.Add(newItem);

			return newItem;
		}

		public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
		{
			throw new NotSupportedException();
		}

		public int Find(PropertyDescriptor property, object key)
		{
			throw new NotSupportedException();
		}

		public void RemoveIndex(PropertyDescriptor property)
		{
			throw new NotSupportedException();
		}

		public void RemoveSort()
		{
			throw new NotSupportedException();
		}
		#endregion IBindingList Implementation

		#region Logic Functions
		/// <summary>
		/// Clear raises a Reset. Each dim item then becomes a new T: its times run through the step
		/// setters, its motion-brightness enabled flag is inverted into IsBaseMotionStates, and it
		/// takes the list's current MaxNumberOfStates. An empty input leaves the collection empty.
		/// </summary>
		public void LoadItems(List<LedOpModeDimItem> list)
		{
			this.Clear();

			foreach(var item in list)
			{
				T newItem = new T();

				newItem.StartTime = item.TurnOnTime.ToOpModeDateTime();
				newItem.EndTime = item.TurnOffTime.ToOpModeDateTime();
				newItem.DisableMotionDetection = item.DisableMotionDetection;

				newItem.States = item.LedBrightness;
				newItem.MotionStates = item.MotionLedBrightness;

				newItem.IsBaseMotionStates = !item.MotionLedBrightnessEnabled;

				newItem.MaxNumberOfStates = this.MaxNumberOfStates;

				newItem.CalendarId = item.CalendarId;

				T finalItem = newItem;

				if(NewItemLoaded != null)
				{
					NewItemLoaded(finalItem);
				}

				this.Add(finalItem);
			}
		}
		#endregion Logic Functions
	}
}
