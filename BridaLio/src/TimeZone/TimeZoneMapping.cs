/*
 * Translates between a numeric time-zone id, a Windows time-zone name and an IANA-style Linux zone
 * name, using one fixed table built when the class is first used. Each table row goes through
 * TimeZoneMappingList.Add, which files the row in three dictionaries: one keyed by id, one by
 * Windows name and one by Linux name. For each key only the first row seen is kept. The public
 * static methods only read these dictionaries. Lookups that return a name give null when the id is
 * unknown, and lookups that return an id give 0 when the name is unknown. WindowsToLinux chains
 * WindowsToId into IdToLinuxId, so it relies on 0 never being a real id in the table.
 */
namespace BridaLio.TimeZone
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// All state sits in the single static mappings field, so every method here is a read of that
    /// one shared table and the class needs no setup call before use.
    /// </summary>
    public static class TimeZoneMapping
    {

        /// <summary>
        /// The braces form a collection initializer: each {id, windows, linux} row becomes a call
        /// to TimeZoneMappingList.Add, which is allowed because that type implements IEnumerable
        /// and has a three-argument Add. Row order matters because Add keeps the first row for each
        /// key. For example, id 60130 has four rows, and the first one makes "Etc/GMT+11" its Linux
        /// name. "Etc/GMT+2" appears under 7088 and then under 52751, so the Linux-name dictionary
        /// points at the 7088 row. Repeated rows such as the second America/Santa_Isabel entry add
        /// nothing. No row uses id 0.
        /// </summary>
        private static readonly TimeZoneMappingList mappings = new TimeZoneMappingList()
            {
                {15410, "Dateline Standard Time", "Etc/GMT+12"},
                {60130, "UTC-11", "Etc/GMT+11"},
                {60130, "UTC-11", "Pacific/Pago_Pago"},
                {60130, "UTC-11", "Pacific/Niue"},
                {60130, "UTC-11", "Pacific/Midway"},
                {16165, "Hawaiian Standard Time", "Pacific/Honolulu"},
                {16165, "Hawaiian Standard Time", "Pacific/Rarotonga"},
                {16165, "Hawaiian Standard Time", "Pacific/Tahiti"},
                {16165, "Hawaiian Standard Time", "Pacific/Johnston"},
                {16165, "Hawaiian Standard Time", "Etc/GMT+10"},
                {31119, "Alaskan Standard Time", "America/Anchorage"},
                {31119, "Alaskan Standard Time", "America/Juneau"},
                {31119, "Alaskan Standard Time", "America/Nome"},
                {31119, "Alaskan Standard Time", "America/Sitka"},
                {31119, "Alaskan Standard Time", "America/Yakutat"},
                {16877, "Pacific Standard Time (Mexico)", "America/Santa_Isabel"},
                {16877, "Pacific Standard Time (Mexico)", "America/Santa_Isabel"},
                {12214, "Pacific Standard Time", "America/Los_Angeles"},
                {12214, "Pacific Standard Time", "America/Vancouver"},
                {12214, "Pacific Standard Time", "America/Tijuana"},
                {12214, "Pacific Standard Time", "America/Dawson"},
                {12214, "Pacific Standard Time", "America/Whitehorse"},
                {12214, "Pacific Standard Time", "PST8PDT"},
                {49036, "US Mountain Standard Time", "America/Phoenix"},
                {49036, "US Mountain Standard Time", "America/Dawson_Creek"},
                {49036, "US Mountain Standard Time", "America/Hermosillo"},
                {49036, "US Mountain Standard Time", "America/Creston"},
                {49036, "US Mountain Standard Time", "Etc/GMT+7"},
                {30680, "Mountain Standard Time (Mexico)", "America/Chihuahua"},
                {30680, "Mountain Standard Time (Mexico)", "America/Mazatlan"},
                {29009, "Mountain Standard Time", "America/Denver"},
                {29009, "Mountain Standard Time", "America/Edmonton"},
                {29009, "Mountain Standard Time", "America/Cambridge_Bay"},
                {29009, "Mountain Standard Time", "America/Inuvik"},
                {29009, "Mountain Standard Time", "America/Yellowknife"},
                {29009, "Mountain Standard Time", "America/Ojinaga"},
                {29009, "Mountain Standard Time", "America/Boise"},
                {29009, "Mountain Standard Time", "MST7MDT"},
                {54923, "Central America Standard Time", "America/Guatemala"},
                {54923, "Central America Standard Time", "America/Belize"},
                {54923, "Central America Standard Time", "America/Costa_Rica"},
                {54923, "Central America Standard Time", "Pacific/Galapagos"},
                {54923, "Central America Standard Time", "America/Tegucigalpa"},
                {54923, "Central America Standard Time", "America/Managua"},
                {54923, "Central America Standard Time", "America/El_Salvador"},
                {54923, "Central America Standard Time", "Etc/GMT+6"},
                {26719, "Central Standard Time", "America/Chicago"},
                {26719, "Central Standard Time", "America/Winnipeg"},
                {26719, "Central Standard Time", "America/Rainy_River"},
                {26719, "Central Standard Time", "America/Rankin_Inlet"},
                {26719, "Central Standard Time", "America/Resolute"},
                {26719, "Central Standard Time", "America/Matamoros"},
                {26719, "Central Standard Time", "America/Indiana/Tell_City"},
                {26719, "Central Standard Time", "America/Indiana/Knox"},
                {26719, "Central Standard Time", "America/Menominee"},
                {26719, "Central Standard Time", "America/North_Dakota/Beulah"},
                {26719, "Central Standard Time", "America/North_Dakota/Center"},
                {26719, "Central Standard Time", "America/North_Dakota/New_Salem"},
                {26719, "Central Standard Time", "CST6CDT"},
                {18986, "Central Standard Time (Mexico)", "America/Mexico_City"},
                {18986, "Central Standard Time (Mexico)", "America/Bahia_Banderas"},
                {18986, "Central Standard Time (Mexico)", "America/Merida"},
                {18986, "Central Standard Time (Mexico)", "America/Monterrey"},
                {57137, "Canada Central Standard Time", "America/Regina"},
                {57137, "Canada Central Standard Time", "America/Swift_Current"},
                {54255, "SA Pacific Standard Time", "America/Bogota"},
                {54255, "SA Pacific Standard Time", "America/Rio_Branco"},
                {54255, "SA Pacific Standard Time", "America/Coral_Harbour"},
                {54255, "SA Pacific Standard Time", "America/Eirunepe"},
                {54255, "SA Pacific Standard Time", "America/Guayaquil"},
                {54255, "SA Pacific Standard Time", "America/Jamaica"},
                {54255, "SA Pacific Standard Time", "America/Cayman"},
                {54255, "SA Pacific Standard Time", "America/Cancun"},
                {54255, "SA Pacific Standard Time", "America/Panama"},
                {54255, "SA Pacific Standard Time", "America/Lima"},
                {54255, "SA Pacific Standard Time", "Etc/GMT+5"},
                {41472, "Eastern Standard Time", "America/New_York"},
                {41472, "Eastern Standard Time", "America/Nassau"},
                {41472, "Eastern Standard Time", "America/Toronto"},
                {41472, "Eastern Standard Time", "America/Iqaluit"},
                {41472, "Eastern Standard Time", "America/Montreal"},
                {41472, "Eastern Standard Time", "America/Nipigon"},
                {41472, "Eastern Standard Time", "America/Pangnirtung"},
                {41472, "Eastern Standard Time", "America/Thunder_Bay"},
                {41472, "Eastern Standard Time", "America/Havana"},
                {41472, "Eastern Standard Time", "America/Port-au-Prince"},
                {41472, "Eastern Standard Time", "America/Detroit"},
                {41472, "Eastern Standard Time", "America/Indiana/Petersburg"},
                {41472, "Eastern Standard Time", "America/Indiana/Vincennes"},
                {41472, "Eastern Standard Time", "America/Indiana/Winamac"},
                {41472, "Eastern Standard Time", "America/Kentucky/Monticello"},
                {41472, "Eastern Standard Time", "America/Louisville"},
                {41472, "Eastern Standard Time", "EST5EDT"},
                {21466, "US Eastern Standard Time", "America/Indianapolis"},
                {21466, "US Eastern Standard Time", "America/Indiana/Marengo"},
                {21466, "US Eastern Standard Time", "America/Indiana/Vevay"},
                {43171, "Venezuela Standard Time", "America/Caracas"},
                {26647, "Paraguay Standard Time", "America/Asuncion"},
                {58992, "Atlantic Standard Time", "America/Halifax"},
                {58992, "Atlantic Standard Time", "Atlantic/Bermuda"},
                {58992, "Atlantic Standard Time", "America/Glace_Bay"},
                {58992, "Atlantic Standard Time", "America/Thule"},
                {58992, "Atlantic Standard Time", "America/Goose_Bay"},
                {58992, "Atlantic Standard Time", "America/Moncton"},
                {3718, "Central Brazilian Standard Time", "America/Cuiaba"},
                {3718, "Central Brazilian Standard Time", "America/Campo_Grande"},
                {8451, "SA Western Standard Time", "America/La_Paz"},
                {8451, "SA Western Standard Time", "America/Antigua"},
                {8451, "SA Western Standard Time", "America/Anguilla"},
                {8451, "SA Western Standard Time", "America/Aruba"},
                {8451, "SA Western Standard Time", "America/Barbados"},
                {8451, "SA Western Standard Time", "America/St_Barthelemy"},
                {8451, "SA Western Standard Time", "America/Kralendijk"},
                {8451, "SA Western Standard Time", "America/Manaus"},
                {8451, "SA Western Standard Time", "America/Boa_Vista"},
                {8451, "SA Western Standard Time", "America/Porto_Velho"},
                {8451, "SA Western Standard Time", "America/Blanc-Sablon"},
                {8451, "SA Western Standard Time", "America/Curacao"},
                {8451, "SA Western Standard Time", "America/Dominica"},
                {8451, "SA Western Standard Time", "America/Santo_Domingo"},
                {8451, "SA Western Standard Time", "America/Grenada"},
                {8451, "SA Western Standard Time", "America/Guadeloupe"},
                {8451, "SA Western Standard Time", "America/Guyana"},
                {8451, "SA Western Standard Time", "America/St_Kitts"},
                {8451, "SA Western Standard Time", "America/St_Lucia"},
                {8451, "SA Western Standard Time", "America/Marigot"},
                {8451, "SA Western Standard Time", "America/Martinique"},
                {8451, "SA Western Standard Time", "America/Montserrat"},
                {8451, "SA Western Standard Time", "America/Puerto_Rico"},
                {8451, "SA Western Standard Time", "America/Lower_Princes"},
                {8451, "SA Western Standard Time", "America/Grand_Turk"},
                {8451, "SA Western Standard Time", "America/Port_of_Spain"},
                {8451, "SA Western Standard Time", "America/St_Vincent"},
                {8451, "SA Western Standard Time", "America/Tortola"},
                {8451, "SA Western Standard Time", "America/St_Thomas"},
                {8451, "SA Western Standard Time", "Etc/GMT+4"},
                {22063, "Pacific SA Standard Time", "America/Santiago"},
                {22063, "Pacific SA Standard Time", "Antarctica/Palmer"},
                {2199, "Newfoundland Standard Time", "America/St_Johns"},
                {20409, "E. South America Standard Time", "America/Sao_Paulo"},
                {63171, "Argentina Standard Time", "America/Buenos_Aires"},
                {63171, "Argentina Standard Time", "America/Argentina/La_Rioja"},
                {63171, "Argentina Standard Time", "America/Argentina/Rio_Gallegos"},
                {63171, "Argentina Standard Time", "America/Argentina/Salta"},
                {63171, "Argentina Standard Time", "America/Argentina/San_Juan"},
                {63171, "Argentina Standard Time", "America/Argentina/San_Luis"},
                {63171, "Argentina Standard Time", "America/Argentina/Tucuman"},
                {63171, "Argentina Standard Time", "America/Argentina/Ushuaia"},
                {63171, "Argentina Standard Time", "America/Catamarca"},
                {63171, "Argentina Standard Time", "America/Cordoba"},
                {63171, "Argentina Standard Time", "America/Jujuy"},
                {63171, "Argentina Standard Time", "America/Mendoza"},
                {52115, "SA Eastern Standard Time", "America/Cayenne"},
                {52115, "SA Eastern Standard Time", "Antarctica/Rothera"},
                {52115, "SA Eastern Standard Time", "America/Fortaleza"},
                {52115, "SA Eastern Standard Time", "Atlantic/Stanley"},
                {52115, "SA Eastern Standard Time", "America/Araguaina"},
                {52115, "SA Eastern Standard Time", "America/Belem"},
                {52115, "SA Eastern Standard Time", "America/Maceio"},
                {52115, "SA Eastern Standard Time", "America/Recife"},
                {52115, "SA Eastern Standard Time", "America/Santarem"},
                {52115, "SA Eastern Standard Time", "America/Paramaribo"},
                {52115, "SA Eastern Standard Time", "Etc/GMT+3"},
                {62773, "Greenland Standard Time", "America/Godthab"},
                {36602, "Montevideo Standard Time", "America/Montevideo"},
                {17771, "Bahia Standard Time", "America/Bahia"},
                {7088, "UTC-02", "Etc/GMT+2"},
                {7088, "UTC-02", "America/Noronha"},
                {7088, "UTC-02", "Atlantic/South_Georgia"},
                {52751, "Mid-Atlantic Standard Time", "Etc/GMT+2"},
                {23623, "Azores Standard Time", "Atlantic/Azores"},
                {23623, "Azores Standard Time", "America/Scoresbysund"},
                {35115, "Cape Verde Standard Time", "Atlantic/Cape_Verde"},
                {35115, "Cape Verde Standard Time", "Etc/GMT+1"},
                {46582, "Morocco Standard Time", "Africa/Casablanca"},
                {46582, "Morocco Standard Time", "Africa/El_Aaiun"},
                {7243, "UTC", "Etc/GMT"},
                {7243, "UTC", "America/Danmarkshavn"},
                {16191, "GMT Standard Time", "Europe/London"},
                {16191, "GMT Standard Time", "Atlantic/Canary"},
                {16191, "GMT Standard Time", "Atlantic/Faeroe"},
                {16191, "GMT Standard Time", "Europe/Lisbon"},
                {16191, "GMT Standard Time", "Europe/Guernsey"},
                {16191, "GMT Standard Time", "Europe/Dublin"},
                {16191, "GMT Standard Time", "Europe/Isle_of_Man"},
                {16191, "GMT Standard Time", "Europe/Jersey"},
                {16191, "GMT Standard Time", "Atlantic/Madeira"},
                {54893, "Greenwich Standard Time", "Atlantic/Reykjavik"},
                {54893, "Greenwich Standard Time", "Africa/Ouagadougou"},
                {54893, "Greenwich Standard Time", "Africa/Abidjan"},
                {54893, "Greenwich Standard Time", "Africa/Accra"},
                {54893, "Greenwich Standard Time", "Africa/Banjul"},
                {54893, "Greenwich Standard Time", "Africa/Conakry"},
                {54893, "Greenwich Standard Time", "Africa/Bissau"},
                {54893, "Greenwich Standard Time", "Africa/Monrovia"},
                {54893, "Greenwich Standard Time", "Africa/Bamako"},
                {54893, "Greenwich Standard Time", "Africa/Nouakchott"},
                {54893, "Greenwich Standard Time", "Atlantic/St_Helena"},
                {54893, "Greenwich Standard Time", "Africa/Freetown"},
                {54893, "Greenwich Standard Time", "Africa/Dakar"},
                {54893, "Greenwich Standard Time", "Africa/Sao_Tome"},
                {54893, "Greenwich Standard Time", "Africa/Lome"},
                {40787, "W. Europe Standard Time", "Europe/Berlin"},
                {40787, "W. Europe Standard Time", "Europe/Andorra"},
                {40787, "W. Europe Standard Time", "Europe/Vienna"},
                {40787, "W. Europe Standard Time", "Europe/Zurich"},
                {40787, "W. Europe Standard Time", "Europe/Busingen"},
                {40787, "W. Europe Standard Time", "Europe/Gibraltar"},
                {40787, "W. Europe Standard Time", "Europe/Rome"},
                {40787, "W. Europe Standard Time", "Europe/Vaduz"},
                {40787, "W. Europe Standard Time", "Europe/Luxembourg"},
                {40787, "W. Europe Standard Time", "Europe/Monaco"},
                {40787, "W. Europe Standard Time", "Europe/Malta"},
                {40787, "W. Europe Standard Time", "Europe/Amsterdam"},
                {40787, "W. Europe Standard Time", "Europe/Oslo"},
                {40787, "W. Europe Standard Time", "Europe/Stockholm"},
                {40787, "W. Europe Standard Time", "Arctic/Longyearbyen"},
                {40787, "W. Europe Standard Time", "Europe/San_Marino"},
                {40787, "W. Europe Standard Time", "Europe/Vatican"},
                {65465, "Central Europe Standard Time", "Europe/Budapest"},
                {65465, "Central Europe Standard Time", "Europe/Tirane"},
                {65465, "Central Europe Standard Time", "Europe/Prague"},
                {65465, "Central Europe Standard Time", "Europe/Podgorica"},
                {65465, "Central Europe Standard Time", "Europe/Belgrade"},
                {65465, "Central Europe Standard Time", "Europe/Ljubljana"},
                {65465, "Central Europe Standard Time", "Europe/Bratislava"},
                {64508, "Romance Standard Time", "Europe/Paris"},
                {64508, "Romance Standard Time", "Europe/Brussels"},
                {64508, "Romance Standard Time", "Europe/Copenhagen"},
                {64508, "Romance Standard Time", "Europe/Madrid"},
                {64508, "Romance Standard Time", "Africa/Ceuta"},
                {59754, "Central European Standard Time", "Europe/Warsaw"},
                {59754, "Central European Standard Time", "Europe/Sarajevo"},
                {59754, "Central European Standard Time", "Europe/Zagreb"},
                {59754, "Central European Standard Time", "Europe/Skopje"},
                {50199, "W. Central Africa Standard Time", "Africa/Lagos"},
                {50199, "W. Central Africa Standard Time", "Africa/Luanda"},
                {50199, "W. Central Africa Standard Time", "Africa/Porto-Novo"},
                {50199, "W. Central Africa Standard Time", "Africa/Kinshasa"},
                {50199, "W. Central Africa Standard Time", "Africa/Bangui"},
                {50199, "W. Central Africa Standard Time", "Africa/Brazzaville"},
                {50199, "W. Central Africa Standard Time", "Africa/Douala"},
                {50199, "W. Central Africa Standard Time", "Africa/Algiers"},
                {50199, "W. Central Africa Standard Time", "Africa/Libreville"},
                {50199, "W. Central Africa Standard Time", "Africa/Malabo"},
                {50199, "W. Central Africa Standard Time", "Africa/Niamey"},
                {50199, "W. Central Africa Standard Time", "Africa/Ndjamena"},
                {50199, "W. Central Africa Standard Time", "Africa/Tunis"},
                {50199, "W. Central Africa Standard Time", "Etc/GMT-1"},
                {47492, "Namibia Standard Time", "Africa/Windhoek"},
                {54304, "Jordan Standard Time", "Asia/Amman"},
                {40598, "GTB Standard Time", "Europe/Bucharest"},
                {40598, "GTB Standard Time", "Asia/Nicosia"},
                {40598, "GTB Standard Time", "Europe/Athens"},
                {40598, "GTB Standard Time", "Europe/Chisinau"},
                {12469, "Middle East Standard Time", "Asia/Beirut"},
                {56022, "Egypt Standard Time", "Africa/Cairo"},
                {54938, "Syria Standard Time", "Asia/Damascus"},
                {29383, "South Africa Standard Time", "Africa/Johannesburg"},
                {29383, "South Africa Standard Time", "Africa/Bujumbura"},
                {29383, "South Africa Standard Time", "Africa/Gaborone"},
                {29383, "South Africa Standard Time", "Africa/Lubumbashi"},
                {29383, "South Africa Standard Time", "Africa/Maseru"},
                {29383, "South Africa Standard Time", "Africa/Blantyre"},
                {29383, "South Africa Standard Time", "Africa/Maputo"},
                {29383, "South Africa Standard Time", "Africa/Kigali"},
                {29383, "South Africa Standard Time", "Africa/Mbabane"},
                {29383, "South Africa Standard Time", "Africa/Lusaka"},
                {29383, "South Africa Standard Time", "Africa/Harare"},
                {29383, "South Africa Standard Time", "Etc/GMT-2"},
                {26194, "E. Europe Standard Time", "Etc/GMT-2"},
                {25984, "FLE Standard Time", "Europe/Kiev"},
                {25984, "FLE Standard Time", "Europe/Mariehamn"},
                {25984, "FLE Standard Time", "Europe/Sofia"},
                {25984, "FLE Standard Time", "Europe/Tallinn"},
                {25984, "FLE Standard Time", "Europe/Helsinki"},
                {25984, "FLE Standard Time", "Europe/Vilnius"},
                {25984, "FLE Standard Time", "Europe/Riga"},
                {25984, "FLE Standard Time", "Europe/Uzhgorod"},
                {25984, "FLE Standard Time", "Europe/Zaporozhye"},
                {34116, "Turkey Standard Time", "Europe/Istanbul"},
                {64425, "Israel Standard Time", "Asia/Jerusalem"},
                {8973, "Kaliningrad Standard Time", "Europe/Kaliningrad"},
                {10608, "Libya Standard Time", "Africa/Tripoli"},
                {4220, "Arabic Standard Time", "Asia/Baghdad"},
                {18366, "Arab Standard Time", "Asia/Riyadh"},
                {18366, "Arab Standard Time", "Asia/Bahrain"},
                {18366, "Arab Standard Time", "Asia/Kuwait"},
                {18366, "Arab Standard Time", "Asia/Qatar"},
                {18366, "Arab Standard Time", "Asia/Aden"},
                {1505, "Belarus Standard Time", "Europe/Minsk"},
                {54711, "Russian Standard Time", "Europe/Moscow"},
                {54711, "Russian Standard Time", "Europe/Simferopol"},
                {54711, "Russian Standard Time", "Europe/Volgograd"},
                {34353, "E. Africa Standard Time", "Africa/Nairobi"},
                {34353, "E. Africa Standard Time", "Antarctica/Syowa"},
                {34353, "E. Africa Standard Time", "Africa/Djibouti"},
                {34353, "E. Africa Standard Time", "Africa/Asmera"},
                {34353, "E. Africa Standard Time", "Africa/Addis_Ababa"},
                {34353, "E. Africa Standard Time", "Indian/Comoro"},
                {34353, "E. Africa Standard Time", "Indian/Antananarivo"},
                {34353, "E. Africa Standard Time", "Africa/Khartoum"},
                {34353, "E. Africa Standard Time", "Africa/Mogadishu"},
                {34353, "E. Africa Standard Time", "Africa/Juba"},
                {34353, "E. Africa Standard Time", "Africa/Dar_es_Salaam"},
                {34353, "E. Africa Standard Time", "Africa/Kampala"},
                {34353, "E. Africa Standard Time", "Indian/Mayotte"},
                {34353, "E. Africa Standard Time", "Etc/GMT-3"},
                {14844, "Iran Standard Time", "Asia/Tehran"},
                {27497, "Arabian Standard Time", "Asia/Dubai"},
                {27497, "Arabian Standard Time", "Asia/Muscat"},
                {27497, "Arabian Standard Time", "Etc/GMT-4"},
                {23297, "Azerbaijan Standard Time", "Asia/Baku"},
                {29501, "Russia Time Zone 3", "Europe/Samara"},
                {19906, "Mauritius Standard Time", "Indian/Mauritius"},
                {19906, "Mauritius Standard Time", "Indian/Reunion"},
                {19906, "Mauritius Standard Time", "Indian/Mahe"},
                {51093, "Georgian Standard Time", "Asia/Tbilisi"},
                {266, "Caucasus Standard Time", "Asia/Yerevan"},
                {59406, "Afghanistan Standard Time", "Asia/Kabul"},
                {3448, "West Asia Standard Time", "Asia/Tashkent"},
                {3448, "West Asia Standard Time", "Antarctica/Mawson"},
                {3448, "West Asia Standard Time", "Asia/Oral"},
                {3448, "West Asia Standard Time", "Asia/Aqtau"},
                {3448, "West Asia Standard Time", "Asia/Aqtobe"},
                {3448, "West Asia Standard Time", "Indian/Maldives"},
                {3448, "West Asia Standard Time", "Indian/Kerguelen"},
                {3448, "West Asia Standard Time", "Asia/Dushanbe"},
                {3448, "West Asia Standard Time", "Asia/Ashgabat"},
                {3448, "West Asia Standard Time", "Asia/Samarkand"},
                {3448, "West Asia Standard Time", "Etc/GMT-5"},
                {47896, "Ekaterinburg Standard Time", "Asia/Yekaterinburg"},
                {65352, "Pakistan Standard Time", "Asia/Karachi"},
                {61426, "India Standard Time", "Asia/Calcutta"},
                {50249, "Sri Lanka Standard Time", "Asia/Colombo"},
                {42814, "Nepal Standard Time", "Asia/Katmandu"},
                {14300, "Central Asia Standard Time", "Asia/Almaty"},
                {14300, "Central Asia Standard Time", "Antarctica/Vostok"},
                {14300, "Central Asia Standard Time", "Asia/Urumqi"},
                {14300, "Central Asia Standard Time", "Indian/Chagos"},
                {14300, "Central Asia Standard Time", "Asia/Bishkek"},
                {14300, "Central Asia Standard Time", "Asia/Qyzylorda"},
                {14300, "Central Asia Standard Time", "Etc/GMT-6"},
                {16233, "Bangladesh Standard Time", "Asia/Dhaka"},
                {16233, "Bangladesh Standard Time", "Asia/Thimphu"},
                {17764, "N. Central Asia Standard Time", "Asia/Novosibirsk"},
                {17764, "N. Central Asia Standard Time", "Asia/Omsk"},
                {50871, "Myanmar Standard Time", "Asia/Rangoon"},
                {50871, "Myanmar Standard Time", "Indian/Cocos"},
                {48608, "SE Asia Standard Time", "Asia/Bangkok"},
                {48608, "SE Asia Standard Time", "Antarctica/Davis"},
                {48608, "SE Asia Standard Time", "Indian/Christmas"},
                {48608, "SE Asia Standard Time", "Asia/Jakarta"},
                {48608, "SE Asia Standard Time", "Asia/Phnom_Penh"},
                {48608, "SE Asia Standard Time", "Asia/Vientiane"},
                {48608, "SE Asia Standard Time", "Asia/Hovd"},
                {48608, "SE Asia Standard Time", "Asia/Pontianak"},
                {48608, "SE Asia Standard Time", "Asia/Saigon"},
                {48608, "SE Asia Standard Time", "Etc/GMT-7"},
                {13341, "North Asia Standard Time", "Asia/Krasnoyarsk"},
                {13341, "North Asia Standard Time", "Asia/Novokuznetsk"},
                {91, "China Standard Time", "Asia/Shanghai"},
                {91, "China Standard Time", "Asia/Hong_Kong"},
                {91, "China Standard Time", "Asia/Macau"},
                {430, "North Asia East Standard Time", "Asia/Irkutsk"},
                {430, "North Asia East Standard Time", "Asia/Chita"},
                {34899, "Singapore Standard Time", "Asia/Singapore"},
                {34899, "Singapore Standard Time", "Asia/Brunei"},
                {34899, "Singapore Standard Time", "Asia/Makassar"},
                {34899, "Singapore Standard Time", "Asia/Kuala_Lumpur"},
                {34899, "Singapore Standard Time", "Asia/Manila"},
                {34899, "Singapore Standard Time", "Asia/Kuching"},
                {34899, "Singapore Standard Time", "Etc/GMT-8"},
                {46430, "W. Australia Standard Time", "Australia/Perth"},
                {46430, "W. Australia Standard Time", "Antarctica/Casey"},
                {43571, "Taipei Standard Time", "Asia/Taipei"},
                {64713, "Ulaanbaatar Standard Time", "Asia/Ulaanbaatar"},
                {64713, "Ulaanbaatar Standard Time", "Asia/Choibalsan"},
                {5127, "Tokyo Standard Time", "Asia/Tokyo"},
                {5127, "Tokyo Standard Time", "Asia/Jayapura"},
                {5127, "Tokyo Standard Time", "Pacific/Palau"},
                {5127, "Tokyo Standard Time", "Asia/Dili"},
                {5127, "Tokyo Standard Time", "Etc/GMT-9"},
                {2447, "Korea Standard Time", "Asia/Seoul"},
                {2447, "Korea Standard Time", "Asia/Pyongyang"},
                {10700, "Yakutsk Standard Time", "Asia/Yakutsk"},
                {10700, "Yakutsk Standard Time", "Asia/Khandyga"},
                {51914, "Cen. Australia Standard Time", "Australia/Adelaide"},
                {51914, "Cen. Australia Standard Time", "Australia/Broken_Hill"},
                {64684, "AUS Central Standard Time", "Australia/Darwin"},
                {64684, "AUS Central Standard Time", "Australia/Darwin"},
                {1494, "E. Australia Standard Time", "Australia/Brisbane"},
                {1494, "E. Australia Standard Time", "Australia/Lindeman"},
                {23803, "AUS Eastern Standard Time", "Australia/Sydney"},
                {23803, "AUS Eastern Standard Time", "Australia/Melbourne"},
                {32753, "West Pacific Standard Time", "Pacific/Port_Moresby"},
                {32753, "West Pacific Standard Time", "Antarctica/DumontDUrville"},
                {32753, "West Pacific Standard Time", "Pacific/Truk"},
                {32753, "West Pacific Standard Time", "Pacific/Guam"},
                {32753, "West Pacific Standard Time", "Pacific/Saipan"},
                {32753, "West Pacific Standard Time", "Etc/GMT-10"},
                {6605, "Tasmania Standard Time", "Australia/Hobart"},
                {6605, "Tasmania Standard Time", "Australia/Currie"},
                {54019, "Magadan Standard Time", "Asia/Magadan"},
                {54019, "Magadan Standard Time", "Asia/Magadan"},
                {61056, "Vladivostok Standard Time", "Asia/Vladivostok"},
                {61056, "Vladivostok Standard Time", "Asia/Sakhalin"},
                {61056, "Vladivostok Standard Time", "Asia/Ust-Nera"},
                {43352, "Russia Time Zone 10", "Asia/Srednekolymsk"},
                {43352, "Russia Time Zone 10", "Asia/Srednekolymsk"},
                {31929, "Central Pacific Standard Time", "Pacific/Guadalcanal"},
                {31929, "Central Pacific Standard Time", "Antarctica/Macquarie"},
                {31929, "Central Pacific Standard Time", "Pacific/Ponape"},
                {31929, "Central Pacific Standard Time", "Pacific/Noumea"},
                {31929, "Central Pacific Standard Time", "Pacific/Bougainville"},
                {31929, "Central Pacific Standard Time", "Pacific/Kosrae"},
                {31929, "Central Pacific Standard Time", "Pacific/Efate"},
                {31929, "Central Pacific Standard Time", "Etc/GMT-11"},
                {17698, "Russia Time Zone 11", "Asia/Kamchatka"},
                {17698, "Russia Time Zone 11", "Asia/Anadyr"},
                {14404, "New Zealand Standard Time", "Pacific/Auckland"},
                {14404, "New Zealand Standard Time", "Antarctica/McMurdo"},
                {14404, "New Zealand Standard Time", "Pacific/Auckland"},
                {54894, "UTC+12", "Etc/GMT-12"},
                {54894, "UTC+12", "Pacific/Tarawa"},
                {54894, "UTC+12", "Pacific/Majuro"},
                {54894, "UTC+12", "Pacific/Nauru"},
                {54894, "UTC+12", "Pacific/Funafuti"},
                {54894, "UTC+12", "Pacific/Wake"},
                {54894, "UTC+12", "Pacific/Wallis"},
                {54894, "UTC+12", "Pacific/Kwajalein"},
                {51675, "Fiji Standard Time", "Pacific/Fiji"},
                {7782, "Kamchatka Standard Time", "Etc/GMT-12"},
                {47018, "Tonga Standard Time", "Pacific/Tongatapu"},
                {47018, "Tonga Standard Time", "Pacific/Enderbury"},
                {47018, "Tonga Standard Time", "Pacific/Fakaofo"},
                {47018, "Tonga Standard Time", "Etc/GMT-13"},
                {7115, "Samoa Standard Time", "Pacific/Apia"},
                {45099, "Line Islands Standard Time", "Pacific/Kiritimati"},
                {45099, "Line Islands Standard Time", "Etc/GMT-14"}
            };

        /// <summary>
        /// Returns the Windows name stored on the first table row for the id, or null when the id
        /// has no row.
        /// </summary>
        public static string IdToWindowsId(ushort id)
        {
            // The indexer returns null rather than throwing for an unknown id, so a miss is
            // handled by the null-conditional on the next line.
            var mapItem = mappings[id];
            // For id 12214 this yields "Pacific Standard Time". In this table every row for a
            // given id carries the same Windows name, so the choice of row does not change the
            // result.
            return mapItem?.WindowsId;
        }

        /// <summary>
        /// Collects every Linux name whose kept row carries this id, by a linear scan of the
        /// Linux-name dictionary on each call. It returns an empty array for an unknown id. It can
        /// also return an empty array for a known id whose Linux names were all claimed first by
        /// another id. For 52751, the only Linux name is "Etc/GMT+2", which resolves to the 7088
        /// row, so the result is empty. The same happens to 26194 with "Etc/GMT-2" and to 7782 with
        /// "Etc/GMT-12".
        /// </summary>
        public static string[] GetLinuxMappings(ushort id)
        {
            // The filter compares each value's Id, not the dictionary key. A Linux name listed
            // twice, such as "Pacific/Auckland" for 14404, is stored once and so appears once in
            // the result.
            return mappings.lin2IdDic.Values.Where(i => i.Id == id).Select(i => i.LinuxId).ToArray();
    }

        /// <summary>
        /// Returns the Linux name on the first table row for the id, or null when the id has no
        /// row. For 16165 this is "Pacific/Honolulu", not any of the later Hawaiian rows.
        /// </summary>
        public static string IdToLinuxId(ushort id)
        {
            // Uses the same id dictionary as IdToWindowsId, so both names come from one row.
            // Unlike GetLinuxMappings, this still answers for ids such as 26194 ("Etc/GMT-2")
            // whose Linux name resolves elsewhere by name.
            var mapItem = mappings[id];
            // Null-conditional access turns an unknown id into a null result instead of a
            // NullReferenceException.
            return mapItem?.LinuxId;
        }

        /// <summary>
        /// Maps a Linux zone name to the id of the first row that used it, returning 0 when the
        /// name is absent. Matching uses the dictionary's default string comparer, which is ordinal
        /// and case-sensitive, so "europe/london" does not match "Europe/London". A null argument
        /// makes TryGetValue throw ArgumentNullException.
        /// </summary>
        public static ushort LinuxToId(string linuxId)
        {
            // Shared names resolve to the earliest row: "Etc/GMT-2" gives 29383 rather than 26194,
            // and "Etc/GMT-12" gives 54894 rather than 7782.
            if (mappings.lin2IdDic.TryGetValue(linuxId, out var item))
            {
                // The dictionary value is the whole MappingItem, so the id is read from it rather
                // than from the key.
                return item.Id;
            }

            // 0 is the not-found result, and callers such as WindowsToLinux test for it. This
            // works because no table row has id 0.
            return 0;
        }

        /// <summary>
        /// Maps a Windows time-zone name to its id, returning 0 when the name is absent. As with
        /// the Linux lookup, matching is ordinal and case-sensitive, and a null name makes
        /// TryGetValue throw ArgumentNullException.
        /// </summary>
        public static ushort WindowsToId(string winId)
        {
            // The variable named id holds a MappingItem taken from the Windows-name dictionary,
            // and its Id field is the result.
            if (mappings.win2IdDic.TryGetValue(winId, out var id))
            {
                // For "Eastern Standard Time" this returns 41472, taken from the first of that
                // name's rows.
                return id.Id;
            }

            // Same 0 not-found result as LinuxToId, so a caller cannot tell an unknown name from
            // an id of 0.
            return 0;
        }
        /// <summary>
        /// Converts a Windows name to the Linux name on that id's first row, or null when the
        /// Windows name is unknown. For "Pacific Standard Time", WindowsToId gives 12214 and
        /// IdToLinuxId(12214) gives "America/Los_Angeles". For "Mid-Atlantic Standard Time" the
        /// chain gives 52751 and then "Etc/GMT+2".
        /// </summary>
        public static string WindowsToLinux(string winId)
        {
            // Looks the name up first, so a null winId throws from the dictionary here before any
            // Linux lookup runs.
            var id = WindowsToId(winId);
            // The 0 check short-circuits unknown names to null. Without it, IdToLinuxId(0) would
            // also return null, because no row has id 0.
            return id == 0 ? null : IdToLinuxId(id);
        }

        /// <summary>
        /// Returns one entry per distinct id in the table, taken from the id dictionary. Repeated
        /// ids such as the many 8451 rows count once.
        /// </summary>
        public static ushort[] GetSupportedTimezoneIds()
        {
            // A new array is built on every call, so callers may change the result without
            // touching the table.
            return mappings.GetTimezoneIds();
        }

        /// <summary>
        /// One table row. The same instance may be shared by up to three dictionaries: it is stored
        /// under its id, Windows name and Linux name only where it was the first row for that key.
        /// </summary>
        private class MappingItem
        {
            /// <summary>
            /// Numeric id. In this table no row uses 0, which leaves 0 free as the not-found result
            /// of the name lookups.
            /// </summary>
            public readonly ushort Id;
            /// <summary>
            /// Windows time-zone name, used as the key of win2IdDic and returned by IdToWindowsId.
            /// </summary>
            public readonly string WindowsId;
            /// <summary>
            /// Linux zone name, used as the key of lin2IdDic and returned by IdToLinuxId and
            /// GetLinuxMappings.
            /// </summary>
            public readonly string LinuxId;
            /// <summary>
            /// Stores the three values unchanged. No check is made here, so a null name would only
            /// fail later, when Add uses it as a dictionary key.
            /// </summary>
            public MappingItem(ushort id, string windowsId, string linuxId)
            {
                // The fields are readonly, so a row cannot change after construction, and all
                // three dictionaries see the same values.
                Id = id;
                WindowsId = windowsId;
                LinuxId = linuxId;
            }
        }

        /// <summary>
        /// Holds the three indexes built from the table rows. It implements IEnumerable with an Add
        /// method so the static field can be filled with collection-initializer syntax.
        /// </summary>
        private class TimeZoneMappingList : IEnumerable
        {
            /// <summary>
            /// Id to first row with that id. It backs the indexer, GetTimezoneIds and enumeration.
            /// </summary>
            internal Dictionary<ushort, MappingItem> idDic = new Dictionary<ushort, MappingItem>();
            /// <summary>
            /// Windows name to the first row with that name. The value is a MappingItem, not an id,
            /// despite the field name.
            /// </summary>
            internal Dictionary<string, MappingItem> win2IdDic = new Dictionary<string, MappingItem>();
            /// <summary>
            /// Linux name to the first row with that name. GetLinuxMappings scans its values, so a
            /// row that lost its Linux name to an earlier row is invisible to that method.
            /// </summary>
            internal Dictionary<string, MappingItem> lin2IdDic = new Dictionary<string, MappingItem>();

            /// <summary>
            /// Files one row in all three dictionaries, each independently. A row may be kept under
            /// one key and dropped under another, so no dictionary throws on a repeated key.
            /// </summary>
            public void Add(ushort id, string winId, string linuxId)
            {
                // A fresh item is built even for a fully repeated row. It is simply stored nowhere
                // if every key is already taken.
                MappingItem item = new MappingItem(id, winId, linuxId);
                // Checking first avoids the ArgumentException that Dictionary.Add raises on a
                // repeated key. It also makes the first row for an id the one that IdToWindowsId
                // and IdToLinuxId return.
                if (!idDic.ContainsKey(id))
                {
                    // Later rows with this id, such as the remaining 60130 rows, stay reachable
                    // only through their Linux names, and only if those names are not already
                    // taken.
                    idDic.Add(id, item);
                }

                // The first-row-wins rule again: for "UTC-11" the stored item is the 60130 row
                // carrying "Etc/GMT+11".
                if (!win2IdDic.ContainsKey(winId))
                {
                    // Because ids and Windows names go one-to-one in this table, this is the same
                    // item the id dictionary keeps for that id.
                    win2IdDic.Add(winId, item);
                }

                // A Linux name already claimed keeps its first row. That is why "Etc/GMT+2" stays
                // with 7088 when the 52751 row arrives.
                if (!lin2IdDic.ContainsKey(linuxId))
                {
                    // Only here does a row that was not first for its id become reachable, by its
                    // Linux name: the "Pacific/Pago_Pago" row for 60130 is stored only in this
                    // dictionary.
                    lin2IdDic.Add(linuxId, item);
                }
            }

            /// <summary>
            /// Returns the first row stored for an id, or null when none exists, instead of
            /// throwing KeyNotFoundException as a plain dictionary indexer would.
            /// </summary>
            public MappingItem this[ushort id]
            {
                // Read-only. Rows enter the list only through Add.
                get
                {
                    // A single TryGetValue does the presence check and the fetch in one hash
                    // lookup.
                    if (idDic.TryGetValue(id, out var item))
                    {
                        // The returned instance is the shared row object. Its readonly fields keep
                        // callers from changing it.
                        return item;
                    }

                    // Null is the miss result that IdToWindowsId and IdToLinuxId pass through via
                    // their null-conditional access.
                    return null;
                }
            }

            /// <summary>
            /// Enumerates the id dictionary, so it yields KeyValuePair&lt;ushort, MappingItem&gt;
            /// values, one per distinct id. Rows kept only by name are not included.
            /// </summary>
            public IEnumerator GetEnumerator()
            {
                // The non-generic IEnumerable contract is met by the dictionary's own enumerator,
                // so nothing is copied.
                return idDic.GetEnumerator();
            }

            /// <summary>
            /// Projects the id of each kept row in idDic. This is the same set as the dictionary
            /// keys, because every item is stored under its own Id.
            /// </summary>
            public ushort[] GetTimezoneIds()
            {
                // ToArray gives an independent snapshot, and an empty table would produce an empty
                // array rather than null.
                return idDic.Values.Select(item => item.Id).ToArray();
            }
        }
    }
}
