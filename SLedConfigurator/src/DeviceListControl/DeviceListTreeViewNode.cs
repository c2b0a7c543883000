/*
 * Abstract base for nodes of the owner-drawn device list tree. It keeps the owning TreeView and
 * offers drawing helpers that subclasses call from their Draw overrides. GetTextColor picks the
 * text color. DrawSingleLineText and DrawDoubleLineText lay out one or two lines of text inside
 * the node bounds with TextRenderer. Subclasses must implement Remove, and may override Dispose,
 * which does nothing here.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using evneRo;

namespace SLedConfigurator.DeviceListControl
{
    public abstract class DeviceListTreeViewNode : TreeNode, System.IDisposable
    {
        /// <summary>
        /// The owner is stored because TreeNode.TreeView stays null until the node is in a tree.
        /// Subclasses need a tree before that point, to marshal events onto the UI thread and to
        /// re-sort.
        /// </summary>
        protected DeviceListTreeViewNode(TreeView owner)
        {
            Owner = owner;
        }

        public TreeView Owner { get; private set; }

        /// <summary>
        /// Default drawing hands the node back to the TreeView's standard rendering.
        /// </summary>
        public virtual void Draw(DrawTreeNodeEventArgs e)
        {
            e.DrawDefault = true;
        }

        public abstract bool Remove();

        #region Helper methods

        /// <summary>
        /// An explicit node ForeColor wins. Otherwise a focused node in a DoubleBufferedTreeView
        /// uses that tree's selected-text color, and every other case uses the tree's ForeColor.
        /// The node must already be in a tree, because this reads TreeView.
        /// </summary>
        protected Color GetTextColor(bool isFocused)
        {
            if (!ForeColor.IsEmpty)
            {
                return ForeColor;
            }
            else 
            {
                if (isFocused && TreeView is DoubleBufferedTreeView)
                {
                    return ((DoubleBufferedTreeView)TreeView).SelectedNodeTextColor;
                }
                else
                {
                    return TreeView.ForeColor;
                }
            }
        }

        protected void DrawSingleLineText(Graphics g, Rectangle rect, string text, Color color, Font font)
        {
            StringFormat drawFormat = new StringFormat(StringFormatFlags.NoWrap);
            drawFormat.Alignment = StringAlignment.Near;
            drawFormat.LineAlignment = StringAlignment.Center;
            TextRenderer.DrawText(g, text, font, rect, color, TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter);
        }

        protected void DrawDoubleLineText(Graphics g, Rectangle rect, string upperText, string lowerText, Color upperColor, Color lowerColor, Font upperFont, Font lowerFont, int lowerIndent)
        {
            StringFormat upperDrawFormat = new StringFormat(StringFormatFlags.NoWrap);
            upperDrawFormat.LineAlignment = StringAlignment.Near;
            upperDrawFormat.Alignment = StringAlignment.Near;
            upperDrawFormat.Trimming = StringTrimming.None;

            StringFormat lowerDrawFormat = new StringFormat();
            lowerDrawFormat.LineAlignment = StringAlignment.Near;
            lowerDrawFormat.Alignment = StringAlignment.Near;
            lowerDrawFormat.Trimming = StringTrimming.EllipsisWord;

            // Empty text is measured as "Ag" so that an empty line still reserves one font-height.
            // The lower text is measured word-wrapped within the width left after the indent.
            SizeF upperSize = g.MeasureString(string.IsNullOrEmpty(upperText) ? "Ag" : upperText, upperFont);
            SizeF lowerSize = g.MeasureString(string.IsNullOrEmpty(lowerText) ? "Ag" : lowerText, lowerFont, rect.Width - lowerIndent, lowerDrawFormat);

            Rectangle upperRect = new Rectangle(rect.Location, rect.Size);
            Rectangle lowerRect = new Rectangle(rect.Location, rect.Size);
            lowerRect.X += lowerIndent - 0;
            lowerRect.Width -= lowerIndent - 0;

            // When both lines plus 4 px of spacing do not fit, the upper line takes its measured
            // height and the lower rectangle takes the rest. For a rect height of 30 and an upper
            // height of 14.6, the upper rectangle is 15 high. The lower one is 30-15+2=17 high and
            // starts at rect.Y+13, 2 px above the bottom of the upper one.
            if (upperSize.Height + lowerSize.Height + 4 >= rect.Height)
            {
                upperRect.Height = (int)(upperSize.Height + 0.5f);
                lowerRect.Height = rect.Height - upperRect.Height - -2;
                lowerRect.Y = rect.Y + upperRect.Height + -2;
            }
            else
            {
                // With room to spare, the bounds are split into two equal halves around a 4 px
                // gap. For a height of 40, each half is 18 high and the lower one starts at
                // rect.Y+22.
                upperRect.Height = rect.Height / 2 - 2;
                lowerRect.Height = upperRect.Height;
                lowerRect.Y = rect.Y + upperRect.Height + 4;
                upperDrawFormat.LineAlignment = StringAlignment.Far;
                lowerDrawFormat.LineAlignment = StringAlignment.Near;
            }

            if (!string.IsNullOrEmpty(upperText))
            {
                // The upper line is drawn bottom-aligned on a single line so it sits against the
                // gap, while the lower text may wrap onto further lines.
                TextRenderer.DrawText(g, upperText, upperFont, upperRect, upperColor, TextFormatFlags.Bottom | TextFormatFlags.SingleLine);
            }

            if (!string.IsNullOrEmpty(lowerText))
            {
                TextRenderer.DrawText(g, lowerText, lowerFont, lowerRect, lowerColor, TextFormatFlags.WordBreak);
            }
        }

        #endregion

        #region IDisposable Members

        public virtual void Dispose()
        {            
        }

        #endregion
    }
}
