/*
 * Finds serial ports by querying WMI's Win32_PnPEntity class for devices with
 * ConfigManagerErrorCode 0 whose Name contains "(COM". FindComPort builds one WQL query from an OR
 * of name fragments and returns the first match, while EnumComPorts fetches every such device and
 * filters names in memory. Both read results through Get and cut the port name from the last
 * "(COM" in the device name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Text;

namespace BridaLio.Utils
{
    public static class ComPortFinder
    {
        public class COMPortInfo
        {
            public string Name { get; }
            public string Description { get; }
            public string Manufacturer { get; }

            public COMPortInfo(string name, string description, string manufacturer = null)
            {
                this.Name = name;
                this.Description = description;
                this.Manufacturer = manufacturer;
            }
        }

        /// <summary>
        /// Doubles backslashes first and then prefixes quotes, so the added backslash is not
        /// doubled again: a'b becomes a\'b and a\b becomes a\\b. A null fragment stays null and is
        /// concatenated as empty text.
        /// </summary>
        private static string EscapeWql(string value)
        {
            if (value == null)
                return null;

            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// The devices the searcher finds; none where WMI is not available (Mono has none and
        /// throws NotImplementedException), so the search ends as when no port matches.
        /// </summary>
        private static IEnumerable<ManagementBaseObject> Get(ManagementObjectSearcher searcher)
        {
            try
            {
                return searcher.Get().Cast<ManagementBaseObject>();
            }
            catch (NotImplementedException)
            {
                return Enumerable.Empty<ManagementBaseObject>();
            }
        }

        /// <summary>
        /// An empty array also throws ArgumentNullException; null is returned when no device
        /// matches.
        /// </summary>
        public static COMPortInfo FindComPort(params string[] description)
        {
            if (description == null || description.Length == 0)
            {
                throw new ArgumentNullException("description");
            }

            StringBuilder sb = new StringBuilder(@"SELECT * FROM Win32_PnPEntity WHERE ConfigManagerErrorCode = 0 AND (");

            bool fst = true;
            foreach (var i in description)
            {
                if (!fst)
                {
                    sb.Append(" OR ");
                }
                else
                {
                    fst = false;
                }

                // Each fragment gives a clause like (Name LIKE '%Serial%(COM%)%'), so the fragment
                // must appear before the "(COM" part of the name.
                sb.Append(@"(Name LIKE '%" + EscapeWql(i) + @"%(COM%)%')");
            }
            sb.Append(")");

            ManagementObjectSearcher searcher = new ManagementObjectSearcher(sb.ToString());

            foreach (ManagementObject item in Get(searcher))
            {
                string desc = item["Name"].ToString();
                int index = desc.LastIndexOf("(COM");

                // A name starting with "(COM" has index 0 and is skipped. For "USB Serial Port
                // (COM3)" the substring "(COM3)" is trimmed of spaces and parentheses at both ends
                // to "COM3"; the first such device in WMI's result order wins.
                if (index > 0)
                {
                    return new COMPortInfo(desc.Substring(index).Trim(new char[] { ' ', ')', '(' }), desc, item["Manufacturer"]?.ToString());
                }
            }
            return null;
        }

        public static IEnumerable<COMPortInfo> EnumComPorts(string[] includeNames = null, string[] excludeNames = null)
        {
            // Unlike FindComPort's pattern, this one ends in ')' with no trailing %, so only names
            // ending in a parenthesis match.
            StringBuilder sb = new StringBuilder(@"SELECT * FROM Win32_PnPEntity WHERE ConfigManagerErrorCode = 0 AND Name LIKE '%(COM%)'");

            ManagementObjectSearcher searcher = new ManagementObjectSearcher(sb.ToString());

            foreach (ManagementObject item in Get(searcher))
            {
                // The filters use case-sensitive ordinal Contains: a name must hold some include
                // fragment and no exclude fragment, and an empty include array drops every device.
                string desc = item["Name"].ToString();

                // Check include and exclude filters
                if (includeNames != null && 
                    !includeNames.Any(i => desc.Contains(i)) )
                    continue;

                if (excludeNames != null && 
                    excludeNames.Any(i => desc.Contains(i)) )
                    continue;

                int index = desc.LastIndexOf("(COM");

                if (index > 0)
                {
                    string comPort = desc.Substring(index).Trim(new char[] { ' ', ')', '(' });
                    yield return new COMPortInfo(comPort, desc, item["Manufacturer"]?.ToString());
                }
            }
        }
    }
}
