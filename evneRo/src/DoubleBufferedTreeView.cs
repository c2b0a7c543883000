/*
 * A TreeView subclass that paints every row itself into a double buffer instead of letting the
 * native control draw. OnPaint steps down the client area one row height at a time and finds the
 * node at each y. It passes each node a full-width rectangle, and DrawNodeEx layers on it a
 * rounded background, expander image, checkbox, item image and text, with a running left offset
 * shared between them. Images come from the GetNodeImages event or the image lists, and highlight
 * flags come from the selected node plus the GetNodeState event. Checking a node spreads the check
 * down to descendants and up to ancestors, and the DrawNodeToBitmap overloads render one node
 * through the same DrawNodeEx path.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using static System.Math;

namespace evneRo
{
    public class DoubleBufferedTreeView : TreeView
    {
        /// <summary>
        /// Carries the images for one node being drawn. Assigning either image through its setter
        /// clears UseImageList, so GetNodeImageArgs then skips the image lists entirely and any
        /// image the handler left unassigned stays null.
        /// </summary>
        public class NodeImageEventArgs
        {
            private Image image;
            private Image stateImage;

            public TreeNode Node { get; private set; }
            public Image Image
            {
                get { return image; }
                // Any handler assignment, even of null, switches the node off image-list lookup.
                set { image = value; UseImageList = false; }
            }
            public Image StateImage
            {
                get { return stateImage; }
                set { stateImage = value; UseImageList = false; }
            }
            public bool UseImageList { get; set; }

            public NodeImageEventArgs(TreeNode node)
            {
                Node = node;
                UseImageList = true;
            }
        }

        /// <summary>
        /// Node under the pointer at the last mouse-down, cleared again on mouse-up; GetNodeStates
        /// reads it to decide drop-highlight painting.
        /// </summary>
        private TreeNode mouseDownNode;

        #region COLORS
        private Color highlightedNodeBackColor = Color.LightBlue;
        private Color highlightedNodeBorderColor = Color.Blue;
        private Color highlightedNodeTextColor = Color.Blue;
        private Color selectedNodeBackColor = Color.LightBlue;
        private Color selectedNodeBorderColor = Color.Blue;
        private Color selectedNodeTextColor = Color.Blue;
        #endregion COLORS

        /// <summary>
        /// Raised at most once per DrawNodeEx call, before the image lists are consulted, so a
        /// handler can supply per-node images.
        /// </summary>
        public event GetNodeImagesDelegate GetNodeImages;
        public delegate void GetNodeImagesDelegate(DoubleBufferedTreeView sender, NodeImageEventArgs e);

        /// <summary>
        /// Raised from GetNodeStatesToPaint after the selection flags are set; the handler may add
        /// or remove flags through the ref argument, and those flags pick the background, text
        /// colour and bitmap text hinting.
        /// </summary>
        public event GetNodeStateDelegate GetNodeState;
        public delegate void GetNodeStateDelegate(DoubleBufferedTreeView sender, TreeNode node, ref TreeNodeStates state);

        #region COLORS
        /// <summary>
        /// Each colour setter calls Invalidate so the new colour appears on the next paint without
        /// the caller forcing a redraw.
        /// </summary>
        public Color HighlightedNodeBackColor
        {
            get => highlightedNodeBackColor;
            set { highlightedNodeBackColor = value; Invalidate(); }
        }

        public Color HighlightedNodeBorderColor
        {
            get => highlightedNodeBorderColor;
            set { highlightedNodeBorderColor = value; Invalidate(); }
        }

        public Color HighlightedNodeTextColor
        {
            get => highlightedNodeTextColor;
            set { highlightedNodeTextColor = value; Invalidate(); }
        }

        public Color SelectedNodeBackColor
        {
            get => selectedNodeBackColor;
            set { selectedNodeBackColor = value; Invalidate(); }
        }

        public Color SelectedNodeBorderColor
        {
            get => selectedNodeBorderColor;
            set { selectedNodeBorderColor = value; Invalidate(); }
        }

        public Color SelectedNodeTextColor
        {
            get => selectedNodeTextColor;
            set { selectedNodeTextColor = value; Invalidate(); }
        }
        #endregion COLORS

        private bool checkBoxesThreeState;
        [DefaultValue(false)]
        public bool CheckBoxesThreeState
        {
            get { return checkBoxesThreeState; }
            // Repaints only when CheckBoxes is on, because no checkbox glyphs are drawn otherwise.
            set { checkBoxesThreeState = value; if (CheckBoxes) Invalidate(); }
        }

        #region SCROLLBAR POSITION
        /// <summary>
        /// Bar selectors passed to GetScrollInfo to choose the horizontal or vertical scroll bar.
        /// </summary>
        private const int SB_HORZ = 0x0;
        private const int SB_VERT = 0x1;
        /// <summary>
        /// The mask requests range, page and position (SIF_RANGE, SIF_PAGE, SIF_POS), with
        /// SIF_DISABLENOSCROLL, which only setting the scroll info heeds; not the track position.
        /// </summary>
        private const uint SIF_MASK = 0x000F;

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetScrollPos(IntPtr hWnd, int nBar);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern bool GetScrollInfo(IntPtr hwnd, int nBar, ref SCROLLINFO lpsi);

        // Structures
        private struct SCROLLINFO
        {
            public uint cbSize;
            public uint fMask;
            public int nMin;
            public int nMax;
            public uint nPage;
            public int nPos;
            public int nTrackPos;
        }

        /// <summary>
        /// Builds a fresh SCROLLINFO on each read; cbSize must be set so Win32 knows the struct
        /// size. The call's return value is not checked, so a failed query leaves the fields at
        /// zero.
        /// </summary>
        private SCROLLINFO HorizontalScrollInfo
        {
            get
            {
                var scrollInfo = new SCROLLINFO();
                scrollInfo.cbSize = (uint)Marshal.SizeOf(scrollInfo);
                scrollInfo.fMask = SIF_MASK;
                GetScrollInfo(Handle, SB_HORZ, ref scrollInfo);
                return scrollInfo;
            }
        }

        private SCROLLINFO VerticalScrollInfo
        {
            get
            {
                var scrollInfo = new SCROLLINFO();
                scrollInfo.cbSize = (uint)Marshal.SizeOf(scrollInfo);
                scrollInfo.fMask = SIF_MASK;
                GetScrollInfo(Handle, SB_VERT, ref scrollInfo);
                return scrollInfo;
            }
        }

        /// <summary>
        /// Each read of these two properties makes two native calls, and DrawCustomNode reads them
        /// once per painted row.
        /// </summary>
        public Point TreeViewScrollMax => new Point(HorizontalScrollInfo.nMax, VerticalScrollInfo.nMax);

        public Point TreeViewScrollPos => new Point(HorizontalScrollInfo.nPos, VerticalScrollInfo.nPos);

        #endregion SCROLLBAR POSITION
        /// <summary>
        /// Adds TVS_NOTOOLTIPS to the window style so the native control shows no item tooltips
        /// over the custom-painted rows.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.Style |= 0x80; // TVS_NOTOOLTIPS
                return cp;
            }
        }

        #region MARSHALLED NATIVE TYPES
        /// <summary>
        /// Constants and the TV_ITEM layout used with TVM_GETITEM. With CharSet.Auto the struct
        /// marshals as Unicode on current Windows, matching the TVM_GETITEMW message sent in
        /// IsDropHighlighted.
        /// </summary>
        private static class NativeMethods
        {
            // Get Item structures
            public const int TVM_GETITEMA = 0x110C;
            public const int TVM_GETITEMW = 0x113E;
            public const int TVIS_SELECTED = 0x0002;
            public const int TVIS_DROPHILITED = 0x0008;
            public const int TVIF_STATE = 0x0008;
            public const int TVIF_HANDLE = 0x0010;

            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
            public struct TV_ITEM
            {
                public int mask; // TVIF_STATE | TVIF_HANDLE
                public IntPtr hItem;
                public int state; // TVIS_SELECTED | TVIS_DROPHILITED
                public int stateMask;
                public IntPtr pszText;
                public int cchTextMax;
                public int iImage;
                public int iSelectedImage;
                public int cChildren;
                public IntPtr lParam;
            }

        }

        /// <summary>
        /// SuppressUnmanagedCodeSecurity skips the per-call code-access security stack walk for
        /// this P/Invoke.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        private class UnsafeNativeMethods
        {
            [DllImport("user32.dll", CharSet = CharSet.Auto)]
            public static extern IntPtr SendMessage(HandleRef hWnd, int msg, int wParam, ref NativeMethods.TV_ITEM lParam);
        }
        #endregion MARSHALLED NATIVE TYPES

        /// <summary>
        /// UserPaint routes WM_PAINT to OnPaint. AllPaintingInWmPaint together with
        /// OptimizedDoubleBuffer draws into an off-screen buffer first, which removes flicker, and
        /// ResizeRedraw repaints the whole control when it is resized.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            TreeViewHitTestInfo hitTest = HitTest(e.Location);
            // Record which node the press landed on; a press on empty space stores null.
            mouseDownNode = hitTest.Node;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            mouseDownNode = null;
        }

        /// <summary>
        /// Re-entry counter. Setting Checked inside the cascade raises AfterCheck again for each
        /// node that changes, and those nested calls see a count above zero and return at once.
        /// </summary>
        private int updatingCheckStates = 0;
        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);

            // Prevent recursion (infinite loop)
            if (updatingCheckStates > 0)
                return;

            // Example: checking P with children A and B sets A and B checked (their nested
            // AfterChecks return early), then the parent chain of P is re-evaluated.
            updatingCheckStates++;

            // Cascade the new check state (Checked/Unchecked) to all child nodes
            if (e.Node.Nodes.Count > 0)
                CheckAllChildNodes(e.Node, e.Node.Checked);

            // Update each parent node's CheckState
            UpdateParentCheckState(e.Node, e.Node.Checked);

            // Needed because ancestors can switch between mixed and unchecked glyphs without their
            // own Checked value changing.
            Invalidate();

            updatingCheckStates--;
        }

        /// <summary>
        /// Depth-first and recursive: every descendant, at any depth, receives the same Checked
        /// value.
        /// </summary>
        private void CheckAllChildNodes(TreeNode treeNode, bool nodeChecked)
        {
            foreach (TreeNode node in treeNode.Nodes)
            {
                node.Checked = nodeChecked;
                if (node.Nodes.Count > 0)
                    this.CheckAllChildNodes(node, nodeChecked);
            }
        }

        /// <summary>
        /// The first call passes the changed node with its own state, so nothing changes at that
        /// level and the walk moves to the parent. A checked parent becomes unchecked when a child
        /// is unchecked, and an unchecked parent becomes checked only once all its direct children
        /// are checked. The walk then recurses with the parent's new state until the root is
        /// reached. Example: P has A checked and B unchecked; checking B checks P, and P's parent
        /// is considered next.
        /// </summary>
        private void UpdateParentCheckState(TreeNode treeNode, bool nodeChecked)
        {
            if (treeNode == null)
                return;

            if (treeNode.Checked && !nodeChecked)
                treeNode.Checked = false;
            else if (!treeNode.Checked && nodeChecked)
            {
                if (AllSubNodesChecked(treeNode))
                    treeNode.Checked = true;
            }

            UpdateParentCheckState(treeNode.Parent, treeNode.Checked);
        }

        /// <summary>
        /// Looks only at direct children; a node with no children counts as all checked.
        /// </summary>
        private bool AllSubNodesChecked(TreeNode node)
        {
            foreach (TreeNode subNode in node.Nodes)
            {
                if (!subNode.Checked)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Checked nodes show a tick. Unchecked nodes show the mixed glyph if any descendant at any
        /// depth is checked, because a child reporting Mixed or Checked both count. Example: root
        /// unchecked, child unchecked, grandchild checked gives child Mixed and therefore root
        /// Mixed.
        /// </summary>
        private CheckBoxState GetNodeCheckBoxState(TreeNode node)
        {
            if (node.Checked)
                return CheckBoxState.CheckedNormal;

            foreach (TreeNode childNote in node.Nodes)
            {
                if (GetNodeCheckBoxState(childNote) != CheckBoxState.UncheckedNormal)
                    return CheckBoxState.MixedNormal;
            }

            return CheckBoxState.UncheckedNormal;
        }

        /// <summary>
        /// Row height is taken from the first root node and treated as uniform. The loop uses &lt;=
        /// so a partly visible row at the bottom is also painted. Example: client height 100 and
        /// row height 20 probe y = 0, 20, 40, 60, 80 and 100, and rows with no node are filled with
        /// BackColor.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (Nodes.Count <= 0)
            {
                // Draw a blank background if there are no nodes
                e.Graphics.FillRectangle(new SolidBrush(BackColor), ClientRectangle);
            }
            else
            {
                Rectangle firstNodeBounds = Nodes[0].Bounds;
                int itemHeight = firstNodeBounds.Height; // Get the default item height
                int y = 0; // Start at the top of the tree view

                while (y <= ClientRectangle.Height)
                {
                    TreeNode node = GetNodeAt(0, y);
                    if (node != null)
                    {
                        // Calculate the bounding rectangle for this node
                        // This must be done because we want to draw a highlight that attaches to
                        // the edges of the TreeView
                        Rectangle nodeRect = new Rectangle(node.Bounds.Location, node.Bounds.Size);
                        // Node bounds cover only the label, so they are widened to the full client
                        // width; the background and highlight then span the whole row.
                        nodeRect.Width = ClientRectangle.Width;
                        nodeRect.X = ClientRectangle.X;

                        // The state comes from GetNodeStatesToPaint, not from the native item
                        // state, so only the selected node and the GetNodeState handler decide
                        // highlighting.
                        DrawTreeNodeEventArgs args = new DrawTreeNodeEventArgs(e.Graphics, node, nodeRect, GetNodeStatesToPaint(node));
                        DrawCustomNode(args);
                    }
                    else
                    {
                        e.Graphics.FillRectangle(new SolidBrush(BackColor), 0, y, ClientRectangle.Width, itemHeight);
                    }

                    y += itemHeight;
                }
            }
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);
        }

        #region DRAW TO BITMAP METHODS
        /// <summary>
        /// Transparent background, alpha rendering and the node's current paint state.
        /// </summary>
        public Bitmap DrawNodeToBitmap(TreeNode node)
        {
            return DrawNodeToBitmap(node, Color.Transparent, true, GetNodeStatesToPaint(node));
        }

        /// <summary>
        /// The bitmap is sized to the node, with left/top placement and no indent.
        /// </summary>
        public Bitmap DrawNodeToBitmap(TreeNode node, Color backColor, bool alpha, TreeNodeStates nodeState)
        {
            return DrawNodeToBitmap(node, new Size(0, 0), backColor, alpha, nodeState,
                HorizontalAlign.Left, VerticalAlignment.Top, false);
        }

        public Bitmap DrawNodeToBitmap(TreeNode node, Color backColor, bool alpha, TreeNodeStates nodeState, bool includeIndent)
        {
            return DrawNodeToBitmap(node, new Size(0, 0), backColor, alpha, nodeState, 
                HorizontalAlign.Left, VerticalAlignment.Top, includeIndent);
        }

        /// <summary>
        /// Sizes the bitmap and places the node in it. The bitmap is at least minBmpSize and at
        /// least the row, excluding the indent unless includeIndent is set. Example: client width
        /// 200, Indent 19, Level 1 give indentWidth 38. The bitmap and node are then both 162 wide;
        /// with a minimum width of 300 and centring, the bitmap is 300 and the node starts at X 69.
        /// </summary>
        public Bitmap DrawNodeToBitmap(TreeNode node, Size minBmpSize, Color backColor, bool alpha, TreeNodeStates nodeState, 
            HorizontalAlign horizAlign, VerticalAlignment vertAlign, bool includeIndent)
        {
            // Determine the appropriate size of the node image
            int indentWidth = (node.Level + 1) * Indent;
            var bmpSize = new Size(
                Max(minBmpSize.Width, includeIndent ? ClientRectangle.Width : ClientRectangle.Width - indentWidth), 
                Max(minBmpSize.Height, node.Bounds.Height));
            var nodeSize = new Size(Min(ClientRectangle.Width - indentWidth, bmpSize.Width), Min(node.Bounds.Height, bmpSize.Height));

            // Determine the notes location in the context of the calculated bitmap size
            var nodeOrigin = new Point(0, 0);

            if (nodeSize.Width != bmpSize.Width && horizAlign != HorizontalAlign.Left)
            {
                if (horizAlign == HorizontalAlign.Center)
                    nodeOrigin.X = (bmpSize.Width - nodeSize.Width) / 2;
                else
                    nodeOrigin.X = bmpSize.Width - nodeSize.Width;
            }

            // The indent space sits to the left of the node. When includeIndent is set the node is
            // pushed right by indentWidth, so with a 200-wide bitmap it spans 38 to 200.
            if (includeIndent)
                nodeOrigin.X += indentWidth;

            if (nodeSize.Height != bmpSize.Height && vertAlign != VerticalAlignment.Top)
            {
                if (vertAlign == VerticalAlignment.Center)
                    nodeOrigin.Y = (bmpSize.Height - nodeSize.Height) / 2;
                else
                    nodeOrigin.Y = bmpSize.Height - nodeSize.Height;
            }

            var nodeRect = new Rectangle(nodeOrigin, nodeSize);
            // includeIndent is passed on as drawStateImage, because the expander image is drawn
            // inside the indent column to the left of nodeRect and would fall outside the bitmap
            // otherwise.
            return DrawNodeToBitmap(node, bmpSize, nodeRect, backColor, alpha, nodeState, includeIndent);
        }

        /// <summary>
        /// Returns a new 32-bit ARGB bitmap that the caller owns. No checkbox is drawn here, since
        /// drawCheckState is passed as false.
        /// </summary>
        public Bitmap DrawNodeToBitmap(TreeNode node, Size bitmapSize, Rectangle nodeRect, Color backColor, 
            bool alpha, TreeNodeStates nodeState, bool drawStateImage)
        {
            var bmp = new Bitmap(bitmapSize.Width, bitmapSize.Height, PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(bmp);

            g.Clear(backColor);
            g.CompositingQuality = CompositingQuality.HighQuality;
            // Focused, Hot or Marked states count as active and get ClearType text like alpha
            // output; otherwise text is hinted one bit per pixel to suit an opaque background.
            bool stateActive = (nodeState & TreeNodeStates.Focused) > 0 || (nodeState & (TreeNodeStates.Hot | TreeNodeStates.Marked)) > 0;

            if (alpha || stateActive)
                g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            else
                g.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;

            if (alpha)
                g.SmoothingMode = SmoothingMode.HighQuality;
            else
                g.SmoothingMode = SmoothingMode.None;

            DrawNodeEx(node, g, nodeRect, nodeState, true, drawStateImage, false, true, true);
            return bmp;
        }

        #endregion DRAW TO BITMAP METHODS

        private void DrawCustomNode(DrawTreeNodeEventArgs e)
        {
            Graphics g = e.Graphics;
            g.CompositingQuality = CompositingQuality.HighQuality;
            g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            g.SmoothingMode = SmoothingMode.HighQuality;

            // Apply indent based on depth
            // For an effect that mirrors what is displayed, set indent first
            int indentStart = (e.Node.Level + 1) * Indent;
            // Subtracting the horizontal scroll position scrolls content left, and the width grows
            // to the scroll range so backgrounds cover content scrolled out of view. Example:
            // Level 2 with Indent 19 gives indentStart 57, and a scroll position of 10 puts the
            // node at X 47.
            Rectangle nodeRect = new Rectangle(e.Bounds.X + indentStart - TreeViewScrollPos.X, e.Bounds.Y, 
                                               Max(e.Bounds.Width, TreeViewScrollMax.X) - indentStart, e.Bounds.Height);
            if (nodeRect.Width <= 0)
                return;

            DrawNodeEx(e.Node, g, nodeRect, e.State, true, true, true, true, true);
        }

        /// <summary>
        /// The order matters: the background goes first so later layers paint over it. leftOffset
        /// grows by the checkbox width plus 4, then the image width plus 2, so the text starts
        /// after both. The state image sits left of nodeRect and does not use leftOffset. Image
        /// arguments are fetched once for both image kinds.
        /// </summary>
        public void DrawNodeEx(TreeNode node, Graphics g, Rectangle nodeRect, TreeNodeStates state, 
            bool drawFocusRect, bool drawStateImage, bool drawCheckState, bool drawItemImage, bool drawText)
        {
            // Node background
            if (drawFocusRect)
                DrawNodeFocusRect(g, nodeRect, state);

            NodeImageEventArgs imageArgs = null;
            if (drawStateImage || drawItemImage)
                imageArgs = GetNodeImageArgs(node);

            // Draw plus/minus image
            if (drawStateImage)
                DrawNodeStateImage(g, nodeRect, imageArgs);

            // Node checkbox
            int leftOffset = 0;
            if (drawCheckState)
                DrawNodeCheckState(node, g, nodeRect, ref leftOffset);

            // Node image
            if (drawItemImage)
                DrawNodeItemImage(g, nodeRect, imageArgs, ref leftOffset);

            // Node text
            if (drawText)
                DrawNodeText(node, g, nodeRect, state, leftOffset);
        }

        /// <summary>
        /// The state image is looked up only for nodes that have descendants. It uses the key "Up"
        /// when expanded and "Down" when collapsed, falling back to index 1 or 0 if the key is
        /// missing. A bounds check skips lists that are too short. The item image uses ImageIndex
        /// first, then ImageKey; a missing key yields -1 and therefore no image.
        /// </summary>
        private NodeImageEventArgs GetNodeImageArgs(TreeNode node)
        {
            var imageArgs = new NodeImageEventArgs(node);
            if (GetNodeImages != null)
                GetNodeImages(this, imageArgs);

            if (imageArgs.UseImageList)
            {
                if (StateImageList != null && node.GetNodeCount(true) > 0)
                {
                    // See if we can get this state image from the state image list
                    string key = "Down";
                    if (node.IsExpanded)
                        key = "Up";
                    int index = StateImageList.Images.IndexOfKey(key);
                    if (index == -1)
                        index = node.IsExpanded ? 1 : 0;
                    if (index < StateImageList.Images.Count)
                        imageArgs.StateImage = StateImageList.Images[index];
                }

                if (ImageList != null)
                {
                    int index = node.ImageIndex;
                    if (index == -1 && !string.IsNullOrWhiteSpace(node.ImageKey))
                        index = ImageList.Images.IndexOfKey(node.ImageKey);
                    if (index != -1)
                        imageArgs.Image = ImageList.Images[index];
                }
            }

            return imageArgs;
        }

        /// <summary>
        /// Centred horizontally on the middle of the indent column just left of nodeRect, and
        /// vertically on the row.
        /// </summary>
        private void DrawNodeStateImage(Graphics g, Rectangle nodeRect, NodeImageEventArgs imageArgs)
        {
            var image = imageArgs.StateImage;
            if (image != null)
            {
                g.DrawImage(image,
                    nodeRect.X - Indent / 2 - image.Width / 2,
                    nodeRect.Top + nodeRect.Height / 2 - image.Height / 2,
                    image.Width, image.Height);
            }
        }

        /// <summary>
        /// Drawn with CheckBoxRenderer, inset 2 pixels and vertically centred; it advances
        /// leftOffset by the glyph width plus 4 so the image and text follow it.
        /// </summary>
        private void DrawNodeCheckState(TreeNode node, Graphics g, Rectangle nodeRect, ref int leftOffset)
        {
            if (CheckBoxes)
            {
                // This is just a cone; Can't use a CheckBox as the graphics needs to be double-buffered

                var checkBoxState = GetNodeCheckBoxState(node);
                var glypgSize = CheckBoxRenderer.GetGlyphSize(g, checkBoxState);
                CheckBoxRenderer.DrawCheckBox(g,
                    new Point(nodeRect.X + 2 + leftOffset, nodeRect.Top + nodeRect.Height / 2 - glypgSize.Height / 2),
                    checkBoxState);

                leftOffset += glypgSize.Width + 4;
            }
        }

        /// <summary>
        /// Placed at the current leftOffset and vertically centred; it advances leftOffset by the
        /// image width plus 2.
        /// </summary>
        private void DrawNodeItemImage(Graphics g, Rectangle nodeRect, NodeImageEventArgs imageArgs, ref int leftOffset)
        {
            var image = imageArgs.Image;
            if (image != null)
            {
                g.DrawImage(image, nodeRect.X + leftOffset,
                    nodeRect.Top + nodeRect.Height / 2 - image.Height / 2,
                    image.Width, image.Height);
                leftOffset += image.Width + 2;
            }
        }

        /// <summary>
        /// Under OwnerDrawText the DrawNode event gets the text rectangle, and DrawDefault starts
        /// false, so a handler must set it true to keep default text. Default text uses NodeFont or
        /// the control font. Its colour is the node's ForeColor if set, otherwise the selected
        /// colour for Focused, the highlighted colour for Hot or Marked, else ForeColor. The text
        /// is left-aligned and vertically centred within textRect.
        /// </summary>
        private void DrawNodeText(TreeNode node, Graphics g, Rectangle nodeRect, TreeNodeStates state, int leftOffset)
        {
            bool selected = (state & TreeNodeStates.Focused) > 0;
            bool hot = (state & (TreeNodeStates.Hot | TreeNodeStates.Marked)) > 0;
            Rectangle textRect = new Rectangle(nodeRect.X + leftOffset, nodeRect.Y, nodeRect.Width - leftOffset, nodeRect.Height);

            bool drawDefault = true;
            if (DrawMode == TreeViewDrawMode.OwnerDrawText)
            {
                DrawTreeNodeEventArgs args = new DrawTreeNodeEventArgs(g, node, textRect, state);
                OnDrawNode(args);
                drawDefault = args.DrawDefault;
            }

            if (drawDefault)
            {
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Center;

                Font font = node.NodeFont != null ? node.NodeFont : Font;
                var foreColor = !(node.ForeColor.IsEmpty) ? node.ForeColor :
                    (selected ? SelectedNodeTextColor : (hot ? HighlightedNodeTextColor : ForeColor));

                g.DrawString(node.Text, font, new SolidBrush(foreColor), textRect, sf);
            }
        }

        /// <summary>
        /// Focused uses the selected colours and Hot or Marked the highlighted ones. Grayed alone
        /// draws only a border with no fill, and the Grayed flag also makes any of these borders
        /// dashed.
        /// </summary>
        private void DrawNodeFocusRect(Graphics g, Rectangle nodeRect, TreeNodeStates state)
        {
            bool selected = (state & TreeNodeStates.Focused) > 0;
            bool hot = (state & (TreeNodeStates.Hot | TreeNodeStates.Marked)) > 0;
            bool focused = (state & TreeNodeStates.Grayed) > 0;
            DashStyle dashStyle = focused ? DashStyle.Dash : DashStyle.Solid;
            if (selected)
                DrawRoundedRectangle(g, SelectedNodeBorderColor, SelectedNodeBackColor, nodeRect, 5, 1f, dashStyle);
            else if (hot)
                DrawRoundedRectangle(g, HighlightedNodeBorderColor, HighlightedNodeBackColor, nodeRect, 5, 1f, dashStyle);
            else if (focused)
                DrawRoundedRectangle(g, SelectedNodeBorderColor, Color.Transparent, nodeRect, 5, 1f, dashStyle);
        }

        /// <summary>
        /// Solid-border overload.
        /// </summary>
        private void DrawRoundedRectangle(Graphics g, Color borderColor, Color fillColor, Rectangle rect, int radius, float lineWidth)
        {
            DrawRoundedRectangle(g, borderColor, fillColor, rect, radius, lineWidth, DashStyle.Solid);
        }

        /// <summary>
        /// Builds the outline from four straight edges joined by quarter arcs of diameter 2 ×
        /// radius, going top, right, bottom, then left. The -1 terms keep the right and bottom
        /// edges inside rect, so the pen stroke is not clipped. A transparent fill or border colour
        /// skips that pass.
        /// </summary>
        private void DrawRoundedRectangle(Graphics g, Color borderColor, Color fillColor, Rectangle rect, int radius, 
                                          float lineWidth, DashStyle dashStyle)
        {
            using (GraphicsPath p = new GraphicsPath())
            {
                p.AddLine(rect.X + radius, rect.Y, rect.X + rect.Width - 1 - radius * 2, rect.Y);
                p.AddArc(rect.X + rect.Width - 1 - radius * 2, rect.Y, radius * 2, radius * 2, 270, 90);
                p.AddLine(rect.X + rect.Width - 1, rect.Y + radius, rect.X + rect.Width - 1, rect.Y + rect.Height - 1 - radius * 2);
                p.AddArc(rect.X + rect.Width - 1 - radius * 2, rect.Y + rect.Height - 1 - radius * 2, radius * 2, radius * 2, 0, 90);
                p.AddLine(rect.X + rect.Width - 1 - radius * 2, rect.Y + rect.Height - 1, rect.X + radius, rect.Y + rect.Height - 1);
                p.AddArc(rect.X, rect.Y + rect.Height - 1 - radius * 2, radius * 2, radius * 2, 90, 90);
                p.AddLine(rect.X, rect.Y + rect.Height - 1 - radius * 2, rect.X, rect.Y + radius);
                p.AddArc(rect.X, rect.Y, radius * 2, radius * 2, 180, 90);
                p.CloseFigure();

                if (fillColor != Color.Transparent)
                {
                    using (Brush fillBrush = new SolidBrush(fillColor))
                    {
                        g.FillPath(fillBrush, p);
                    }
                }

                if (borderColor != Color.Transparent)
                {
                    using (Pen borderPen = new Pen(borderColor, lineWidth))
                    {
                        borderPen.DashStyle = dashStyle;
                        g.DrawPath(borderPen, p);
                    }
                }
            }
        }

        /// <summary>
        /// Walks the ancestors and returns true if any of them is the selected node.
        /// </summary>
        private static bool IsChildOfSelection(TreeNode node)
        {
            // Check if the node's parent is selected
            if (node.Parent == null)
                return false;

            if (node.Parent.IsSelected)
                return true;

            return IsChildOfSelection(node.Parent);
        }

        /// <summary>
        /// Starting from the selected node, follows LastNode down while each node is expanded. The
        /// result is true only for the deepest last visible descendant, or for the selection itself
        /// when it is collapsed or has no children.
        /// </summary>
        private static bool IsLastChildOfSelection(TreeNode node)
        {
            TreeNode testNode = node.TreeView.SelectedNode;
            if (testNode == null)
                return false;
            while (testNode.LastNode != null && testNode.IsExpanded)
                testNode = testNode.LastNode;
            return node == testNode;
        }

        private TreeNodeStates GetNodeStatesToPaint(TreeNode node)
        {
            // Starts with no flags, so unselected nodes paint plain unless the GetNodeState
            // handler adds some.
            TreeNodeStates nodeState = 0;

            // The only way to test if the node is selected is to see if it is the current selected node
            if (SelectedNode == node)
                nodeState = TreeNodeStates.Focused | TreeNodeStates.Selected;

            if (GetNodeState != null)
                GetNodeState(this, node, ref nodeState);

            return nodeState;
        }

        /// <summary>
        /// With no press active, the selected node gets Focused and Selected. During a press on
        /// another node, the selected node keeps those flags unless the pressed node is
        /// drop-highlighted. The pressed node gets Focused only when it is drop-highlighted.
        /// </summary>
        private TreeNodeStates GetNodeStates(TreeNode node)
        {
            TreeNodeStates state = 0;

            if (mouseDownNode == null)
            {
                if (node.IsSelected)
                    state = TreeNodeStates.Focused | TreeNodeStates.Selected;
            }
            else if (node != mouseDownNode)
            {
                if (!IsDropHighlighted(mouseDownNode) && node.IsSelected)
                    state = TreeNodeStates.Focused | TreeNodeStates.Selected;
            }
            else if (node == mouseDownNode && IsDropHighlighted(node))
                state = TreeNodeStates.Focused;

            return state;
        }

        /// <summary>
        /// A node not attached to a tree returns false before its Handle is used. Otherwise
        /// TVM_GETITEMW is sent with TVIF_HANDLE and TVIF_STATE, and stateMask limits the reply to
        /// the TVIS_DROPHILITED bit of Item.state.
        /// </summary>
        private bool IsDropHighlighted(TreeNode node)
        {
            if (node.TreeView == null)
                return false;

            NativeMethods.TV_ITEM Item = new NativeMethods.TV_ITEM();
            Item.hItem = node.Handle;
            Item.mask = NativeMethods.TVIF_HANDLE | NativeMethods.TVIF_STATE;
            Item.stateMask = NativeMethods.TVIS_DROPHILITED;

            UnsafeNativeMethods.SendMessage(new HandleRef(this, Handle), NativeMethods.TVM_GETITEMW, 0, ref Item);
            return ((Item.state & NativeMethods.TVIS_DROPHILITED) != 0);
        }
    }
}
