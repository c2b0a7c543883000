using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GMap.NET;
using GMap.Net.Extensions.Markers;
using BridaLio;
using BridaLio.DeviceList;
using SLedConfigurator.Properties;

namespace SLedConfigurator.Map
{
    /// <summary>
    /// Map of the known devices: each device with a position is drawn with the device marker set
    /// chosen in the settings (selected, highlighted, online or offline), the local position with
    /// the chosen local position marker. Dragging with DragMouseButton moves the map; after
    /// StartSetPosition the next click sets the selected device's position.
    /// </summary>
    public class MapControl : evneRo.GMapControlTouch
    {
        private slControlDeviceList deviceList;
        private slControlDevice selectedDevice;
        private slControlGroupTreeNode selectedGroup;
        private PointLatLng currentPosition;
        private IEnumerable<slControlDevice> highlightDevices;
        private bool settingPosition;
        private Point? dragStart;

        public bool AutopositionMap { get; set; }

        public MouseButtons DragMouseButton { get; set; }

        public bool RightMouseButtonSelection { get; set; }

        public bool ShowDeviceNeighbors { get; set; }

        public bool ShowSignalStrengths { get; set; }

        public PointLatLng CurrentPosition
        {
            get { return currentPosition; }
            set { currentPosition = value; AutoPosition(); }
        }

        public slControlDeviceList DeviceList
        {
            get { return deviceList; }
            set { deviceList = value; Invalidate(); }
        }

        public IEnumerable<slControlDevice> HighlightDevices
        {
            get { return highlightDevices; }
            set { highlightDevices = value; Invalidate(); }
        }

        public slControlDevice SelectedDevice
        {
            get { return selectedDevice; }
            set { selectedDevice = value; settingPosition = false; AutoPosition(); }
        }

        public slControlGroupTreeNode SelectedGroup
        {
            get { return selectedGroup; }
            set { selectedGroup = value; AutoPosition(); }
        }

        /// <summary>
        /// The next click on the map sets the position of the selected device.
        /// </summary>
        public void StartSetPosition()
        {
            settingPosition = selectedDevice != null;
            Cursor = settingPosition ? Cursors.Cross : Cursors.Default;
        }

        /// <summary>
        /// With AutopositionMap and the MapAutoPosition setting, the map centres on the selected
        /// device, else on the devices of the selected group, else on the local position.
        /// </summary>
        private void AutoPosition()
        {
            if (AutopositionMap && Settings.Default.MapAutoPosition)
            {
                var devices = selectedDevice != null ? new[] { selectedDevice } : selectedGroup?.TotalDevices ?? new slControlDevice[0];
                var placed = devices.Where(d => d.GPS.HasPosition).ToArray();
                if (placed.Length > 0)
                    Position = new PointLatLng(placed.Average(d => d.GPS.Lattitude), placed.Average(d => d.GPS.Longitude));
                else if (!currentPosition.IsEmpty)
                    Position = currentPosition;
                if (Zoom == 0 && !Position.IsEmpty)
                    Zoom = 16;
            }
            Invalidate();
        }

        /// <summary>
        /// Inverse of FromLocalToLatLng: longitude is linear across the view, latitude follows the
        /// Mercator projection.
        /// </summary>
        private Point FromLatLngToLocal(double lat, double lng)
        {
            PointLatLng tl = FromLocalToLatLng(0, 0), br = FromLocalToLatLng(Width, Height);
            Func<double, double> merc = l => Math.Log(Math.Tan(Math.PI / 4 + l * Math.PI / 360));
            return new Point((int)((lng - tl.Lng) / (br.Lng - tl.Lng) * Width),
                (int)((merc(tl.Lat) - merc(lat)) / (merc(tl.Lat) - merc(br.Lat)) * Height));
        }

        private void DrawMarker(Graphics g, iLightMarkerIcon icon, double lat, double lng)
        {
            if (icon == null || icon.IsEmpty)
                return;
            Point p = FromLatLngToLocal(lat, lng);
            g.DrawImage(icon.Image, p.X + icon.Offset.X, p.Y + icon.Offset.Y, icon.Size.Width, icon.Size.Height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var markers = ((iLightMarkerCollection)Settings.Default.MapMarker_Devices)?.Items ?? iLightMapDeviceMarkerCollection.BubbleDefault.Items;
            var groupDevices = selectedGroup?.TotalDevices ?? new slControlDevice[0];
            foreach (slControlDeviceListItem item in (System.Collections.IEnumerable)deviceList ?? new slControlDeviceListItem[0])
            {
                var device = item.Device;
                if (!device.GPS.HasPosition)
                    continue;
                string state = device == selectedDevice ? "Selected"
                    : groupDevices.Contains(device) || (highlightDevices?.Contains(device) ?? false) ? "Highlighted"
                    : device.IsOnline ? "Online" : "Offline";
                markers.TryGetValue(state, out iLightMarkerIcon icon);
                DrawMarker(e.Graphics, icon, device.GPS.Lattitude, device.GPS.Longitude);
            }
            if (!currentPosition.IsEmpty)
            {
                var icon = (iLightMarkerIcon)Settings.Default.MapMarker_LocalPosition ?? iLightMarkerIcon.Person(MarkerSizes.Small);
                DrawMarker(e.Graphics, icon, currentPosition.Lat, currentPosition.Lng);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (settingPosition && e.Button == MouseButtons.Left)
            {
                PointLatLng p = FromLocalToLatLng(e.X, e.Y);
                selectedDevice.GPS.SetPosition((float)p.Lat, (float)p.Lng);
                settingPosition = false;
                Cursor = Cursors.Default;
                Invalidate();
            }
            else if (e.Button == DragMouseButton)
            {
                dragStart = e.Location;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragStart.HasValue)
            {
                PointLatLng from = FromLocalToLatLng(dragStart.Value.X, dragStart.Value.Y), to = FromLocalToLatLng(e.X, e.Y);
                Position = new PointLatLng(Position.Lat + from.Lat - to.Lat, Position.Lng + from.Lng - to.Lng);
                dragStart = e.Location;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragStart = null;
        }
    }
}
