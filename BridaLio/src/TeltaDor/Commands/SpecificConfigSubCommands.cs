/*
 * Parameter IDs for device-specific configuration, backed by ushort. Each ID has a primary name,
 * and most also have one or more alias names further down. Because aliases share values,
 * Enum.ToString on such an ID may yield any of its names. A switch statement can hold a case for
 * only one name per ID.
 */
namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// These are the parameter IDs sent to the device. The numbers have gaps, such as 278 to 282
    /// and 300 to 301, so a new entry needs its real ID and not the next number.
    /// </summary>
    public enum SpecificConfigSubCommands : ushort
	{
		/// <summary>
		/// This value is far below the other IDs; the aliases Evg and EvgTypeFunction also resolve
		/// to 14.
		/// </summary>
		_4C_EvgTypeFunction			= 14,
		OpModeId					= 264,
		OpModeProfileMode			= 265,
		OpModeAmbientBrightnessWithoutTimeout = 266,
		OpModeAmbientBrightness		= 267,
		OpModeGlobalOnOff			= 268,
		OpModeMotionSensConfig		= 269,
		AstroClockOffset			= 272,
		ExternalInputOrOpMotionSensor = 277,
		DimmInterfaceConfig			= 283,
		/// <summary>
		/// The IDs 285 to 289 are the four-channel counterparts of OpModeId, OpModeProfileMode, the
		/// ambient brightness, OpModeGlobalOnOff and ExternalInputOrOpMotionSensor.
		/// </summary>
		_4C_OpModeId				= 285,
		_4C_OpModeProfileMode		= 286,
		_4C_OpModeAmbientLight		= 287,
		_4C_OpModeGlobalOnOff		= 288,
		_4C_OpExternalInputConfigOrMotionSensor = 289,
		OpModeDimProfileAdvanced1	= 290,
		OpModeDimProfileAdvanced2	= 291,
		OpModeVolumeControlProfile	= 292,
		OpModeDimProfileAdvancedChannel1 = 293,
		OpModeDimProfileAdvancedChannel2 = 294,
		OpModeDimProfileAdvancedChannel3 = 295,
		_4C_OpModeChannelDescription	= 296,
		_4C_DimmInterfaceConfigFromC2	= 297,
		_4C_OpModeAmbientLightExtended	= 298,
		AstroClockFallback				= 299,
		SensorSensitivity				= 302,
		OpColorConfigBaseChannel1		= 303,
		OpColorConfigBaseChannel2		= 304,
		OpColorConfigBaseChannel3		= 305,
		OpColorConfigBaseChannel4		= 306,
		OpColorCustomDefinition         = 307,
		OpCalendar1                     = 308,
        OpCalendar2                     = 309,
        OpCalendarAssign                = 310,

		/// <summary>
		/// Names used by other callers for the same IDs.
		/// </summary>
		Evg								= _4C_EvgTypeFunction,
		EvgTypeFunction					= _4C_EvgTypeFunction,
		/// <summary>
		/// OperationMode and LedOperationMode are two names for 264, so a switch over this enum can
		/// list a case for only one of them.
		/// </summary>
		OperationMode					= OpModeId,
		LedOperationMode				= OpModeId,
		ProfileMode						= OpModeProfileMode,
		OpModeAmbient					= OpModeAmbientBrightnessWithoutTimeout,
		OpModeAmbient2					= OpModeAmbientBrightness,
		AstroClockOffsets				= AstroClockOffset,
		/// <summary>
		/// One ID carries either the motion sensor or the external input configuration.
		/// </summary>
		MotionSensorConfiguration		= ExternalInputOrOpMotionSensor,
		ExternalInputs					= ExternalInputOrOpMotionSensor,
		ExternalInput					= ExternalInputOrOpMotionSensor,
		ExternalInputConfig				= ExternalInputOrOpMotionSensor,
		FourChannelOperationMode		= _4C_OpModeId,
		FourChannelProfileMode			= _4C_OpModeProfileMode,
		OpModeAmbientFourChannel		= _4C_OpModeAmbientLight,
		OpModeGlobalOnOffFourChannel	= _4C_OpModeGlobalOnOff,
		FourChannelMotionSensorConfiguration = _4C_OpExternalInputConfigOrMotionSensor,
		OpModeMultiChannelDimmingProfile_Part1 = OpModeDimProfileAdvanced1,
		OpModeMultiChannelDimmingProfile_Part2 = OpModeDimProfileAdvanced2,
		OpModeVolume					= OpModeVolumeControlProfile,
		OpModeMultiChannelDimmingProfile_Channel1 = OpModeDimProfileAdvancedChannel1,
		OpModeMultiChannelDimmingProfile_Channel2 = OpModeDimProfileAdvancedChannel2,
		OpModeMultiChannelDimmingProfile_Channel3 = OpModeDimProfileAdvancedChannel3,
		ChannelDescription				= _4C_OpModeChannelDescription,
		DimmInterfaceConfig4Channel		= _4C_DimmInterfaceConfigFromC2,
		OpModeAmbientFourChannel2		= _4C_OpModeAmbientLightExtended,
		AstroClockFallbackOffsetValues	= AstroClockFallback,
		/// <summary>
		/// The ChannelColorConfig aliases count from zero while the OpColorConfigBase names count
		/// from one: ChannelColorConfig_Channel0 equals OpColorConfigBaseChannel1 (303), and
		/// Channel3 equals 306.
		/// </summary>
		ChannelColorConfig_Channel0		= OpColorConfigBaseChannel1,
		ChannelColorConfig_Channel1		= OpColorConfigBaseChannel2,
		ChannelColorConfig_Channel2		= OpColorConfigBaseChannel3,
		ChannelColorConfig_Channel3		= OpColorConfigBaseChannel4,
		CustomColor						= OpColorCustomDefinition,
		CalendarItemsPart1				= OpCalendar1,
		CalendarItemsPart2				= OpCalendar2,
		CalendarAssignments				= OpCalendarAssign,

		/// <summary>
		/// IDs of no known number, given free values.
		/// </summary>
		ElectricConsumptionChannel		= 273,
		/// <summary>
		/// The values 273 to 275 fall inside the gap between AstroClockOffset (272) and
		/// ExternalInputOrOpMotionSensor (277), so a real ID added later in that range would share
		/// a value with these names.
		/// </summary>
		GroupConfig						= 274,
		EnergyMeterPowerSumConfig		= 275,
		/// <summary>
		/// The values 311 to 320 continue directly after OpCalendarAssign (310), so a new ID above
		/// 310 would clash with these names in the same way.
		/// </summary>
		LedOpModeOff					= 311,
		LedOpModeOn						= 312,
		LedOpModeManual					= 313,
		LedOpModeManualSetting			= 314,
		LedOpModeDim1					= 315,
		LedOpModeDim2					= 316,
		LedOpModeDim3					= 317,
		LedOpModeMotion					= 318,
		LedOpModeMotionExt				= 319,
		LedOpModeTimeEnv				= 320,
	}
}
