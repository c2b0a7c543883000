using BridaLio;

namespace evraZo.WinForms.Slm
{
    /// <summary>
    /// Helpers for devices that are part of an integrated solution.
    /// </summary>
    public static class SlmHelper
    {
        /// <summary>
        /// True for the primary device of an integrated solution, whose DIO pins are fixed by the
        /// solution. No device model of this code base reports such a role, so no device is one.
        /// </summary>
        public static bool IsIntegratedSolutionPrimary(slControlDevice device)
        {
            return false;
        }
    }
}
