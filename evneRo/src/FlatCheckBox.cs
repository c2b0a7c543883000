/*
 * Draws a check box entirely by hand. It shows a state image, the text with an optional second
 * description line, and a border that reacts to the mouse. OnPaint splits the client area into an
 * image rectangle and a text rectangle according to TextImageRelation, then calls DrawImage,
 * DrawText and DrawOutline in that order. The mouse handlers keep two shared flags, hovered and
 * pressed, and repaint. The three draw methods read those flags to pick colours and to shift
 * content by one pixel while the box is pressed. Every appearance property goes through Set, so
 * each real change causes a repaint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;

namespace evneRo
{
    /// <summary>
    /// CheckBox painted like <see cref="FlatRadioButton"/>: an image for the checked or unchecked
    /// state (Tick24/Unchecked24 unless set), the text with an optional description line, and a
    /// rounded outline that changes colour on hover and press.
    /// </summary>
    public class FlatCheckBox : CheckBox
    {
        /// <summary>
        /// Inset in pixels on every side between the outline and the image and text areas. In a
        /// 200×40 control, 4 leaves an inner area of 191×31.
        /// </summary>
        private int canvasWidth = 4;
        /// <summary>
        /// Gap in pixels between the image and the text along the axis that TextImageRelation
        /// picks; Overlay ignores it.
        /// </summary>
        private int textImageSpace = 8;
        private Color mouseOverForeColor = Color.FromArgb(66, 142, 255);
        private Color disabledForeColor = Color.Gray;
        private Color mouseDownForeColor = Color.FromArgb(66, 142, 255);
        private Color mouseDownBorderColor = Color.DarkGray;
        private Color mouseOverBorderColor = Color.Gray;
        private int borderEdgeRadius = 4;
        /// <summary>
        /// Set by OnMouseDown and OnMouseUp. When both flags are true, pressed wins over hovered
        /// for both the text colour and the outline colour.
        /// </summary>
        private bool pressed;
        private bool hovered;
        private Color descriptionForeColor = Color.Gray;
        /// <summary>
        /// While these stay null, OnPaint uses the Tick24 and Unchecked24 resources for the
        /// matching state.
        /// </summary>
        private Image checkedImage = null;
        private Image uncheckedImage = null;
        private int descriptionIndentation = 0;
        /// <summary>
        /// Null keeps the single DrawString path. Any non-null value, even an empty string,
        /// switches DrawText to the two-rectangle layout.
        /// </summary>
        private string descriptionText = null;
        private Font descriptionFont = null;

        /// <summary>
        /// Stores a changed value and repaints; an unchanged value does nothing.
        /// </summary>
        private void Set<T>(ref T field, T value)
        {
            // object.Equals handles null images and boxed colours and numbers, so assigning the
            // current value again skips the repaint.
            if (!Equals(field, value))
            {
                field = value;
                Invalidate();
            }
        }

        [DefaultValue(null), Category("Appearance")]
        public Image CheckedImage { get => checkedImage; set => Set(ref checkedImage, value); }

        [DefaultValue(null), Category("Appearance")]
        public Image UncheckedImage { get => uncheckedImage; set => Set(ref uncheckedImage, value); }

        [DefaultValue(4), Category("Design")]
        public int CanvasWidth { get => canvasWidth; set => Set(ref canvasWidth, value); }

        [DefaultValue(8), Category("Design")]
        public int TextImageSpace { get => textImageSpace; set => Set(ref textImageSpace, value); }

        [Category("Design")]
        public Color MouseOverForeColor { get => mouseOverForeColor; set => Set(ref mouseOverForeColor, value); }

        [Category("Design")]
        public Color DisabledForeColor { get => disabledForeColor; set => Set(ref disabledForeColor, value); }

        [Category("Design")]
        public Color MouseDownForeColor { get => mouseDownForeColor; set => Set(ref mouseDownForeColor, value); }

        [Category("Design")]
        public Color MouseDownBorderColor { get => mouseDownBorderColor; set => Set(ref mouseDownBorderColor, value); }

        [Category("Design")]
        public Color MouseOverBorderColor { get => mouseOverBorderColor; set => Set(ref mouseOverBorderColor, value); }

        [DefaultValue(4), Category("Design")]
        public int BorderEdgeRadius { get => borderEdgeRadius; set => Set(ref borderEdgeRadius, value); }

        [DefaultValue(0), Category("Design")]
        public int DescriptionIndentation { get => descriptionIndentation; set => Set(ref descriptionIndentation, value); }

        [DefaultValue(null), Category("Appearance"), Localizable(true), Bindable(true)]
        public string DescriptionText { get => descriptionText; set => Set(ref descriptionText, value); }

        /// <summary>
        /// Falls back to Font while no description font is set.
        /// </summary>
        [DefaultValue(null), Category("Appearance")]
        public Font DescriptionFont { get => descriptionFont ?? Font; set => Set(ref descriptionFont, value); }

        [Category("Appearance"), Localizable(true), Bindable(true)]
        public Color DescriptionForeColor { get => descriptionForeColor; set => Set(ref descriptionForeColor, value); }

        [Bindable(true), Localizable(true)]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                Invalidate();
            }
        }

        public FlatCheckBox()
        {
            // UserPaint hands all drawing to OnPaint, and ResizeRedraw repaints the whole control
            // on resize, because the layout depends on its size. SupportsTransparentBackColor must
            // be set before the next line, or WinForms rejects a transparent BackColor.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = Color.Transparent;
            TextImageRelation = TextImageRelation.ImageBeforeText;
            ImageAlign = ContentAlignment.MiddleLeft;
            TextAlign = ContentAlignment.MiddleLeft;
            // OnPaint lays out inside ClientRectangle and never measures itself, so the control
            // keeps whatever size it is given.
            AutoSize = false;
        }

        public FlatCheckBox(IContainer container)
            : this()
        {
            // Registering with a container lets the container dispose the control with its other
            // components; a null container is skipped.
            container?.Add(this);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            // Paints the background first, which with a transparent BackColor shows the parent
            // through, because UserPaint skips the default background paint.
            this.InvokePaintBackground(this, new PaintEventArgs(g, pevent.ClipRectangle));
            g.SmoothingMode = SmoothingMode.HighQuality;

            // Shrinking by one pixel keeps the right and bottom lines of the outline inside the
            // client area, since a drawn rectangle covers Width+1 by Height+1 pixels.
            var canvas = new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 1, ClientRectangle.Height - 1);
            Rectangle textRect = new Rectangle(canvas.X + canvasWidth, canvas.Y + canvasWidth, canvas.Width - 2 * canvasWidth, canvas.Height - 2 * canvasWidth);
            Image img;
            if (Checked)
            {
                img = checkedImage ?? Properties.Resources.Tick24;
            }
            else
            {
                img = uncheckedImage ?? Properties.Resources.Unchecked24;
            }
            // Starts equal to textRect. The switch then keeps only the part the image needs and
            // cuts the text area to match.
            Rectangle imgRect = new Rectangle(canvas.X + canvasWidth, canvas.Y + canvasWidth, canvas.Width - 2 * canvasWidth, canvas.Height - 2 * canvasWidth);

            switch (TextImageRelation)
            {
                case TextImageRelation.ImageAboveText:
                    imgRect.Height = img.Height;
                    textRect.Y += img.Height + textImageSpace;
                    textRect.Height -= (img.Height + textImageSpace);
                    break;

                // With a 24-pixel-wide image and the defaults, the text starts at 4+24+8 = 36 and
                // loses 32 pixels of width. The image rectangle stays 24 wide at x = 4.
                case TextImageRelation.ImageBeforeText:
                    imgRect.Width = img.Width;
                    textRect.X += img.Width + textImageSpace;
                    textRect.Width -= (img.Width + textImageSpace);
                    break;

                case TextImageRelation.TextAboveImage:
                    // Moves the image rectangle to the bottom of the inner area. The text keeps
                    // its top and gives up the image height plus the gap at the bottom.
                    imgRect.Y = imgRect.Y + imgRect.Height - img.Height;
                    imgRect.Height = img.Height;
                    textRect.Height -= (img.Height + textImageSpace);
                    break;

                // Image and text both use the full inner area and are drawn over each other.
                case TextImageRelation.Overlay:
                    break;

                case TextImageRelation.TextBeforeImage:
                    // Moves the image rectangle to the right edge of the inner area, and the text
                    // gives up that width plus the gap on its right.
                    imgRect.X = imgRect.X + imgRect.Width - img.Width;
                    imgRect.Width = img.Width;
                    textRect.Width -= (img.Width + textImageSpace);
                    break;
            }
            // The outline is drawn last so it lies over any image or text that reaches the edges.
            DrawImage(g, imgRect, img);
            DrawText(g, textRect);
            DrawOutline(g, canvas);
        }

        private void DrawText(Graphics g, Rectangle rect)
        {
            // Together with the same shift in DrawImage, this moves all content one pixel right
            // and down while pressed, which gives a pushed-in look.
            if (pressed && Enabled)
            {
                rect.X += 1;
                rect.Y += 1;
            }
            StringFormat strFormat = new StringFormat();
            // TextAlign is split into a horizontal part here and a vertical part below, because
            // StringFormat keeps the two separately.
            switch (TextAlign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    strFormat.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    strFormat.Alignment = StringAlignment.Center;
                    break;

                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    strFormat.Alignment = StringAlignment.Far;
                    break;
            }

            switch (TextAlign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    strFormat.LineAlignment = StringAlignment.Near;
                    break;

                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    strFormat.LineAlignment = StringAlignment.Center;
                    break;

                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    strFormat.LineAlignment = StringAlignment.Far;
                    break;
            }

            // A disabled control always uses DisabledForeColor. Otherwise pressed beats hovered,
            // and ForeColor applies when the mouse is away. The description keeps
            // DescriptionForeColor in every state.
            Color color = ForeColor;
            if (Enabled)
            {
                if (pressed)
                {
                    color = MouseDownForeColor;
                }
                else if (hovered)
                {
                    color = MouseOverForeColor;
                }
            }
            else
            {
                color = DisabledForeColor;
            }
            if (descriptionText == null)
            {
                g.DrawString(Text, Font, new SolidBrush(color), rect, strFormat);
            }
            else
            {
                // Both strings are measured wrapped to the rectangle width, so the heights include
                // line wrapping and can be used to stack the title above the description.
                SizeF sz = g.MeasureString(Text, Font, rect.Width);
                SizeF szDescr = g.MeasureString(descriptionText == null ? "" : descriptionText, DescriptionFont, rect.Width);
                Rectangle textRect = new Rectangle(rect.Location, rect.Size);
                Rectangle descriptionRect = new Rectangle(rect.Location, rect.Size);
                StringFormat strFormatText = new StringFormat(strFormat);
                StringFormat strFormatDescr = new StringFormat(strFormat);
                switch (TextAlign)
                {
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.TopCenter:
                    case ContentAlignment.TopRight:
                        {
                            // Top alignment: the description starts 2 pixels below the measured
                            // title height. For a 15-pixel title at y = 4, that is y = 21.
                            descriptionRect.Y = descriptionRect.Y + (int)sz.Height + 2;
                            break;
                        }
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.MiddleCenter:
                    case ContentAlignment.MiddleRight:
                        {
                            // The title, a 2-pixel gap and the description are centred as one
                            // block. In a 31-pixel rectangle at y = 4, a 15-pixel title and a
                            // 13-pixel description give total 30 and indentation 0.5. The title is
                            // then at y = 4 with height 15, and the description at y = 21 with
                            // height 13.
                            double totalHeight = sz.Height + szDescr.Height + 2;
                            double verticalIndentation = (rect.Size.Height - totalHeight) / 2;
                            textRect.Height = (int)sz.Height;
                            textRect.Y = (int)(rect.Location.Y + verticalIndentation);
                            descriptionRect.Height = (int)szDescr.Height;
                            descriptionRect.Y = textRect.Y + 2 + textRect.Height;
                            strFormatText.LineAlignment = StringAlignment.Center;
                            strFormatDescr.LineAlignment = StringAlignment.Center;
                            break;
                        }
                    case ContentAlignment.BottomLeft:
                    case ContentAlignment.BottomCenter:
                    case ContentAlignment.BottomRight:
                        {
                            // Bottom alignment: the title rectangle ends description height + 2
                            // above the bottom. The title therefore sits on top of the
                            // description, which stays bottom-aligned in the full rectangle.
                            textRect.Height = textRect.Height - (int)szDescr.Height - 2;
                            break;
                        }
                }
                // Indentation moves only the description, after the vertical layout, so it never
                // changes the title position.
                descriptionRect.X = descriptionRect.X + descriptionIndentation;

                g.DrawString(Text, Font, new SolidBrush(color), textRect, strFormatText);
                g.DrawString(DescriptionText, DescriptionFont, new SolidBrush(DescriptionForeColor), descriptionRect, strFormatDescr);
            }
        }

        private void DrawImage(Graphics g, Rectangle rect, Image img)
        {
            if (pressed && Enabled)
            {
                rect.X += 1;
                rect.Y += 1;
            }
            int x = rect.X;
            int y = rect.Y;
            switch (ImageAlign)
            {
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    // Centring uses integer division: a 7-pixel surplus gives an offset of 3. A
                    // surplus below zero moves the image left of the rectangle.
                    x += ((rect.Width - img.Width) / 2);
                    break;

                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    x += (rect.Width - img.Width);
                    break;
            }
            switch (ImageAlign)
            {
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    // With a 31-pixel-high rectangle and a 24-pixel image, y moves down by 3. Left
                    // and top alignments keep the rectangle corner.
                    y += ((rect.Height - img.Height) / 2);
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    y += (rect.Height - img.Height);
                    break;
            }
            if (Enabled)
            {
                // Draws at the image's own size, so the image is never scaled to the rectangle.
                g.DrawImage(img, new Rectangle(x, y, img.Width, img.Height));
            }
            else
            {
                // The disabled look is drawn by ControlPaint.DrawImageDisabled, with BackColor
                // given as the background.
                ControlPaint.DrawImageDisabled(g, img, x, y, BackColor);
            }
        }

        private void DrawOutline(Graphics g, Rectangle rect)
        {
            // Unlike the text colour, the outline colour does not check Enabled.
            // FlatAppearance.BorderColor is the resting colour.
            var outlineColor = FlatAppearance.BorderColor;
            if (pressed)
            {
                outlineColor = mouseDownBorderColor;
            }
            else if (hovered)
            {
                outlineColor = mouseOverBorderColor;
            }

            // A transparent colour skips the outline entirely. A zero radius draws a plain
            // rectangle, and FlatAppearance.BorderSize sets the line width in both cases.
            if (outlineColor != Color.Transparent)
            {
                if (borderEdgeRadius > 0)
                {
                    DrawRoundedRectangle(g, outlineColor, rect, borderEdgeRadius, FlatAppearance.BorderSize);
                }
                else
                {
                    Pen p = new Pen(outlineColor, FlatAppearance.BorderSize);
                    g.DrawRectangle(p, rect);
                }
            }
        }

        private void DrawRoundedRectangle(Graphics g, Color color, Rectangle rect, int radius, int lineWidth)
        {
            using (Pen p = new Pen(color, lineWidth))
            {
                using (GraphicsPath path = new GraphicsPath())
                {
                    // The path runs clockwise from the top edge. Each corner is a quarter arc of a
                    // circle with diameter 2×radius in that corner, going 270→360, 0→90, 90→180
                    // and 180→270. GraphicsPath joins the end of each segment to the start of the
                    // next with a straight line.
                    path.AddLine(rect.X + radius, rect.Y, rect.X + rect.Width - (radius * 2), rect.Y);
                    path.AddArc(rect.X + rect.Width - (radius * 2), rect.Y, radius * 2, radius * 2, 270, 90);
                    path.AddLine(rect.X + rect.Width, rect.Y + radius, rect.X + rect.Width, rect.Y + rect.Height - (radius * 2));
                    path.AddArc(rect.X + rect.Width - (radius * 2), rect.Y + rect.Height - (radius * 2), radius * 2, radius * 2, 0, 90);
                    path.AddLine(rect.X + rect.Width - (radius * 2), rect.Y + rect.Height, rect.X + radius, rect.Y + rect.Height);
                    path.AddArc(rect.X, rect.Y + rect.Height - (radius * 2), radius * 2, radius * 2, 90, 90);
                    path.AddLine(rect.X, rect.Y + rect.Height - (radius * 2), rect.X, rect.Y + radius);
                    path.AddArc(rect.X, rect.Y, radius * 2, radius * 2, 180, 90);
                    path.CloseFigure();
                    g.DrawPath(p, path);
                }
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // The base call runs first so the event reaches subscribers before the flag changes
            // and the repaint is queued; the other three mouse handlers follow the same order.
            base.OnMouseEnter(e);
            hovered = true;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hovered = false;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            pressed = true;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            pressed = false;
            Invalidate();
        }
    }
}
