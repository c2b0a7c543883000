using System;
using System.Collections.Generic;
using System.Drawing;

namespace evneRo.Colors
{
    /// <summary>
    /// The colours an <see cref="EditableDisplayColor"/> offers. A colour is named by a byte value
    /// (a colour index); the drop-down tells its on-screen colour and text.
    /// </summary>
    public interface IColorDropDown
    {
        /// <summary>The value to use when a value names no colour.</summary>
        byte DefaultValue { get; }

        /// <summary>All values that name a colour, in the order the list shows them.</summary>
        IEnumerable<byte> Values { get; }

        /// <summary>The value itself if it names a colour, otherwise <see cref="DefaultValue"/>.</summary>
        byte ValidateValue(byte value);

        Color GetDisplayingColor(byte value);

        string GetDisplayingText(byte value);

        /// <summary>Raised when the colours behind the values change.</summary>
        event EventHandler ColorsChanged;
    }

    /// <summary>Where the list of an <see cref="EditableDisplayColor"/> opens.</summary>
    public enum ColorDropDownDirection
    {
        Down, Up, Left, Right
    }
}
