/*
 * Groups the operation modes into named sets and offers one membership test per set as an
 * extension method on OperationModes. The sets overlap, so a mode can pass several tests at once,
 * and IsActiveMode is defined as the complement of the inactive set rather than as a set of its
 * own.
 */
using System.Linq;

namespace BridaLio.OperationMode
{
	public static class OperationModeExtensions
	{
		/// <summary>
		/// Overlaps to keep in mind: BrightnessFallBackAstroClock and its tunnel variant are in
		/// AllAstroModes, AstroFallbackModes and BrightnessModes, TimeAndBrightness is in both
		/// BrightnessModes and TimeModes, and each tunnel mode also belongs to an astro or
		/// brightness set.
		/// </summary>
		public static readonly OperationModes[] AllAstroModes			  = { OperationModes.AstroClock, OperationModes.AstroClockTunnelMode, OperationModes.BrightnessFallBackAstroClock, OperationModes.BrightnessFallBackAstroClockTunnelMode };
        public static readonly OperationModes[] AstroModes			  = { OperationModes.AstroClock, OperationModes.AstroClockTunnelMode };
        public static readonly OperationModes[] AstroFallbackModes	  = { OperationModes.BrightnessFallBackAstroClock, OperationModes.BrightnessFallBackAstroClockTunnelMode };
        public static readonly OperationModes[] BrightnessModes		  = { OperationModes.Brightness, OperationModes.BrightnessFallBackAstroClock, OperationModes.BrightnessFallBackAstroClockTunnelMode, OperationModes.BrightnessTunnelMode, OperationModes.TimeAndBrightness };
        public static readonly OperationModes[] TimeModes			  = { OperationModes.Time, OperationModes.TimeAndBrightness };
        public static readonly OperationModes[] _24HourModes          = { OperationModes._24Hour };
		public static readonly OperationModes[] SmartWireModes		  = { OperationModes.JaldetiaSmartWire, OperationModes.JaldetiaSmartWireInverse };
		public static readonly OperationModes[] InactiveModes		  = { OperationModes.Off, OperationModes.Manual };
		public static readonly OperationModes[] TunnelModes			  = { OperationModes.AstroClockTunnelMode, OperationModes.BrightnessFallBackAstroClockTunnelMode, OperationModes.BrightnessTunnelMode };

		/// <summary>
		/// Linear scan with Enumerable.Contains using default equality; a null collection throws
		/// ArgumentNullException.
		/// </summary>
		public static bool IsInOpModeCollection(this OperationModes opMode, OperationModes[] opModeCollection)
		{
			if (opModeCollection.Contains(opMode))
				return true;

			return false;
		}

		public static bool IsAllAstroMode(this OperationModes opMode)
		{
			return opMode.IsInOpModeCollection(AllAstroModes);
        }
        public static bool IsAstroClockMode(this OperationModes opMode)
		{
            return opMode.IsInOpModeCollection(AstroModes);
        }
        public static bool IsAstroClockFallbackMode(this OperationModes opMode)
        {
            return opMode.IsInOpModeCollection(AstroFallbackModes);
        }
        public static bool IsBrightnessMode(this OperationModes opMode)
        {
            return opMode.IsInOpModeCollection(BrightnessModes);
        }
        public static bool IsTimeMode(this OperationModes opMode)
		{
            return opMode.IsInOpModeCollection(TimeModes);
        }
        public static bool Is24HourMode(this OperationModes opMode)
		{
            return opMode.IsInOpModeCollection(_24HourModes);
		}
        
		public static bool IsSmartWireMode(this OperationModes opMode)
		{
            return opMode.IsInOpModeCollection(SmartWireModes);

        }

		public static bool IsInactiveMode(this OperationModes opMode)
		{
			return opMode.IsInOpModeCollection(InactiveModes);

        }

		/// <summary>
		/// True for every mode except Off and Manual, so smart-wire, 24-hour and any mode listed in
		/// no set all count as active.
		/// </summary>
		public static bool IsActiveMode(this OperationModes opMode)
		{
			return !opMode.IsInactiveMode();
		}

        public static bool IsTunnelMode(this OperationModes opMode)
        {
            return opMode.IsInOpModeCollection(TunnelModes);

		}
    }
}
