/*
 * A user control that lists motion-volume steps, each with a color index, shows the steps on a
 * graph, and lets the user browse the steps and pick a color for the selected one. Values for
 * Steps and ColorIndexes that arrive before ColorDropDown is set are held in savedSteps and
 * savedColorIndexes. They are replayed once a non-null drop-down is assigned, because building
 * entries needs its DefaultValue and drawing needs GetDisplayingColor. Each list entry copies a
 * source step and adds a color byte. Changing a color rebinds the list and raises PropertyChanged
 * for ColorIndexes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using evneRo.Colors;

namespace evraZo.WinForms.LedOperationMode.MotionVolume
{
    public partial class ColoringMotionVolumeControl : UserControl, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public IColorDropDown ColorDropDown
        {
            get 
            { 
                return color.DropDown; 
            }
            set
            {
                color.DropDown = value;
                // Steps is replayed before ColorIndexes because the ColorIndexes setter builds
                // entries from motionGraph.DimItems, which Steps fills.
                if (savedSteps != null && value != null)
                {
                    Steps = savedSteps;
                    savedSteps = null;
                    if (savedColorIndexes != null)
                    {
                        ColorIndexes = savedColorIndexes;
                        savedColorIndexes = null;
                    }
                }
            }
        }

        public byte[] ColorIndexes
        {
            get
            {
                // Returns one byte per list entry, in display order; an empty list gives an empty
                // array, not null.
                return lstSteps.Items.Cast<ColoringDimGraphStep>().Select(step => step.Color).ToArray();
            }
            set
            {
                // Values are parked only while steps are also pending; with no pending steps the
                // value is applied at once.
                if (ColorDropDown == null && savedSteps != null)
                {
                    savedColorIndexes = value;
                    return;
                }
                // Null or empty input is ignored and leaves the current colors in place.
                if (value != null && value.Any())
                {
                    // Entries are rebuilt from the graph's steps by position; for example, three
                    // steps with value {5, 7} get colors 5, 7 and 0.
                    lstSteps.DataSource = motionGraph.DimItems.Select((step, i) =>
                        new ColoringDimGraphStep(step) { Color = value.Length > i ? value[i] : (byte)0 }).ToList();
                    color.Enabled = lstSteps.Items.Count > 1;
                }
            }
        }

        public GraphDimStepList Steps
        {
            set
            {
                if (ColorDropDown == null)
                {
                    savedSteps = value;
                    return;
                }

                motionGraph.DimItems = value;
                // No colors yet means every step gets DefaultValue; an unbound list takes colors
                // by position; otherwise colors are carried over from the old entries.
                if (ColorIndexes == null || !ColorIndexes.Any())
                {
                    lstSteps.DataSource = value.Select(step => new ColoringDimGraphStep(step) { Color = ColorDropDown.DefaultValue }).ToList();
                }
                else if (lstSteps.DataSource == null)
                {
                    lstSteps.DataSource = value.Select((step, i) => new ColoringDimGraphStep(step) { Color = ColorIndexes.Length > i ? ColorIndexes[i] : ColorDropDown.DefaultValue }).ToList();
                }
                else
                {
                    var oldSteps = lstSteps.Items.Cast<ColoringDimGraphStep>();
                    lstSteps.DataSource = value.Select(
                        step => {
                            // Matching uses reference equality on the source step, so a color
                            // follows its step even when steps are reordered; new steps get
                            // DefaultValue.
                            var newStep = oldSteps.FirstOrDefault(s => s.OriginalStep == step);
                            return newStep!=null 
                                ? new ColoringDimGraphStep(step) { Color = newStep.Color } 
                                : new ColoringDimGraphStep(step) { Color = ColorDropDown.DefaultValue };
                        }).ToList();
                }
                // The picker is enabled only when there is more than one step, but LstSteps_Click
                // enables it again on any click.
                color.Enabled = lstSteps.Items.Count > 1;
            }
        }

        public byte BaseBrightness
        {
            get { return motionGraph.BaseBrightness; }
            set
            {
                motionGraph.BaseBrightness = value;
            }
        }


        private GraphDimStepList savedSteps;
        private byte[] savedColorIndexes;

        public ColoringMotionVolumeControl()
        {
            InitializeComponent();
            motionGraph.MakeChartLookDisabled();
            // An empty list gives the ColorIndexes setter a non-null source before any steps are
            // set.
            motionGraph.DimItems = new GraphDimStepList();
            // Each step draws as its text plus a color swatch; anything that is not a step draws
            // nothing.
            lstSteps.DrawItemsSelector = item =>
                {
                    if (!(item is DimGraphStep step)) return new List<DrawableListBoxItem>();
                    ICollection<DrawableListBoxItem> items = new List<DrawableListBoxItem> { new DrawableTextItem(step.ToString()) };
                    if (item is ColoringDimGraphStep coloringStep)
                    {
                        items.Add(new DrawableColorItem(ColorDropDown.GetDisplayingColor(coloringStep.Color)));
                    }
                    return items;
                };
        }

        private void BtnUp_Click(object sender, EventArgs e)
        {
            // With nothing selected (-1) this selects the first entry.
            lstSteps.SelectedIndex = Math.Max(0, lstSteps.SelectedIndex - 1);
        }

        private void BtnDown_Click(object sender, EventArgs e)
        {
            // With nothing selected, -1 + 1 selects the first entry; an empty list gives Min(-1,
            // 0) = -1.
            lstSteps.SelectedIndex = Math.Min(lstSteps.Items.Count - 1, lstSteps.SelectedIndex + 1);
        }

        private void LstSteps_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnDown.Enabled = lstSteps.SelectedIndex < lstSteps.Items.Count - 1;
            btnUp.Enabled = lstSteps.SelectedIndex > 0;

            if (!(lstSteps.SelectedItem is ColoringDimGraphStep step)) return;

            // CounterVolume fits the 0–65535 range of nudVolumeCount, and brightness is expected
            // within the slider's 0–100.
            nudVolumeCount.Value = step.CounterVolume;
            tbStepLedPower.Value = step.LedBrightness;
            color.SelectedValue = step.Color;
        }

        private void LstSteps_Click(object sender, EventArgs e)
        {
            color.Enabled = true;
        }

        private void Color_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!(lstSteps.SelectedItem is ColoringDimGraphStep step)) return;

            step.Color = color.SelectedValue;
            var index = lstSteps.SelectedIndex;
            // Binding a fresh list makes the list box redraw the new swatch; the saved index then
            // puts the selection back where it was.
            lstSteps.DataSource = lstSteps.Items.Cast<ColoringDimGraphStep>().ToList();
            lstSteps.SelectedIndex = index;
            NotifyPropertyChanged(nameof(ColorIndexes));
        }

        /// <summary>
        /// A copy of a DimGraphStep with a color byte added; OriginalStep keeps the source
        /// reference that the Steps setter matches on.
        /// </summary>
        private class ColoringDimGraphStep : DimGraphStep
        {
            public DimGraphStep OriginalStep { get; set; }

            public ColoringDimGraphStep() { }

            public ColoringDimGraphStep(DimGraphStep step)
            {
                OriginalStep = step;
                LedBrightness = step.LedBrightness;
                CounterVolume = step.CounterVolume;
            }

            private byte m_color;
            public byte Color
            {
                get => m_color;
                set
                {
                    if (value == m_color) return;
                    m_color = value;
                    NotifyPropertyChanged(nameof(Color));
                }
            }
        }
    }
}
