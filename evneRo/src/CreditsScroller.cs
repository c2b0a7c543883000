/*
 * A Windows Forms control that scrolls a tree of credit items, rooted at a ContainerItem, up
 * through its client area and can fade a background image in or out over a snapshot of its parent.
 * A System.Timers.Timer ticks every 25 ms, moving the scroll offset curYPosition by one pixel and
 * stepping any running fade; dragging with the left button and the mouse wheel move the same
 * offset. Scrolling and most property changes end in Invalidate, and OnPaint then lays out the
 * tree if the root asked for it, draws the background, refreshes hover state and paints the items
 * shifted by the offset. Mouse input is moved into content coordinates before it reaches the root
 * item, and the tree can be loaded from or saved to XML.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.IO;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Timers;
using System.Diagnostics;

#endregion

namespace evneRo
{
    public class CreditsScroller : Control
    {
        #region Fields

        /// <summary>
        /// Fires on a thread-pool thread, since no SynchronizingObject is set; this is why
        /// CheckBoundaries checks InvokeRequired before raising BottomReached.
        /// </summary>
        private System.Timers.Timer timer;
        /// <summary>
        /// Content y shown at the control's top edge; CheckBoundaries keeps it between
        /// -ClientRectangle.Height (content starts just below the bottom edge) and rootItem.Height
        /// (content has scrolled out the top). With a 300-pixel client, -300 puts the content's top
        /// at y = 300.
        /// </summary>
        private int curYPosition;
        /// <summary>
        /// True while the left button is held; keeps the timer off so auto-scroll does not fight a
        /// drag.
        /// </summary>
        private bool isMouseDown;
        /// <summary>
        /// Last drag y in control coordinates, used to turn each mouse move into a scroll delta.
        /// </summary>
        private int lastMouseY;
        private bool scrollEnabled;
        private bool loop;
        /// <summary>
        /// Set when BottomReached fires without Loop so it fires once per arrival; cleared when the
        /// offset moves back above the bottom.
        /// </summary>
        private bool bottomReachedRaised;
        private bool bgFadeInEnabled;
        private bool bgFadeOutEnabled;
        private Color borderColor = Color.Black;
        private int bgFadeInTime = 1000; // in ms
        private int bgFadeOutTime = 1000; // in ms
        /// <summary>
        /// Measures time since the last StartBackgroundFadeIn or StartBackgroundFadeOut; one
        /// stopwatch serves both fades.
        /// </summary>
        private Stopwatch swFade = new Stopwatch();
        /// <summary>
        /// Set when content moved under a possibly still cursor; OnPaint then replays a mouse move
        /// so hover states and the cursor catch up.
        /// </summary>
        private bool mouseMovePending;
        /// <summary>
        /// Set by any mouse move while the left button is down, so OnMouseClick can skip the click
        /// that ends a drag.
        /// </summary>
        private bool manualMouseScrolling;
        private bool isFadingIn;
        private bool isFadingOut;
        /// <summary>
        /// Snapshot of the parent's pixels behind this control, taken by StartBackgroundFadeIn,
        /// over which the background image is blended.
        /// </summary>
        private Bitmap fadeBG;
        /// <summary>
        /// Background image alpha from 0 to 1, written by UpdateTranslucency; below 1, OnPaint
        /// blends over fadeBG.
        /// </summary>
        private float bgOpacity = 1;
        /// <summary>
        /// Items and RootItem read this field on each call, so after LoadContentFromXml they return
        /// the new tree.
        /// </summary>
        private ContainerItem rootItem = new ContainerItem();
        /// <summary>
        /// Premultiplied-alpha copy of BackgroundImage made in OnBackgroundImageChanged; OnPaint
        /// draws this copy.
        /// </summary>
        private Image backgroundImage = null;

        #endregion

        #region Public Properties

        /// <summary>
        /// This property is hidden, changing it will have no effect.
        /// </summary>
        [Browsable(false)]
        public override string Text { get; set; }

        /// <summary>
        /// Children of the current root; after LoadContentFromXml this returns the new root's
        /// collection.
        /// </summary>
        [Browsable(false)]
        public System.Collections.ObjectModel.Collection<CreditsScrollerItem> Items { get { return rootItem.Items; } }

        [Browsable(false)]
        public ContainerItem RootItem { get { return rootItem; } }

        [Browsable(true)]
        [DefaultValue(false)]
        public bool ScrollEnabled
        {
            get
            {
                return scrollEnabled;
            }
            set
            {
                if (value != scrollEnabled)
                {
                    scrollEnabled = value;
                    // The timer stays off while a drag is in progress; OnMouseUp re-enables it
                    // from scrollEnabled.
                    timer.Enabled = scrollEnabled && !isMouseDown;
                }
            }
        }

        [Browsable(true)]
        [DefaultValue(false)]
        public bool Loop
        {
            get
            {
                return loop;
            }

            set
            {
                // Read by CheckBoundaries when the offset passes the bottom: true wraps to
                // -ClientRectangle.Height, false stops at rootItem.Height.
                loop = value;
            }
        }

        [Browsable(true)]
        public Color BorderColor
        {
            get
            {
                return borderColor;
            }
            set
            {
                // OnPaint only compares this with Color.Transparent to decide whether a border is
                // drawn; the border's own color comes from BackColor.
                borderColor = value;
                this.Invalidate();
            }
        }

        [Browsable(true)]
        [DefaultValue(1000)]
        public int BackgroundFadeInTime
        {
            get
            {
                return bgFadeInTime;
            }
            set
            {
                // Clamped to 0..60000 ms, so -5 becomes 0 and 90000 becomes 60000; a positive
                // value also turns the fade on, while 0 leaves BackgroundFadeInEnabled as it was.
                if (value < 0)
                    value = 0;

                if (value > 60000)
                    value = 60000;

                if (value > 0)
                    bgFadeInEnabled = true;

                bgFadeInTime = value;
                this.Invalidate();
            }
        }

        [Browsable(true)]
        [DefaultValue(1000)]
        public int BackgroundFadeOutTime
        {
            get
            {
                return bgFadeOutTime;
            }
            set
            {
                // Same clamping and enabling rule as BackgroundFadeInTime.
                if (value < 0)
                    value = 0;

                if (value > 60000)
                    value = 60000;

                if (value > 0)
                    bgFadeOutEnabled = true;

                bgFadeOutTime = value;
                this.Invalidate();
            }
        }

        [Browsable(true)]
        [DefaultValue(false)]
        public bool BackgroundFadeInEnabled
        {
            get
            {
                return bgFadeInEnabled;
            }
            set
            {
                // Turning this off while isFadingIn is set stops UpdateTranslucency from advancing
                // the fade, leaving bgOpacity at its last value.
                bgFadeInEnabled = value;
                this.Invalidate();
            }
        }

        [Browsable(true)]
        [DefaultValue(false)]
        public bool BackgroundFadeOutEnabled
        {
            get
            {
                return bgFadeOutEnabled;
            }
            set
            {
                bgFadeOutEnabled = value;
                this.Invalidate();
            }
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Raised on the UI thread through Invoke when the scroll offset passes the bottom of the
        /// content; CheckBoundaries decides when it repeats.
        /// </summary>
        public event EventHandler BottomReached;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs a CreditsScroller object
        /// </summary>
        public CreditsScroller()
        {
            // Double-buffered user painting; OnPaintBackground is empty and OnPaint covers the
            // whole surface, background included.
            this.SetStyle(
               ControlStyles.UserPaint |
               ControlStyles.AllPaintingInWmPaint |
               ControlStyles.OptimizedDoubleBuffer, true);

            this.BackColor = Color.White;
            // Changes anywhere in the item tree bubble up to the root and end here as an
            // Invalidate.
            this.rootItem.InvalidateRequired += RootItem_InvalidateRequired;
            // Root font and color are what child items inherit when they have none of their own.
            this.rootItem.Font = this.Font;
            this.rootItem.Color = this.ForeColor;

            // Keeps the root font in step; OnFontChanged raises this through base.OnFontChanged
            // before recalculating, so the layout uses the new font.
            this.FontChanged += CreditsScroller_FontChanged;

            this.isMouseDown = false;
            // A 25 ms interval with one pixel per tick gives about 40 pixels per second; the timer
            // only starts through ScrollEnabled.
            timer = new System.Timers.Timer();
            timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
            timer.Interval = 25;
        }

        #endregion

        #region Private Event Handlers

        private void RootItem_InvalidateRequired(object sender, EventArgs e)
        {
            Invalidate();
        }

        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Each tick moves content one pixel up and steps any running fade, so fades only
            // progress while the timer runs.
            Scroll(1);
            UpdateTranslucency();
        }


        private void CreditsScroller_FontChanged(object sender, EventArgs e)
        {
            this.rootItem.Font = Font;
        }

        private void RecalculateItems()
        {
            // Lays out the tree from the top-left corner at the client width with unlimited
            // height; CheckBoundaries uses rootItem.Height as the bottom of the scroll range.
            rootItem.Recalculate(CreateGraphics(), 0, 0, this.ClientRectangle.Width, int.MaxValue);
        }


        private void Scroll(int offset)
        {
            // Positive offsets move content up; CheckBoundaries then clamps or wraps, and the
            // pending mouse move refreshes hover state for whatever is now under the cursor.
            this.curYPosition += offset;
            this.CheckBoundaries();
            mouseMovePending = true;
            this.Invalidate();
        }

        private void CheckBoundaries()
        {
            // Back above the bottom: re-arms BottomReached for the next arrival.
            if (this.curYPosition < this.rootItem.Height)
                bottomReachedRaised = false;
            // Top limit: content sits just below the visible area; no event is raised here.
            if (this.curYPosition < -this.ClientRectangle.Height)
            {
                this.curYPosition = -this.ClientRectangle.Height;
                return;
            }

            if (this.curYPosition > this.rootItem.Height)
            {
                // Example with Height 800 and a 300-pixel client: offset 801 becomes 800 with Loop
                // off, leaving the content just above the top edge; with Loop on it becomes -300
                // and the credits restart from the bottom.
                if (this.Loop)
                    this.curYPosition = -this.ClientRectangle.Height;
                else
                    this.curYPosition = this.rootItem.Height;

                if (BottomReached != null && !bottomReachedRaised)
                {
                    // The event is only raised when this runs off the UI thread, as in the timer
                    // tick; drag or wheel scrolling on the UI thread reaches the bottom without
                    // raising it.
                    if (InvokeRequired)
                    {
                        // With Loop on the flag stays false, so the event fires on every wrap;
                        // without Loop it fires once until the offset moves back above the bottom.
                        bottomReachedRaised = !this.Loop;
                        Invoke(new Action(() =>
                        {
                            // Checked again inside the delegate because handlers can be removed
                            // between the outer check and the marshalled call.
                            if (BottomReached != null)
                                BottomReached(this, new EventArgs());
                        }));
                    }
                }
            }
        }

        private void UpdateTranslucency()
        {
            // Fade-in takes precedence: if both flags are set, the fade-out branch waits until
            // fade-in ends.
            if (isFadingIn && BackgroundFadeInEnabled)
            {
                // Opacity is elapsed time over duration, capped at 1: 500 ms into a 1000 ms fade
                // gives 0.5. At 0.99 or above it snaps to 1 and the fade ends.
                bgOpacity = Math.Min((float)swFade.ElapsedMilliseconds / (float)BackgroundFadeInTime, 1);
                if (bgOpacity >= 0.99f)
                {
                    isFadingIn = false;
                    bgOpacity = 1;
                }
            }
            else if (isFadingOut && BackgroundFadeOutEnabled)
            {
                // Mirror of fade-in: 250 ms into a 1000 ms fade-out gives 0.75; at 0.01 or below
                // it snaps to 0 and ends.
                bgOpacity = Math.Max(1 - (float)swFade.ElapsedMilliseconds / (float)BackgroundFadeOutTime, 0);
                if (bgOpacity <= 0.01f)
                {
                    isFadingOut = false;
                    bgOpacity = 0;
                }
            }

        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Paint event handler
        /// </summary>
        /// <param name="e">PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (BackgroundImage != null)
            {
                // The image is anchored to the parent's origin: with Left 50 and Top 20 it is
                // drawn at (-50, -20), so the control shows the part of the image under its own
                // position.
                int xOffset = -Left;
                int yOffset = -Top;

                // Blending needs the snapshot in fadeBG; without one, a partial opacity still
                // draws the image at full strength.
                if (bgOpacity < 1 && fadeBG != null)
                {
                    //mix backgrounds directly
                    g.CompositingMode = CompositingMode.SourceCopy;

                    // SourceCopy writes the snapshot's pixels as they are, replacing whatever the
                    // buffer held.
                    g.DrawImage(fadeBG, 0, 0);//draw parent background
                    float opacity = bgOpacity;
                    ColorMatrix colorMatrix = new ColorMatrix();
                    // Matrix33 scales each pixel's alpha, so bgOpacity 0.5 draws the image at half
                    // strength over the snapshot.
                    colorMatrix.Matrix33 = opacity;
                    ImageAttributes attributes = new ImageAttributes();
                    attributes.SetColorMatrix(colorMatrix);

                    // SourceOver is set before the image so it blends with the snapshot instead of
                    // overwriting it.
                    g.CompositingMode = CompositingMode.SourceOver;
                    
                    g.CompositingQuality = CompositingQuality.HighQuality;
                    // Draws the premultiplied copy; BackgroundImage is read only for its size,
                    // which the copy shares.
                    g.DrawImage(backgroundImage,
                        new Rectangle(xOffset, yOffset, BackgroundImage.Width, BackgroundImage.Height), 
                        0, 0, 
                        BackgroundImage.Width, BackgroundImage.Height, 
                        GraphicsUnit.Pixel,
                        attributes);
                }
                else
                {
                    g.DrawImage(backgroundImage,
                        xOffset ,
                        yOffset,
                        BackgroundImage.Width, BackgroundImage.Height);
                }
            }
            else
                g.Clear(this.BackColor);
            

            // Layout happens here on the paint's Graphics whenever an item asked for a recalc; the
            // mouse is then rechecked because items may have moved.
            if (rootItem.RecalcNeeded)
            {
                rootItem.Recalculate(g, 0, 0, this.ClientRectangle.Width, int.MaxValue);
                mouseMovePending = true;
            }

            if (mouseMovePending)
            {
                mouseMovePending = false;
                // Screen cursor position to client coordinates, then shifted by the scroll offset
                // into content coordinates, where item rectangles live.
                Point location = PointToClient(Cursor.Position);
                location.Y += this.curYPosition;
                Cursor newCursor = null;
                this.RootItem.OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, location.X, location.Y, 0), out newCursor);
                if (newCursor != null)
                {
                    Cursor = newCursor;
                }
                else
                {
                    // No item supplied a cursor, so the default replaces any cursor set earlier,
                    // including the hand from OnMouseDown.
                    Cursor = Cursors.Default;
                }
            }

            Rectangle clipRect = e.ClipRectangle;
            // Moves the clip rectangle into content coordinates to match the translation below, so
            // items can test themselves against it.
            clipRect.Y += this.curYPosition;
            // The transform is saved and restored so the border is drawn in control coordinates,
            // not shifted with the content.
            System.Drawing.Drawing2D.Matrix matrix = g.Transform;
            g.TranslateTransform(0, -this.curYPosition);
            this.rootItem.Paint(g, clipRect);
            g.Transform = matrix;

            // A border is drawn for any BorderColor except Transparent, in a darkened BackColor.
            if (borderColor != Color.Transparent)
                ControlPaint.DrawBorder(g, this.ClientRectangle, ControlPaint.Dark(BackColor), ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Renders the parent's background and foreground into a bitmap the size of this control.
        /// Translating by (-Left, -Top) puts the parent's area under this control at the bitmap's
        /// origin, and the clip limits painting to that area. With no parent nothing is captured
        /// and any earlier snapshot stays.
        /// </summary>
        private void CaptureParentBackground()
        {
            if (Parent != null)
            {
                fadeBG = new Bitmap(Width, Height);
                Graphics g = Graphics.FromImage(fadeBG);
                Rectangle rect = new Rectangle(Left, Top, this.Width, this.Height);
                g.TranslateTransform(-rect.X, -rect.Y);
                try
                {
                    using (var e = new PaintEventArgs(g, rect))
                    {
                        e.Graphics.SetClip(rect);
                        InvokePaintBackground(Parent, e);
                        InvokePaint(Parent, e);
                    }
                }
                finally
                {
                    g.TranslateTransform(rect.X, rect.Y);
                }
            }
        }

        private MouseEventArgs CreateRootItemMouseEventArgs(MouseEventArgs controlMouseEventArgs)
        {
            // Only Y changes: adding curYPosition maps control to content coordinates, so a click
            // at y 40 with offset 200 lands on content y 240.
            return new MouseEventArgs(controlMouseEventArgs.Button, controlMouseEventArgs.Clicks, controlMouseEventArgs.X, controlMouseEventArgs.Y + this.curYPosition, controlMouseEventArgs.Delta);
        }
        #endregion

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            // Stops ticks before the timer is released.
            if (disposing && timer != null)
            {
                timer.Stop();
                timer.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnBackgroundImageChanged(EventArgs e)
        {
            base.OnBackgroundImageChanged(e);
            // Clearing the image also drops the copy, so OnPaint falls back to BackColor.
            if (BackgroundImage == null)
            {
                backgroundImage = null;
                return;
            }

            // Redraws the image into a 32-bit premultiplied-alpha bitmap of the same pixel size,
            // which OnPaint draws in place of the original.
            backgroundImage = new Bitmap(BackgroundImage.Width, 
                BackgroundImage.Height, PixelFormat.Format32bppPArgb);

            using (var gfx = Graphics.FromImage(backgroundImage))
            {
                gfx.DrawImage(BackgroundImage, 
                    new Rectangle(0, 0, backgroundImage.Width, backgroundImage.Height));
            }
        }

        /// <summary>
        /// Empty because OnPaint covers the whole surface with the image or BackColor; painting
        /// here as well would draw the background twice.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            // Root color changes request a repaint, and children without their own color pick it
            // up.
            this.RootItem.Color = this.ForeColor;
            base.OnForeColorChanged(e);
        }

        /// <summary>
        /// OnResize event handler
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Layout depends on client width, so each resize lays the tree out again.
            this.RecalculateItems();
            this.Invalidate();
        }

        /// <summary>
        /// OnFontChanged event handler
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            RecalculateItems();
            Invalidate();
        }

        /// <summary>
        /// OnMouseLeave event handler
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            // Clears hover state in the tree once the pointer leaves; skipped in the designer, as
            // is all mouse handling here.
            if (!this.DesignMode)
                RootItem.OnMouseLeave();
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// OnMouseDown event handler
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!this.DesignMode && e.Button == MouseButtons.Left)
            {
                this.isMouseDown = true;
                this.lastMouseY = e.Y;
                this.manualMouseScrolling = false;
                // Auto-scroll pauses during a drag; manualMouseScrolling is reset so a plain click
                // still reaches the items.
                this.timer.Enabled = false;
                // The hand cursor lasts until the next mouse move, where the items' cursor or the
                // default replaces it.
                this.Cursor = Cursors.Hand;
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// OnMouseUp event handler
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (!this.DesignMode && e.Button == MouseButtons.Left)
            {
                this.isMouseDown = false;
                // Resumes auto-scroll only if ScrollEnabled is on.
                this.timer.Enabled = this.scrollEnabled;
                this.Cursor = Cursors.Default;
            }
            base.OnMouseUp(e);
        }

        /// <summary>
        /// OnMouseWheel event handler
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (!this.DesignMode)
            {
                // Each wheel notch (delta 120) scrolls 1200 pixels; a positive delta increases the
                // offset.
                this.Scroll(e.Delta * 10);
            }
            base.OnMouseWheel(e);
        }

        /// <summary>
        /// OnMouseMove event handler
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (!this.DesignMode)
            {
                if (this.isMouseDown)
                {
                    // Any move with the button down counts as a drag, even a one-pixel one, and
                    // suppresses the click on release.
                    manualMouseScrolling = true;
                    // Moving the pointer up 10 pixels lowers e.Y by 10 and gives offset +10, so
                    // the content moves up with the pointer.
                    Scroll(this.lastMouseY - e.Y);
                    this.lastMouseY = e.Y;
                }
                Cursor newCursor = null; 
                this.RootItem.OnMouseMove(CreateRootItemMouseEventArgs(e), out newCursor);
                if (newCursor != null)
                {
                    Cursor = newCursor;
                }
                else
                {
                    Cursor = Cursors.Default;
                }
            }
            base.OnMouseMove(e);
        }

        /// <summary>
        /// OnMouseClick event handler
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            // Clicks that end a drag are not forwarded to the items.
            if (!this.DesignMode && !manualMouseScrolling)
            {
                this.RootItem.OnMouseClick(CreateRootItemMouseEventArgs(e));
            }
            base.OnMouseClick(e);
        }

        /// <summary>
        /// OnPaddingChanged event handler
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnPaddingChanged(EventArgs e)
        {
            base.OnPaddingChanged(e);
            this.RecalculateItems();
            this.Invalidate();
        }

        #endregion

        #region Public methods

        public void MoveToTop()
        {
            // Places content just below the visible area so the credits restart from the
            // beginning; no Invalidate is called, so the change shows on the next paint.
            curYPosition = -ClientRectangle.Height;
        }

        /// <summary>
        /// The Add methods forward to the current root, so items added before LoadContentFromXml
        /// are dropped when it replaces the root.
        /// </summary>
        public TextItem AddTextItem(string text, System.Drawing.Font font, System.Drawing.Color color)
        {
            return rootItem.AddTextItem(text, font, color);
        }

        public TextItem AddTextItem(string text, System.Drawing.Font font)
        {
            return rootItem.AddTextItem(text, font);
        }

        public TextItem AddTextItem(string text)
        {
            return rootItem.AddTextItem(text);
        }

        public TextItem AddLinkItem(string url)
        {
            return rootItem.AddLinkItem(url);
        }

        public TextItem AddLinkItem(string text, string url)
        {
            return rootItem.AddLinkItem(text, url);
        }

        public SpacerItem AddSpacingItem(int height)
        {
            return rootItem.AddSpacingItem(height);
        }

        public ImageItem AddImageItem(System.Drawing.Image image)
        {
            return rootItem.AddImageItem(image);
        }

        public ContainerItem AddContainerItem()
        {
            return rootItem.AddContainerItem();
        }

        /// <summary>
        /// Start or restart fade in
        /// </summary>
        public void StartBackgroundFadeIn()
        {
            // The parent snapshot is taken before the fade starts, since OnPaint blends over it
            // while bgOpacity is below 1.
            CaptureParentBackground();
            BackgroundFadeInEnabled = true;
            isFadingIn = true;
            // The shared stopwatch restarts from zero; a fade-out still flagged waits behind this
            // fade-in in UpdateTranslucency.
            swFade.Restart();
            // Applied once now so the first paint uses the starting opacity; later steps need the
            // timer running.
            UpdateTranslucency();
            Invalidate();
        }

        public void StartBackgroundFadeOut()
        {
            // No snapshot is taken here, so the blend uses whatever fadeBG holds from an earlier
            // fade-in.
            BackgroundFadeOutEnabled = true;
            isFadingOut = true;
            swFade.Restart();
            UpdateTranslucency();
            Invalidate();
        }

        public void LoadContentFromXml(string xml)
        {
            // Serializer built for the runtime type of the current root, with no default
            // namespace.
            XmlSerializer serializer = new XmlSerializer(RootItem.GetType(), string.Empty);
            StringReader reader = new StringReader(xml);

            XmlSerializerNamespaces emptyNamespaces = new XmlSerializerNamespaces();
            emptyNamespaces.Add(string.Empty, string.Empty);

            // The old root is replaced, and its InvalidateRequired subscription is moved to
            // the new one. A null result from the cast would fail on the next line.
            rootItem.InvalidateRequired -= RootItem_InvalidateRequired;
            rootItem = serializer.Deserialize(reader) as ContainerItem;
            rootItem.InvalidateRequired += RootItem_InvalidateRequired;
            // A missing root font or color is filled from the control so children still have
            // something to inherit.
            if (rootItem.Font == null)
                rootItem.Font = Font;
            if (rootItem.Color == Color.Empty)
                rootItem.Color = ForeColor;
            // The new root still has RecalcNeeded set from construction, so this paint lays it
            // out.
            Invalidate();
        }

        /// <summary>
        /// Serializes root item and returns xml
        /// </summary>
        /// <returns></returns>
        public string SaveContentToXml()
        {
            XmlSerializer serializer = new XmlSerializer(RootItem.GetType(), string.Empty);
            StringWriter strWriter = new StringWriter();

            XmlSerializerNamespaces emptyNamespaces = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace keeps XmlSerializer from adding xsi
            // and xsd namespace declarations to the root element.
            emptyNamespaces.Add(string.Empty, string.Empty);

            serializer.Serialize(strWriter, RootItem, emptyNamespaces);
            return strWriter.ToString();
        }

        #endregion
    }
}
