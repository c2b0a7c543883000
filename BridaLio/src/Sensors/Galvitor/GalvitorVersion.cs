/*
 * Immutable four-part Galvitor version. ToString formats it as HW.Major.Minor-Private, so hardware
 * 2, firmware 1.3 and private 7 give "2.1.3-7".
 */
namespace BridaLio.Sensors.Galvitor
{
    public class GalvitorVersion
    {
        public int HW { get; }

        public int Major { get; }

        public int Minor { get; }

        public int Private { get; }

        public GalvitorVersion(int hwVersion, int majorVersion, int minorVersion, int privateVersion)
        {
            HW = hwVersion;
            Major = majorVersion;
            Minor = minorVersion;
            Private = privateVersion;
        }

        public override string ToString()
        {
            return string.Format("{0}.{1}.{2}-{3}", HW, Major, Minor, Private);
        }
    }
}
