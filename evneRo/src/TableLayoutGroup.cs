using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace evneRo
{
    /// <summary>
    /// A simple control grouping feature for Table Layout Panel.
    /// </summary>
    public class TableLayoutGroup
    {
        private TableLayoutPanel m_parent = null;
        
        /// <summary>
        /// Gets or sets the Parent control of the group.
        /// </summary>
        public TableLayoutPanel Parent
        {
            get
            {
                // With no parent set, the first TableLayoutPanel parent of the controls is taken
                // and cached; with no controls it stays null.
                if (m_parent == null && Controls.Any())  // Auto-determines parent
                    return m_parent = Controls.Select(c => c.Parent).OfType<TableLayoutPanel>().Where(p => p != null).FirstOrDefault();
                else
                    return m_parent;
            }
            set { m_parent = value; }
        }

        private bool m_visible = true;

        /// <summary>
        /// Gets or sets whether the group is visible.
        /// </summary>
        public bool Visible
        {
            get
            {
                return m_visible;
            }
            set
            {
                m_visible = value;

                foreach (var control in Controls)
                {
                    control.Visible = value;
                }

                // Row styles are rewritten only when RemainRowSize is false; Parent must then
                // resolve and each row must be a valid index of RowStyles.
                if (!RemainRowSize)
                {
                    foreach (int row in Rows)
                    {
                        // Shown rows get TableRowHeight with SizeType, and hidden rows get height
                        // 0 of that same SizeType.
                        Parent.RowStyles[row] = new RowStyle(SizeType, (value ? TableRowHeight : 0f));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the group would remain only visibility property or perform row styling as well.
        /// </summary>
        public bool RemainRowSize { get; set; }

        /// <summary>
        /// Gets or sets the control(s) of the group. (WinForms control on design-time or System.Windows.Forms.Control on runtime).
        /// </summary>
        public ICollection<Control> Controls { get; set; } = new List<Control>();

        /// <summary>
        /// Gets or sets the TableLayout Row(s) of the group.
        /// </summary>
        public ICollection<int> Rows { get; set; } = new List<int>();

        /// <summary>
        /// Gets or sets the size of Table Layout row if not RemainRowSize.
        /// </summary>
        public float TableRowHeight { get; set; } = 28F;
        
        /// <summary>
        /// Gets or sets the type of size of the Table Layout row if not RemainRowSize.
        /// </summary>
        public SizeType SizeType { get; set; } = SizeType.Absolute;
    }
}
