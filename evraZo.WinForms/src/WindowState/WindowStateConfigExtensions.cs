using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace evraZo.WinForms.WindowState
{
    /// <summary>
    /// Position, size and maximized state of a window, kept in the user settings.
    /// </summary>
    public class WindowStateConfig
    {
        public Point Location { get; set; }

        public Size Size { get; set; }

        public bool Maximized { get; set; }
    }

    public static class WindowStateConfigExtensions
    {
        /// <summary>
        /// Puts the window where config says (when that place is on a screen) and from then on
        /// writes the window's place back into config, so saving the settings keeps it.
        /// </summary>
        public static void RestoreWindowState(this Form form, WindowStateConfig config)
        {
            if (form == null || config == null)
                return;

            var bounds = new Rectangle(config.Location, config.Size);
            if (!config.Size.IsEmpty && Screen.AllScreens.Any(screen => screen.WorkingArea.IntersectsWith(bounds)))
            {
                form.StartPosition = FormStartPosition.Manual;
                form.Bounds = bounds;
            }
            if (config.Maximized)
                form.WindowState = FormWindowState.Maximized;

            void Store()
            {
                config.Maximized = form.WindowState == FormWindowState.Maximized;
                if (form.WindowState == FormWindowState.Normal)
                {
                    config.Location = form.Location;
                    config.Size = form.Size;
                }
            }

            form.ResizeEnd += (s, e) => Store();
            form.Move += (s, e) => Store();
            form.Resize += (s, e) => Store();
            form.FormClosing += (s, e) => Store();
        }
    }
}
