/*
 * Builds one control that edits motion volume dimming: a header row with the master check box, the
 * counting interval and the street id, a hidden note label, and then a step graph above a step
 * list. The graph and the list are handed the same GraphDimStepList, and this control also listens
 * to that list's ListChanged. Each editor's change event is raised again as PropertyChanged under
 * this control's own property name, so a host can bind to this one object. Of the graph's own
 * notifications, only BaseBrightness is passed on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace evraZo.WinForms.LedOperationMode.MotionVolume
{
    /// <summary>
    /// Motion volume dimming: the brightness steps over the motion count (graph and list), whether
    /// this light is the master of its street, the street id and the counting interval.
    /// </summary>
    public class MotionVolumeControl : UserControl, INotifyPropertyChanged
    {
        private readonly CheckBox ckbIsMaster;
        private readonly NumericUpDown nudInterval;
        private readonly NumericUpDown nudStreetId;
        private readonly Label lblMultipleBaseBrightnesses;
        private readonly MotionVolumeStepGraph stepGraph;
        private readonly MotionVolumeStepListControl stepList;
        /// <summary>
        /// Kept so the setter can detach its ListChanged handler from the old list before attaching
        /// it to the new one.
        /// </summary>
        private GraphDimStepList dimItems;
        private bool isDebouncingDisabled;
        private bool showMultipleBaseBrightnessesInfo;

        public event PropertyChangedEventHandler PropertyChanged;

        public MotionVolumeControl()
        {
            ckbIsMaster = new CheckBox { Text = "Master of the street", AutoSize = true, Anchor = AnchorStyles.Left };
            // These limits bound Interval. Its setter clamps to the same Minimum and Maximum, so 1
            // and 240 are also the extremes a host can read back.
            nudInterval = new NumericUpDown { Minimum = 1, Maximum = 240, Value = 1, Width = 60, Anchor = AnchorStyles.Left };
            // The range matches ushort, so the cast in the StreetId getter always fits.
            nudStreetId = new NumericUpDown { Minimum = 0, Maximum = ushort.MaxValue, Width = 80, Anchor = AnchorStyles.Left };
            lblMultipleBaseBrightnesses = new Label
            {
                Text = "The outputs have different base brightnesses; the graph shows the first one.",
                AutoSize = true,
                ForeColor = Color.FromArgb(192, 64, 0),
                Visible = false
            };
            stepGraph = new MotionVolumeStepGraph { Dock = DockStyle.Fill };
            stepList = new MotionVolumeStepListControl { Dock = DockStyle.Fill };

            var header = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, WrapContents = false };
            header.Controls.AddRange(new Control[]
            {
                ckbIsMaster,
                new Label { Text = "Interval (min)", AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(20, 6, 3, 0) },
                nudInterval,
                new Label { Text = "Street", AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(20, 6, 3, 0) },
                nudStreetId
            });

            // The header and note rows size to their content. The remaining height goes 60 percent
            // to the graph and 40 percent to the list.
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 4 };
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 60));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 40));
            table.Controls.Add(header, 0, 0);
            table.Controls.Add(lblMultipleBaseBrightnesses, 0, 1);
            table.Controls.Add(stepGraph, 0, 2);
            table.Controls.Add(stepList, 0, 3);
            Controls.Add(table);
            Size = new Size(600, 400);

            ckbIsMaster.CheckedChanged += (s, e) => NotifyPropertyChanged(nameof(IsMaster));
            nudInterval.ValueChanged += (s, e) => NotifyPropertyChanged(nameof(Interval));
            nudStreetId.ValueChanged += (s, e) => NotifyPropertyChanged(nameof(StreetId));
            // Other property names from the graph are ignored here.
            stepGraph.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(MotionVolumeStepGraph.BaseBrightness))
                    NotifyPropertyChanged(nameof(BaseBrightness));
            };

            // Goes through the setter so the graph, the list and the ListChanged handler are wired
            // from the start. The field is still null at this point, so the equality check in the
            // setter does not return early.
            DimItems = new GraphDimStepList();
        }

        /// <summary>
        /// The steps; the graph and the list edit the same list.
        /// </summary>
        public GraphDimStepList DimItems
        {
            get => dimItems;
            set
            {
                // Assigning the list already held does nothing, so the handler is never attached
                // twice to one list.
                if (value == dimItems)
                    return;
                if (dimItems != null)
                    dimItems.ListChanged -= DimItems_ListChanged;
                dimItems = value;
                if (dimItems != null)
                    dimItems.ListChanged += DimItems_ListChanged;
                // A null list is passed on to the graph and to the list control as well.
                stepGraph.DimItems = value;
                stepList.Items = value;
                NotifyPropertyChanged(nameof(DimItems));
            }
        }

        public byte BaseBrightness
        {
            get => stepGraph.BaseBrightness;
            set => stepGraph.BaseBrightness = value;
        }

        /// <summary>
        /// Counting interval in minutes (1 to 240).
        /// </summary>
        public int Interval
        {
            get => (int)nudInterval.Value;
            // NumericUpDown throws for a value outside Minimum..Maximum, so the value is clamped
            // first. Example: 300 becomes 240 and 0 becomes 1.
            set => nudInterval.Value = Math.Max(nudInterval.Minimum, Math.Min(nudInterval.Maximum, value));
        }

        public ushort StreetId
        {
            get => (ushort)nudStreetId.Value;
            set => nudStreetId.Value = value;
        }

        public bool IsMaster
        {
            get => ckbIsMaster.Checked;
            set => ckbIsMaster.Checked = value;
        }

        public bool IsDebouncingDisabled
        {
            get => isDebouncingDisabled;
            set
            {
                if (value == isDebouncingDisabled)
                    return;
                isDebouncingDisabled = value;
                NotifyPropertyChanged(nameof(IsDebouncingDisabled));
            }
        }

        /// <summary>
        /// Shows the note that the outputs' base brightnesses differ.
        /// </summary>
        public bool ShowMultipleBaseBrightnessesInfo
        {
            get => showMultipleBaseBrightnessesInfo;
            // The chained assignment stores the flag and gives the label the same visibility.
            // Unlike the other setters, it raises no PropertyChanged.
            set => lblMultipleBaseBrightnesses.Visible = showMultipleBaseBrightnessesInfo = value;
        }

        private void DimItems_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Any change inside the list, not only a new list, reaches the host as a DimItems
            // change.
            NotifyPropertyChanged(nameof(DimItems));
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
