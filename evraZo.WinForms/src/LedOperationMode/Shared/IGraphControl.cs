using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using BridaLio.Calendar;
using BridaLio.TeltaDor.Commands;
using evneRo.Colors;

namespace evraZo.WinForms.LedOperationMode.Shared
{
    /// <summary>
    /// A step graph of one channel page (dim, switch or SmartWire graph). The page shows one of
    /// them at a time and hands the same settings to all of them.
    /// </summary>
    public interface IGraphControl : INotifyPropertyChanged
    {
        bool Visible { get; set; }

        byte BaseBrightness { get; set; }

        byte BaseMotionBrightness { get; set; }

        bool ShowMotionSteps { set; }

        int MaxStepsCount { get; set; }

        CalendarConfig CalendarConfig { get; set; }

        bool ShowCalendar { set; }

        Control Control { get; }

        void LoadDimSteps(IEnumerable<LedOpModeDimItem> dimSteps);

        IEnumerable<LedOpModeDimItem> SaveDimSteps();
    }

    /// <summary>
    /// A step graph whose steps also carry a colour.
    /// </summary>
    public interface IColorGraphControl : IGraphControl
    {
        bool ShowColor { get; set; }

        IColorDropDown ColorDropDown { get; set; }
    }

    /// <summary>
    /// Forwards each setting to every graph it holds; colour settings only reach the colour graphs.
    /// </summary>
    public class GraphControlCollection
    {
        public List<IGraphControl> GraphControls { get; } = new List<IGraphControl>();

        public byte BaseBrightness
        {
            set => GraphControls.ForEach(g => g.BaseBrightness = value);
        }

        public byte BaseMotionBrightness
        {
            set => GraphControls.ForEach(g => g.BaseMotionBrightness = value);
        }

        public bool ShowMotionSteps
        {
            set => GraphControls.ForEach(g => g.ShowMotionSteps = value);
        }

        public int MaxStepsCount
        {
            set => GraphControls.ForEach(g => g.MaxStepsCount = value);
        }

        public CalendarConfig CalendarConfig
        {
            set => GraphControls.ForEach(g => g.CalendarConfig = value);
        }

        public bool ShowCalendar
        {
            set => GraphControls.ForEach(g => g.ShowCalendar = value);
        }

        public bool ShowColor
        {
            set
            {
                foreach (var g in GraphControls.OfType<IColorGraphControl>())
                    g.ShowColor = value;
            }
        }

        public IColorDropDown ColorDropDown
        {
            set
            {
                foreach (var g in GraphControls.OfType<IColorGraphControl>())
                    g.ColorDropDown = value;
            }
        }

        public void LoadDimSteps(IEnumerable<LedOpModeDimItem> dimSteps)
        {
            GraphControls.ForEach(g => g.LoadDimSteps(dimSteps));
        }
    }
}
