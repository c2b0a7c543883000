/*
 * Lets the user pick a colour temperature from a ColorWarmthSelector and add, edit or remove
 * entries through a kelvin field with a live preview. The selection flows from the selector into
 * ColorIndex, which reloads the editor. The mode buttons switch between choosing (View or
 * SingleColor) and editing (Add or Edit), and UpdateButtons recomputes which side is enabled after
 * every change. Save and Remove change the colour list in place, push it back to the selector and
 * only then raise PropertyChanged for Colors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using evneRo.Properties;

namespace evneRo.Colors.ColorWarmth
{
    /// <summary>
    /// Colour-temperature sibling of <see cref="RGBWAFPicker"/>: a <see cref="ColorWarmthSelector"/>
    /// to choose a colour, and an editor (kelvin field and preview) to add, edit or remove one.
    /// </summary>
    public class ColorWarmthPicker : UserControl, INotifyPropertyChanged
    {
        public enum Mode
        {
            View, Edit, Add, SingleColor
        }

        private readonly ColorWarmthSelector colorSelector = new ColorWarmthSelector { Dock = DockStyle.Fill };
        private readonly ColoredGroupBox grpChoose = new ColoredGroupBox { Dock = DockStyle.Fill, BorderColor = SystemColors.Highlight, Text = Strings.ChooseColorCaption };
        private readonly ColoredGroupBox grpEditor = new ColoredGroupBox { Dock = DockStyle.Fill, Text = Strings.EditColorCaption };
        /// <summary>
        /// The range is 1000 to 25500 K in steps of 100; stored values outside it are clamped when
        /// loaded.
        /// </summary>
        private readonly NumericUpDown nudKelvin = new NumericUpDown { Minimum = 1000, Maximum = 25500, Increment = 100, Value = 3000, Enabled = false, Width = 80 };
        private readonly Panel previewPanel = new Panel { Size = new Size(60, 40) };
        private readonly Button btnAdd = new Button { Text = Strings.AddColor, Image = Resources.add, TextImageRelation = TextImageRelation.ImageBeforeText, AutoSize = true };
        private readonly Button btnEdit = new Button { Text = Strings.EditColor, Image = Resources.edit, TextImageRelation = TextImageRelation.ImageBeforeText, AutoSize = true, Enabled = false };
        private readonly Button btnRemove = new Button { Text = Strings.RemoveColor, Image = Resources.cross, TextImageRelation = TextImageRelation.ImageBeforeText, AutoSize = true, Enabled = false };
        private readonly Button btnSaveColor = new Button { Text = Strings.SaveColor, AutoSize = true, Enabled = false };
        private readonly Button btnCancelColor = new Button { Text = Strings.CancelColor, AutoSize = true, Enabled = false };
        private List<WarmthColor> colors;
        private byte colorIndex;
        /// <summary>
        /// This default limit is pushed to the selector in the constructor; Add is disabled once
        /// the list reaches it.
        /// </summary>
        private int maxCustomColors = 8;
        private Mode mode;

        public event PropertyChangedEventHandler PropertyChanged;

        public ColorWarmthPicker()
        {
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Right, FlowDirection = FlowDirection.TopDown, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { btnAdd, btnEdit, btnRemove });
            grpChoose.Controls.Add(colorSelector);
            grpChoose.Controls.Add(buttons);
            var editor = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            editor.Controls.AddRange(new Control[] { new Label { Text = Strings.KelvinLabel, AutoSize = true }, nudKelvin, previewPanel, btnSaveColor, btnCancelColor });
            grpEditor.Controls.Add(editor);
            var table = new DoubleBufferedTableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30));
            table.Controls.Add(grpChoose, 0, 0);
            table.Controls.Add(grpEditor, 1, 0);
            Controls.Add(table);
            Size = new Size(500, 200);

            colorSelector.MaxCustomColors = maxCustomColors;
            // The selector's choice becomes the picker's ColorIndex, which reloads the editor.
            colorSelector.ColorIndexChanged += (s, e) => ColorIndex = colorSelector.ColorIndex;
            // The preview tracks every change of the field, including the ones LoadEditor makes.
            nudKelvin.ValueChanged += (s, e) => previewPanel.BackColor = ColorHelper.KelvinToColor((ushort)nudKelvin.Value);
            btnAdd.Click += (s, e) => CurrentMode = Mode.Add;
            btnEdit.Click += (s, e) => CurrentMode = Mode.Edit;
            btnRemove.Click += BtnRemove_Click;
            btnSaveColor.Click += BtnSaveColor_Click;
            // Cancel discards the typed value by reloading the selected colour before returning to
            // View.
            btnCancelColor.Click += (s, e) =>
            {
                LoadEditor();
                CurrentMode = Mode.View;
            };
            // The initial value of 3000 was set before the ValueChanged handler existed, so the
            // preview is filled here once.
            previewPanel.BackColor = ColorHelper.KelvinToColor((ushort)nudKelvin.Value);
        }

        /// <summary>
        /// The list is kept by reference, not copied, so Save and Remove change the caller's list
        /// in place. A null value leaves the selector's colours as they were.
        /// </summary>
        public List<WarmthColor> Colors
        {
            get => colors;
            set
            {
                colors = value;
                if (value != null)
                {
                    colorSelector.Colors = value;
                }
                LoadEditor();
                UpdateButtons();
            }
        }

        public byte ColorIndex
        {
            get => colorIndex;
            set
            {
                // The equality check ends the round trip if the selector reports the new index
                // back through ColorIndexChanged.
                if (value == colorIndex) return;
                colorIndex = value;
                colorSelector.ColorIndex = value;
                LoadEditor();
                UpdateButtons();
            }
        }

        public int MaxCustomColors
        {
            get => maxCustomColors;
            set
            {
                maxCustomColors = value;
                colorSelector.MaxCustomColors = value;
                UpdateButtons();
            }
        }

        /// <summary>SingleColor behaves as View: choose a colour, edit on request.</summary>
        public Mode CurrentMode
        {
            get => mode;
            set
            {
                if (value == mode) return;
                mode = value;
                UpdateButtons();
            }
        }

        /// <summary>
        /// This is false with no list or when the index is past the end, e.g. index 3 with three
        /// colours.
        /// </summary>
        private bool HasSelection => colors != null && colorIndex < colors.Count;

        /// <summary>Puts the selected colour into the editor; Add starts from it as well.</summary>
        private void LoadEditor()
        {
            // With no selection the field keeps its last value.
            if (HasSelection)
            {
                // The value is clamped to the field's range because setting an out-of-range Value
                // would throw: a stored 30000 K loads as 25500 and 800 K as 1000.
                nudKelvin.Value = Math.Max(nudKelvin.Minimum, Math.Min(nudKelvin.Maximum, colors[colorIndex].Kelvin));
            }
        }

        private void UpdateButtons()
        {
            // SingleColor counts as View here. In any other mode the selector is locked, so the
            // selection cannot move while the editor is open.
            bool viewMode = mode == Mode.View || mode == Mode.SingleColor;
            colorSelector.InteractionEnabled = viewMode;
            // With the default limit of 8, Add turns off as soon as the list holds 8 colours.
            btnAdd.Enabled = viewMode && (colors?.Count ?? 0) < maxCustomColors;
            btnEdit.Enabled = viewMode && HasSelection;
            btnRemove.Enabled = viewMode && HasSelection;
            btnSaveColor.Enabled = !viewMode;
            btnCancelColor.Enabled = !viewMode;
            nudKelvin.Enabled = !viewMode;
            grpChoose.BorderColor = viewMode ? SystemColors.Highlight : SystemColors.ActiveBorder;
            grpEditor.BorderColor = !viewMode ? SystemColors.Highlight : SystemColors.ActiveBorder;
        }

        private void BtnSaveColor_Click(object sender, EventArgs e)
        {
            // The kelvin value is taken from the field, whose range keeps it within 1000 to 25500.
            var color = new WarmthColor((ushort)nudKelvin.Value);
            if (mode == Mode.Add)
            {
                // Add may create the first colour ever, so a missing list is created here.
                if (colors == null)
                {
                    colors = new List<WarmthColor>();
                }
                colors.Add(color);
            }
            else if (HasSelection)
            {
                // Edit replaces the entry at the selected index; with no selection nothing is
                // changed.
                colors[colorIndex] = color;
            }
            // The selector is given the list again so it shows the added or replaced colour.
            colorSelector.Colors = colors;
            if (mode == Mode.Add)
            {
                // The new colour is last, e.g. the fourth colour gets index 3, and selecting it
                // loads it into the editor.
                ColorIndex = (byte)(colors.Count - 1);
            }
            CurrentMode = Mode.View;
            UpdateButtons();
            // Observers are told only after the list and the selection are settled.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Colors)));
        }

        private void BtnRemove_Click(object sender, EventArgs e)
        {
            // Nothing happens without a selection or unless the user answers Yes.
            if (!HasSelection || MessageBox.Show(Strings.RemoveColorMessage, Strings.RemoveColorCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            colors.RemoveAt(colorIndex);
            colorSelector.Colors = colors;
            // The previous colour is selected; removing the first selects the new first.
            ColorIndex = (byte)Math.Max(0, colorIndex - 1);
            // ColorIndex returns early when the index stays the same, as when the first colour is
            // removed, so the colour now at that index is loaded explicitly. Once the list is
            // empty, the field keeps its last value.
            LoadEditor();
            UpdateButtons();
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Colors)));
        }
    }
}
