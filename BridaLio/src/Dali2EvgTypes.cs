/*
 * Lists the DALI2 ballast types a device can report, as 16-bit values. Each value carries an
 * English display text, and some also carry translated texts keyed by a language code. Values 1 to
 * 23 and 28 to 30 name specific products, 24 to 27 are not model names, and 256 names a generic
 * DALI-2 device.
 */
using BridaLio.Utils;
using System.ComponentModel;


namespace BridaLio
{
    /// <summary>
    /// Available DALI2 Device-Types
    /// <para>0-65535 range reserved for bit mapping DALI2 device types mismatch</para>
    /// </summary>
    public enum Dali2EvgTypes : ushort
    {
        /// <summary>
        /// Undefined is 0 and so the default of the type, which means an unset field reads as
        /// Unknown; its texts come in six further languages.
        /// </summary>
        [Description("Unknown"),
        DescriptionEx("Unbekannt", "de"),
        DescriptionEx("Неизвестно", "ru"),
        DescriptionEx("Necunoscut", "ro"),
        DescriptionEx("Desconocido", "es"),
        DescriptionEx("Inconnu", "fr"),
        DescriptionEx("Nieznane", "pl")]
        Undefined = 0,

        /// <summary>
        /// From here to Photinus_SOLAR each entry has only a Description, so every language shows
        /// the same model name.
        /// </summary>
        [Description("Philips Xi SR 75W")]
        PhilipsXiSR75W = 1,

        [Description("Philips Xi SR 150W")]
        PhilipsXiSR150W = 2,

        [Description("OSRAM OT 40")]
        OsramOT40 = 3,

        [Description("OSRAM OT 60")]
        OsramOT60 = 4,

        [Description("OSRAM OT 90")]
        OsramOT90 = 5,

        [Description("OSRAM OT 165")]
        OsramOT165 = 6,

        [Description("Philips SR V1.2 - V1.4")]
        PhilipsSR_V1_4 = 7,

        [Description("Philips SR V1.5 - V1.9")]
        PhilipsSR_V1_5 = 8,

        [Description("Tridonic LCA 30W")]
        TridonicLCA30W = 9,

        [Description("Tridonic LCA 60W")]
        TridonicLCA60W = 10,

        [Description("Tridonic LCA 75W")]
        TridonicLCA75W = 11,

        [Description("Tridonic LCA 120W")]
        TridonicLCA120W = 12,

        [Description("Tridonic LCA 160W")]
        TridonicLCA160W = 13,

        [Description("OSRAM OT 20 4DIM G2")]
        OsramOT20_4DIM_G2 = 14,

        [Description("OSRAM OT 40 4DIM G2")]
        OsramOT40_4DIM_G2 = 15,

        [Description("OSRAM OT 75 4DIM G2")]
        OsramOT75_4DIM_G2 = 16,

        [Description("OSRAM OT 110 4DIM G2")]
        OsramOT110_4DIM_G2 = 17,

        [Description("OSRAM OTi DALI 100 IND L")]
        OsramOTi_DALI_100_IND_L = 18,

        [Description("OSRAM OTi DALI 150 IND L")]
        OsramOTi_DALI_150_IND_L = 19,

        /// <summary>
        /// No member has the value 20; a reported 20 still casts to this type, but as an unnamed
        /// value whose ToString gives the number.
        /// </summary>
        [Description("Philips SR V2.x")]
        PhilipsSR_V2_X = 21,

        [Description("OSRAM 4DIM G2")]
        Osram_4DIM_G2 = 22,

        [Description("Photinus SOLAR")]
        Photinus_SOLAR = 23,

        /// <summary>
        /// Entries 24 to 27 are not model names; like Undefined they carry texts for German,
        /// Russian, Romanian, Spanish, French and Polish.
        /// </summary>
        [Description("Several unaddressed EVGs"),
        DescriptionEx("Mehrere unadressierte EVGs", "de"),
        DescriptionEx("Несколько неадресованных ЭПР", "ru"),
        DescriptionEx("Mai multe EVG-uri neadresate", "ro"),
        DescriptionEx("Varios EVGs no direccionados", "es"),
        DescriptionEx("Plusieurs EVG non adressés", "fr"),
        DescriptionEx("Kilka nieadresowanych EVG", "pl")]
        Several_Unaddressed_EVGs = 24,

        [Description("Several Broadcast EVGs"),
        DescriptionEx("Mehrere Broadcast-EVGs", "de"),
        DescriptionEx("Несколько широковещательных ЭПР", "ru"),
        DescriptionEx("Mai multe EVG-uri de emisie", "ro"),
        DescriptionEx("Varios EVG de emisión", "es"),
        DescriptionEx("Plusieurs EVG de diffusion", "fr"),
        DescriptionEx("Kilka nadawanych EVG", "pl")]
        Several_Broadcast_EVGs = 25,

        [Description("Several same addressed EVGs"),
        DescriptionEx("Mehrere gleich-addresierte EVGs", "de"),
        DescriptionEx("Несколько одинаково адресованных ЭПР", "ru"),
        DescriptionEx("Mai multe EVG-uri cu aceeași adresă", "ro"),
        DescriptionEx("Varios EVG con la misma dirección", "es"),
        DescriptionEx("Plusieurs EVG avec la même adresse", "fr"),
        DescriptionEx("Kilka EVG o tej samej adresie", "pl")]
        Several_Same_Address_EVGs = 26,

        [Description("DALI Extended"),
        DescriptionEx("DALI Erweitert", "de"),
        DescriptionEx("Расширенный DALI", "ru"),
        DescriptionEx("DALI Extins", "ro"),
        DescriptionEx("DALI Extendido", "es"),
        DescriptionEx("DALI Étendu", "fr"),
        DescriptionEx("Rozszerzony DALI", "pl")]
        DALI_Extended = 27,

        /// <summary>
        /// Entries 28 to 30 return to English-only model names.
        /// </summary>
        [Description("DALI Sunricher Solar")]
        DALI_Sunricher_Solar = 28,

        [Description("DALI Phocos Solar")]
        DALI_Phocos_Solar = 29,

        [Description("DALI Ledisson Icarus")]
        DALI_Ledisson_Icarus = 30,

        /// <summary>
        /// 256 needs the upper byte, so it fits only because the type is ushort; narrowing the type
        /// to byte would make this constant fail to compile.
        /// </summary>
        [Description("DALI-2")]
        DALI2_0 = 256,
    }
}
