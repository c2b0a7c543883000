using UIComponents;

namespace evneRo
{
    /// <summary>
    /// XPPanelGroup for touch screens: a finger drag scrolls the group. There is no touch input
    /// on this platform, so it behaves as the plain group (scroll bars and mouse wheel).
    /// </summary>
    public class XPPanelGroupTouch : XPPanelGroup
    {
    }
}
