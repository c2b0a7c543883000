using System.Windows.Forms;

namespace SLedConfigurator
{
	/// <summary>
	/// The main window (filled by the main window's files).
	/// </summary>
	public partial class frmMain : Form
	{
		public frmMain()
		{
		}
	}
}
