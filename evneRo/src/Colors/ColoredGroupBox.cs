using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace evneRo.Colors
{
    /// <summary>
    /// GroupBox whose frame is drawn in BorderColor, e.g. to mark the active part of an editor.
    /// </summary>
    public class ColoredGroupBox : GroupBox
    {
        private Color borderColor = SystemColors.ActiveBorder;

        [Category("Appearance")]
        public Color BorderColor
        {
            get => borderColor;
            set
            {
                if (value == borderColor) return;
                borderColor = value;
                Invalidate();
            }
        }

        public ColoredGroupBox()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Size text = TextRenderer.MeasureText(e.Graphics, Text, Font);
            Rectangle caption = new Rectangle(6, 0, string.IsNullOrEmpty(Text) ? 0 : text.Width, text.Height);
            // The frame runs through the middle of the caption line; the caption interrupts it.
            Rectangle frame = new Rectangle(0, text.Height / 2, Width - 1, Height - text.Height / 2 - 1);
            using (var clip = new Region(ClientRectangle))
            using (var pen = new Pen(borderColor))
            {
                clip.Exclude(caption);
                e.Graphics.Clip = clip;
                e.Graphics.DrawRectangle(pen, frame);
                e.Graphics.ResetClip();
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, caption, Enabled ? ForeColor : SystemColors.GrayText);
        }
    }
}
