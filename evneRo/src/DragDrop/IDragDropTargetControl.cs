namespace evneRo.DragDrop
{
    /// <summary>
    /// A control that takes drops of a <see cref="DragDropOperation"/>. The operation calls
    /// DragEnter/DragLeave when the pointer enters or leaves the control, DragOver while it moves
    /// over it and DragDrop on release; the target sets info.Effect to accept.
    /// </summary>
    public interface IDragDropTargetControl
    {
        void DragEnter(DragDropOperation info);
        void DragOver(DragDropOperation info);
        void DragLeave(DragDropOperation info);
        void DragDrop(DragDropOperation info);
    }
}
