using System.ComponentModel;
using System.Windows.Forms;

namespace evneRo
{
    /// <summary>
    /// TableLayoutPanel painted through a back buffer, so rows that are shown, hidden or resized
    /// do not flicker.
    /// </summary>
    public class DoubleBufferedTableLayoutPanel : TableLayoutPanel
    {
        public DoubleBufferedTableLayoutPanel()
        {
            DoubleBuffered = true;
        }

        public DoubleBufferedTableLayoutPanel(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        /// <summary>
        /// Takes the column and row styles of layout settings read from a form's resources. Mono's
        /// TableLayoutPanel refuses such settings (NotSupportedException); the cell of each control
        /// is set by the designer code itself.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new TableLayoutSettings LayoutSettings
        {
            get => base.LayoutSettings;
            set
            {
                ColumnStyles.Clear();
                foreach (ColumnStyle style in value.ColumnStyles)
                {
                    ColumnStyles.Add(new ColumnStyle(style.SizeType, style.Width));
                }
                RowStyles.Clear();
                foreach (RowStyle style in value.RowStyles)
                {
                    RowStyles.Add(new RowStyle(style.SizeType, style.Height));
                }
            }
        }
    }
}
