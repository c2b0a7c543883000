/*
 * Two byte-wide flag sets describe optional features of a DALI-2 ballast, one feature per bit,
 * with a display text and some translations per bit. Dali2Functionalities uses all eight bits,
 * while Dali2Gen1Functionalities uses only bits 0 to 2. The two sets agree on bits 0 and 1 but
 * give bit 2 different meanings, so a raw byte must be read with the enum that matches its source.
 */
using BridaLio.Utils;
using System;
using System.ComponentModel;

namespace BridaLio
{
	/// <summary>
	/// Additional DALI-2 Device Features
	/// </summary>
	/// <remarks>
	/// DALI2: If a DALI2 EVG is connected, this is the EVG type
	/// </remarks>
	[Flags]
	public enum Dali2Functionalities : byte
	{
        /// <summary>
        /// None is 0, so HasFlag(None) is true for any value; test for features with a nonzero
        /// mask.
        /// </summary>
        [Description("None"),
         DescriptionEx("Keine", "de"),
         DescriptionEx("Нет", "ru"),
         DescriptionEx("Niciuna", "ro"),
         DescriptionEx("Ninguno", "es"),
         DescriptionEx("Aucun", "fr"),
         DescriptionEx("Brak", "pl")]
		None = 0,

		[Description("EVG Name"),
		 DescriptionEx("Имя ЭПР", "ru"),
		 DescriptionEx("Nume EVG", "ro"),
		 DescriptionEx("Nombre EVG", "es"),
		 DescriptionEx("Nom EVG", "fr"),
		 DescriptionEx("Nazwa EVG", "pl")]
		EvgName = (1 << 0),

		[Description("Energy Reporting"),
		 DescriptionEx("Energiereporting", "de"),
		 DescriptionEx("Отчет о потреблении энергии", "ru"),
		 DescriptionEx("Raportare a consumului de energie", "ro"),
		 DescriptionEx("Informe de consumo de energía", "es"),
		 DescriptionEx("Rapport de consommation d'énergie", "fr"),
		 DescriptionEx("Raportowanie zużycia energii", "pl")]
		Measurements = (1 << 1),

		/// <summary>
		/// A byte of 0x46 decodes in this set as Measurements, DaliPSU and DT8Tc (2 + 4 + 64).
		/// </summary>
		[Description("DALI PSU")]
		DaliPSU = (1 << 2),

		[Description("Luminare Data")]
		LuminaireData = (1 << 3),

		[Description("Diagnostics Data")]
		DiagnosticsData = (1 << 4),

		[Description("DT7 Relais"),
		 DescriptionEx("DT7 Реле", "ru"),
		 DescriptionEx("DT7 Releu", "ro"),
		 DescriptionEx("DT7 Relé", "es"),
		 DescriptionEx("DT7 Przekaźnik", "pl")]
		DT7Relais = (1 << 5),

		[Description("DT8 Tc")]
		DT8Tc = (1 << 6),

        /// <summary>
        /// DT8RGBWAF takes bit 7, which is 128 and the last bit of the byte; another feature would
        /// need a wider underlying type.
        /// </summary>
        [Description("DT8 RGBWAF")]
        DT8RGBWAF = (1 << 7),
    }

    /// <summary>
    /// Additional DALI-2 Device Features (Gen 1)
    /// </summary>
    /// <remarks>
    /// DALI2: If a DALI2 EVG is connected, this is the EVG type
    /// </remarks>
    [Flags]
	public enum Dali2Gen1Functionalities : byte
	{
		[Description("None"),
		 DescriptionEx("Keine", "de"),
		 DescriptionEx("Нет", "ru"),
		 DescriptionEx("Niciuna", "ro"),
		 DescriptionEx("Ninguno", "es"),
		 DescriptionEx("Aucun", "fr"),
		 DescriptionEx("Brak", "pl")]
		None = 0,

		[Description("EVG Name"),
		 DescriptionEx("Имя ЭПР", "ru"),
		 DescriptionEx("Nume EVG", "ro"),
		 DescriptionEx("Nombre EVG", "es"),
		 DescriptionEx("Nom EVG", "fr"),
		 DescriptionEx("Nazwa EVG", "pl")]
		EvgName = (1 << 0),

		[Description("Energy Reporting"),
		 DescriptionEx("Energiereporting", "de"),
		 DescriptionEx("Отчет о потреблении энергии", "ru"),
		 DescriptionEx("Raportare a consumului de energie", "ro"),
		 DescriptionEx("Informe de consumo de energía", "es"),
		 DescriptionEx("Rapport de consommation d'énergie", "fr"),
		 DescriptionEx("Raportowanie zużycia energii", "pl")]
		Measurements = (1 << 1),

		/// <summary>
		/// Value 4; read as a Gen1 byte, 0x06 means Measurements plus ExtLedTemperature.
		/// </summary>
		[Description("External LED Temperature"),
		 DescriptionEx("Externe LED Temperatur", "de"),
		 DescriptionEx("Температура внешнего светодиода", "ru"),
		 DescriptionEx("Temperatura LED extern", "ro"),
		 DescriptionEx("Temperatura LED externa", "es"),
		 DescriptionEx("Température LED externe", "fr"),
		 DescriptionEx("Zewnętrzna temperatura diody LED", "pl")]
		ExtLedTemperature = (1 << 2),
	}
}
