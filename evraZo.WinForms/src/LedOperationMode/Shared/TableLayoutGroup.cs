/*
 * Bundles some controls and row indices of one TableLayoutPanel so that setting Visible shows or
 * hides them together, collapsing each listed row to zero height or restoring it to
 * TableRowHeight.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace evraZo.WinForms.LedOperationMode.Shared
{
  public class TableLayoutGroup
  {
    public ICollection<Control> Controls { get; set; } = new List<Control>();

    public ICollection<int> Rows { get; set; } = new List<int>();

    public float TableRowHeight { get; set; } = 28.0f;

    private TableLayoutPanel m_parent;

    /// <summary>
    /// Found lazily from the controls and then cached; while no control sits in a TableLayoutPanel,
    /// the getter returns null and searches again on the next read.
    /// </summary>
    public TableLayoutPanel Parent
    {
      get
      {
        if (m_parent != null)
          return m_parent;

        if (!Controls.Any())
          return null;

        // return the first non-null control parent
        return m_parent = this.Controls
          .Select(c => c.Parent)
          .OfType<TableLayoutPanel>()
          .Where(p => p != null)
          .FirstOrDefault();
      }
      set
      {
        m_parent = value;
      }
    }

    public SizeType SizeType { get; set; } = SizeType.Absolute;

    private bool m_visible = true;
    public bool Visible
    {
      get
      {
        return this.m_visible;
      }
      set
      {
        this.m_visible = value;
        foreach (var c in Controls)
        {
          c.Visible = value;
        }
        foreach (var r in Rows)
        {
          // Needs a non-null Parent whenever Rows is non-empty; hiding with the default Absolute
          // type sets row r to height 0.
          Parent.RowStyles[r] = new RowStyle(SizeType, value ? TableRowHeight : 0.0f);
        }
      }
    }
  }
}
