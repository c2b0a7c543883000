/*
 * A user control that shows a list of WarmthColor values both as a colour grid and as a combo box,
 * and keeps one selected index in step between them. Setting Colors rebuilds both controls and the
 * count label, then reapplies the current index. Setting ColorIndex raises ColorIndexChanged and
 * pushes the index into both controls. Both controls send their change events to
 * Color_ValueChanged, and the _updating flag stops the selection changes made here from feeding
 * back into the setter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using BridaLio.OperationMode;

namespace evneRo.Colors
{
	public partial class ColorWarmthSelector : UserControl
	{

		public event EventHandler ColorIndexChanged;
		public event EventHandler ColorsChanged;

		public bool InteractionEnabled
        {
            set
            {
                this.cbxColors.Enabled = value;
                this.grdColors.Enabled = value;
            }
        }

        public WarmthColor GetColorFromIndex(byte index)
		{
			// An index past the end yields default(WarmthColor), that is, Kelvin 0.
			if (m_colors.Count() <= index)
			{
				return default(WarmthColor);
			}
			return m_colors.ElementAt(index);
		}

		public WarmthColor Color
		{
			get
			{
				return GetColorFromIndex(ColorIndex);
			}
		}



		private bool _updating;
		private IEnumerable<WarmthColor> m_colors;


		private byte? _colorIndex;
		public byte ColorIndex
		{
			get
			{
				// An unset index reads as 0, so Color returns the first entry before anything has
				// been selected.
				return _colorIndex ?? 0;
			}
			set
			{
				// The backing field starts null, so a first assignment of 0 is not treated as a
				// repeat and still fires. Assignments made while Colors is null are dropped.
				if (value == _colorIndex || this.Colors == null || value > m_colors.Count())
					return;
				_colorIndex = value;
				ColorIndexChanged?.Invoke(this, EventArgs.Empty);
				InternalColorIndexChanged();
			}
		}

		public IEnumerable<WarmthColor> Colors
		{
			get
			{
				return m_colors;
			}
			set
			{
				// Null is ignored, so the list cannot be cleared by assigning null.
				if (value == null)
				{
					return;
				}

				m_colors = value;
				ColorsChanged?.Invoke(this, EventArgs.Empty);
				NotifyColorsChanged();
				UpdateCustomColorsLabel();
				// Reapplies the existing index to the grid and combo box that were just rebuilt.
				InternalColorIndexChanged();
			}
		}

		private int _maxCustomColors = int.MaxValue;

        public int MaxCustomColors
        {
            get { return _maxCustomColors; }
            set
			{
				if (value == _maxCustomColors) return;
				_maxCustomColors = value;
				UpdateCustomColorsLabel();
			}
        }

        private bool _showMaxCustomColors = true;

        public bool ShowMaxCustomColors
        {
            get { return _showMaxCustomColors; }
            set
			{
				if (value == _showMaxCustomColors) return;
				_showMaxCustomColors = value;
                UpdateCustomColorsLabel();
			}
        }


        public ColorWarmthSelector()
		{
			InitializeComponent();
			UpdateCustomColorsLabel();
		}

		#region "Events"
		void Color_ValueChanged(object sender, EventArgs e)
		{
			// The flag is set while this control changes the grid or combo box selection itself,
			// so those echoed events are ignored here.
			if (_updating)
			{
				return;
			}

			try
			{
				_updating = true;

				Cyotek.Windows.Forms.ColorComboBox comboBox = sender as Cyotek.Windows.Forms.ColorComboBox;
				if (comboBox != null)
				{
					ProcessListChanged();
				}
				else
				{
					Cyotek.Windows.Forms.ColorGrid grid = sender as Cyotek.Windows.Forms.ColorGrid;
					if (grid != null)
					{
						ProcessGridChanged(grid);
					}
				}
			}
			finally
			{
				_updating = false;
			}
		}

		private void ProcessGridChanged(Cyotek.Windows.Forms.ColorGrid grid)
		{
			ColorIndex = (byte)grid.ColorIndex;
		}

		private void ProcessListChanged()
		{
			int selectedIndex = cbxColors.SelectedIndex;
			// -1 means the combo box has no selection, and it leaves the index unchanged.
			if (selectedIndex == -1)
            {
				return;
            }
			ColorIndex = (byte)selectedIndex;
		}

		private void InternalColorIndexChanged()
		{
			_updating = true;
			try
			{
				// When m_colors is null, the lifted comparison is false. Only an index at or past
				// the end of a non-null list stops the update.
				if (m_colors?.Count() <= ColorIndex)
				{
					return;
				}

				grdColors.ColorIndex = ColorIndex;
				// The combo box may hold fewer items than the list. In that case its selection is
				// left as it is.
				if (cbxColors.Items.Count > ColorIndex)
				{
					cbxColors.SelectedIndex = ColorIndex;
				}
				UpdateCustomColorsLabel();
			}
			finally
			{
				_updating = false;
			}
		}

		private void InternalColorsChanged()
		{
			// The selection is read before Clear, which resets it. It is restored only if the
			// rebuilt list is long enough: a previous selection of 4 with 3 new items stays
			// unselected.
			int selectedIndex = cbxColors.SelectedIndex;
			cbxColors.Items.Clear();
            if (m_colors != null)
			{
				// Each item is named with a 1-based number through Strings.CustomColorFormat and
				// shown in its Kelvin-derived colour.
				cbxColors.Items.AddRange(m_colors.Select((cw, i) => new NamedColor(string.Format(Strings.CustomColorFormat, i + 1), ColorHelper.KelvinToColor(cw))).ToArray());
			}
			if (selectedIndex >= 0 && cbxColors.Items.Count > selectedIndex)
			{
				cbxColors.SelectedIndex = selectedIndex;
			}
		}

		public void NotifyColorsChanged()
		{
			// The grid gets a new collection built from the current sequence, and then the combo
			// box is rebuilt from the same sequence.
			grdColors.Colors = new Cyotek.Windows.Forms.ColorCollection(m_colors.Select(ColorHelper.KelvinToColor));
			InternalColorsChanged();

			UpdateCustomColorsLabel();
		}

		private void UpdateCustomColorsLabel()
		{
			string colorsTxt;

			// For example, 3 colours with MaxCustomColors 16 give "3/16". With no colours the
			// label reads "0/16", or "-" when the maximum is hidden.
			if (this.Colors != null && this.Colors.Any())
			{
				colorsTxt = this.Colors.Count().ToString();
			}
            else if (ShowMaxCustomColors)
            {
				colorsTxt = "0";
			}
			else
			{
				colorsTxt = "-";
			}
			string txt;
			if (ShowMaxCustomColors)
			{
				txt = string.Format("{0}/{1}", colorsTxt, MaxCustomColors);
			}
			else
			{
				txt = colorsTxt ?? "";
			}
			lblCustomColors.Text = string.Format(Strings.CustomColorsLabelFormat, txt);
		}

		#endregion
	}
}
