/*
 * An owner-drawn list box that paints each row as a series of drawable pieces laid out left to
 * right. DrawItemsSelector maps a row's data item to its pieces. Each piece draws itself and
 * returns its width, which moves the next piece to the right, unless a piece sets FixedX to pin
 * its own X. With no selector or no pieces, the row falls back to the item's ToString text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace evneRo.Colors
{
	public abstract class DrawableListBoxItem
	{
		public abstract int OnDraw(DrawItemEventArgs e);//return width

		/// <summary>
		/// This is used as the absolute X in place of the running position, and later pieces
		/// continue from there.
		/// </summary>
		public int? FixedX
        {
			get;
			set;
        }
	}

	public class DrawableColorItem : DrawableListBoxItem
	{
		private static readonly int sidePadding = 2;

		public DrawableColorItem(Color color)
		{
			Color = color;
		}

		public Color Color
		{
			get;
			set;
		}

		public override int OnDraw(DrawItemEventArgs e)
		{
			int height = e.Bounds.Height - 3;
			// Draws a square of side Bounds.Height − 3, inset 2 px from the left and 1 px from the
			// top. A 16 px row gives a 13 px square and a returned width of 17.
			Rectangle bounds = new Rectangle(e.Bounds.Left + sidePadding, e.Bounds.Top + 1, height, height);

			using (Brush brush = new SolidBrush(Color))
			{
				e.Graphics.FillRectangle(brush, bounds);
			}
			e.Graphics.DrawRectangle(SystemPens.ControlText, bounds);
			return height + sidePadding * 2;
		}
	}

	public class DrawableTextItem : DrawableListBoxItem
	{
		public DrawableTextItem(string text)
		{
			Text = text;
		}

		public string Text
		{
			get;
			set;
		}

		public override int OnDraw(DrawItemEventArgs e)
		{
			// The text colour follows the selection state so the text stays readable on the
			// highlight fill that is painted first.
			Brush brush = (e.State & DrawItemState.Selected) == DrawItemState.Selected ? SystemBrushes.HighlightText : SystemBrushes.ControlText;
			e.Graphics.DrawString(Text, e.Font, brush, e.Bounds);
			return (int)e.Graphics.MeasureString(Text, e.Font).Width;
		}
	}

	public class CustomDrawableListBox : ListBox
	{
		public CustomDrawableListBox() : base()
		{
			DrawMode = DrawMode.OwnerDrawFixed;
		}

		public Func<object, ICollection<DrawableListBoxItem>> DrawItemsSelector
		{
			get;
			set;
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			int itemIndex = e.Index;
			// Skips indices outside the list, such as -1 when the list is empty.
			if (itemIndex < 0 || itemIndex >= Items.Count) return;
			// Subscribers to DrawItem run here, before the background fill below paints over the
			// row.
			base.OnDrawItem(e);

			object dataItem = Items[itemIndex];

			if (dataItem == null)
			{
				return;
			}


			ICollection<DrawableListBoxItem> drawableListBoxItems;
			// Falls back to a single text piece when there is no selector, or when it returns null
			// or an empty collection.
			if (DrawItemsSelector == null || (drawableListBoxItems = DrawItemsSelector.Invoke(dataItem)) == null || !drawableListBoxItems.Any())
			{
				drawableListBoxItems = new List<DrawableListBoxItem>()
				{
					new DrawableTextItem(dataItem.ToString())
				};
			}

			if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
			{
				e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
			}
			else
			{
				e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);
			}
			Rectangle itemRectangle = e.Bounds;
			foreach (DrawableListBoxItem item in drawableListBoxItems)
			{
				if (item.FixedX.HasValue)
				{
					itemRectangle.X = item.FixedX.Value;
				}
				DrawItemEventArgs itemArgs = new DrawItemEventArgs(e.Graphics, e.Font, itemRectangle, e.Index, e.State, e.ForeColor, e.BackColor);
				int itemWidth = item.OnDraw(itemArgs);
				// Each piece starts where the previous one ended, with the width taken from its
				// OnDraw result.
				itemRectangle.X += itemWidth;
			}
			e.DrawFocusRectangle();
		}
	}
}
