/*
 * Declares an empty internal type whose only member is a parameterless constructor.
 */
using static System.Net.Mime.MediaTypeNames;

namespace SLedConfigurator.WirelessChannelMigration
{
    internal class WlanApi
    {
        public WlanApi()
        { 

        }
    }
}
