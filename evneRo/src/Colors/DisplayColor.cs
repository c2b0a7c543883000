/*
 * Draws a square of the displaying colour as the button image and can keep the text in step with
 * the colour. The image is rebuilt whenever the colour, the vertical offset or the size changes.
 * Turning off Clickable stops mouse enter, mouse down and click at this class, so they never reach
 * the base button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace evneRo.Colors
{
    /// <summary>
    /// Flat button that shows a colour swatch before its text. With AutoText the text is the
    /// colour as #RRGGBB; without Clickable it is a plain display that ignores the mouse.
    /// </summary>
    public class DisplayColor : FlatButton
    {
        private Color displayingColor = Color.Empty;
        private bool autoText = true;
        private bool clickable = true;
        private int topOffset;

        public DisplayColor()
        {
            TextImageRelation = TextImageRelation.ImageBeforeText;
            ImageAlign = ContentAlignment.MiddleLeft;
            TextAlign = ContentAlignment.MiddleLeft;
        }

        [Category("Appearance")]
        public Color DisplayingColor
        {
            get => displayingColor;
            set
            {
                displayingColor = value;
                if (autoText)
                {
                    // An empty colour clears the text instead of formatting it.
                    Text = value.IsEmpty ? string.Empty : ColorHelper.ColorToText(value);
                }
                UpdateSwatch();
            }
        }

        /// <summary>Text follows DisplayingColor as #RRGGBB.</summary>
        [DefaultValue(true), Category("Behavior")]
        public bool AutoText
        {
            get => autoText;
            set
            {
                autoText = value;
                if (value)
                {
                    // Switching AutoText on rewrites the text from the current colour at once;
                    // switching it off leaves the text as it is.
                    DisplayingColor = displayingColor;
                }
            }
        }

        [DefaultValue(true), Category("Behavior")]
        public bool Clickable
        {
            get => clickable;
            set
            {
                clickable = value;
                Cursor = value ? Cursors.Hand : Cursors.Default;
            }
        }

        /// <summary>Moves the swatch down from the vertical centre by this many pixels.</summary>
        [DefaultValue(0), Category("Design")]
        public int TopOffset
        {
            get => topOffset;
            set
            {
                topOffset = value;
                UpdateSwatch();
            }
        }

        private void UpdateSwatch()
        {
            Image old = Image;
            // The square shrinks by twice the offset so the taller bitmap still fits, and it is
            // never smaller than 4. For example, a client height of 30 with CanvasWidth 2 and
            // TopOffset 3 gives 30 - 4 - 2 - 6 = 18.
            int size = Math.Max(4, ClientSize.Height - 2 * CanvasWidth - 2 - 2 * Math.Abs(topOffset));
            if (displayingColor.IsEmpty)
            {
                Image = null;
            }
            else
            {
                // The bitmap is 2 × |TopOffset| taller than the square, 18 × 24 in the example.
                // Because ImageAlign centres the bitmap, drawing the square at its bottom moves it
                // down by the offset, and drawing it at its top moves it up.
                var bmp = new Bitmap(size, size + 2 * Math.Abs(topOffset));
                using (Graphics g = Graphics.FromImage(bmp))
                using (var brush = new SolidBrush(displayingColor))
                {
                    int y = topOffset > 0 ? 2 * topOffset : 0;
                    // Width and height are size - 1 so the outline, which covers one extra pixel,
                    // stays inside the bitmap.
                    g.FillRectangle(brush, 0, y, size - 1, size - 1);
                    g.DrawRectangle(Pens.DimGray, 0, y, size - 1, size - 1);
                }
                Image = bmp;
            }
            // The previous bitmap is disposed only after the new one is set, so the button never
            // holds a disposed image.
            old?.Dispose();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The swatch size follows the client height.
            UpdateSwatch();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            if (clickable) base.OnMouseEnter(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (clickable) base.OnMouseDown(e);
        }

        protected override void OnClick(EventArgs e)
        {
            if (clickable) base.OnClick(e);
        }
    }
}
