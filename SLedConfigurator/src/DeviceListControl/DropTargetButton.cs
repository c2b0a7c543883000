/*
 * Flat button that acts as a drag-and-drop target but accepts drags only as a move. DragOver and
 * DragDrop intersect the source's allowed effects with Move, so a source that does not allow
 * moving gets no effect. Entering and leaving need no handling.
 */
using evneRo.DragDrop;

namespace SLedConfigurator.DeviceListControl
{
    public class DropTargetButton : evneRo.FlatButton, IDragDropTargetControl
    {
        #region IDragDropTargetControl Members

        void IDragDropTargetControl.DragOver(DragDropOperation info)
        {
            info.Effect = info.AllowedEffects & System.Windows.Forms.DragDropEffects.Move;
        }

        void IDragDropTargetControl.DragDrop(DragDropOperation info)
        {
            info.Effect = info.AllowedEffects & System.Windows.Forms.DragDropEffects.Move;
        }

        void IDragDropTargetControl.DragEnter(DragDropOperation info)
        {
        }

        void IDragDropTargetControl.DragLeave(DragDropOperation info)
        {
        }

        #endregion
    }
}
