/*
 * Edits an ordered list of steps, each with a counter volume and an LED brightness, shown in a
 * bound list box. Selecting an entry loads its values into the slider and the numeric box, and
 * editing those controls writes straight back to the selected step. The list's ItemPropertyChanged
 * event runs the other way, reselecting the changed step and refreshing the matching control.
 * UpdateControlStates decides when buttons and bounds are refreshed, and UpdateValues limits each
 * step's counter volume to the range between its neighbours'.
 */
using evraZo.WinForms.LedOperationMode.GenericGraph;
using BridaLio.TeltaDor.Commands;
using System;
using System.Linq;
using System.Windows.Forms;

namespace evraZo.WinForms.LedOperationMode.MotionVolume
{
	public partial class MotionVolumeStepListControl : UserControl
    {
        /// <summary>
        /// Holds the last selection UpdateControlStates acted on, so a refresh can be skipped while
        /// the selection is unchanged.
        /// </summary>
        private DimGraphStep prevSelectedItem = null;
        private GraphDimStepList items;

		private DimGraphStep SelectedItem
		{
			get
			{
				if(items == null)
				{
					return null;
				}

				return lstItems.SelectedItem as DimGraphStep;
			}
		}

		public GraphDimStepList Items
		{
			get
			{
				return items;
			}
			set
			{
				// Handlers move from the old list to the new one, so the control reacts only to
				// the list it shows.
				if(this.items != value)
				{
					if(this.items != null)
					{
						items.ItemPropertyChanged -= items_ItemPropertyChanged;
						items.CanAddNewItemChanged -= items_CanAddNewItemChanged;
						items.ListChanged -= Items_ListChanged;
					}

					this.items = value;

					if(this.items != null)
					{
						items.ItemPropertyChanged += items_ItemPropertyChanged;
						items.CanAddNewItemChanged += items_CanAddNewItemChanged;
						items.ListChanged += Items_ListChanged;
					}

					this.lstItems.DataSource = this.items;
					UpdateControlStates();
				}
			}
		}

		public MotionVolumeStepListControl()
		{
			InitializeComponent();
			// This is set after InitializeComponent because the setter binds lstItems and updates
			// the buttons.
			Items = new GraphDimStepList();
		}

		private void Items_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
		{
			UpdateControlStates(true);
		}

		private void UpdateControlStates(bool force = false)
		{
			DimGraphStep selectedItem = this.SelectedItem;

			// Unless forced, nothing is refreshed while items exist but none is selected, or while
			// the same item stays selected; ListChanged always forces a refresh.
			if(!force &&
				((selectedItem == null && items != null && items.Count > 0) ||
				(prevSelectedItem == selectedItem) && selectedItem != null))
			{
				return;
			}

			bool selected = this.items != null &&  selectedItem != null;

			// Adding is allowed only while no step has reached ushort.MaxValue.
			btnAddItem.Enabled = (this.items != null && this.items.CanAddNewItem) && this.items.All(x => x.CounterVolume < ushort.MaxValue);
			btnDeleteItem.Enabled = selected;

			nudVolumeCount.Enabled = selected;
			tbStepLedPower.Enabled = selected;

			UpdateValues();

			this.prevSelectedItem = selectedItem;
		}

		private void UpdateValues()
		{
			DimGraphStep selectedItem = this.SelectedItem;

			if(selectedItem != null)
			{
				this.tbStepLedPower.Value = selectedItem.LedBrightness;

				// The range is widened before Value is set, because NumericUpDown throws
				// ArgumentOutOfRangeException for a value outside the bounds left over from the
				// previous item.
				nudVolumeCount.Minimum = decimal.Zero;
				nudVolumeCount.Maximum = ushort.MaxValue;

				nudVolumeCount.Value = selectedItem.CounterVolume;

				// The bounds then sit one above the previous step and one below the next; for
				// example, neighbours at 100 and 200 give 101 to 199.
				if(lstItems.SelectedIndex == 0)
				{
					nudVolumeCount.Minimum = decimal.Zero;
				}
				else
				{
					nudVolumeCount.Minimum = ((DimGraphStep)lstItems.Items[lstItems.SelectedIndex - 1]).CounterVolume + 1;
				}
				if(lstItems.SelectedIndex < (lstItems.Items.Count - 1))
				{
					nudVolumeCount.Maximum = ((DimGraphStep)lstItems.Items[lstItems.SelectedIndex + 1]).CounterVolume - 1;
				}
				else
				{
					nudVolumeCount.Maximum = ushort.MaxValue;
				}
			}
		}


		private void AddNewItem()
		{
			if(items != null && items.CanAddNewItem)
			{
				if(items.All(x => x.CounterVolume < ushort.MaxValue))
				{
					DimGraphStep newItem = items.AddNew() as DimGraphStep;
					lstItems.SelectedItem = newItem;
					UpdateControlStates();
				}
			}
		}

		private void DeleteItem()
		{
			if(this.SelectedItem != null)
			{
				items.Remove(SelectedItem);
				UpdateControlStates();
			}
		}

		private void items_CanAddNewItemChanged(GraphDimStepList sender)
		{
			btnAddItem.Enabled = (this.items == sender) && sender.CanAddNewItem;
		}

		private void btnAddItem_Click(object sender, EventArgs e)
		{
			AddNewItem();
		}

		private void btnDeleteItem_Click(object sender, EventArgs e)
		{
			DeleteItem();
		}

		private void lstItems_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateControlStates();
		}

		private void nudVolumeCount_ValueChanged(object sender, EventArgs e)
		{
			DimGraphStep selectedItem = this.SelectedItem;
			var newCount = nudVolumeCount.Value;

			// The range check keeps the ushort cast within range.
			if(selectedItem != null && newCount >= 0 && newCount <= ushort.MaxValue)
			{
				selectedItem.CounterVolume = (ushort)newCount;

				btnAddItem.Enabled = (this.items != null && this.items.CanAddNewItem) && this.items.All(x => x.CounterVolume < ushort.MaxValue);
			}
		}

		private void tbStepLedPower_ValueChanged(object sender, EventArgs e)
		{
			DimGraphStep selectedItem = this.SelectedItem;

			if(selectedItem != null)
			{
				selectedItem.LedBrightness = (byte)tbStepLedPower.Value;
			}
		}

		private void items_ItemPropertyChanged(DimGraphStep item, string propertyName)
		{
			if(item == null)
			{
				return;
			}

			// Reselecting the changed item makes SelectedItem the edited step before the control
			// is refreshed.
			lstItems.SelectedItem = item;

			switch(propertyName)
			{
				case "LedBrightness":
					tbStepLedPower.Value = item.LedBrightness;
					break;
				case "CounterVolume":
					try
					{
						nudVolumeCount.Value = item.CounterVolume;
					}
					catch(ArgumentOutOfRangeException)
					{
						// An out-of-range value is clamped for display; for example, 250 with a
						// Maximum of 199 shows 199.
						nudVolumeCount.Value = Math.Max(nudVolumeCount.Minimum, Math.Min(nudVolumeCount.Maximum, item.CounterVolume));
					}
					break;
			}
		}

		private void MotionVolumeStepListControl_SizeChanged(object sender, EventArgs e)
		{
            // Stretches the list to stop 2 pixels short of the add button.
            lstItems.Width = btnAddItem.Left - lstItems.Left - 2;
		}
	}
}
