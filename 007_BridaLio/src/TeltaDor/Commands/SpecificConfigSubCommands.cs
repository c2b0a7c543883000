namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// These are the parameter IDs sent to the device. The numbers have gaps, such as 273 to 276
    /// and 300 to 301, so a new entry needs its real ID and not the next number.
    /// </summary>
    public enum SpecificConfigSubCommands : ushort
	{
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
		/// <summary>
		/// _4C_DimmInterfaceConfigFromC2 is listed out of order but has the ID 297.
		/// </summary>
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
        OpCalendarAssign                = 310
	}
}
