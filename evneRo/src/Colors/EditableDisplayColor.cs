/*
 * Shows one value of an IColorDropDown as a swatch and text, and on click builds a menu of all the
 * drop-down's values to pick from. RefreshColor re-reads the colour and text whenever the value,
 * the drop-down, ShortText or the drop-down's colours change. A pick from the menu goes through
 * SelectedValue, which refreshes the display and raises SelectedValueChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace evneRo.Colors
{
    /// <summary>
    /// <see cref="DisplayColor"/> whose click opens the colours of <see cref="DropDown"/> as a list;
    /// picking one sets <see cref="SelectedValue"/>.
    /// </summary>
    public class EditableDisplayColor : DisplayColor
    {
        private IColorDropDown dropDown;
        private byte selectedValue;
        private bool shortText;
        private readonly ContextMenuStrip menu = new ContextMenuStrip();

        public event EventHandler SelectedValueChanged;

        public EditableDisplayColor()
        {
            // The text comes from the drop-down in RefreshColor, so the base class's #RRGGBB text
            // is turned off.
            AutoText = false;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IColorDropDown DropDown
        {
            get => dropDown;
            set
            {
                // The handler moves from the old drop-down to the new one, so only the current
                // drop-down's changes refresh the display.
                if (dropDown != null) dropDown.ColorsChanged -= DropDown_ColorsChanged;
                dropDown = value;
                if (dropDown != null) dropDown.ColorsChanged += DropDown_ColorsChanged;
                RefreshColor();
            }
        }

        public byte SelectedValue
        {
            get => selectedValue;
            set
            {
                // Setting the current value again raises no event.
                if (value == selectedValue) return;
                selectedValue = value;
                RefreshColor();
                SelectedValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        [DefaultValue(ColorDropDownDirection.Down)]
        public ColorDropDownDirection Direction { get; set; }

        /// <summary>Shows the short name (e.g. "D3") instead of the full one.</summary>
        [DefaultValue(false)]
        public bool ShortText
        {
            get => shortText;
            set
            {
                shortText = value;
                RefreshColor();
            }
        }

        private void DropDown_ColorsChanged(object sender, EventArgs e) => RefreshColor();

        private void RefreshColor()
        {
            DisplayingColor = dropDown?.GetDisplayingColor(selectedValue) ?? Color.Empty;
            // Without a drop-down both the swatch and the text are cleared. The short text needs
            // only the value; the full text comes from the drop-down.
            Text = dropDown == null ? string.Empty : shortText ? ColorHelper.GetShortText(selectedValue) : dropDown.GetDisplayingText(selectedValue);
        }

        protected override void OnClick(EventArgs e)
        {
            // Click subscribers run before the menu opens.
            base.OnClick(e);
            if (dropDown == null) return;
            // The menu is rebuilt on every click, so the swatches from the last build are disposed
            // before the items are cleared.
            foreach (ToolStripItem old in menu.Items) old.Image?.Dispose();
            menu.Items.Clear();
            foreach (byte value in dropDown.Values)
            {
                var swatch = new Bitmap(16, 16);
                using (Graphics g = Graphics.FromImage(swatch))
                using (var brush = new SolidBrush(dropDown.GetDisplayingColor(value)))
                {
                    g.FillRectangle(brush, 0, 0, 15, 15);
                    // The outline is drawn to 15 so it stays inside the 16-pixel bitmap.
                    g.DrawRectangle(Pens.DimGray, 0, 0, 15, 15);
                }
                byte v = value;
                // Each item sets its own value when clicked, and the current value is shown
                // checked.
                var item = new ToolStripMenuItem(dropDown.GetDisplayingText(value), swatch, (s, a) => SelectedValue = v) { Checked = value == selectedValue };
                menu.Items.Add(item);
            }
            // Up opens above from the top-left corner, Left opens to its left, Right opens from
            // the right edge, and any other direction opens below the button.
            switch (Direction)
            {
                case ColorDropDownDirection.Up: menu.Show(this, Point.Empty, ToolStripDropDownDirection.AboveRight); break;
                case ColorDropDownDirection.Left: menu.Show(this, Point.Empty, ToolStripDropDownDirection.Left); break;
                case ColorDropDownDirection.Right: menu.Show(this, new Point(Width, 0), ToolStripDropDownDirection.Right); break;
                default: menu.Show(this, new Point(0, Height), ToolStripDropDownDirection.BelowRight); break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The menu belongs to this control and is disposed with it.
            if (disposing) menu.Dispose();
            base.Dispose(disposing);
        }
    }
}
