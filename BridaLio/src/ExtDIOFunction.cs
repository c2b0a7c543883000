using BridaLio.Utils;
using System.ComponentModel;

namespace BridaLio
{
    /// <summary>
    /// <para>Functions that can be mapped to DIO inputs</para>
    /// <para>The application interprets these numbers and creates notifications for the user. Also, the application compares given input states with FW/design specifications/limitations and create missing compliance notifications.</para>
    /// <list type="bullet">
    /// <item>None      -> Not used</item>
    /// <item>Warn      -> yellow triangle with exclamation mark"</item>
    /// <item>Error     -> red circle with x</item>
    /// <item>custom    -> <see cref="ExtDIOStatusText.HighLow"/></item>
    /// <item>Manifestation of a function is described in <see cref="ExtDIOFunctionAttribute"/></item>
    /// </list>
    /// </summary>
    public enum ExtDIOFunction : byte
    {
		/// <summary>
		/// The ExtDIOFunction attribute sets direction, monitoring, notification type and the
		/// active and inactive picture and text. Description and DescriptionEx give the label and
		/// its translations.
		/// </summary>
		[ExtDIOFunction(ExtDIODirection.Input, isMonitored: false, notificationType: ExtDIOFunctionNotificationType.None, isAlwaysEnabled: true, activePicture: ExtDIOStatusPicture.None, inactivePicture: ExtDIOStatusPicture.None, activeText: ExtDIOStatusText.None, inactiveText: ExtDIOStatusText.None)]
		[Description("None (unused)"),
        DescriptionEx("Nicht benutzt", "de"),
        DescriptionEx("Нет (не используется)", "ru"),
        DescriptionEx("Niciuna (neutilizată)", "ro")]
		Undefined = 0,

        /// <summary>
        /// Warning functions show Check when active and Warning when inactive, so an inactive input
        /// is what raises the notification.
        /// </summary>
        [ExtDIOFunction(ExtDIODirection.Input, isMonitored: false, notificationType: ExtDIOFunctionNotificationType.Warn, isAlwaysEnabled: true, activePicture: ExtDIOStatusPicture.Check, inactivePicture: ExtDIOStatusPicture.Warning, activeText: ExtDIOStatusText.None, inactiveText: ExtDIOStatusText.Warning)]
		[Description("Surge Protection"),
        DescriptionEx("Überspannungsschutz", "de"),
        DescriptionEx("Защита от скачков напряжения.", "ru"),
        DescriptionEx("Protectie la supratensiune", "ro")]
		SurgeProtection = 1,

		/// <summary>
		/// Error functions follow the same pattern with Error as the inactive picture and text.
		/// </summary>
		[ExtDIOFunction(ExtDIODirection.Input, isMonitored: false, notificationType: ExtDIOFunctionNotificationType.Error, isAlwaysEnabled: true, activePicture: ExtDIOStatusPicture.Check, inactivePicture: ExtDIOStatusPicture.Error, activeText: ExtDIOStatusText.None, inactiveText: ExtDIOStatusText.Error)]
		[Description("Power Supply"),
        DescriptionEx("Netzteil (power supply)", "de"),
        DescriptionEx("Электропитание", "ru"),
        DescriptionEx("Alimentare electrică", "ro")]
		PowerSupply = 2,

		[ExtDIOFunction(ExtDIODirection.Input, isMonitored: false, notificationType: ExtDIOFunctionNotificationType.Error, isAlwaysEnabled: true, activePicture: ExtDIOStatusPicture.Check, inactivePicture: ExtDIOStatusPicture.Error, activeText: ExtDIOStatusText.None, inactiveText: ExtDIOStatusText.Error)]
		[Description("Hardware"),
        DescriptionEx("Hardware", "de"),
        DescriptionEx("Аппаратные средства", "ru"),
        DescriptionEx("Hardware", "ro")]
		Hardware = 3,

		[ExtDIOFunction(ExtDIODirection.Input, isMonitored: false, notificationType: ExtDIOFunctionNotificationType.Warn, isAlwaysEnabled: true, activePicture: ExtDIOStatusPicture.Check, inactivePicture: ExtDIOStatusPicture.Warning, activeText: ExtDIOStatusText.None, inactiveText: ExtDIOStatusText.Warning)]
		[Description("Hardware / Surge Protection"),
        DescriptionEx("Hardware / Überspannung", "de"),
        DescriptionEx("Аппаратные средства / Защита от скачков напряжения", "ru"),
        DescriptionEx("Hardware / Protecție la supratensiune", "ro")]
		HardwareSurgeProtection = 4,

        /// <summary>
        /// This is the only monitored function. It uses the Info picture in both states and shows
        /// the HighLow text instead of a notification.
        /// </summary>
        [ExtDIOFunction(ExtDIODirection.Input, isMonitored: true, notificationType: ExtDIOFunctionNotificationType.None, isAlwaysEnabled: true, activePicture: ExtDIOStatusPicture.Info, inactivePicture: ExtDIOStatusPicture.Info, activeText: ExtDIOStatusText.HighLow, inactiveText: ExtDIOStatusText.HighLow)]
        [Description("Custom"),
        DescriptionEx("Benutzerdefiniert", "de"),
        DescriptionEx("Выбор пользователя", "ru"),
        DescriptionEx("Personalizat", "ro")]
        Custom = 255,
    }

	/// <summary>
	/// Defines a type interpretation for a <see cref="ExtDIOFunction"/>. Is mapped to an GUI drawing outcome.
	/// </summary>
	public enum ExtDIOFunctionNotificationType
	{
        /// <summary>
        /// These values are explicit and run from 0 to 3.
        /// </summary>
        None = 0,
        Info = 1,
        Warn = 2,
        Error = 3,
	}

    /// <summary>
    /// Defines the GUI status pictures for a <see cref="ExtDIOFunction"/>.
    /// </summary>
    public enum ExtDIOStatusPicture
    {
        /// <summary>
        /// The values are implicit after None, so the order of members defines the numbers.
        /// </summary>
        None = 0,
        Info,
        Warning,
        Error,
        ExclamationMark,
        Check,
        Cross,
    }

    /// <summary>
    /// Defines the possible status texts for a <see cref="ExtDIOFunction"/>.
    /// </summary>
    public enum ExtDIOStatusText
    {
        /// <summary>
        /// The values are implicit after None; HighLow is 1.
        /// </summary>
        None = 0,
        HighLow,
        Ok,
        Warning,
        Error,
        On,
        Off,
    }
}
