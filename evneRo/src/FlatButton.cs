/*
 * Draws a button entirely by its own paint code: a transparent background, an optional image
 * placed beside, above or below the text, a title with an optional description line, and a rounded
 * or square outline. The mouse overrides set two private flags, hovered and pressed, and then
 * invalidate. OnPaint passes rectangles to DrawImage, DrawText and DrawOutline, which read those
 * flags to pick colors and a one-pixel pressed offset. Each design property setter except Text
 * invalidates only when the value actually changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace evneRo
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(FlatButton))]
    public class FlatButton : Button
    {
        /// <summary>
        /// Inset in pixels between the canvas edge and the area given to image and text; OnPaint
        /// subtracts it on each side, so a 100-pixel-wide control gives a 99-pixel canvas and a
        /// 91-pixel text area with the default of 4.
        /// </summary>
        private int canvasWidth = 4;
        [DefaultValue(4), Category("Design")]
        public int CanvasWidth
        {
            get { return this.canvasWidth; }
            set
            {
                if (this.canvasWidth != value)
                {
                    this.canvasWidth = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// Gap in pixels kept between image and text; OnPaint takes it off the text rectangle
        /// together with the image size in each of the four TextImageRelation cases it handles.
        /// </summary>
        private int textImageSpace = 8;
        [DefaultValue(8), Category("Design")]
        public int TextImageSpace
        {
            get { return this.textImageSpace; }
            set
            {
                if (value != this.textImageSpace)
                {
                    this.textImageSpace = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// Text color while hovered and not pressed, set to a blue in the constructor; DrawText
        /// uses it only while the button is enabled.
        /// </summary>
        private Color mouseOverForeColor;
        [Category("Design")]
        public Color MouseOverForeColor
        {
            get { return this.mouseOverForeColor; }
            set
            {
                if (value != this.mouseOverForeColor)
                {
                    this.mouseOverForeColor = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// Text color used whenever Enabled is false, regardless of hover or press state.
        /// </summary>
        private Color disabledForeColor = Color.Gray;
        [Category("Design")]
        public Color DisabledForeColor
        {
            get { return this.disabledForeColor; }
            set
            {
                if (value != this.disabledForeColor)
                {
                    this.disabledForeColor = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// Text color while pressed; it wins over MouseOverForeColor because DrawText checks
        /// pressed first.
        /// </summary>
        private Color mouseDownForeColor;

        [Category("Design")]
        public Color MouseDownForeColor
        {
            get { return this.mouseDownForeColor; }
            set
            {
                if (value != this.mouseDownForeColor)
                {
                    this.mouseDownForeColor = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// Outline color while pressed; DrawOutline checks it before the hover color and does not
        /// look at Enabled.
        /// </summary>
        private Color mouseDownBorderColor = Color.DarkGray;

        [Category("Design")]
        public Color MouseDownBorderColor
        {
            get { return this.mouseDownBorderColor; }
            set
            {
                if (value != this.mouseDownBorderColor)
                {
                    this.mouseDownBorderColor = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// Outline color while hovered and not pressed, replacing FlatAppearance.BorderColor.
        /// </summary>
        private Color mouseOverBorderColor = Color.Gray;

        [Category("Design")]
        public Color MouseOverBorderColor
        {
            get { return this.mouseOverBorderColor; }
            set
            {
                if (value != this.mouseOverBorderColor)
                {
                    this.mouseOverBorderColor = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// Corner radius for the outline; zero or less makes DrawOutline draw a plain rectangle
        /// instead of the rounded path.
        /// </summary>
        private int borderEdgeRadius = 4;
        [DefaultValue(4), Category("Design")]
        public int BorderEdgeRadius
        {
            get { return this.borderEdgeRadius; }
            set
            {
                if (value != this.borderEdgeRadius)
                {
                    this.borderEdgeRadius = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Horizontal shift in pixels applied only to the description rectangle, so the second line
        /// can sit indented under the title.
        /// </summary>
        private int descriptionIndentation = 0;
        [DefaultValue(0), Category("Design")]
        public int DescriptionIndentation
        {
            get { return this.descriptionIndentation; }
            set
            {
                if (value != this.descriptionIndentation)
                {
                    this.descriptionIndentation = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Second line of text drawn with the title; while null, DrawText takes the single-string
        /// path and the description font, color and indentation have no effect.
        /// </summary>
        private string descriptionText = null;
        [DefaultValue(null), Category("Appearance"), Localizable(true), Bindable(true)]
        public string DescriptionText
        {
            get { return this.descriptionText; }
            set
            {
                if (value != this.descriptionText)
                {
                    this.descriptionText = value;
                    this.Invalidate();
                }
            }
        }

        private Font descriptionFont = null;
        [DefaultValue(null), Category("Appearance")]
        public Font DescriptionFont
        {
            // Falls back to the control Font when no description font is stored, so readers of
            // this property never get null.
            get
            {
                if (this.descriptionFont != null)
                {
                    return this.descriptionFont;
                }

                return this.Font;
            }
            set
            {
                if (value != this.descriptionFont)
                {
                    this.descriptionFont = value;
                    this.Invalidate();
                }

            }
        }

        /// <summary>
        /// Color of the description line; it is not swapped for hover, press or disabled states.
        /// </summary>
        private Color descriptionForeColor = Color.Gray;
        [DefaultValue(null), Category("Appearance"), Localizable(true), Bindable(true)]
        public Color DescriptionForeColor
        {
            get { return this.descriptionForeColor; }
            set
            {
                if (value != this.descriptionForeColor)
                {
                    this.descriptionForeColor = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Invalidates after every assignment, even when the text is unchanged, since OnPaint draws
        /// the text itself.
        /// </summary>
        [Bindable(true), Localizable(true)]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                this.Invalidate();
            }
        }

        public FlatButton()
            : base()
        {
            // UserPaint with AllPaintingInWmPaint routes all drawing through OnPaint, ResizeRedraw
            // repaints on resize, and SupportsTransparentBackColor is needed before the
            // Transparent BackColor on the next line can be set.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw
               | ControlStyles.SupportsTransparentBackColor
               | ControlStyles.AllPaintingInWmPaint
               | ControlStyles.OptimizedDoubleBuffer, true);
            this.BackColor = Color.Transparent;

            mouseOverForeColor = Color.FromArgb(66, 142, 255);
            mouseDownForeColor = Color.FromArgb(66, 142, 255);
            this.Cursor = Cursors.Hand;
            // Stores a regular-style copy of the font current at construction, so DescriptionFont
            // does not follow later Font changes unless it is set back to null.
            descriptionFont = new Font(this.Font, FontStyle.Regular);
        }

        /// <summary>
        /// Repaints so the disabled text color and grayed image appear or disappear as soon as
        /// Enabled changes.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // Paints the background first; with the transparent BackColor, what lies behind the
            // control shows through under the image, text and outline.
            this.InvokePaintBackground(this, e);
            g.SmoothingMode = SmoothingMode.HighQuality;

            // Width and height are reduced by one so that an outline drawn along the right and
            // bottom edges stays inside the client area.
            Rectangle canvas = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
            // Starts as the canvas inset by canvasWidth on every side; the image cases below cut
            // the image strip and the spacing out of it.
            Rectangle textRect = new Rectangle(canvas.X + this.canvasWidth, canvas.Y + this.canvasWidth, canvas.Width - 2 * this.canvasWidth, canvas.Height - 2 * this.canvasWidth);

            if (this.Image != null)
            {
                // Starts as the same inset area as textRect; each relation case narrows it to a
                // strip the size of the image on the side that relation names.
                Rectangle imageRect = new Rectangle(canvas.X + this.canvasWidth, canvas.Y + this.canvasWidth, canvas.Width - 2 * this.canvasWidth, canvas.Height - 2 * this.canvasWidth);

                switch (this.TextImageRelation)
                {
                    case TextImageRelation.ImageAboveText:
                        // Example: a 16-pixel-tall image with the default spacing of 8 keeps the
                        // top 16 pixels for the image and moves the text down by 24 while
                        // shrinking its height by 24.
                        imageRect.Height = this.Image.Height;

                        textRect.Y += this.Image.Height + this.textImageSpace;
                        textRect.Height -= this.Image.Height + this.textImageSpace;
                        break;
                    case TextImageRelation.ImageBeforeText:
                        imageRect.Width = this.Image.Width;

                        textRect.X += this.Image.Width + this.textImageSpace;
                        textRect.Width -= this.Image.Width + this.textImageSpace;
                        break;
                    case TextImageRelation.TextAboveImage:
                        // Moves the strip to the bottom of the area; the text keeps its top and
                        // only loses height.
                        imageRect.Y = imageRect.Y + imageRect.Height - this.Image.Height;
                        imageRect.Height = this.Image.Height;

                        textRect.Height -= this.Image.Height + this.textImageSpace;
                        break;
                    case TextImageRelation.TextBeforeImage:
                        // Moves the strip to the right edge; the text keeps its left edge and only
                        // loses width. Any other relation, such as Overlay, leaves both rectangles
                        // covering the same area.
                        imageRect.X = imageRect.X + imageRect.Width - this.Image.Width;
                        imageRect.Width = this.Image.Width;

                        textRect.Width -= this.Image.Width + this.textImageSpace;
                        break;
                }

                // The image is drawn before the text, so the text lands on top wherever the two
                // overlap.
                DrawImage(g, imageRect);
            }

            DrawText(g, textRect);

            // The outline is drawn last, so neither image nor text covers it.
            DrawOutline(g, canvas);
        }

        private void DrawText(Graphics g, Rectangle rect)
        {
            // The pressed state nudges the text one pixel right and down; Rectangle is a struct,
            // so only this copy moves and OnPaint's rectangle is untouched.
            if (this.pressed && this.Enabled)
            {
                rect.X += 1;
                rect.Y += 1;
            }

            // Horizontal alignment comes from the column of TextAlign: Left maps to Near, Center
            // to Center and Right to Far.
            StringFormat format = new StringFormat();
            ContentAlignment align = this.TextAlign;
            switch (align)
            {
                case ContentAlignment.BottomLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.TopLeft:
                    format.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.BottomCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.TopCenter:
                    format.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.TopRight:
                    format.Alignment = StringAlignment.Far;
                    break;
            }

            align = this.TextAlign;
            // Vertical alignment comes from the row of TextAlign in the same way: Bottom maps to
            // Far, Middle to Center and Top to Near.
            switch (align)
            {
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    format.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    format.LineAlignment = StringAlignment.Near;
                    break;
            }

            // Priority: a disabled button uses DisabledForeColor; an enabled one uses the pressed
            // color, then the hover color, and otherwise keeps ForeColor.
            Color foreColor = this.ForeColor;

            if (this.Enabled)
            {
                if (this.pressed)
                {
                    foreColor = this.MouseDownForeColor;
                }
                else if (this.hovered)
                {
                    foreColor = this.MouseOverForeColor;
                }
            }
            else
            {
                foreColor = DisabledForeColor;
            }

            if (descriptionText == null)
            {
                g.DrawString(this.Text, this.Font, new SolidBrush(foreColor), rect, format);
            }
            else
            {
                // Both measurements wrap at rect.Width, so a title or description that wraps
                // reports its wrapped height.
                SizeF titleSize = g.MeasureString(this.Text, this.Font, rect.Width);
                SizeF descriptionSize = g.MeasureString(descriptionText == null ? "" : descriptionText, this.DescriptionFont, rect.Width);

                // Both rectangles start as the full text area; the alignment cases below trim or
                // move them so the title sits above the description with a 2-pixel gap.
                Rectangle titleRect = new Rectangle(rect.Location, rect.Size);
                Rectangle descRect = new Rectangle(rect.Location, rect.Size);

                StringFormat titleFormat = new StringFormat(format);
                StringFormat descFormat = new StringFormat(format);

                align = this.TextAlign;
                switch (align)
                {
                    case ContentAlignment.BottomLeft:
                    case ContentAlignment.BottomCenter:
                    case ContentAlignment.BottomRight:
                        // Bottom alignment: the title loses the description height plus the
                        // 2-pixel gap, while the description keeps the whole area and, with Far
                        // line alignment, lands on its bottom edge.
                        titleRect.Height -= (int)descriptionSize.Height + 2;
                        break;
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.MiddleCenter:
                    case ContentAlignment.MiddleRight:

                        // Middle alignment centers title, gap and description as one block.
                        // Example: a 60-pixel area with a 15-pixel title and a 13-pixel
                        // description gives a 30-pixel block and an offset of 15, so the title
                        // starts 15 pixels down and the description 32.
                        double totalHeight = titleSize.Height + descriptionSize.Height + 2;

                        double offset = (rect.Size.Height - totalHeight) / 2.0;

                        titleRect.Height = (int)titleSize.Height;
                        titleRect.Y = (int)(rect.Location.Y + offset);

                        descRect.Height = (int)descriptionSize.Height;
                        descRect.Y = titleRect.Y + 2 + titleRect.Height;

                        titleFormat.LineAlignment = StringAlignment.Center;
                        descFormat.LineAlignment = StringAlignment.Center;
                        break;
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.TopCenter:
                    case ContentAlignment.TopRight:
                        // Top alignment: the description starts just below the measured title plus
                        // the gap and keeps its original height.
                        descRect.Y += (int)titleSize.Height + 2;
                        break;
                }

                // The indent is applied after every alignment case, so it also shifts centered or
                // right-aligned descriptions.
                descRect.X += descriptionIndentation;

                g.DrawString(this.Text, this.Font, new SolidBrush(foreColor), titleRect, titleFormat);
                // The description uses DescriptionForeColor in every state, disabled included,
                // while the title uses the state color chosen above.
                g.DrawString(this.DescriptionText, this.DescriptionFont, new SolidBrush(DescriptionForeColor), descRect, descFormat);
            }
        }

        private void DrawImage(Graphics g, Rectangle rect)
        {
            // Same one-pixel pressed nudge as DrawText, so the image and the text move together.
            if (this.pressed && this.Enabled)
            {
                rect.X += 1;
                rect.Y += 1;
            }

            // The image is drawn at its own pixel size inside rect and is never scaled; ImageAlign
            // only picks its top-left corner.
            int x = rect.X;
            int y = rect.Y;

            switch (this.ImageAlign)
            {
                case ContentAlignment.BottomLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.TopLeft:
                    break;
                case ContentAlignment.BottomCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.TopCenter:
                    // Example: a 91-pixel-wide area and a 16-pixel-wide image give an x offset of
                    // (91 - 16) / 2 = 37 by integer division.
                    x += (rect.Width - this.Image.Width) / 2;
                    break;
                case ContentAlignment.BottomRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.TopRight:
                    x += rect.Width - this.Image.Width;
                    break;
            }

            switch (this.ImageAlign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    break;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    // Vertical centering uses the same integer split of the free height.
                    y += (rect.Height - this.Image.Height) / 2;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    y += rect.Height - this.Image.Height;
                    break;
            }

            if (this.Enabled)
            {
                g.DrawImage(this.Image, new Rectangle(x, y, this.Image.Width, this.Image.Height));
            }
            else
            {
                // A disabled image is drawn grayed by ControlPaint at the computed corner, with
                // BackColor passed as the background for the grayed rendering.
                ControlPaint.DrawImageDisabled(g, this.Image, x, y, this.BackColor);
            }
        }
        private void DrawOutline(Graphics g, Rectangle rect)
        {
            // Defaults to FlatAppearance.BorderColor; the pressed and then the hover color
            // override it, even while the button is disabled.
            Color outlineColor = this.FlatAppearance.BorderColor;
            if (this.pressed)
            {
                outlineColor = this.mouseDownBorderColor;
            }
            else if (this.hovered)
            {
                outlineColor = this.mouseOverBorderColor;
            }

            // A transparent color skips the outline entirely, so setting the hover or press border
            // color to Transparent hides the border in that state.
            if (outlineColor != Color.Transparent)
            {
                if (this.borderEdgeRadius > 0)
                {
                    DrawRoundedRectangle(g, outlineColor, rect, this.borderEdgeRadius, this.FlatAppearance.BorderSize);
                }
                else
                {
                    // Pen width comes from FlatAppearance.BorderSize, as it does in the rounded
                    // case.
                    Pen borderPen = new Pen(outlineColor, this.FlatAppearance.BorderSize);
                    g.DrawRectangle(borderPen, rect);
                }
            }
        }

        /// <summary>
        /// Builds one closed figure, clockwise from the top edge, of four straight edges and four
        /// quarter arcs whose bounding squares have side 2 × radius; the arcs start at 270, 0, 90
        /// and 180 degrees and each sweeps 90. GraphicsPath joins each segment to the one before
        /// it, and the using blocks dispose the pen and path once the path is drawn.
        /// </summary>
        private void DrawRoundedRectangle(Graphics g, Color color, Rectangle rect, int radius, int lineWidth)
        {
            using (Pen borderPen = new Pen(color, lineWidth))
            {
                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddLine(rect.X + radius, rect.Y, rect.X + rect.Width - (radius * 2), rect.Y);
                    path.AddArc(rect.X + rect.Width - (radius * 2), rect.Y, radius * 2, radius * 2, 270, 90);
                    path.AddLine(rect.X + rect.Width, rect.Y + radius, rect.X + rect.Width, rect.Y + rect.Height - (radius * 2));
                    path.AddArc(rect.X + rect.Width - (radius * 2), rect.Y + rect.Height - (radius * 2), radius * 2, radius * 2, 0, 90);
                    path.AddLine(rect.X + rect.Width - (radius * 2), rect.Y + rect.Height, rect.X + radius, rect.Y + rect.Height);
                    path.AddArc(rect.X, rect.Y + rect.Height - (radius * 2), radius * 2, radius * 2, 90, 90);
                    path.AddLine(rect.X, rect.Y + rect.Height - (radius * 2), rect.X, rect.Y + radius);
                    path.AddArc(rect.X, rect.Y, radius * 2, radius * 2, 180, 90);
                    path.CloseFigure();

                    g.DrawPath(borderPen, path);
                }
            }
        }

        /// <summary>
        /// The only state the paint methods read; these two flags are changed only by the four
        /// mouse overrides below.
        /// </summary>
        private bool pressed;
        private bool hovered;

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.hovered = true;
            this.Invalidate();
        }

        /// <summary>
        /// Clears only the hover flag; a press still in progress keeps pressed set until OnMouseUp.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.hovered = false;
            this.Invalidate();
        }

        /// <summary>
        /// Sets pressed for any mouse button, since e.Button is not checked; OnMouseUp clears it on
        /// release.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.pressed = true;
            this.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            this.pressed = false;
            this.Invalidate();
        }
    }
}
