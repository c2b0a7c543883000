/*
 * Shows a drag image in a separate AlphaWindow that follows the pointer. The window is created and
 * shown on the first change of Location or Offset, and is placed at Location minus Offset:
 * location (200,150) with offset (10,5) puts it at (190,145). Hide keeps the window for later use,
 * while Dispose closes and releases it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using iLightUIHelper;

namespace evneRo.DragDrop
{
    public class DragDropCursor
    {
        public Bitmap Bitmap { get; private set; }

        public iLightUIHelper.AlphaWindow CursorWindow { get; private set; }

		private Point offset;
		private Point location;

		public Point Offset
		{
			get
			{
				return offset;
			}
			set
			{
				if (!value.Equals(offset))
				{
					offset = value;
					UpdateLocation();
				}
			}
		}
		public Point Location
		{
			get
			{
				return location;
			}
			set
			{
				if (!value.Equals(location))
				{
					location = value;
					UpdateLocation();
				}
			}
		}

        private byte opacity = 255;

		public byte Opacity
		{
			get
			{
				return opacity;
			}
			set
			{
				if (value != opacity)
				{
					opacity = value;					
				}
			}
		}


		public DragDropCursor(Bitmap bitmap, Point offset)
		{
			this.Bitmap = bitmap;
			// Assigns the field directly, so no window is created yet.
			this.offset = offset;
		}

		private void UpdateLocation()
		{
			if (CursorWindow == null)
			{
				CursorWindow = new AlphaWindow(Bitmap, 128, true);
			}
			CursorWindow.Location = new Point(location.X - offset.X, location.Y - offset.Y);
			if (!CursorWindow.Visible)
			{
				CursorWindow.Show();
			}
		}

		internal void Dispose()
		{
			if (CursorWindow != null)
			{
				CursorWindow.Close();
				CursorWindow.Dispose();
				CursorWindow = null;
			}
		}

		internal void Hide()
		{
			if (CursorWindow != null)
			{
				CursorWindow.Hide();
			}
		}
	}
}
