// Stands in for the map library's tile prefetcher: the map stand-in loads no tiles, so there is
// nothing to keep for offline use; the dialog shows the map area it would take.
using System.Drawing;
using System.Windows.Forms;
using BridaLio;

namespace SLedConfigurator.Map
{
    public class PrefetchMapDialog : Form
    {
        public PrefetchMapDialog()
        {
            var map = new MapControl { Dock = DockStyle.Fill, AutopositionMap = true, DragMouseButton = MouseButtons.Left, DeviceList = SLedApplicationController.Instance.KnownDevices };
            var btnClose = new Button { Text = "Close", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Text = "Prefetch map";
            ClientSize = new Size(600, 450);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(map);
            Controls.Add(btnClose);
            AcceptButton = btnClose;
            map.CurrentPosition = GPS.GPSController.HasPosition
                ? new GMap.NET.PointLatLng(GPS.GPSController.Position.Latitude.DecimalDegrees, GPS.GPSController.Position.Longitude.DecimalDegrees)
                : GMap.NET.PointLatLng.Empty;
        }
    }
}
