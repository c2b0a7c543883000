// Stand-in for PopupControl.ComboBox of the PopupControl library (outside code no registry serves).
// The callers use it as a plain drop-down list, so the stand-in is the standard ComboBox.
namespace PopupControl
{
    public class ComboBox : System.Windows.Forms.ComboBox
    {
    }
}
