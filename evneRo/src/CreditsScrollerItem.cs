/*
 * Abstract base for entries in the credits tree, holding layout, font, color, alignment and
 * visibility plus their XML mapping. Style is inherited: a null font, empty color or Default
 * alignment defers to Parent, up to the root, where SystemFonts.DefaultFont, black and Center are
 * the fallbacks. Property changes call RequestRecalc or RequestRepaint, which walk up the Parent
 * chain raising InvalidateRequired so the hosting control repaints and, for recalcs, lays the tree
 * out again. The Xml properties and ShouldSerialize methods let XmlSerializer store font and color
 * as text attributes and leave unset values out.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

namespace evneRo
{
    public abstract class CreditsScrollerItem
    {
        /// <summary>
        /// Layout box in content coordinates, filled by Recalculate; Height has a protected setter
        /// for derived layouts.
        /// </summary>
        private Rectangle rect = new Rectangle(0, 0, 0, 0);
        /// <summary>
        /// Null means the font is inherited from Parent.
        /// </summary>
        private Font font = null;
        /// <summary>
        /// Color.Empty means the color is inherited from Parent.
        /// </summary>
        private Color color = Color.Empty;
        /// <summary>
        /// Font built by GetFontForRendering when fontSize or fontStyle override the inherited
        /// font; kept for reuse and disposed when rebuilt.
        /// </summary>
        private Font cachedFont;
        /// <summary>
        /// Size and style overrides applied on top of an inherited font; when an explicit Font
        /// exists, the setters fold them into it.
        /// </summary>
        private float? fontSize = null;
        private FontStyle? fontStyle = null;
#pragma warning disable 0414
        private ItemAlignment alignment = ItemAlignment.Default;
#pragma warning restore
        bool isMouseHovering = false;
        private bool visible = true;

        /// <summary>
        /// Default defers to Parent; GetAlignmentForRendering falls back to Center when no ancestor
        /// sets one.
        /// </summary>
        public enum ItemAlignment
        {
            Default, Left, Center, Right
        }

        [XmlIgnore]
        public Font Font
        {
            get
            {
                return font;
            }
            set
            {
                font = value;
                RequestRecalc();
            }
        }

        [XmlIgnore]
        public float? FontSize
        {
            get
            {
                // An explicit font wins: its point size is reported even if fontSize holds another
                // value.
                if (Font != null)
                    return Font.SizeInPoints;
                return fontSize;
            }
            set
            {
                fontSize = value;
                // With an explicit font the size is applied by building a new font of the same
                // family and style, which also requests a recalc; without one it waits in fontSize
                // for rendering.
                if (fontSize.HasValue &&  Font != null)
                    Font = new Font(Font.FontFamily.Name, 
                        fontSize.Value,
                        Font.Style);
            }
        }

        [XmlIgnore]
        public FontStyle? FontStyle
        {
            get
            {
                if (Font != null)
                    return Font.Style;
                return fontStyle;
            }
            set
            {
                // Unlike FontSize, with an explicit font the style is only folded into the new
                // font and fontStyle is left unchanged.
                if (Font != null && value.HasValue)
                    Font = new Font(Font, value.Value);
                else
                    fontStyle = value;
            }
        }

        [XmlIgnore]
        public Color Color
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
                // Color changes need only a repaint, not a new layout.
                RequestRepaint();
            }
        }

        [XmlIgnore]
        public int Height
        {
            get { return rect.Height; }
            protected set { rect.Height = value; }
        }

        [XmlIgnore]
        public int Width
        {
            get
            {
                return rect.Width;
            }
            set
            {
                rect.Width = value;
            }
        }

        [XmlIgnore]
        public int Top
        {
            get
            {
                return rect.Top;
            }
            set
            {
                rect.Y = value;
            }
        }

        [XmlIgnore]
        public int Left
        {
            get
            {
                return rect.Left;
            }
            set
            {
                rect.X = value;
            }
        }

        /// <summary>
        /// Dimensions of items
        /// </summary>
        [XmlIgnore]
        public Rectangle Rect
        {
            get
            {
                return rect;
            }
            protected set
            {
                rect = value;
            }
        }
        [DefaultValue(ItemAlignment.Default)]
        [XmlAttribute]
        public ItemAlignment Alignment
        {
            get
            {
                return alignment;
            }
            set
            {
                alignment = value;
                RequestRecalc();
            }
        }

        /// <summary>
        /// Check if item should be recalculated.
        /// </summary>
        [XmlIgnore]
        internal bool RecalcNeeded { get; private set; }

        /// <summary>
        /// Set by the owning container; drives style inheritance and carries recalc and repaint
        /// requests up the tree.
        /// </summary>
        [XmlIgnore]
        public CreditsScrollerItem Parent { get; internal set; }

        [XmlIgnore]
        public bool IsMouseHovering
        {
            get { return isMouseHovering; }
            // Calls OnMouseHoveringChanged only on an actual change, so repeated moves inside an
            // item do not call it again.
            protected set
            {
                if (value != isMouseHovering)
                {
                    isMouseHovering = value;
                    OnMouseHoveringChanged();
                }
            }
        }

        [DefaultValue(null)]
        [XmlAttribute("Name")]
        public string Name { get; set; }

        [DefaultValue(true)]
        [XmlAttribute("Visible")]
        public bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                if (value != visible)
                {
                    visible = value;
                    // Hiding or showing changes layout, so a recalc is requested, but only when
                    // the value differs.
                    RequestRecalc();
                }
            }
        }

        #region Xml Serialization

        /// <summary>
        /// Font as an invariant-culture FontConverter string, so the XML reads the same under any
        /// culture. The setter writes the field directly, so loading requests no recalc; null or
        /// blank text means inherit.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), XmlAttribute("Font")]
        public string FontXml
        {
            get
            {
                if (font == null)
                    return null;

                FontConverter fc = new FontConverter();
                return fc.ConvertToInvariantString(font);
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                    font = null;
                else
                {
                    FontConverter fc = new FontConverter();
                    font = fc.ConvertFromInvariantString(value) as Font;
                }
            }
        }

        /// <summary>
        /// Leaves out the Font attribute when the font is inherited.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeFontXml()
        {
            return font != null;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), XmlAttribute("Color")]
        public string ColorXml
        {
            get
            {
                // ColorTranslator.ToHtml gives a color name or #RRGGBB hex; Empty writes no
                // attribute.
                if (color.IsEmpty)
                    return null;
                else
                    return ColorTranslator.ToHtml(color);
            }
            // Blank text means inherit; other text is parsed by ColorTranslator.FromHtml and
            // stored straight in the field without a repaint request.
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                    color = Color.Empty;
                else
                    color = ColorTranslator.FromHtml(value);
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeColorXml()
        {
            return !color.IsEmpty;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeAlignment()
        {
            return this.alignment != ItemAlignment.Default;
        }

        /// <summary>
        /// True when Name holds non-blank text.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeName => !string.IsNullOrWhiteSpace(Name);

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), XmlAttribute("FontSize")]
        public float FontSizeXml
        {
            get
            {
                // Returns 0 when there is neither a font nor a size override;
                // ShouldSerializeFontSizeXml keeps that value out of the XML.
                if (this.Font != null)
                    return Font.SizeInPoints;
                return fontSize.GetValueOrDefault();
            }
            set
            {
                this.fontSize = value;
                if (Font != null)
                    Font = new Font(Font.FontFamily.Name, fontSize.Value, Font.Style);
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeFontSizeXml()
        {
            // Size is written separately only without an explicit font, since an explicit font's
            // size is already in the Font attribute.
            return Font == null && fontSize.HasValue;
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), XmlAttribute("FontStyle")]
        public FontStyle FontStyleXml
        {
            get
            {
                if (this.fontStyle.HasValue)
                    return fontStyle.Value;
                return System.Drawing.FontStyle.Regular;
            }
            set
            {
                // Routes through FontStyle, so with an explicit font already loaded the style is
                // folded into it.
                FontStyle = value;
            }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeFontStyleXml()
        {
            return Font == null && fontStyle.HasValue;
        }

        #endregion


        protected CreditsScrollerItem()
        {
            // Each new item starts needing layout until Recalculate clears the flag.
            RecalcNeeded = true;
        }

        public event EventHandler InvalidateRequired;

        /// <summary>
        /// Marks this item and every ancestor as needing layout and raises InvalidateRequired at
        /// each level with subscribers; the control listens on the root, so a change deep in the
        /// tree reaches OnPaint, which lays out again because the root is now marked.
        /// </summary>
        internal void RequestRecalc()
        {
            this.RecalcNeeded = true;
            if (Parent != null)
                Parent.RequestRecalc();
            if (InvalidateRequired != null)
                InvalidateRequired(this, new EventArgs());
        }

        /// <summary>
        /// Same upward walk as RequestRecalc but leaves RecalcNeeded alone, so the next paint
        /// redraws without new layout.
        /// </summary>
        internal void RequestRepaint()
        {
            if (Parent != null)
                Parent.RequestRepaint();
            if (InvalidateRequired != null)
                InvalidateRequired(this, new EventArgs());
        }

        internal virtual void Recalculate(Graphics g, int x, int y, int maxWidth, int maxHeight)
        {
            // The base layout takes the whole offered box; from the control's call that is the
            // client width by int.MaxValue.
            this.rect = new Rectangle(x, y, maxWidth, maxHeight);
            RecalcNeeded = false;
        }

        internal abstract void Paint(Graphics g, Rectangle clipRect);

        internal virtual void OnMouseClick(MouseEventArgs e)
        { }

        internal virtual void OnMouseLeave()
        {
            IsMouseHovering = false;
        }

        internal virtual void OnMouseMove(MouseEventArgs e, out Cursor newCursor)
        {
            // Hover is tested in content coordinates, which the control produces by adding its
            // scroll offset.
            IsMouseHovering = Rect.Contains(e.Location);
            newCursor = null;
        }

        protected virtual void OnMouseHoveringChanged()
        { }

        /// <summary>
        /// Check for changes and get correct font for rendering
        /// </summary>
        protected virtual Font GetFontForRendering()
        {
            // Font lookup order: own font, then the parent's rendering font (recursively), then
            // SystemFonts.DefaultFont.
            Font rFont = font;
            if (rFont == null && this.Parent != null)
                rFont = Parent.GetFontForRendering();
            if (rFont == null)
                rFont = SystemFonts.DefaultFont;

            // With no overrides, or overrides that already match the base font, the base font
            // itself is returned and nothing is allocated.
            if (rFont == null || (!fontStyle.HasValue && !fontSize.HasValue))
                return rFont;
            if ((!fontStyle.HasValue || rFont.Style == fontStyle.Value) &&
                (!fontSize.HasValue || rFont.SizeInPoints == fontSize.Value))
                return rFont;

            // Rebuilds only when family, overridden size or overridden style differ from the
            // cache. A parent font of Arial 10 Regular with fontSize 14 builds Arial 14 Regular
            // once, then reuses it on later paints.
            if (cachedFont == null || 
                !cachedFont.FontFamily.Equals(rFont.FontFamily) ||
                (fontSize.HasValue && cachedFont.SizeInPoints != fontSize.Value) ||
                (fontStyle.HasValue && cachedFont.Style != fontStyle.Value))
            {
                if (cachedFont != null)
                    cachedFont.Dispose();
                cachedFont = new Font(rFont.FontFamily.Name, 
                    fontSize.HasValue ? fontSize.Value : rFont.SizeInPoints,
                    fontStyle.HasValue ? fontStyle.Value : rFont.Style);
            }
            return cachedFont;
        }

        /// <summary>
        /// Get correct color for rendering
        /// </summary>
        protected virtual Color GetColorForRendering()
        {
            // Own color, else the nearest ancestor's, else black.
            if (!color.IsEmpty)
                return color;
            else if (Parent != null)
                return Parent.GetColorForRendering();
            else
                return Color.Black;
        }

        /// <summary>
        /// Get correct alignment for rendering
        /// </summary>
        protected virtual ItemAlignment GetAlignmentForRendering()
        {
            if (alignment != ItemAlignment.Default)
                return alignment;
            else if (Parent != null)
                return Parent.GetAlignmentForRendering();
            else
                // if we got here, no parent is specifying default alignment, we can assume this is the RootItem
                return ItemAlignment.Center;
        }

        /// <summary>
        /// Get <see cref="StringAlignment"/> corresponding to alignment for rendering
        /// </summary>
        protected virtual StringAlignment GetStringAlignmentForRendering()
        {
            // Left maps to Near and Right to Far; Center and any other value center the text.
            switch (GetAlignmentForRendering())
            {
                case ItemAlignment.Left:
                    return StringAlignment.Near;
                case ItemAlignment.Right:
                    return StringAlignment.Far;
                default:
                    return StringAlignment.Center;
            }
        }
    }
}
