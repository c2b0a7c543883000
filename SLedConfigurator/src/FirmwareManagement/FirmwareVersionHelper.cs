using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BridaLio;
using SLedConfigurator.Brandings;

namespace SLedConfigurator.FirmwareManagement
{
    /// <summary>
    /// Reads firmware versions from file names, in the saved-firmware directory and in the list the
    /// firmware server gives. A name tells kind, region or firmware ID, and version:
    /// "Gen1_EU_0.140.iLightFW", "Gen2_ID1_1.50.iLightFW", "USBStick_AS_0.139.iLightFW",
    /// "Ralab_1.2.ralab", "Galvitor_1.3.lbf". Other names are no firmware and are skipped.
    /// </summary>
    public static class FirmwareVersionHelper
    {
        private static readonly Regex NamePattern = new Regex(@"^(?<kind>Gen1|Gen2|USBStick|Ralab|Galvitor)(_(?<qualifier>[A-Z]{2}|ID\d+))?_(?<version>\d+\.\d+)\.\w+$", RegexOptions.IgnoreCase);

        /// <summary>
        /// The saved firmware of this user, created on first use.
        /// </summary>
        public static string FirmwareDirectory
        {
            get
            {
                string directory = Program.GetApplicationDataPath("Firmware");
                Directory.CreateDirectory(directory);
                return directory;
            }
        }

        public static IEnumerable<FirmwareVersion> LoadFromDirectory(string directory)
        {
            return LoadFromPaths(Directory.GetFiles(directory)).ToList();
        }

        /// <summary>
        /// Paths may be file paths or URLs; only the file name is read.
        /// </summary>
        public static IEnumerable<FirmwareVersion> LoadFromPaths(IEnumerable<string> paths)
        {
            return paths.Select(FromPath).Where(version => version != null);
        }

        private static FirmwareVersion FromPath(string path)
        {
            Match match = NamePattern.Match(Path.GetFileName(path.Trim()));
            if (!match.Success)
                return null;
            string qualifier = match.Groups["qualifier"].Value.ToUpperInvariant();
            FirmwareVersion version;
            switch (match.Groups["kind"].Value.ToLowerInvariant())
            {
                case "gen1":
                    version = new Gen1Firmware { Region = qualifier };
                    break;
                case "gen2":
                    if (!qualifier.StartsWith("ID"))
                        return null;
                    version = new Gen2Firmware { ID = int.Parse(qualifier.Substring(2)) };
                    break;
                case "usbstick":
                    version = new USBStickFirmware { Region = qualifier };
                    break;
                case "ralab":
                    version = new RalabFirmware();
                    break;
                default:
                    version = new GalvitorFirmware();
                    break;
            }
            // Region firmware needs its region, the others take none.
            if ((version is RegionFirmwareVersion) != (qualifier.Length == 2))
                return null;
            version.Version = new Version(match.Groups["version"].Value);
            version.Path = path.Trim();
            return version;
        }

        /// <summary>
        /// The highest version of each firmware type.
        /// </summary>
        public static IEnumerable<FirmwareVersion> FilterLatest(IEnumerable<FirmwareVersion> versions)
        {
            var latest = new List<FirmwareVersion>();
            foreach (var version in versions)
            {
                int index = latest.FindIndex(other => other.IsSameType(version));
                if (index < 0)
                    latest.Add(version);
                else if (version.Version > latest[index].Version)
                    latest[index] = version;
            }
            return latest;
        }

        /// <summary>
        /// The latest server version of each type that is newer than the installed one of that
        /// type, or of a type not installed at all.
        /// </summary>
        public static IEnumerable<FirmwareVersion> GetNewerVersions(IEnumerable<FirmwareVersion> installed, IEnumerable<FirmwareVersion> server)
        {
            return FilterLatest(server).Where(serverVersion => !installed.Any(version => version.IsSameType(serverVersion) && version.Version >= serverVersion.Version)).ToList();
        }

        /// <summary>
        /// The firmware for a device: an external device (sensor) by its type, else by device
        /// class; generation 2 by the firmware ID of the device type (1 with cellular modem, 2
        /// without, any for HWDeviceTypes.Unknown); region firmware for the region of the branding.
        /// Null when none fits.
        /// </summary>
        public static FirmwareVersion FindMatchingVersion(IEnumerable<FirmwareVersion> versions, HWDeviceClasses deviceClass, HWDeviceTypes deviceType, ExternalDeviceType externalDeviceType)
        {
            string region = Branding.IsAsiaVersion ? "AS" : "EU";
            Func<FirmwareVersion, bool> fits;
            if (externalDeviceType != ExternalDeviceType.None)
            {
                switch (externalDeviceType)
                {
                    case ExternalDeviceType.GalvitorOne:
                        fits = version => version is RalabFirmware;
                        break;
                    case ExternalDeviceType.GalvitorPure:
                        fits = version => version is GalvitorFirmware;
                        break;
                    default:
                        return null;
                }
            }
            else
            {
                switch (deviceClass)
                {
                    case HWDeviceClasses.LightPoint:
                    case HWDeviceClasses.AccessPoint:
                        fits = version => version is Gen1Firmware && ((Gen1Firmware)version).Region == region;
                        break;
                    case HWDeviceClasses.USB_Stick:
                        fits = version => version is USBStickFirmware && ((USBStickFirmware)version).Region == region;
                        break;
                    case HWDeviceClasses.LightPointGen2:
                        int id = deviceType.IsGen2WithCellular() ? 1 : 2;
                        fits = version => version is Gen2Firmware && (deviceType == HWDeviceTypes.Unknown || ((Gen2Firmware)version).ID == id);
                        break;
                    default:
                        return null;
                }
            }
            return versions.Where(fits).OrderByDescending(version => version.Version).FirstOrDefault();
        }
    }
}
