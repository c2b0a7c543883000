/*
 * Defines the items of a scrolling credits view, loadable from XML with a Credits root: containers
 * that stack children, text and links, spacers and images. Layout runs top-down through
 * Recalculate, where each item places itself at the given position and sets its Height. A
 * container adds up its visible children's heights to find the next top. Painting, mouse moves,
 * clicks and leaves pass down the same tree, filtered by visibility and each item's rectangle, and
 * any change to content or children calls RequestRecalc.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace evneRo
{
    /// <summary>
    /// Item that stacks its child items top to bottom. Children take their font, colour and
    /// alignment from it unless they set their own.
    /// </summary>
    [XmlRoot("Credits")]
    public class ContainerItem : CreditsScrollerItem
    {
        private readonly Collection<CreditsScrollerItem> items;

        public ContainerItem()
        {
            items = new ItemCollection(this);
        }

        /// <summary>
        /// Each XML element name maps to one item type, so a Container element nests another
        /// ContainerItem.
        /// </summary>
        [XmlElement("Text", typeof(TextItem))]
        [XmlElement("Spacer", typeof(SpacerItem))]
        [XmlElement("Image", typeof(ImageItem))]
        [XmlElement("Container", typeof(ContainerItem))]
        public Collection<CreditsScrollerItem> Items => items;

        /// <summary>Sets the parent of every item added, so that it inherits and reports changes.</summary>
        private class ItemCollection : Collection<CreditsScrollerItem>
        {
            private readonly ContainerItem owner;

            public ItemCollection(ContainerItem owner) => this.owner = owner;

            /// <summary>
            /// Parent is set before the item joins the list, and every change to the list requests
            /// a new layout of the owner.
            /// </summary>
            protected override void InsertItem(int index, CreditsScrollerItem item)
            {
                item.Parent = owner;
                base.InsertItem(index, item);
                owner.RequestRecalc();
            }

            protected override void SetItem(int index, CreditsScrollerItem item)
            {
                item.Parent = owner;
                base.SetItem(index, item);
                owner.RequestRecalc();
            }

            protected override void RemoveItem(int index)
            {
                // The removed item is read and detached while it is still in the list.
                this[index].Parent = null;
                base.RemoveItem(index);
                owner.RequestRecalc();
            }

            protected override void ClearItems()
            {
                // Every item loses its parent before the list is emptied.
                foreach (CreditsScrollerItem item in this) item.Parent = null;
                base.ClearItems();
                owner.RequestRecalc();
            }
        }

        /// <summary>
        /// Returns the added item so the helpers below can hand it back for further setup.
        /// </summary>
        private T Add<T>(T item) where T : CreditsScrollerItem
        {
            items.Add(item);
            return item;
        }

        public TextItem AddTextItem(string text, Font font, Color color) => Add(new TextItem { Text = text, Font = font, Color = color });
        public TextItem AddTextItem(string text, Font font) => Add(new TextItem { Text = text, Font = font });
        public TextItem AddTextItem(string text) => Add(new TextItem { Text = text });
        /// <summary>
        /// The Url is also used as the visible text.
        /// </summary>
        public TextItem AddLinkItem(string url) => Add(new TextItem { Text = url, Url = url });
        public TextItem AddLinkItem(string text, string url) => Add(new TextItem { Text = text, Url = url });
        public SpacerItem AddSpacingItem(int height) => Add(new SpacerItem { Spacing = height });
        public ImageItem AddImageItem(Image image) => Add(new ImageItem { Image = image });
        public ContainerItem AddContainerItem() => Add(new ContainerItem());

        internal override void Recalculate(Graphics g, int x, int y, int maxWidth, int maxHeight)
        {
            base.Recalculate(g, x, y, maxWidth, maxHeight);
            // Children start at the container's top. At y = 100 with visible heights 20, 10 and
            // 30, they are placed at 100, 120 and 130, and the container's Height becomes 60.
            int top = y;
            foreach (CreditsScrollerItem item in items)
            {
                // Hidden items are skipped, take no space and keep their last layout.
                if (!item.Visible) continue;
                item.Recalculate(g, x, top, maxWidth, maxHeight);
                top += item.Height;
            }
            Height = top - y;
        }

        internal override void Paint(Graphics g, Rectangle clipRect)
        {
            foreach (CreditsScrollerItem item in items)
            {
                // Only visible children that overlap the area being painted are drawn.
                if (item.Visible && item.Rect.IntersectsWith(clipRect)) item.Paint(g, clipRect);
            }
        }

        internal override void OnMouseMove(MouseEventArgs e, out Cursor newCursor)
        {
            base.OnMouseMove(e, out newCursor);
            foreach (CreditsScrollerItem item in items)
            {
                if (!item.Visible) continue;
                item.OnMouseMove(e, out Cursor c);
                // Every visible child gets the move, not only the one under the pointer. The first
                // cursor that is not null wins, with the container's own taking precedence over
                // any child's.
                newCursor = newCursor ?? c;
            }
        }

        internal override void OnMouseClick(MouseEventArgs e)
        {
            foreach (CreditsScrollerItem item in items)
            {
                // A click goes to each visible child whose rectangle holds the point.
                if (item.Visible && item.Rect.Contains(e.Location)) item.OnMouseClick(e);
            }
        }

        internal override void OnMouseLeave()
        {
            base.OnMouseLeave();
            // Leave reaches all children, hidden ones included.
            foreach (CreditsScrollerItem item in items) item.OnMouseLeave();
        }
    }

    /// <summary>
    /// A line (or wrapped lines) of text. With a Url it is a link: the hand cursor and an
    /// underline show while hovered, a click opens the Url.
    /// </summary>
    public class TextItem : CreditsScrollerItem
    {
        private string text;

        [XmlText]
        public string Text
        {
            get => text;
            set
            {
                text = value;
                RequestRecalc();
            }
        }

        /// <summary>
        /// XmlSerializer omits the attribute when Url is null.
        /// </summary>
        [XmlAttribute, System.ComponentModel.DefaultValue(null)]
        public string Url { get; set; }

        internal override void Recalculate(Graphics g, int x, int y, int maxWidth, int maxHeight)
        {
            base.Recalculate(g, x, y, maxWidth, maxHeight);
            // The text is measured with maxWidth as the limit, so long text wraps and the height
            // covers all lines. The fractional height is rounded up, e.g. 14.2 becomes 15, and
            // null text is measured as an empty string.
            Height = (int)Math.Ceiling(g.MeasureString(text ?? string.Empty, GetFontForRendering(), maxWidth).Height);
        }

        internal override void Paint(Graphics g, Rectangle clipRect)
        {
            Font font = GetFontForRendering();
            // An underlined copy of the font is made only for a hovered link and disposed after
            // drawing; otherwise the variable is null and the normal font is used.
            using (Font link = Url != null && IsMouseHovering ? new Font(font, font.Style | System.Drawing.FontStyle.Underline) : null)
            using (var brush = new SolidBrush(GetColorForRendering()))
            using (var format = new StringFormat { Alignment = GetStringAlignmentForRendering() })
            {
                g.DrawString(text, link ?? font, brush, Rect, format);
            }
        }

        internal override void OnMouseMove(MouseEventArgs e, out Cursor newCursor)
        {
            base.OnMouseMove(e, out newCursor);
            // The hand cursor replaces the base cursor only for a link under the pointer.
            if (Url != null && IsMouseHovering) newCursor = Cursors.Hand;
        }

        internal override void OnMouseClick(MouseEventArgs e)
        {
            // Clicking plain text does nothing; a link hands its Url to Process.Start.
            if (Url != null) Process.Start(Url);
        }

        protected override void OnMouseHoveringChanged()
        {
            // Only links look different when hovered, so only they repaint.
            if (Url != null) RequestRepaint();
        }
    }

    /// <summary>Empty vertical space of Spacing pixels.</summary>
    public class SpacerItem : CreditsScrollerItem
    {
        private int spacing;

        [XmlAttribute]
        public int Spacing
        {
            get => spacing;
            set
            {
                spacing = value;
                RequestRecalc();
            }
        }

        internal override void Recalculate(Graphics g, int x, int y, int maxWidth, int maxHeight)
        {
            base.Recalculate(g, x, y, maxWidth, maxHeight);
            // The spacer's height is exactly its spacing, and Paint draws nothing.
            Height = spacing;
        }

        internal override void Paint(Graphics g, Rectangle clipRect)
        {
        }
    }

    /// <summary>An image at its own size, placed by the alignment. In XML it is a base64 PNG.</summary>
    public class ImageItem : CreditsScrollerItem
    {
        private Image image;

        [XmlIgnore]
        public Image Image
        {
            get => image;
            set
            {
                image = value;
                RequestRecalc();
            }
        }

        /// <summary>
        /// The Image itself is not serialised. This string carries it as a base64-encoded PNG, or
        /// null when there is no image.
        /// </summary>
        [XmlText]
        public string ImageXml
        {
            get
            {
                if (image == null) return null;
                using (var ms = new MemoryStream())
                {
                    image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
            // The stream is left open because an image from Image.FromStream needs its stream for
            // as long as it lives. Null or empty text clears the image.
            set => image = string.IsNullOrEmpty(value) ? null : Image.FromStream(new MemoryStream(Convert.FromBase64String(value)));
        }

        internal override void Recalculate(Graphics g, int x, int y, int maxWidth, int maxHeight)
        {
            base.Recalculate(g, x, y, maxWidth, maxHeight);
            // Without an image the item takes no height.
            Height = image?.Height ?? 0;
        }

        internal override void Paint(Graphics g, Rectangle clipRect)
        {
            if (image == null) return;
            int left;
            switch (GetStringAlignmentForRendering())
            {
                case StringAlignment.Near: left = Rect.Left; break;
                case StringAlignment.Far: left = Rect.Right - image.Width; break;
                // Centred placement puts a 100-pixel image in a 300-pixel-wide Rect 100 pixels
                // from the left. Near uses the left edge of Rect, and Far puts the image's right
                // edge on Rect's right edge.
                default: left = Rect.Left + (Rect.Width - image.Width) / 2; break;
            }
            // The image is drawn at its own size without scaling, even when it is wider than Rect.
            g.DrawImage(image, left, Rect.Top, image.Width, image.Height);
        }
    }
}
