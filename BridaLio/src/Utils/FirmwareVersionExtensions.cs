/*
 * Major 2 and minor 5 give "2.005"; null gives an empty string.
 */
using System;

namespace BridaLio.Utils
{
    public static class FirmwareVersionExtensions
    {
        public static string ToFirmwareString(this Version fwVersion)
        {
            return fwVersion == null ? string.Empty : $"{fwVersion.Major:D1}.{fwVersion.Minor:D3}";
        }
    }
}
