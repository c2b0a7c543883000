using System.Drawing;
using System.Windows.Forms;

namespace iLightUIHelper
{
    /// <summary>
    /// Borderless, see-through window that shows a bitmap, e.g. as the picture that follows the
    /// pointer during a drag. It never takes the focus.
    /// </summary>
    public class AlphaWindow : Form
    {
        /// <param name="alpha">Opacity from 0 (invisible) to 255 (opaque).</param>
        /// <param name="topMost">Keep the window above all others.</param>
        public AlphaWindow(Bitmap bitmap, byte alpha, bool topMost)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = topMost;
            Opacity = alpha / 255d;
            BackgroundImage = bitmap;
            BackgroundImageLayout = ImageLayout.None;
            ClientSize = bitmap.Size;
        }

        protected override bool ShowWithoutActivation => true;
    }
}
