/*
 * Lists the kinds of external device as 16-bit codes, each with display text in a Description
 * attribute. The TypeConverter attribute ties the whole type to EnumDescriptionConverter, so
 * component-model lookups such as TypeDescriptor.GetConverter return that converter instead of the
 * default enum one. Most members also carry DescriptionEx texts keyed by the language codes de, ru
 * and ro. Codes are grouped into numeric ranges by family, and the order of declaration is not the
 * order of the values.
 */
using BridaLio.Utils;
using System;
using System.ComponentModel;

namespace BridaLio
{
    /// <summary>
    /// The converter is attached to the type, so properties of this type shown through the
    /// component model, such as in a property grid, pick it up unless they name their own
    /// converter.
    /// </summary>
    [TypeConverter(typeof(EnumDescriptionConverter))]
    public enum ExternalDeviceType : ushort
    {
        [Description(null)]
        Unknown = 0,
        /// <summary>
        /// None is an alias of Unknown. Both are 0, which is also default(ExternalDeviceType), and
        /// Enum.Parse of either name gives the same value. ToString on 0 is not bound to one of the
        /// two names, so compare values, not names.
        /// </summary>
        [Description(null)]
        None = Unknown,

        /// <summary>
        /// Standalone sensors take codes below 0x100. A new member needs a free value, because a
        /// repeated value becomes an alias like None and can't be told apart from the first.
        /// </summary>
        [Description("Ralab sensor")]
        [DescriptionEx("Ralab Sensor", "de")]
        [DescriptionEx("Датчик Ralab", "ru")]
        [DescriptionEx("Senzor Ralab", "ro")]
        Ralab = 0x0001,
        [Description("Galvitor sensor")]
        [DescriptionEx("Galvitor Sensor", "de")]
        [DescriptionEx("Датчик Galvitor", "ru")]
        [DescriptionEx("Senzor Galvitor", "ro")]
        Galvitor = 0x0080,
        /// <summary>
        /// This and GalvitorPure have no DescriptionEx, so every language falls back to this English
        /// text.
        /// </summary>
        [Description("lix.one SLC Sensor")]
        GalvitorOne = 0x0090,
        [Description("lix.pure SLC Sensor")]
        GalvitorPure = 0x00A1,
        // Sensors the device view names but this library reads no data of: their numbers are not
        // known here, so they take free values beside their relatives.
        [Description("lix.pure IP67 SLC Sensor")]
        GalvitorPureIP67 = 0x00A2,
        /// <summary>
        /// This member is declared after the 0x00A2 entry, but its code is 0x0002. Enum.GetValues
        /// returns values sorted by number, so it comes right after Ralab there, not here.
        /// </summary>
        [Description("TS Z-Motion radar sensor")]
        TS_ZMotion = 0x0002,
        [Description("Quazhar ERS sensor")]
        [DescriptionEx("Quazhar ERS Sensor", "de")]
        [DescriptionEx("Датчик Quazhar ERS", "ru")]
        [DescriptionEx("Senzor Quazhar ERS", "ro")]
        QuazharERS = 0x00C8,
        [Description("Quazhar IRS sensor")]
        [DescriptionEx("Quazhar IRS Sensor", "de")]
        [DescriptionEx("Датчик Quazhar IRS", "ru")]
        [DescriptionEx("Senzor Quazhar IRS", "ro")]
        QuazharIRS = 0x00C9,

        /// <summary>
        /// DALI-2 input devices use 0x100 to 0x108. 0x100 names an unknown input device of this
        /// range.
        /// </summary>
        [Description("DALI-2 - Unknown input device")]
        [DescriptionEx("DALI-2 - Unbekanntes Eingabegerät", "de")]
        [DescriptionEx("DALI-2 - Неизвестное устройство ввода", "ru")]
        [DescriptionEx("DALI-2 - Dispozitiv de intrare necunoscut", "ro")]
        DaliUnknown = 0x100,
        [Description("DALI-2 presence detector")]
        [DescriptionEx("DALI-2 Präsenzmelder", "de")]
        [DescriptionEx("Детектор присутствия DALI-2", "ru")]
        [DescriptionEx("Detector de prezență DALI-2", "ro")]
        DaliPresenceUnknownSensor = 0x101,
        [Description("DALI-2 presence detector - Tridonic PSensor")]
        [DescriptionEx("DALI-2 Präsenzmelder - Tridonic PSensor", "de")]
        [DescriptionEx("Детектор присутствия DALI-2 - Tridonic PSensor", "ru")]
        [DescriptionEx("Detector de prezență DALI-2 - Tridonic PSensor", "ro")]
        DaliPresenceTridonicPsensor = 0x102,
        [Description("DALI-2 motion detector - Legrand FDT 303")]
        [DescriptionEx("DALI-2 Bewegungsmelder - Legrand FDT 303", "de")]
        [DescriptionEx("Датчик движения DALI-2 - Legrand FDT 303", "ru")]
        [DescriptionEx("Detector de mișcare DALI-2 - Legrand FDT 303", "ro")]
        DaliMotionLegrandFdt303 = 0x103,
        /// <summary>
        /// Its texts in all four languages match those of 0x101, so the displayed text alone can't
        /// tell these two codes apart. Keep the numeric value when you need to map back.
        /// </summary>
        [Description("DALI-2 presence detector")]
        [DescriptionEx("DALI-2 Präsenzmelder", "de")]
        [DescriptionEx("Детектор присутствия DALI-2", "ru")]
        [DescriptionEx("Detector de prezență DALI-2", "ro")]
        DaliPresenceUnknownInstance = 0x104,
        [Description("DALI-2 motion detector")]
        [DescriptionEx("DALI-2 Bewegungsmelder", "de")]
        [DescriptionEx("Датчик движения DALI-2", "ru")]
        [DescriptionEx("Detector de mișcare DALI-2", "ro")]
        DaliMotionUnknownInstance = 0x105,
        [Description("DALI-2 motion detector - Galsaria BURRHF24ME")]
        [DescriptionEx("DALI-2 Bewegungsmelder - Galsaria BURRHF24ME", "de")]
        [DescriptionEx("Датчик движения DALI-2 - Galsaria BURRHF24ME", "ru")]
        [DescriptionEx("Detector de mișcare DALI-2 - Galsaria BURRHF24ME", "ro")]
        DaliMotionGalsariaBURRHF24ME = 0x106,
        [Description("DALI-2 motion detector - Galvitor lix.solo")]
        [DescriptionEx("DALI-2 Bewegungsmelder - Galvitor lix.solo", "de")]
        [DescriptionEx("Датчик движения DALI-2 - Galvitor lix.solo", "ru")]
        [DescriptionEx("Detector de mișcare DALI-2 - Galvitor lix.solo", "ro")]
        DaliMotionGalvitorLixSolo = 0x107,
        [Description("DALI-2 motion detector - TE Lumawise Motion")]
        [DescriptionEx("DALI-2 Bewegungsmelder - TE Lumawise Motion", "de")]
        [DescriptionEx("Датчик движения DALI-2 - TE Lumawise Motion", "ru")]
        [DescriptionEx("Detector de mișcare DALI-2 - TE Lumawise Motion", "ro")]
        DaliMotionTeLumawiseMotion = 0x108,

        /// <summary>
        /// Codes 0x200 to 0x202 form the next family. After them, the single codes 0x250, 0x300,
        /// 0x350 and 0x450 each open their own block, with free values above each one.
        /// </summary>
        [Description("Artronic - Innolution side radar")]
        [DescriptionEx("Artronic - Innolution Seitenradar", "de")]
        [DescriptionEx("Artronic - Боковой радар Innolution", "ru")]
        [DescriptionEx("Artronic - Radar lateral Innolution", "ro")]
        ArtronicHwForInnolutionSideRadar = 0x200,
        [Description("Artronic - Swarco induction loop")]
        [DescriptionEx("Artronic - Swarco Induktionsschleife", "de")]
        [DescriptionEx("Artronic - Индукционная петля Swarco", "ru")]
        [DescriptionEx("Artronic - Bucla de inducție Swarco", "ro")]
        ArtronicHwForSwarcoInductionLoop = 0x201,
        [Description("Artronic - Induction loop sensor")]
        [DescriptionEx("Artronic - Induktionsschleifen-Sensor", "de")]
        [DescriptionEx("Artronic - Датчик индукционной петли", "ru")]
        [DescriptionEx("Artronic - Artronic - Senzor cu buclă de inducție", "ro")]
        ArtronicHwForSensorInductionLoop = 0x202,

        [Description("Asetronics ASELight sensor")]
        [DescriptionEx("Asetronics ASELight Sensor", "de")]
        [DescriptionEx("Датчик Asetronics ASELight", "ru")]
        [DescriptionEx("Asetronics ASELight senzor", "ro")]
        AsetronicsAselight = 0x250,

        [Description("Additional RGBW light")]
        [DescriptionEx("Zusätzliches RGBW-Licht", "de")]
        [DescriptionEx("Дополнительный свет RGBW", "ru")]
        [DescriptionEx("Lumină suplimentară RGBW", "ro")]
        AdditionalRgbwLight = 0x300,

        /// <summary>
        /// All three DescriptionEx texts repeat the base Description, so the name reads the same in
        /// every listed language.
        /// </summary>
        [Description("Photinus-PILG")]
        [DescriptionEx("Photinus-PILG", "de")]
        [DescriptionEx("Photinus-PILG", "ru")]
        [DescriptionEx("Photinus-PILG", "ro")]
        PhotinusPilg = 0x350,

        [Description("NORDIC FIREFLY Converter")]
        [DescriptionEx("NORDIC FIREFLY Konverter", "de")]
        [DescriptionEx("Конвертер NORDIC FIREFLY", "ru")]
        [DescriptionEx("Convertor NORDIC FIREFLY", "ro")]
        NordicFireFlyConverter = 0x450,

        /// <summary>
        /// 0xF000 is the highest code and sits far above every other group. It has no
        /// DescriptionEx, so only its base Description exists.
        /// </summary>
        [Description("fenvozo")]
        FenvozoInternal = 0xF000
    };
}
