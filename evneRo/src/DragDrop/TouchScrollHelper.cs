using System;
using System.Drawing;

namespace evneRo.DragDrop
{
    /// <summary>
    /// Pan gestures of a touch screen, as OnPan while the finger moves and OnPanEnd when it is
    /// lifted. There is no touch input on this platform, so no gesture is ever raised.
    /// </summary>
    public class TouchScrollHelper
    {
#pragma warning disable 67 // never raised: there is no touch input
        public event EventHandler<TouchHelperEventArgs> OnPan;
        public event EventHandler<TouchHelperEventArgs> OnPanEnd;
#pragma warning restore 67
    }

    public class TouchHelperEventArgs : EventArgs
    {
        public TouchHelperEventArgs(TouchScrollHelper sender, uint gestureId, Point location, bool isInertia)
        {
            Sender = sender;
            GestureId = gestureId;
            Location = location;
            IsInertia = isInertia;
        }

        public TouchScrollHelper Sender { get; }
        public uint GestureId { get; }
        /// <summary>Screen position of the gesture.</summary>
        public Point Location { get; }
        public bool IsInertia { get; }
        /// <summary>Set by a handler that consumed the gesture.</summary>
        public bool Handled { get; set; }
    }
}
