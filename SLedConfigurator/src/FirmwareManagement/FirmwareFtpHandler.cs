/*
 * Retrieves the server's firmware catalogue and downloads chosen images into the local firmware
 * directory, through a single lazily created instance. The base address comes from the
 * FirmwareFtpUrl setting, or from the resource fallback when the setting is empty. Every request
 * is made over HTTPS by substituting the scheme text. FetchServerVersions builds firmware objects
 * from the catalogue's Version entries, and DownloadFirmware stores one of those objects' files
 * under the same file name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using SLedConfigurator.Properties;

namespace SLedConfigurator.FirmwareManagement
{
  internal class FirmwareFtpHandler
  {
    // The FirmwareFtpUrl setting, when set, stands for the server of the resources.
    private static readonly Uri s_ftpUri = new Uri(string.IsNullOrEmpty(Settings.Default.FirmwareFtpUrl) ? Resources.FirmwareFtpUrl : Settings.Default.FirmwareFtpUrl);
    private static readonly Uri VersionInfoFtpUri = new Uri(s_ftpUri, "versioninfo.xml");
    private static readonly Uri VersionInfoHttpsUri = new Uri(VersionInfoFtpUri.AbsoluteUri.Replace("ftp", "https"));

    private static FirmwareFtpHandler m_instance;
    public static FirmwareFtpHandler Instance
    {
      get { return m_instance ?? (m_instance = new FirmwareFtpHandler()); }
    }

    private FirmwareFtpHandler()
    {

    }

    private XDocument GetVersionInfo()
    {
      var webCl = new WebClient();
      var text = webCl.DownloadData(VersionInfoHttpsUri);
      return XDocument.Parse(Encoding.UTF8.GetString(text));
    }

    public IEnumerable<FirmwareVersion> FetchServerVersions()
    {
      // Region-bound images are kept only for the branding's region, "AS" for the Asia version and
      // "EU" otherwise; all other kinds pass through unchanged.
      return FirmwareVersionHelper.LoadFromPaths(from v in GetVersionInfo().Descendants("Version") select v.Value).Where(fw => !(fw is RegionFirmwareVersion) || ((RegionFirmwareVersion)fw).Region == (Brandings.Branding.IsAsiaVersion ? "AS" : "EU"));
    }

    public void DownloadFirmware(FirmwareVersion serverFirmware)
    {
      var wc = new WebClient();
      wc.DownloadFile(serverFirmware.Path.Replace("ftp", "https"), System.IO.Path.Combine(FirmwareVersionHelper.FirmwareDirectory, System.IO.Path.GetFileName(serverFirmware.Path)));
    }
  }
}
