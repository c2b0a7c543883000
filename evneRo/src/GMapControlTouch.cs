/*
 * A map control that adds touch panning and pinch zooming when the OS is at least version 6.1 and
 * a digitizer stack is ready. WndProc passes raw touch and gesture messages to a TouchHandler,
 * whose down, up and move events feed a ManipulationProcessor. The processor's started event
 * snapshots the view and the current zoom. Its delta events move Position by the finger's
 * geographic displacement and accumulate zoom in base-2 logarithm steps.
 */
using System;
using System.Windows.Forms;
using GMap.NET.WindowsForms;
using Logging;
using Windows7.Multitouch;
using Windows7.Multitouch.Manipulation;
using Windows7.Multitouch.WinForms;
using PointLatLng = GMap.NET.PointLatLng;

namespace evneRo
{
    public class GMapControlTouch : GMapControl
    {
        private const int WM_GESTURE = 0x0119;
        private const int WM_TOUCH = 0x0240;

        private readonly TouchHandler touchHandler;
        private readonly ManipulationProcessor processor;
		private GMap.NET.RectLatLng startZoomRect;
        private GMap.NET.SizeLatLng startZoomLocOffLatLng;
        private GMap.NET.PointLatLng startZoomLocLatLng;
         
        public GMapControlTouch()
        {
            // If any condition fails, processor and touchHandler are never assigned and stay null.
            if (Environment.OSVersion.Version >= new Version(6, 1) && !DesignMode && (Handler.DigitizerCapabilities.IsStackReady))
            {
                Log.Debug("GMapControlTouch: Loading touch gesture handler");
                processor = new ManipulationProcessor(
                    ProcessorManipulations.TranslateX |
                    ProcessorManipulations.TranslateY |
                    ProcessorManipulations.Scale);
                processor.ManipulationDelta += processor_ManipulationDelta;
                processor.ManipulationStarted += processor_ManipulationStarted;
                
                touchHandler = Windows7.Multitouch.WinForms.Factory.CreateHandler<TouchHandler>(this);
                touchHandler.TouchDown += (s, e) => processor.ProcessDown((uint)e.Id, e.Location);
                touchHandler.TouchUp += (s, e) => processor.ProcessUp((uint)e.Id, e.Location);
                touchHandler.TouchMove += (s, e) => processor.ProcessMove((uint)e.Id, e.Location);
            }
        }
 
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Touch and gesture messages go to the handler first; every message still reaches the
            // base map control afterwards.
            if (m.Msg == WM_GESTURE || m.Msg == WM_TOUCH)
            {
                touchHandler.WindowProc(Handle, m.Msg, m.WParam, m.LParam);
            }
            base.WndProc(ref m);
        }
 
        /// <summary>
        /// Fractional zoom accumulator. ManipulationStarted resets it to the current Zoom, so each
        /// pinch continues from where the map is.
        /// </summary>
        private double zoomValue = 1.0;
 
        void processor_ManipulationStarted(object sender, ManipulationStartedEventArgs e)
        {
			// Records the view area, the lat/lng under the touch point, and that point's offset
			// from the view's top-left corner at the start of a manipulation.
			startZoomRect = this.ViewArea;
			startZoomLocLatLng = this.FromLocalToLatLng((int)e.Location.X, (int)e.Location.Y);
            startZoomLocOffLatLng = new GMap.NET.SizeLatLng(startZoomRect.LocationTopLeft.Lat - startZoomLocLatLng.Lat, startZoomLocLatLng.Lng - startZoomRect.LocationTopLeft.Lng);
            zoomValue = this.Zoom;
        }
      
 
        void processor_ManipulationDelta(object sender, ManipulationDeltaEventArgs e)
        {
            if (e.TranslationDelta.Width != 0 || e.TranslationDelta.Height != 0)
            {
                // The point before the move (the current location minus the delta) and the current
                // point are converted to lat/lng. Position shifts by their difference, so the map
                // content follows the finger.
                PointLatLng endPoint = FromLocalToLatLng((int)(e.Location.X - e.TranslationDelta.Width), (int)(e.Location.Y - e.TranslationDelta.Height));
                PointLatLng startPoint = FromLocalToLatLng((int)e.Location.X, (int)e.Location.Y);

                Position = new PointLatLng(Position.Lat + (endPoint.Lat - startPoint.Lat), Position.Lng + (endPoint.Lng - startPoint.Lng));
            }
            // A ScaleDelta of 2 adds one zoom level, 1 adds nothing, and 0.5 subtracts one.
            zoomValue += Math.Log(e.ScaleDelta, 2d);
            Zoom = zoomValue;
        }
    }
}
