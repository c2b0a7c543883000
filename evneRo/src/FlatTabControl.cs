/*
 * Draws a TabControl whose tabs form a vertical strip of owner-painted buttons on the left. Each
 * button can show an image, a title and a second description line, and the selected tab is joined
 * to the page area by one rounded outline. The constructor and the hidden DrawMode, Alignment,
 * Appearance, SizeMode and Multiline setters hold the base control to the one layout the painting
 * code handles. OnPaint draws the background, then the selected tab's combined outline and fill,
 * then every tab through DrawTabButton, which places image and text and hands off to DrawImage,
 * DrawText and DrawOutline. The mouse handlers keep hoveredTabButton and pressedTabButton current
 * and invalidate only the affected tab rectangles, and the painting code reads those two fields to
 * pick colours and the one-pixel press offset.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace evneRo
{
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(FlatTabControl))]
	public class FlatTabControl : TabControl
	{
		/// <summary>
		/// Inner padding of each tab button. DrawTabButton subtracts it from the tab rectangle
		/// before placing the image and text.
		/// </summary>
		Padding margin = new Padding(4);
		/// <summary>
		/// Gap in pixels between image and text, used only when a tab has an image and the relation
		/// is not Overlay.
		/// </summary>
		int textImageSpace = 8;
		TextImageRelation tabTextImageRelation = TextImageRelation.ImageBeforeText;
		ContentAlignment tabImageAlign = ContentAlignment.MiddleLeft;
        ContentAlignment tabTextAlign = ContentAlignment.MiddleLeft;
		Color selectedBorderColor = Color.Black;
		Color tabBorderColor = Color.Gray;
		Color mouseOverForeColor = Color.Black;
        Color disabledForeColor = Color.Gray;
		Color mouseDownForeColor = Color.Black;
		Color mouseDownBorderColor = Color.DarkGray;
		Color mouseOverBorderColor = Color.Gray;
		/// <summary>
		/// Corner radius shared by the per-tab outlines and the selected tab's combined outline; 0
		/// gives square corners.
		/// </summary>
		int borderEdgeRadius = 4;
        Color descriptionForeColor = Color.Gray;
		/// <summary>
		/// Pixels the description line is shifted right of the title; the description rectangle
		/// keeps its width.
		/// </summary>
		int descriptionIndentation = 0;
        /// <summary>
        /// Null means TabDescriptionFont falls back to the control's Font.
        /// </summary>
        Font descriptionFont;
		/// <summary>
		/// Backing store for the overridden BackColor; the base property is never written by it.
		/// </summary>
		Color backColor = Color.Transparent;
		
		/// <summary>
		/// Set by the mouse handlers and compared by reference in DrawTabButton to choose hover and
		/// press colours; null when no tab is hovered or pressed.
		/// </summary>
		TabPage hoveredTabButton;
		TabPage pressedTabButton;
		
		public FlatTabControl()
		{
			// TabHeight reads ItemSize.Width and TabWidth reads ItemSize.Height, so this gives
			// tabs 50 high and 100 wide, matching their DefaultValue attributes.
			this.ItemSize = new Size(50, 100);
			this.DrawMode = TabDrawMode.OwnerDrawFixed;
			this.SizeMode = TabSizeMode.Fixed;
			this.Alignment = TabAlignment.Left;
            this.BackColor = Color.Transparent;
			// UserPaint routes all painting through OnPaint instead of the native tab drawing,
			// double buffering keeps hover repaints from flickering, and
			// SupportsTransparentBackColor allows the Transparent BackColor.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}
		
		#region Properties
		/// <summary>
		/// The tab height is stored in ItemSize.Width, the dimension that runs down the left-side
		/// strip.
		/// </summary>
		[DefaultValue(50)]
		[Category("Design")]
		public int TabHeight
		{
			get
			{
				return this.ItemSize.Width;
			}
			set
			{
				this.ItemSize = new Size(value, this.ItemSize.Height);
			}
		}
		
		/// <summary>
		/// The tab width is stored in ItemSize.Height.
		/// </summary>
		[DefaultValue(100)]
		[Category("Design")]
		public int TabWidth
		{
			get
			{
				return this.ItemSize.Height;
			}
			
			set
			{
				this.ItemSize = new Size(this.ItemSize.Width, value);
			}
		}
		
		[Browsable(false)]
		public new TabDrawMode DrawMode
		{
			//Only owner draw fixed is supported
			get {return base.DrawMode;}
			set {base.DrawMode = TabDrawMode.OwnerDrawFixed;}
		}
		
		[Browsable(false)]
		public new TabAlignment Alignment
		{
			//Only left is supported
			get {return base.Alignment;}
			set {base.Alignment = TabAlignment.Left;}
		}
		
		[Browsable(false)]
		public new TabAppearance Appearance
		{
			//Only normal appearance is supported
			get {return base.Appearance;}
			set {base.Appearance = TabAppearance.Normal;}
		}

        /// <summary>
        /// Re-declared only to hide ItemSize from the property grid; TabHeight and TabWidth edit it
        /// instead.
        /// </summary>
        [Browsable(false)]
        public new Size ItemSize
        {
            get { return base.ItemSize; }
            set { base.ItemSize = value; }
        }
		
		[Browsable(false)]
		public new TabSizeMode SizeMode
		{
			//Only fixed mode is supported
			get {return base.SizeMode;}
			set {base.SizeMode = TabSizeMode.Fixed;}
		}
		
		[Browsable(false)]
		public new bool Multiline
		{
			get {return base.Multiline;}
			//Multiline must be enabled for vertical tabs
			set {base.Multiline = true;}
		}
		
		/// <summary>
		/// Shares its name with Control.Margin and hides it, so code holding this type reads the
		/// tab inner padding while code holding a plain Control reads the base layout margin.
		/// </summary>
		[DefaultValue(typeof(Padding), "4")]
		[Category("Design")]
		public Padding Margin
		{
			get
			{
				return margin;
			}
			set
			{
				// Like every setter below, this repaints only when the value actually changes.
				if(margin != value)
				{
					margin = value;
					this.Invalidate();
				}
			}
		}
		
		[DefaultValue(8)]
		[Category("Design")]
		public int TabTextImageSpace
		{
			get
			{
				return textImageSpace;
			}
			set
			{
				if(value != textImageSpace)
				{
					textImageSpace = value;
					this.Invalidate();
				}
			}
		}
		
		[Category("Appearance"), Localizable(true)]
		[DefaultValue(TextImageRelation.ImageBeforeText)]
		public TextImageRelation TabTextImageRelation
		{
			get
			{
				return tabTextImageRelation;
			}
			set
			{
				if(value != tabTextImageRelation)
				{
					tabTextImageRelation = value;
					this.Invalidate();
				}
			}
		}
		
		[Category("Appearance"), Localizable(true)]
		[DefaultValue(ContentAlignment.MiddleLeft)]
		public ContentAlignment TabImageAlign
		{
			get
			{
				return tabImageAlign;
			}
			set
			{
				if(value != tabImageAlign)
				{
					tabImageAlign = value;
					this.Invalidate();
				}
			}
		}
		
		[Category("Appearance"), Localizable(true)]
		[DefaultValue(ContentAlignment.MiddleLeft)]
		public ContentAlignment TabTextAlign
		{
			get
			{
				return tabTextAlign;
			}
			set
			{
				if(value != tabTextAlign)
				{
					tabTextAlign = value;
					this.Invalidate();
				}
			}
		}
		
		[Category("Design")]
		[DefaultValue(typeof(Color), "Black")]
		public Color TabSelectedBorderColor
		{
			get
			{
				return selectedBorderColor;
			}
			set
			{
				if(value != selectedBorderColor)
				{
					selectedBorderColor = value;
					this.Invalidate();
				}
			}
		}
		
		[Category("Design")]
		[DefaultValue(typeof(Color), "Gray")]
		public Color TabBorderColor
		{
			get
			{
				return tabBorderColor;
			}
			set
			{
				if(value != tabBorderColor)
				{
					tabBorderColor = value;
					this.Invalidate();
				}
			}
		}

        [Category("Design")]
        [DefaultValue(typeof(Color), "Black")]
		public Color TabMouseOverForeColor
		{
			get
			{
				return mouseOverForeColor;
			}
			set
			{
				if(value != mouseOverForeColor)
				{
					mouseOverForeColor = value;
					this.Invalidate();
				}
			}
		}

        [Category("Design")]
        [DefaultValue(typeof(Color), "Gray")]
        public Color TabDisabledForeColor
        {
            get
            {
                return disabledForeColor;
            }
            set
            {
                if (value != disabledForeColor)
                {
                    disabledForeColor = value;
                    this.Invalidate();
                }
            }
        }
		
		[Category("Design")]
		[DefaultValue(typeof(Color), "Black")]
		public Color TabMouseDownForeColor
		{
			get
			{
				return mouseDownForeColor;
			}
			set
			{
				if(value != mouseDownForeColor)
				{
					mouseDownForeColor = value;
					this.Invalidate();
				}
			}
		}
		
		[Category("Design")]
		public Color TabMouseDownBorderColor
		{
			get
			{
				return mouseDownBorderColor;
			}
			set
			{
				if(value != mouseDownBorderColor)
				{
					mouseDownBorderColor = value;
					this.Invalidate();
				}
			}
		}
		
		[Category("Design")]
		public Color TabMouseOverBorderColor
		{
			get
			{
				return mouseOverBorderColor;
			}
			set
			{
				if(value != mouseOverBorderColor)
				{
					mouseOverBorderColor = value;
					this.Invalidate();
				}
			}
		}
		
		[DefaultValue(4)]
		[Category("Design")]
		public int TabBorderEdgeRadius
		{
			get
			{
				return borderEdgeRadius;
			}
			set
			{
				if(value != borderEdgeRadius)
				{
					borderEdgeRadius = value;
					this.Invalidate();
				}
			}
		}
		
		[DefaultValue(0)]
		[Category("Design")]
		public int TabDescriptionIndentation
		{
			get
			{
				return descriptionIndentation;
			}
			set
			{
				if(value != descriptionIndentation)
				{
					descriptionIndentation = value;
					this.Invalidate();
				}
			}
		}
		
		/// <summary>
		/// An unset description font reads as the control's Font, so DrawText can measure and draw
		/// with this getter directly.
		/// </summary>
		[Category("Appearance"), DefaultValue(null)]
		public Font TabDescriptionFont
		{
			get
			{
				if(descriptionFont != null)
					return descriptionFont;
				return this.Font;
			}
			set
			{
				if(value != descriptionFont)
				{
					descriptionFont = value;
					this.Invalidate();
				}
			}
		}
		
		[Category("Appearance"), Localizable(true), Bindable(true), DefaultValue(null)]
		public Color TabDescriptionForeColor
		{
			get
			{
				return descriptionForeColor;
			}
			set
			{
				if(value != descriptionForeColor)
				{
					descriptionForeColor = value;
					this.Invalidate();
				}
			}
		}
		
		/// <summary>
		/// The value is kept in a local field and is passed to ControlPaint.DrawImageDisabled as
		/// the background for disabled images.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Always), Browsable(true)]
		[DefaultValue(typeof(Color), "Transparent")]
		public override Color BackColor
		{
			get
			{
				return backColor;
			}
			set
			{
				if(backColor != value)
				{
					backColor = value;
					this.Invalidate();
				}
			}
		}
		#endregion
		
		#region Paint control
		
		/// <summary>
		/// The order matters: background first, then the selected tab's filled outline, then the
		/// buttons, so text and images sit on top of the fill.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
            Graphics g = e.Graphics;
			this.InvokePaintBackground(this, e);
			g.SmoothingMode = SmoothingMode.HighQuality;
			
			if(SelectedTab != null)
			{
				// The whole client rectangle is treated as the page area; the outline joins it to
				// the selected tab and fills both with the page's BackColor.
				DrawCombinedRoundedRectangle(g, TabSelectedBorderColor, this.ClientRectangle, GetTabRect(SelectedIndex), borderEdgeRadius, 1, SelectedTab.BackColor);
			}
			
			// Every tab, selected or not, gets its image and text here; only unselected tabs get
			// their own outline.
			for (int i = 0; i < TabPages.Count; i++)
				DrawTabButton(g, i);
		}

        /// <summary>
        /// Lays out and paints one tab button from its current hover, press and enabled state.
        /// </summary>
        void DrawTabButton(Graphics g, int tabPageIndex)
        {
            TabPage currentPage = TabPages[tabPageIndex];
            Rectangle r = GetTabRect(tabPageIndex);
            // Shrinking by one pixel keeps lines drawn on the right and bottom edges inside the
            // tab rectangle.
            r.Width -= 1;
            r.Height -= 1;

            bool pressed = currentPage == pressedTabButton;
            bool hovered = currentPage == hoveredTabButton;

            // Content area: for example, an r of 99x49 with the default 4-pixel margin leaves a
            // 91x41 textRect at r.X+4, r.Y+4.
            Rectangle textRect = new Rectangle(r.X + margin.Left, r.Y + margin.Top, r.Width - margin.Left - margin.Right, r.Height - margin.Top - margin.Bottom);
            Image img = null;
            // The image is looked up in this order: FlatTabPage.Image first, then ImageList by
            // ImageKey, then ImageList by ImageIndex.
            if (currentPage is FlatTabPage)
                img = ((FlatTabPage)currentPage).Image;
            if (img == null && ImageList != null && currentPage.ImageKey != null)
                img = ImageList.Images[currentPage.ImageKey];
            if (img == null && ImageList != null && currentPage.ImageIndex >= 0)
                img = ImageList.Images[currentPage.ImageIndex];

            if (img != null)
            {
                // imageRect starts as the whole content area and is narrowed on one side; textRect
                // gives up the image size plus textImageSpace.
                Rectangle imageRect = textRect;

                switch (tabTextImageRelation)
                {
                    case TextImageRelation.ImageAboveText:
                        imageRect.Height = img.Height;
                        textRect.Y += img.Height + textImageSpace;
                        textRect.Height -= img.Height + textImageSpace;
                        break;

                    // For example, a 16-pixel-wide image in a 91-wide area gets an imageRect 16
                    // wide, and textRect.X moves by 24 while its width drops to 67.
                    case TextImageRelation.ImageBeforeText:
                        imageRect.Width = img.Width;
                        textRect.X += img.Width + textImageSpace;
                        textRect.Width -= img.Width + textImageSpace;
                        break;

                    // The text keeps its top edge and loses height at the bottom, while the image
                    // moves to the bottom edge of the area.
                    case TextImageRelation.TextAboveImage:
                        imageRect.Y = imageRect.Y + imageRect.Height - img.Height;
                        imageRect.Height = img.Height;
                        textRect.Height -= img.Height + textImageSpace;
                        break;

                    case TextImageRelation.TextBeforeImage:
                        imageRect.X = imageRect.X + imageRect.Width - img.Width;
                        imageRect.Width = img.Width;
                        textRect.Width -= img.Width + textImageSpace;
                        break;

                    // Image and text share the full content area.
                    case TextImageRelation.Overlay:
                        break;
                }

                // DrawImage still aligns the image inside imageRect using TabImageAlign.
                DrawImage(g, imageRect, img, pressed, currentPage.Enabled);
            }
            
            // A plain TabPage has no description, so it always takes the single-line path in
            // DrawText.
            DrawText(g, textRect, currentPage.Text, currentPage is FlatTabPage ? ((FlatTabPage)currentPage).DescriptionText : null, hovered, pressed, currentPage.Enabled);
            
            // The selected tab is skipped because OnPaint already outlined it as part of the
            // combined shape.
            if (currentPage != SelectedTab)
            {
                // Shrink and shift the outline to avoid erratic rectangle lines
                Rectangle rr = Rectangle.Inflate(r, -1, -1);
                rr.Offset(-1, 0);

                DrawOutline(g, rr, hovered, pressed, currentPage.Enabled);
            }
        }
		
		/// <summary>
		/// Traces the border clockwise from just right of the top-left corner, adding a quarter arc
		/// of diameter radius*2 at each corner; CloseFigure joins the last arc back to the first
		/// line. DrawOutline calls it only when the radius is above zero.
		/// </summary>
		void DrawRoundedRectangle(Graphics g, Color color, Rectangle rect, int radius, int lineWidth)
		{
			using(Pen p = new Pen(color, lineWidth))
			using(GraphicsPath path = new GraphicsPath())
			{
				path.AddLine(rect.X + radius, rect.Y, rect.X + rect.Width - radius * 2, rect.Y);
				path.AddArc(rect.X + rect.Width - radius * 2, rect.Y, radius * 2, radius * 2, 270, 90);
				path.AddLine(rect.X + rect.Width, rect.Y + radius, rect.X + rect.Width, rect.Y + rect.Height - radius * 2);
				path.AddArc(rect.X + rect.Width - radius * 2, rect.Y + rect.Height - radius * 2, radius * 2, radius * 2, 0, 90);
				path.AddLine(rect.X + rect.Width - radius * 2, rect.Y + rect.Height, rect.X + radius, rect.Y + rect.Height);
				path.AddArc(rect.X, rect.Y + rect.Height - radius * 2, radius * 2, radius * 2, 90, 90);
				path.AddLine(rect.X, rect.Y + rect.Height - radius * 2, rect.X, rect.Y + radius);
				path.AddArc(rect.X, rect.Y, radius * 2, radius * 2, 180, 90);
				path.CloseFigure();
				g.DrawPath(p, path);
			}
		}
		
		/// <summary>
		/// Builds one closed outline around the selected tab and the page area to its right, so the
		/// tab looks joined to the page with no border between them. The page's left edge is the
		/// line x = tabRect.Right, and the path runs along the tab's bottom, left and top edges, up
		/// that line to the page top, around the page, and back down to the tab.
		/// </summary>
		void DrawCombinedRoundedRectangle(Graphics g, Color color, Rectangle pageRect, Rectangle tabRect, int radius, int lineWidth, Color fillColor)
		{
			using(Pen p = new Pen(color, lineWidth))
			using(GraphicsPath path = new GraphicsPath())
			{
				var diameter = radius * 2;
				
				// Reducing the size by one keeps lines at Right and Bottom inside the visible
				// client area.
				pageRect.Width -= 1;
				pageRect.Height -= 1;
				tabRect.Width -= 1;
				tabRect.Height -= 1;
				
				path.AddLine(tabRect.Right - radius, tabRect.Bottom, tabRect.Left + radius, tabRect.Bottom);
				// Arcs are skipped when the radius is 0, leaving square corners formed by the
				// lines alone.
				if(diameter > 0) path.AddArc(tabRect.Left, tabRect.Bottom - diameter, diameter, diameter, 90, 90);
				
				path.AddLine(tabRect.Left, tabRect.Bottom - radius, tabRect.Left, tabRect.Top + radius);
				if(diameter > 0) path.AddArc(tabRect.Left, tabRect.Top, diameter, diameter, 180, 90);
				
				path.AddLine(tabRect.Left + radius, tabRect.Y, tabRect.Right - radius, tabRect.Y);
		
				// The step up to the page top is drawn only when there is room for arcs above the
				// tab. For example, with radius 4 (diameter 8), a tab with Top 2 skips it and the
				// path links straight to the page's top line, while a tab at Top 52 gets an inward
				// arc, a vertical line and an outward arc.
				if(tabRect.Top > pageRect.Top + diameter)
				{
					// The negative sweep bends the curve the other way, giving an inward corner
					// where the tab meets the page.
					if(diameter > 0) path.AddArc(tabRect.Right - diameter, tabRect.Y - diameter, diameter, diameter, 90, -90);
					path.AddLine(tabRect.Right, tabRect.Top - radius, tabRect.Right, pageRect.Top + radius);
					if(diameter > 0) path.AddArc(tabRect.Right, pageRect.Top, diameter, diameter, 180, 90);
				}
				
				path.AddLine(tabRect.Right + radius, pageRect.Top, pageRect.Right - radius, pageRect.Top);
				if(diameter > 0) path.AddArc(pageRect.Right - diameter, pageRect.Top, diameter, diameter, 270, 90);
				
				path.AddLine(pageRect.Right, pageRect.Top + radius, pageRect.Right, pageRect.Bottom - radius);
				if(diameter > 0) path.AddArc(pageRect.Right - diameter, pageRect.Bottom - diameter, diameter, diameter, 0, 90);
				
				path.AddLine(pageRect.Right - radius, pageRect.Bottom, tabRect.Right + radius, pageRect.Bottom);
				
				// This mirrors the top step and is drawn only when the tab ends more than one
				// diameter above the page bottom.
				if(tabRect.Bottom < pageRect.Bottom - diameter)
				{
					if(diameter > 0) path.AddArc(tabRect.Right, pageRect.Bottom - diameter, diameter, diameter, 90, 90);
					path.AddLine(tabRect.Right, pageRect.Bottom - radius, tabRect.Right, tabRect.Bottom + radius);
					if(diameter > 0) path.AddArc(tabRect.Right - diameter, tabRect.Bottom, diameter, diameter, 0, -90);
				}
				
				path.CloseFigure();
				// The fill is drawn before the border so the border stays visible on top; a
				// Transparent fill leaves the painted background showing.
				if(fillColor != Color.Transparent)
					g.FillPath(new SolidBrush(fillColor), path);
				g.DrawPath(p, path);
			}
		}
		
		/// <summary>
		/// Draws the title alone, or the title plus the description split according to
		/// TabTextAlign, in a colour picked from the tab's state.
		/// </summary>
		void DrawText(Graphics g, Rectangle rect, String text, string descriptionText, bool hovered, bool pressed, bool enabled)
		{
            // An empty description is drawn like a missing one, through the single-line path.
            if (descriptionText == string.Empty)
                descriptionText = null;

            // A one-pixel shift down and right while pressed, matching DrawImage, gives a pushed
            // look; disabled tabs never shift.
            if (pressed & enabled)
            {
                rect.X += 1;
                rect.Y += 1;
            }

            
            // Working with ContentAlignment

            // Draw main text
            StringFormat strFormat = new StringFormat();
            //Drawing in Anchored Direction

            switch (this.tabTextAlign)
            {
                // "Set the horizontal alignment of the text."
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

            switch (this.tabTextAlign)
            {
                //"Set the vertical alignment of the text."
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

            // Priority: the disabled colour first, then pressed, then hovered, and otherwise the
            // control's ForeColor.
            Color foreColor = this.ForeColor;
			if(enabled)
			{
				if(pressed)
				{
					foreColor = TabMouseDownForeColor;
				}
				else if(hovered)
				{
                    foreColor = TabMouseOverForeColor;
				}
			}
            else
            {
                foreColor = TabDisabledForeColor;
            }


            if (descriptionText == null)
            {
                //Draw the text with the configured alignment
                g.DrawString(text, this.Font, new SolidBrush(foreColor), rect, strFormat);
            }
            else
            {
                //Measure the text to see how much space there is to draw
                SizeF textSize = g.MeasureString(text, this.Font);
                SizeF descriptionSize = g.MeasureString(descriptionText == null ? "" : descriptionText, TabDescriptionFont);
                //We have more than one string to draw, so we need to allocate room first
                Rectangle topRect = new Rectangle(rect.Location, rect.Size);
                Rectangle bottomRect = new Rectangle(rect.Location, rect.Size);
                // The copies let the middle case change line alignment per string without touching
                // strFormat.
                StringFormat topFormat = new StringFormat(strFormat);
                StringFormat bottomFormat = new StringFormat(strFormat);
                switch (this.tabTextAlign)
                {
                    //"Set the vertical alignment of the text."
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.TopCenter:
                    case ContentAlignment.TopRight:
                        // Top: both strings keep Near line alignment, and the description starts
                        // one title height plus 2 pixels lower.
                        bottomRect.Y += (int)(textSize.Height) + 2;
                        break;
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.MiddleCenter:
                    case ContentAlignment.MiddleRight:
                        // Middle: the title sits at the bottom of the upper half and the
                        // description at the top of the lower half. For example, a rect height of
                        // 41 gives halves of 19, and the description starts 21 pixels down,
                        // leaving a 2-pixel gap.
                        topRect.Height = rect.Height / 2 - 1;
                        bottomRect.Height = rect.Height / 2 - 1;
                        bottomRect.Y = rect.Y + topRect.Height + 2;

                        topFormat.LineAlignment = StringAlignment.Far;
                        bottomFormat.LineAlignment = StringAlignment.Near;
                        break;
                    case ContentAlignment.BottomLeft:
                    case ContentAlignment.BottomCenter:
                    case ContentAlignment.BottomRight:
                        // Bottom: both strings keep Far line alignment, and the title area ends
                        // above the measured description height plus 2, so the title sits just
                        // above the description.
                        topRect.Height -= (int)(descriptionSize.Height) + 2;
                        break;
                }
                // Only the description moves right; its rectangle keeps its width and so reaches
                // further right by the same amount.
                bottomRect.X += descriptionIndentation;
                //Draw the strings vertically aligned in the way described above
                g.DrawString(text, this.Font, new SolidBrush(foreColor), topRect, topFormat);
                g.DrawString(descriptionText, TabDescriptionFont, new SolidBrush(TabDescriptionForeColor), bottomRect, bottomFormat);
            }
		}
		
		/// <summary>
		/// Places the image at its own pixel size inside rect according to TabImageAlign; the image
		/// is not scaled to fit.
		/// </summary>
		void DrawImage(Graphics g, Rectangle rect, Image img, bool pressed, bool enabled)
		{
			if(pressed & enabled)
			{
				rect.X += 1;
				rect.Y += 1;
			}
			
			int x = rect.X;
			int y = rect.Y;
			
			// Left alignments fall through with x unchanged; for example, a 16-pixel image in a
			// 91-wide rect is centred at x + 37.
			switch(tabImageAlign)
			{
				// "Set the horizontal alignment of the image."
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					x += (rect.Width - img.Width) / 2;
					break;
				
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					x += rect.Width - img.Width;
					break;
			}
			
			// Top alignments keep y, and middle uses integer division; for example, a 41-high rect
			// and a 16-high image give y + 12.
			switch(tabImageAlign)
			{
				//Set the vertical alignment of the image
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleRight:
					y += (rect.Height - img.Height) / 2;
					break;
				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					y += rect.Height - img.Height;
					break;
			}
			
			// Disabled images are drawn greyed by ControlPaint, with BackColor passed as the
			// background colour.
			if(enabled)
				g.DrawImage(img, new Rectangle(x, y, img.Width, img.Height));
			else
				ControlPaint.DrawImageDisabled(g, img, x, y, this.BackColor);
		}
		
		/// <summary>
		/// Border colour: pressed over hovered over TabBorderColor; a Transparent result draws
		/// nothing.
		/// </summary>
		void DrawOutline(Graphics g, Rectangle rect, bool hovered, bool pressed, bool enabled)
		{
			Color color = TabBorderColor;
			
			if(pressed)
			{
				color = mouseDownBorderColor;
			}
			else if(hovered)
			{
				color = mouseOverBorderColor;
			}
			
			if(color != Color.Transparent)
			{
				// A radius of 0 falls back to a plain rectangle, since DrawRoundedRectangle always
				// adds arcs.
				if(borderEdgeRadius > 0)
				{
					DrawRoundedRectangle(g, color, rect, borderEdgeRadius, 1);
				}
				else
				{
					Pen p = new Pen(color, 1);
					g.DrawRectangle(p, rect);
				}
			}
		}
		
		#endregion
		
		#region Events
		/// <summary>
		/// Returns the first tab whose rectangle contains the point, or null when the point is
		/// outside every tab, such as over the page area.
		/// </summary>
		TabPage HitTestTabs(Point p)
		{
			for(int i = 0; i < this.TabCount; i++)
				if(GetTabRect(i).Contains(p))
					return TabPages[i];
			return null;
		}
		
		/// <summary>
		/// Setting Cancel before calling the base means Selecting handlers already see it true for
		/// a disabled page, so the page stays unselected unless a handler resets it.
		/// </summary>
		protected override void OnSelecting(TabControlCancelEventArgs e)
		{
			if(!e.TabPage.Enabled)
			{
				e.Cancel = true;
			}
			
			base.OnSelecting(e);
		}
		
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			
			if(hoveredTabButton != null)
			{
				// The index is looked up before the field is cleared, so only that tab is
				// repainted, now without its hover colours.
				Rectangle oldRect = GetTabRect(TabPages.IndexOf(hoveredTabButton));
				hoveredTabButton = null;
				this.Invalidate(oldRect);
			}
		}
		
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			
			//Check if the mouse is still over the same button, if it is then don't bother redrawing
			if(hoveredTabButton != null && GetTabRect(TabPages.IndexOf(hoveredTabButton)).Contains(e.Location))
				return;
			
			TabPage oldhoveredTabButton = hoveredTabButton;
			// HitTestTabs returns null over the page area, which clears the hover state.
			hoveredTabButton = HitTestTabs(e.Location);
			
			//Only redraw if the mouse is over a new item
			if(hoveredTabButton != oldhoveredTabButton)
			{
				//Redraw the old button
				if(oldhoveredTabButton != null)
				{
					Rectangle oldRect = GetTabRect(TabPages.IndexOf(oldhoveredTabButton));
					this.Invalidate(oldRect);
				}
				
				//Redraw hoveredTabButton
				if(hoveredTabButton != null)
				{
					Rectangle newRect = GetTabRect(TabPages.IndexOf(hoveredTabButton));
					this.Invalidate(newRect);
				}
			}
		}
		
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Only left clicks set the pressed tab; other buttons return before base.OnMouseDown.
			if((e.Button & MouseButtons.Left) == MouseButtons.None)
				return;
			
			//Redraw even if it is the same button for mouse down
			//because it is required for the pressed graphics to load
			TabPage oldPressedTabButton = pressedTabButton;
			
			// Pressing outside every tab sets the pressed tab to null.
			pressedTabButton = HitTestTabs(e.Location);
			
			if(oldPressedTabButton != pressedTabButton)
			{
				if(oldPressedTabButton != null)
				{
					//Redraw the old button
					Rectangle oldRect = GetTabRect(TabPages.IndexOf(oldPressedTabButton));
					this.Invalidate(oldRect);
				}
				
				if(pressedTabButton != null)
				{
					//Redraw pressedTabButton
					Rectangle newRect = GetTabRect(TabPages.IndexOf(pressedTabButton));
					this.Invalidate(newRect);
				}
            }
			
			base.OnMouseDown(e);
		}
		
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// A release with no pressed tab only reaches the base handler.
			if(pressedTabButton != null)
			{
				//Redraw pressedTabButton
				TabPage oldPressedTabButton = pressedTabButton;
				pressedTabButton = null;
				
				Rectangle oldRect = GetTabRect(TabPages.IndexOf(oldPressedTabButton));
				// Hover is cleared too; the next OnMouseMove hit-tests again and restores it if
				// the pointer is still over a tab.
				hoveredTabButton = null;
				this.Invalidate(oldRect);
			}
			
			base.OnMouseUp(e);
		}
		#endregion
		
	}
	
	// Custom TabPage class that can contain image and description
	public class FlatTabPage : TabPage
	{
		Image image = null;
		string descriptionText = null;
		
		/// <summary>
		/// The tab button is painted by the parent control, so each setter here invalidates the
		/// whole Parent rather than the page; a page with no parent skips the repaint.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(null)]
		[Category("Appearance")]
		public Image Image
		{
			get { return image; }
			set
			{
				if(image != value)
				{
					image = value;
					if(this.Parent != null)
						this.Parent.Invalidate();
				}
			}
		}
		
		/// <summary>
		/// Declared with new so the property shows in the designer and editor; changing it repaints
		/// the parent so DrawTabButton uses the disabled colours.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Always), Browsable(true)]
		public new bool Enabled
		{
			get { return base.Enabled; }
			set
			{
				if(value != base.Enabled)
				{
					base.Enabled = value;
					if(this.Parent != null)
						this.Parent.Invalidate();
				}
			}
		}
		
		/// <summary>
		/// A null or empty description makes DrawText draw the title alone.
		/// </summary>
		[Category("Appearance"), Localizable(true), Bindable(true), DefaultValue(null)]
		public string DescriptionText
        {
			get { return descriptionText; }
			set
			{
				if(value != descriptionText)
				{
					descriptionText = value;
					if(this.Parent != null)
						this.Parent.Invalidate();
				}
			}
		}
		
	}
}
