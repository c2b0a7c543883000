// Stand-in for the Windows7.Multitouch library (Windows touch and manipulation API wrapper), which no
// package registry serves. There is no touch digitizer here: IsStackReady is false and the touch
// handler never raises touch events. The manipulation processor turns down/move/up points into
// translation and scale deltas.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Windows7.Multitouch
{
    public class DigitizerCapabilities
    {
        /// <summary>No touch stack on this system.</summary>
        public bool IsStackReady => false;
    }

    public abstract class Handler
    {
        public static DigitizerCapabilities DigitizerCapabilities { get; } = new DigitizerCapabilities();

        /// <summary>Touch window messages are not handled here; returns false.</summary>
        public bool WindowProc(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam) => false;
    }

    public class TouchEventArgs : EventArgs
    {
        public int Id { get; set; }
        public Point Location { get; set; }
    }

    public class TouchHandler : Handler
    {
#pragma warning disable 67 // never raised: there is no touch input
        public event EventHandler<TouchEventArgs> TouchDown;
        public event EventHandler<TouchEventArgs> TouchUp;
        public event EventHandler<TouchEventArgs> TouchMove;
#pragma warning restore 67
    }
}

namespace Windows7.Multitouch.WinForms
{
    public static class Factory
    {
        public static T CreateHandler<T>(Control control) where T : Handler, new() => new T();
    }
}

namespace Windows7.Multitouch.Manipulation
{
    [Flags]
    public enum ProcessorManipulations
    {
        None = 0, TranslateX = 1, TranslateY = 2, Scale = 4, Rotate = 8
    }

    public class ManipulationStartedEventArgs : EventArgs
    {
        public PointF Location { get; set; }
    }

    public class ManipulationDeltaEventArgs : EventArgs
    {
        public PointF Location { get; set; }
        public SizeF TranslationDelta { get; set; }
        public float ScaleDelta { get; set; } = 1;
    }

    /// <summary>
    /// Follows the touching points: the centre of all points gives the translation, their mean
    /// distance from the centre gives the scale.
    /// </summary>
    public class ManipulationProcessor
    {
        private readonly ProcessorManipulations manipulations;
        private readonly Dictionary<uint, PointF> points = new Dictionary<uint, PointF>();

        public event EventHandler<ManipulationStartedEventArgs> ManipulationStarted;
        public event EventHandler<ManipulationDeltaEventArgs> ManipulationDelta;

        public ManipulationProcessor(ProcessorManipulations manipulations)
        {
            this.manipulations = manipulations;
        }

        private PointF Centre => new PointF(points.Values.Average(p => p.X), points.Values.Average(p => p.Y));

        private float Spread
        {
            get
            {
                PointF c = Centre;
                return points.Values.Average(p => (float)Math.Sqrt((p.X - c.X) * (p.X - c.X) + (p.Y - c.Y) * (p.Y - c.Y)));
            }
        }

        public void ProcessDown(uint id, PointF location)
        {
            points[id] = location;
            if (points.Count == 1)
            {
                ManipulationStarted?.Invoke(this, new ManipulationStartedEventArgs { Location = location });
            }
        }

        public void ProcessMove(uint id, PointF location)
        {
            if (!points.ContainsKey(id))
            {
                return;
            }
            PointF c0 = Centre;
            float s0 = Spread;
            points[id] = location;
            PointF c1 = Centre;
            float s1 = Spread;
            var e = new ManipulationDeltaEventArgs
            {
                Location = c1,
                TranslationDelta = new SizeF(manipulations.HasFlag(ProcessorManipulations.TranslateX) ? c1.X - c0.X : 0,
                    manipulations.HasFlag(ProcessorManipulations.TranslateY) ? c1.Y - c0.Y : 0),
                ScaleDelta = manipulations.HasFlag(ProcessorManipulations.Scale) && s0 > 0 && s1 > 0 ? s1 / s0 : 1
            };
            ManipulationDelta?.Invoke(this, e);
        }

        public void ProcessUp(uint id, PointF location)
        {
            points.Remove(id);
        }
    }
}
