/*
 * A radio button that paints itself completely: the background, a glyph for the checked or
 * unchecked state (a custom image, or a bundled 24 px resource when none is set), the caption with
 * an optional description line, and an outline. The mouse handlers set the pressed and hovered
 * flags and invalidate. OnPaint reads those flags to pick colours, to shift content one pixel, and
 * to choose the border colour. OnPaint lays out the image and text rectangles from
 * TextImageRelation, then calls DrawImage, DrawText and DrawOutline in that order, so the outline
 * is drawn over the content.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;  
  
namespace evneRo
{
    public class FlatRadioButton : RadioButton
    {
        /// <summary>
        /// Inset in pixels on every side of the client area before the image and text are placed.
        /// </summary>
        private int canvasWidth = 4;
        /// <summary>
        /// Gap between image and text. It is used by every TextImageRelation case except Overlay.
        /// </summary>
        private int textImageSpace = 8;
        private Color mouseOverForeColor = Color.FromArgb(66, 142, 255);
        private Color disabledForeColor = Color.Gray;
        private Color mouseDownForeColor = Color.FromArgb(66, 142, 255);
  
        private Color mouseDownBorderColor = Color.DarkGray;
        private Color mouseOverBorderColor = Color.Gray;
        private int borderEdgeRadius = 4;
        /// <summary>
        /// True from mouse down to mouse up. When the control is enabled, it shifts the image and
        /// text one pixel right and down and selects the mouse-down colours.
        /// </summary>
        private bool pressed;
        /// <summary>
        /// True from mouse enter to mouse leave. Wherever both flags are checked, pressed takes
        /// priority over this flag.
        /// </summary>
        private bool hovered;
  
        private Color descriptionForeColor = Color.Gray;
        /// <summary>
        /// When null, OnPaint falls back to the bundled checked resource; uncheckedImage works the
        /// same way for the unchecked state.
        /// </summary>
        private Image checkedImage = null;
        private Image uncheckedImage = null;
        private int descriptionIndentation = 0;
        /// <summary>
        /// Null selects the single-string path in DrawText. Any non-null value, even an empty
        /// string, selects the two-line layout.
        /// </summary>
        private string descriptionText = null;
        /// <summary>
        /// Null means the DescriptionFont getter returns the control's Font.
        /// </summary>
        private Font descriptionFont = null;
  
        [DefaultValue(null)]
        [Category("Appearance")]
        public Image CheckedImage
        {
            // Compares references, so a repaint is requested only when a different Image object is
            // assigned.
            set
            {
                if (checkedImage != value)
                {
                    checkedImage = value;
                    Invalidate();
                }
            }
            get
            {
                return checkedImage;
            }
        }
  
        [DefaultValue(null)]
        [Category("Appearance")]
        public Image UncheckedImage
        {
            set
            {
                if (uncheckedImage != value)
                {
                    uncheckedImage = value;
                    Invalidate();
                }
            }
            get
            {
                return uncheckedImage;
            }
        }
  
        /// <summary>
        /// There is no range check. The value is subtracted twice from each canvas dimension, so
        /// large values leave little or no room for text and image.
        /// </summary>
        [DefaultValue(4)]
        [Category("Design")]
        public int CanvasWidth
        {
            set
            {
                if (canvasWidth != value)
                {
                    canvasWidth = value;
                    Invalidate();
                }
            }
            get
            {
                return canvasWidth;
            }
        }
  
        [DefaultValue(8)]
        [Category("Design")]
        public int TextImageSpace
        {
            get { return textImageSpace; }
            set
            {
                if (value != textImageSpace)
                {
                    textImageSpace = value;
                    Invalidate();
                }
            }
        }
  
        [Category("Design")]
        public Color MouseOverForeColor
        {
            get { return mouseOverForeColor; }
            set
            {
                if (value != mouseOverForeColor)
                {
                    mouseOverForeColor = value;
                    Invalidate();
                }
            }
        }
  
        [Category("Design")]
        public Color DisabledForeColor
        {
            get { return disabledForeColor; }
            set
            {
                if (value != disabledForeColor)
                {
                    disabledForeColor = value;
                    Invalidate();
                }
            }
        }
  
        [Category("Design")]
        public Color MouseDownForeColor
        {
            get { return mouseDownForeColor; }
            set
            {
                if (value != mouseDownForeColor)
                {
                    mouseDownForeColor = value;
                    Invalidate();
                }
            }
        }
  
        [Category("Design")]
        public Color MouseDownBorderColor
        {
            get { return mouseDownBorderColor; }
            set
            {
                if (value != mouseDownBorderColor)
                {
                    mouseDownBorderColor = value;
                    Invalidate();
                }
            }
        }
  
        [Category("Design")]
        public Color MouseOverBorderColor
        {
            get { return mouseOverBorderColor; }
            set
            {
                if (value != mouseOverBorderColor)
                {
                    mouseOverBorderColor = value;
                    Invalidate();
                }
            }
        }
  
        /// <summary>
        /// A positive value draws a rounded path in DrawOutline; zero or a negative value draws a
        /// plain rectangle.
        /// </summary>
        [DefaultValue(4)]
        [Category("Design")]
        public int BorderEdgeRadius
        {
            get { return borderEdgeRadius; }
            set
            {
                if (value != borderEdgeRadius)
                {
                    borderEdgeRadius = value;
                    Invalidate();
                }
            }
        }
  
        [DefaultValue(0)]
        [Category("Design")]
        public int DescriptionIndentation
        {
            get { return descriptionIndentation; }
            set
            {
                if (value != descriptionIndentation)
                {
                    descriptionIndentation = value;
                    Invalidate();
                }
            }
        }
  
        [DefaultValue(null)]
        [Category("Appearance")]
        [Localizable(true)]
        [Bindable(true)]
        public string DescriptionText
        {
            get
            {
                return descriptionText;
            }
            set
            {
                if (value != descriptionText)
                {
                    descriptionText = value;
                    Invalidate();
                }
            }
        }
  
        [DefaultValue(null)]
        [Category("Appearance")]
        public Font DescriptionFont
        {
            // Falls back to Font, so DrawText can measure and draw with DescriptionFont without a
            // null check.
            get
            {
                if (descriptionFont != null)
                {
                    return descriptionFont;
                }
                else
                {
                    return Font;
                }
            }
            set
            {
                if (value != descriptionFont)
                {
                    descriptionFont = value;
                    Invalidate();
                }
            }
        }
  
        [DefaultValue(null)]
        [Category("Appearance")]
        [Localizable(true)]
        [Bindable(true)]
        public Color DescriptionForeColor
        {
            get
            {
                return descriptionForeColor;
            }
            set
            {
                if (value != descriptionForeColor)
                {
                    descriptionForeColor = value;
                    Invalidate();
                }
            }
        }
  
        [Bindable(true)]
        [Localizable(true)]
        public override string Text
        {
            get { return base.Text; }
            // Unlike the other setters, this one invalidates even when the value is unchanged.
            set
            {
                base.Text = value;
                Invalidate();
            }
        }
  
        public FlatRadioButton()
        {
            // UserPaint hands all drawing to OnPaint, and double buffering avoids flicker.
            // SupportsTransparentBackColor is required for the next line to accept
            // Color.Transparent.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = Color.Transparent;
            TextImageRelation = TextImageRelation.ImageBeforeText;
            ImageAlign = ContentAlignment.MiddleLeft;
            TextAlign = ContentAlignment.MiddleLeft;
            // With AutoSize off, the control's size alone determines the layout computed in
            // OnPaint.
            AutoSize = false;
        }
  
        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            // Paints the background before any content so the glyph, text and outline are drawn on
            // top of it.
            this.InvokePaintBackground(this, new PaintEventArgs(g, pevent.ClipRectangle));
            g.SmoothingMode = SmoothingMode.HighQuality;
  
            // One pixel smaller in each dimension because DrawRectangle with a 1 px pen covers
            // Width + 1 by Height + 1 pixels. This keeps the right and bottom outline edges inside
            // the client area.
            var canvas = new Rectangle(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 1, ClientRectangle.Height - 1);
            // Text area, inset by canvasWidth on every side. For a 100x30 control, canvas is 99x29
            // and textRect is at (4,4) with size 91x21.
            Rectangle textRect = new Rectangle(canvas.X + canvasWidth, canvas.Y + canvasWidth, canvas.Width - 2 * canvasWidth, canvas.Height - 2 * canvasWidth);
            // The glyph follows Checked at every paint, so toggling the state only needs the
            // repaint the base class triggers.
            Image img;
            if (Checked)
            {
                img = checkedImage ?? Properties.Resources.RadioChecked24;
            }
            else
            {
                img = uncheckedImage ?? Properties.Resources.RadioUnchecked24;
            }
            // imgRect starts equal to textRect. The switch below narrows imgRect to the image and
            // moves textRect past it plus textImageSpace. With ImageBeforeText and a 24 px image,
            // imgRect is 24 wide and textRect becomes X=36, Width=59.
            Rectangle imgRect = new Rectangle(canvas.X + canvasWidth, canvas.Y + canvasWidth, canvas.Width - 2 * canvasWidth, canvas.Height - 2 * canvasWidth);
  
            // For ImageAboveText and TextAboveImage, the image keeps the top or bottom strip of
            // its own height; for the Before cases, the left or right strip of its width. For
            // TextAboveImage and TextBeforeImage, textRect keeps its origin and only shrinks.
            // Example for TextBeforeImage, with a 91 px wide area and a 24 px image: imgRect.X = 4
            // + 91 - 24 = 71, and the text width becomes 91 - 32 = 59. Overlay leaves both
            // rectangles identical.
            switch (TextImageRelation)
            {
                case TextImageRelation.ImageAboveText:
                    imgRect.Height = img.Height;
                    textRect.Y += img.Height + textImageSpace;
                    textRect.Height -= (img.Height + textImageSpace);
                    break;
  
                case TextImageRelation.ImageBeforeText:
                    imgRect.Width = img.Width;
                    textRect.X += img.Width + textImageSpace;
                    textRect.Width -= (img.Width + textImageSpace);
                    break;
  
                case TextImageRelation.TextAboveImage:
                    imgRect.Y = imgRect.Y + imgRect.Height - img.Height;
                    imgRect.Height = img.Height;
                    textRect.Height -= (img.Height + textImageSpace);
                    break;
  
                case TextImageRelation.Overlay:
                    break;
  
                case TextImageRelation.TextBeforeImage:
                    imgRect.X = imgRect.X + imgRect.Width - img.Width;
                    imgRect.Width = img.Width;
                    textRect.Width -= (img.Width + textImageSpace);
                    break;
            }
            DrawImage(g, imgRect, img);
            DrawText(g, textRect);
            DrawOutline(g, canvas);
        }
  
        /// <summary>
        /// Builds a StringFormat from TextAlign, picks the text colour from the enabled, pressed
        /// and hovered state, then draws either the caption alone or the caption plus the
        /// description.
        /// </summary>
        private void DrawText(Graphics g, Rectangle rect)
        {
            // Rectangle is a value type, so this one-pixel pressed offset does not move the
            // caller's textRect.
            if (pressed && Enabled)
            {
                rect.X += 1;
                rect.Y += 1;
            }
            StringFormat strFormat = new StringFormat();
            // The first switch maps the column of TextAlign (left, center, right) to Alignment;
            // the second maps the row (top, middle, bottom) to LineAlignment.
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
  
            // Priority order: disabled colour, then pressed, then hovered, then ForeColor.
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
                // Both strings are measured wrapped to rect.Width, so a wrapped caption or
                // description contributes its full multi-line height.
                SizeF sz = g.MeasureString(Text, Font, rect.Width);
                SizeF szDescr = g.MeasureString(descriptionText == null ? "" : descriptionText, DescriptionFont, rect.Width);
                Rectangle textRect = new Rectangle(rect.Location, rect.Size);
                Rectangle descriptionRect = new Rectangle(rect.Location, rect.Size);
                StringFormat strFormatText = new StringFormat(strFormat);
                StringFormat strFormatDescr = new StringFormat(strFormat);
                // Top: the description starts 2 px below the measured caption and keeps the full
                // height. Middle: the caption and description are centred as a pair. Bottom: the
                // caption area is shortened by the description height plus 2, and the description
                // keeps the full rectangle with Far line alignment, so it sits at the bottom.
                switch (TextAlign)
                {
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.TopCenter:
                    case ContentAlignment.TopRight:
                        {
                            descriptionRect.Y = descriptionRect.Y + (int)sz.Height + 2;
                            break;
                        }
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.MiddleCenter:
                    case ContentAlignment.MiddleRight:
                        {
                            // Example: for rect.Y = 4 and a height of 40, with the caption 15 high
                            // and the description 13, totalHeight is 30 and the indentation is 5.
                            // The caption is then at Y = 9 with height 15, and the description at
                            // Y = 26 with height 13.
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
                            textRect.Height = textRect.Height - (int)szDescr.Height - 2;
                            break;
                        }
                }
                // Only the X position moves; the width is not reduced, so the description
                // rectangle extends past the right edge by the same amount.
                descriptionRect.X = descriptionRect.X + descriptionIndentation;
  
                g.DrawString(Text, Font, new SolidBrush(color), textRect, strFormatText);
                // The description always uses DescriptionForeColor. It ignores the enabled,
                // pressed and hovered colours applied to the caption.
                g.DrawString(DescriptionText, DescriptionFont, new SolidBrush(DescriptionForeColor), descriptionRect, strFormatDescr);
            }
        }
  
        /// <summary>
        /// Places the image at its natural size inside rect according to ImageAlign. The Left and
        /// Top parts keep rect's X and Y, and Center and Middle use integer division. Example: a 24
        /// px image in a 21 px high rect with MiddleLeft gets y += (21 - 24) / 2 = -1.
        /// </summary>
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
                    y += ((rect.Height - img.Height) / 2);
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    y += (rect.Height - img.Height);
                    break;
            }
            // When the control is disabled, ControlPaint draws a greyed version of the image
            // against BackColor instead.
            if (Enabled)
            {
                g.DrawImage(img, new Rectangle(x, y, img.Width, img.Height));
            }
            else
            {
                ControlPaint.DrawImageDisabled(g, img, x, y, BackColor);
            }
        }
  
        private void DrawOutline(Graphics g, Rectangle rect)
        {
            // Starts with the FlatAppearance border colour; pressed overrides hovered. Unlike the
            // text colour, the Enabled state is not checked here.
            var outlineColor = FlatAppearance.BorderColor;
            if (pressed)
            {
                outlineColor = mouseDownBorderColor;
            }
            else if (hovered)
            {
                outlineColor = mouseOverBorderColor;
            }
  
            // When the chosen colour equals Color.Transparent, no outline is drawn at all.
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
  
        /// <summary>
        /// Traces the outline clockwise from the top edge: top line, top-right arc (270° to 360°),
        /// right line, bottom-right arc, bottom line, bottom-left arc, left line, and top-left arc.
        /// Each arc lies in a 2×radius square at its corner. GraphicsPath links each new arc to the
        /// previous end point with a straight line. That line bridges the gaps between the lines,
        /// which stop 2×radius from a corner, and the arcs, which start at radius.
        /// </summary>
        private void DrawRoundedRectangle(Graphics g, Color color, Rectangle rect, int radius, int lineWidth)
        {
            using (Pen p = new Pen(color, lineWidth))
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
                    g.DrawPath(p, path);
                }
            }
        }
  
        protected override void OnMouseEnter(EventArgs e)
        {
            // The base handler runs first, then the flag changes and a repaint is requested. The
            // other three mouse handlers follow the same order.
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
            // Clearing pressed restores the normal colours and removes the one-pixel offset on the
            // next paint.
            pressed = false;
            Invalidate();
        }
    }
}
