/*
 * A divider that draws a one-pixel horizontal line across its vertical middle, optionally broken
 * by a caption drawn 8 pixels in from the left. Changing LineColor or Text invalidates the control
 * so OnPaint redraws it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace evneRo
{
    public class SplitLine : Control
    {
        private Color lineColor = SystemColors.ControlDark;
        
        public Color LineColor
        {
            get { return lineColor; }
            set
            {
                lineColor = value;
                Invalidate();
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                Invalidate();
            }
        }

        public SplitLine() : base()
        {
            // The control paints everything itself, double-buffered and redrawn on every resize.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.FixedWidth | ControlStyles.ResizeRedraw | ControlStyles.FixedHeight | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // Standard click and double-click handling is switched off.
            SetStyle(ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, false);
            AutoSize = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (string.IsNullOrEmpty(Text))
            {
                e.Graphics.DrawLine(new Pen(LineColor), 0, Height / 2, Width - 1, Height / 2);
            }
            else
            {
                // The caption box starts at x = 8 with the measured text size. The line stops 2
                // pixels before it and resumes 2 pixels after, so text 40 pixels wide breaks the
                // line between x = 6 and x = 50.
                Rectangle rectangle = new Rectangle(new Point(8, 0), TextRenderer.MeasureText(Text, Font, Size, TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter));
                e.Graphics.DrawLine(new Pen(LineColor), 0, Height / 2, rectangle.Left - 2, Height / 2);
                e.Graphics.DrawLine(new Pen(LineColor), rectangle.Right + 2, Height / 2, Width - 1, Height / 2);

                TextRenderer.DrawText(e.Graphics, Text, Font, rectangle, ForeColor, TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter);
            }
        }
    }
}
