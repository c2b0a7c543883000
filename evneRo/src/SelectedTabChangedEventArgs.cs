/*
 * Event arguments that carry the TabStripButton which became the selected tab.
 */
using System;

namespace evneRo
{
    public class SelectedTabChangedEventArgs : EventArgs
    {
        public readonly TabStripButton SelectedTab;

        public SelectedTabChangedEventArgs(TabStripButton tab)
        {
            SelectedTab = tab;
        }
    }
}
