namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// These are the maximum data lengths in bytes for each parameter. The names match
    /// SpecificConfigSubCommands, so a new parameter needs an entry in both.
    /// </summary>
    public enum ConfigParamsMaxDataLengths : byte
    {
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
        OpCalendar1 = 85,
        OpCalendar2 =85,
        OpCalendarAssign=49,
    }
}
