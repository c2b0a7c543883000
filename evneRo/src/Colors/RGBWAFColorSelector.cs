using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cyotek.Windows.Forms;

namespace evneRo.Colors
{
    /// <summary>
    /// RGBWAF sibling of <see cref="ColorWarmthSelector"/>: the default colours and the custom
    /// colours as two grids. ColorIndex names the selected one; 0x80 and up are custom colours
    /// (0x83 is custom colour 3), below are default colours.
    /// </summary>
    public class RGBWAFColorSelector : UserControl
    {
        private readonly ColorGrid grdDefault;
        private readonly ColorGrid grdCustom;
        private readonly Label lblCustomColors;
        private Dictionary<string, RGBWAFColor> defaultColors;
        private IEnumerable<RGBWAFColor> customColors;
        private byte colorIndex;
        private int maxCustomColors = 16;
        private bool showMaxCustomColors = true;
        /// <summary>Set while the grids are written from here, so their change events are ignored.</summary>
        private bool updating;

        public event EventHandler ColorIndexChanged;
        public event EventHandler ColorsChanged;

        public RGBWAFColorSelector()
        {
            grdDefault = NewGrid();
            grdCustom = NewGrid();
            lblCustomColors = new Label { AutoSize = true, Margin = new Padding(0, 4, 0, 2) };
            var table = new DoubleBufferedTableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 3 };
            table.Controls.Add(grdDefault, 0, 0);
            table.Controls.Add(lblCustomColors, 0, 1);
            table.Controls.Add(grdCustom, 0, 2);
            Controls.Add(table);
            UpdateCustomColorsLabel();
        }

        private ColorGrid NewGrid()
        {
            var grid = new ColorGrid
            {
                CellSize = new System.Drawing.Size(15, 15),
                Spacing = new System.Drawing.Size(3, 3),
                Columns = 16,
                Height = 38,
                Dock = DockStyle.Fill,
                Margin = Padding.Empty
            };
            grid.ColorChanged += Grid_ColorChanged;
            return grid;
        }

        public Dictionary<string, RGBWAFColor> DefaultColors
        {
            get => defaultColors;
            set
            {
                defaultColors = value;
                grdDefault.Colors = new ColorCollection((value?.Values ?? Enumerable.Empty<RGBWAFColor>()).Select(ToDisplayColor));
                SelectInGrids();
                ColorsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public IEnumerable<RGBWAFColor> CustomColors
        {
            get => customColors;
            set
            {
                customColors = value;
                NotifyCustomColorsChanged();
            }
        }

        public byte ColorIndex
        {
            get => colorIndex;
            set
            {
                if (value == colorIndex) return;
                colorIndex = value;
                SelectInGrids();
                ColorIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public int MaxCustomColors
        {
            get => maxCustomColors;
            set
            {
                maxCustomColors = value;
                UpdateCustomColorsLabel();
            }
        }

        public bool ShowMaxCustomColors
        {
            get => showMaxCustomColors;
            set
            {
                showMaxCustomColors = value;
                UpdateCustomColorsLabel();
            }
        }

        public bool InteractionEnabled
        {
            set
            {
                grdDefault.Enabled = value;
                grdCustom.Enabled = value;
            }
        }

        /// <summary>
        /// The colour an index names, or null if there is none.
        /// </summary>
        public RGBWAFColor? GetColorFromIndex(byte index)
        {
            int i = index & 0x7F;
            var colors = index >= 0x80 ? customColors : defaultColors?.Values;
            return colors != null && i < colors.Count() ? colors.ElementAt(i) : (RGBWAFColor?)null;
        }

        /// <summary>
        /// Rebuilds the custom grid after the list in <see cref="CustomColors"/> was changed in
        /// place.
        /// </summary>
        public void NotifyCustomColorsChanged()
        {
            grdCustom.Colors = new ColorCollection((customColors ?? Enumerable.Empty<RGBWAFColor>()).Select(ToDisplayColor));
            SelectInGrids();
            UpdateCustomColorsLabel();
            ColorsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The colour to show for an RGBWAF colour: its RGB part, or a grey of its white part when
        /// RGB is off.
        /// </summary>
        internal static System.Drawing.Color ToDisplayColor(RGBWAFColor color)
        {
            return color.RGB != RGB.Off || color.WAF.W == 0
                ? (System.Drawing.Color)color.RGB
                : System.Drawing.Color.FromArgb(color.WAF.W, color.WAF.W, color.WAF.W);
        }

        private void SelectInGrids()
        {
            updating = true;
            try
            {
                grdDefault.ColorIndex = colorIndex < 0x80 ? colorIndex : -1;
                grdCustom.ColorIndex = colorIndex >= 0x80 ? colorIndex & 0x7F : -1;
            }
            finally
            {
                updating = false;
            }
        }

        private void Grid_ColorChanged(object sender, EventArgs e)
        {
            var grid = (ColorGrid)sender;
            if (updating || grid.ColorIndex < 0) return;
            ColorIndex = (byte)(grid == grdCustom ? grid.ColorIndex | 0x80 : grid.ColorIndex);
        }

        /// <summary>Reads like "3/16" with the maximum shown, else "3" ("-" for none).</summary>
        private void UpdateCustomColorsLabel()
        {
            int count = customColors?.Count() ?? 0;
            string txt = showMaxCustomColors ? string.Format("{0}/{1}", count, maxCustomColors) : count > 0 ? count.ToString() : "-";
            lblCustomColors.Text = string.Format(Strings.CustomColorsLabelFormat, txt);
        }
    }
}
