/*
 * Loads branding data lazily from a file-based resource set next to the application assembly and
 * exposes each entry as a typed static property. On first use, the ResourceManager property picks
 * a base name and caches the manager. It tries just once, even when no file is found. Every typed
 * helper goes through that property and returns null when no resource set exists or the key is
 * absent. The bool helper falls back to a default given per property, and the color helper parses
 * the string as an HTML color.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;

namespace SLedConfigurator.Brandings
{
    /// <summary>
    /// Provides Branding relevant resource access to all application code. Branding resources are loaded
    /// from a file based resource set named "Branding*.resources" located next to the application assembly.
    /// </summary>
    internal static class Branding
    {
        private static ResourceManager resourceMan;
        /// <summary>
        /// Remembers that the search already ran, so a directory without a branding file is not
        /// scanned again on every property read.
        /// </summary>
        private static bool resourceManTriedToLoad;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null && !resourceManTriedToLoad)
                {
                    // Set before the search, so a failed lookup or a null base name is also final
                    // for the process lifetime.
                    resourceManTriedToLoad = true;
                    // Looks beside the assembly file itself, not in the current working directory.
                    string directory = Path.GetDirectoryName(typeof(Branding).Assembly.Location);
                    string resourceBaseName = GetBrandingResourceName(directory);
                    if (resourceBaseName != null)
                        resourceMan = ResourceManager.CreateFileBasedResourceManager(resourceBaseName, directory, null);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Tries the names in this order: plain Branding.resources, then
        /// Branding.fenvozo.resources, then the first match for Branding.*.resources. For example,
        /// with only Branding.demo.resources present, the result is "Branding.demo".
        /// </summary>
        private static string GetBrandingResourceName(string directory)
        {
            if (File.Exists(Path.Combine(directory, "Branding.resources")))
                return "Branding";

            if (File.Exists(Path.Combine(directory, "Branding.fenvozo.resources")))
                return "Branding.fenvozo";

            // File system order decides which file comes first, so with several candidates this
            // code does not fix which one wins.
            string resourceFile = Directory.EnumerateFiles(directory, "Branding.*.resources", SearchOption.TopDirectoryOnly).FirstOrDefault();
            if (resourceFile != null)
                return Path.GetFileNameWithoutExtension(resourceFile);

            return null;
        }

        public static bool IsAvailable
        {
            get { return ResourceManager != null; }
        }

        private static string GetString(string key)
        {
            if (ResourceManager != null)
            {
                string value = ResourceManager.GetString(key);
                if (value != null)
                    return value;
            }
            return null;
        }

        private static bool GetBool(string key, bool defaultValue)
        {
            // A missing, whitespace or unparsable value yields the default; bool.TryParse is
            // case-insensitive, so "TRUE" gives true and "yes" gives defaultValue.
            string value = GetString(key);
            bool parsedValue;
            if (!string.IsNullOrWhiteSpace(value) && bool.TryParse(value, out parsedValue))
                return parsedValue;
            return defaultValue;
        }

        private static Image GetImage(string key)
        {
            if (ResourceManager != null)
            {
                // The "as" cast yields null for an entry of another type, so a wrongly typed
                // resource reads the same as a missing one.
                Image image = ResourceManager.GetObject(key) as Image;
                if (image != null)
                    return image;
            }
            return null;
        }

        private static Color GetColor(string key)
        {
            // Parses the looked-up string as an HTML color, so "#FF0000" gives red and a known
            // name such as "White" gives that color.
            return ColorTranslator.FromHtml(GetString(key));
        }

        private static Icon GetIcon(string key)
        {
            if (ResourceManager != null)
            {
                Icon icon = ResourceManager.GetObject(key) as Icon;
                if (icon != null)
                    return icon;
            }
            return null;
        }

        /// <summary>
        /// Each property looks up its resource again on every access; only the ResourceManager
        /// itself is cached.
        /// </summary>
        internal static string Address { get { return GetString("Address"); } }
        internal static string EMail { get { return GetString("EMail"); } }
        internal static string Homepage { get { return GetString("Homepage"); } }
        internal static string CompanyName { get { return GetString("CompanyName"); } }
        internal static string Telephone { get { return GetString("Telephone"); } }
        internal static string Fax { get { return GetString("Fax"); } }
        internal static string ShortCompanyName { get { return GetString("ShortCompanyName"); } }
        internal static string ProductName { get { return GetString("ProductName"); } }
        internal static Image Splash { get { return GetImage("Splash"); } }
        internal static Image SplashBackground { get { return GetImage("SplashBackground"); } }
        internal static Image LogoSmall { get { return GetImage("LogoSmall"); } }
        internal static Color SplashTextColor { get { return GetColor("SplashTextColor"); } }
        internal static Color SplashStatusTextColor { get { return GetColor("SplashStatusTextColor"); } }
        internal static string ApplicationName { get { return GetString("ApplicationName"); } }
        /// <summary>
        /// These return the raw color string rather than a Color, so the caller does the parsing.
        /// </summary>
        internal static string CreditsTitleFontColorName { get { return GetString("CreditsTitleFontColor"); } }
        internal static string CreditsFontColorName { get { return GetString("CreditsFontColor"); } }
        internal static string SplashLabelsOffset { get { return GetString("SplashLabelsOffset"); } }
        internal static Icon ApplicationIcon { get { return GetIcon("ApplicationIcon"); } }
        internal static string Id { get { return GetString("Id"); } }
        /// <summary>
        /// When a key is missing or unparsable, SplashStartupVersionVisible,
        /// AllowUncompressedFWUpload and ShowCopyright fall back to true and IsAsiaVersion to
        /// false.
        /// </summary>
        internal static bool SplashStartupVersionVisible { get { return GetBool("SplashStartupVersionVisible", true); } }
        internal static Image USBStick { get { return GetImage("USBStick"); } }
        internal static string USBStickName { get { return GetString("USBStickName"); } }
        internal static string LightSwitchStandaloneApplicationName { get { return GetString("LightSwitchStandaloneApplicationName"); } }
        internal static bool AllowUncompressedFWUpload { get { return GetBool("AllowUncompressedFWUpload", true); } }
        internal static bool IsAsiaVersion { get { return GetBool("IsAsiaVersion", false); } }
        internal static bool ShowCopyright { get { return GetBool("ShowCopyright", true); } }
        internal static string AboutCredits { get { return GetString("AboutCredits"); } }
    }
}
