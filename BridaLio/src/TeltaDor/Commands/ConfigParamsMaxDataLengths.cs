/*
 * Maps each configuration parameter name to its largest payload in bytes. The numeric value of
 * each member is a length, not an identifier, so many members share a value.
 */
namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// These are the maximum data lengths in bytes for each parameter. The names match
    /// SpecificConfigSubCommands, so a new parameter needs an entry in both.
    /// </summary>
    public enum ConfigParamsMaxDataLengths : byte
    {
        /// <summary>
        /// The underlying type is byte, so no length above 255 can be declared.
        /// </summary>
        _4C_EvgTypeFunction			= 25,
        OpModeId					= 1,
        OpModeProfileMode			= 1,
        OpModeAmbientBrightnessWithoutTimeout = 3,
        OpModeAmbientBrightness		= 4,
        OpModeGlobalOnOff			= 5,
        OpModeMotionSensConfig		= 8,
        AstroClockOffset			= 2,
        ExternalInputOrOpMotionSensor = 16,
        DimmInterfaceConfig			= 5,
        _4C_DimmInterfaceConfigFromC2 = 12,
        _4C_OpModeId				= 4,
        _4C_OpModeProfileMode		= 4,
        _4C_OpModeAmbientLight		= 7,
        _4C_OpModeGlobalOnOff		    = 8,
        _4C_OpExternalInputConfigOrMotionSensor 		= 16,
        /// <summary>
        /// Several members share a length, for example both advanced dim profiles use 86.
        /// </summary>
        OpModeDimProfileAdvanced1	    = 86,
        /// <summary>
        /// Equal values make these members indistinguishable once cast to a number; only the name
        /// tells them apart.
        /// </summary>
        OpModeDimProfileAdvanced2	    = 86,
        OpModeVolumeControlProfile	    = 28,
        OpModeDimProfileAdvancedChannel1 = 49,
        OpModeDimProfileAdvancedChannel2 = 49,
        OpModeDimProfileAdvancedChannel3 = 49,
        _4C_OpModeChannelDescription	= 4,
        _4C_OpModeAmbientLightExtended	= 13,
	    AstroClockFallback				= 4,
	    SensorSensitivity				= 2,
	    OpColorConfigBaseChannel1		= 63,
	    OpColorConfigBaseChannel2		= 63,
	    OpColorConfigBaseChannel3		= 63,
	    OpColorConfigBaseChannel4		= 63,
        OpColorCustomDefinition         = 87,
        /// <summary>
        /// The two calendar parts share the same length of 85.
        /// </summary>
        OpCalendar1 = 85,
        OpCalendar2 =85,
        OpCalendarAssign=49,

        /// <summary>
        /// The other names of SpecificConfigSubCommands: Enum.GetName may give either name of a
        /// value, so each name needs its entry.
        /// </summary>
        Evg = _4C_EvgTypeFunction,
        EvgTypeFunction = _4C_EvgTypeFunction,
        /// <summary>
        /// OperationMode and LedOperationMode both resolve to OpModeId, so both are 1.
        /// </summary>
        OperationMode = OpModeId,
        LedOperationMode = OpModeId,
        ProfileMode = OpModeProfileMode,
        OpModeAmbient = OpModeAmbientBrightnessWithoutTimeout,
        OpModeAmbient2 = OpModeAmbientBrightness,
        AstroClockOffsets = AstroClockOffset,
        MotionSensorConfiguration = ExternalInputOrOpMotionSensor,
        /// <summary>
        /// Several aliases point at ExternalInputOrOpMotionSensor, which also equals
        /// _4C_OpExternalInputConfigOrMotionSensor by value (16). Converting 16 back to a name can
        /// therefore yield any of them.
        /// </summary>
        ExternalInputs = ExternalInputOrOpMotionSensor,
        ExternalInput = ExternalInputOrOpMotionSensor,
        ExternalInputConfig = ExternalInputOrOpMotionSensor,
        FourChannelOperationMode = _4C_OpModeId,
        FourChannelProfileMode = _4C_OpModeProfileMode,
        OpModeAmbientFourChannel = _4C_OpModeAmbientLight,
        OpModeGlobalOnOffFourChannel = _4C_OpModeGlobalOnOff,
        FourChannelMotionSensorConfiguration = _4C_OpExternalInputConfigOrMotionSensor,
        OpModeMultiChannelDimmingProfile_Part1 = OpModeDimProfileAdvanced1,
        OpModeMultiChannelDimmingProfile_Part2 = OpModeDimProfileAdvanced2,
        OpModeVolume = OpModeVolumeControlProfile,
        OpModeMultiChannelDimmingProfile_Channel1 = OpModeDimProfileAdvancedChannel1,
        OpModeMultiChannelDimmingProfile_Channel2 = OpModeDimProfileAdvancedChannel2,
        OpModeMultiChannelDimmingProfile_Channel3 = OpModeDimProfileAdvancedChannel3,
        ChannelDescription = _4C_OpModeChannelDescription,
        DimmInterfaceConfig4Channel = _4C_DimmInterfaceConfigFromC2,
        OpModeAmbientFourChannel2 = _4C_OpModeAmbientLightExtended,
        AstroClockFallbackOffsetValues = AstroClockFallback,
        /// <summary>
        /// Alias channel numbers start at 0 while the referenced members start at 1:
        /// ChannelColorConfig_Channel0 is OpColorConfigBaseChannel1.
        /// </summary>
        ChannelColorConfig_Channel0 = OpColorConfigBaseChannel1,
        ChannelColorConfig_Channel1 = OpColorConfigBaseChannel2,
        ChannelColorConfig_Channel2 = OpColorConfigBaseChannel3,
        ChannelColorConfig_Channel3 = OpColorConfigBaseChannel4,
        CustomColor = OpColorCustomDefinition,
        /// <summary>
        /// Parsing any of these names with Enum.Parse gives the length of the member it aliases.
        /// </summary>
        CalendarItemsPart1 = OpCalendar1,
        CalendarItemsPart2 = OpCalendar2,
        CalendarAssignments = OpCalendarAssign,
    }
}
