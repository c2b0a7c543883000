/*
 * Classifies LED operation modes by testing membership in fixed arrays of modes, with one
 * predicate per array, each routed through IsInOpModeCollection. The arrays overlap, so one mode
 * can match several predicates. For example, AstroClock counts as an astro mode, an astro fallback
 * mode and a brightness mode at once, and Astro2 is both an astro mode and a tunnel mode.
 */
using System.Linq;

using OpMode = BridaLio.OperationMode.OperationModes;

namespace evraZo.WinForms.LedOperationMode.Shared
{
  public static class OperationModeExtensions
  {
    public static readonly OpMode[] AllAstroModes = new OpMode[] { OpMode.Astro1, OpMode.Astro2, OpMode.AstroClock, OpMode.AstroDimming };
    public static readonly OpMode[] AstroModes = new OpMode[] { OpMode.Astro1, OpMode.Astro2 };
    /// <summary>
    /// Shares no mode with AstroModes, and the two arrays together hold the same four modes as
    /// AllAstroModes.
    /// </summary>
    public static readonly OpMode[] AstroFallbackModes = new OpMode[] { OpMode.AstroClock, OpMode.AstroDimming };
    public static readonly OpMode[] BrightnessModes = new OpMode[] { OpMode.Dimming, OpMode.AstroClock, OpMode.AstroDimming, OpMode.Tunnel, OpMode.ClockDimming };
    public static readonly OpMode[] TimeModes = new OpMode[] { OpMode.Clock, OpMode.ClockDimming };
    public static readonly OpMode[] SmartWireModes = new OpMode[] { OpMode.SWrite, OpMode.SWriteDimming };
    public static readonly OpMode[] InactiveModes = new OpMode[] { OpMode.InitMode, OpMode.Nothing };
    public static readonly OpMode[] TunnelModes = new OpMode[] { OpMode.Astro2, OpMode.AstroDimming, OpMode.Tunnel };

    /// <summary>
    /// Linear search through Enumerable.Contains with the enum's default equality; a null
    /// collection makes Contains throw ArgumentNullException.
    /// </summary>
    public static bool IsInOpModeCollection(this OpMode opMode, OpMode[] opModeCollection)
    {
      return opModeCollection.Contains(opMode);
    }

    public static bool IsAllAstroMode(this OpMode opMode)
    {
      return opMode.IsInOpModeCollection(AllAstroModes);
    }

    /// <summary>
    /// Tests only Astro1 and Astro2 (the AstroModes array); AstroClock itself returns false here
    /// and matches IsAstroClockFallbackMode instead.
    /// </summary>
    public static bool IsAstroClockMode(this OpMode opMode)
    {
      return opMode.IsInOpModeCollection(AstroModes);
    }

    public static bool IsAstroClockFallbackMode(this OpMode opMode)
    {
      return opMode.IsInOpModeCollection(AstroFallbackModes);
    }

    public static bool IsBrightnessMode(this OpMode opMode)
    {
      return opMode.IsInOpModeCollection(BrightnessModes);
    }

    public static bool IsTimeMode(this OpMode opMode)
    {
      return opMode.IsInOpModeCollection(TimeModes);
    }

    public static bool IsSmartWireMode(this OpMode opMode)
    {
      return opMode.IsInOpModeCollection(SmartWireModes);
    }

    public static bool IsInactiveMode(this OpMode opMode)
    {
      return opMode.IsInOpModeCollection(InactiveModes);
    }

    public static bool IsTunnelMode(this OpMode opMode)
    {
      return opMode.IsInOpModeCollection(TunnelModes);
    }
  }
}
