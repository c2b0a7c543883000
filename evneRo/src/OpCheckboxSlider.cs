/*
 * Combines a docked FlatButton with a table of two labelled MediaSliders laid over its lower part.
 * Clicking the button toggles Checked, which recolours the button border and re-evaluates the
 * sliders' Enabled state. Changes to Checked, ValueOn and ValueOff raise PropertyChanged, so the
 * control can be bound. The sliders become usable only while Checked and ControlsEnabled are both
 * true, and EnableControls applies that rule after every change to either flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace evneRo
{
    /// <summary>
    /// Sibling of <see cref="OpCheckboxTime"/> for brightness: a flat check button (title and
    /// description) with two sliders for the brightness values that switch on and off. The
    /// sliders are enabled only when both Checked and ControlsEnabled are true.
    /// </summary>
    public class OpCheckboxSlider : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// All child controls are created with their fields, so the constructor only arranges them
        /// and wires their events.
        /// </summary>
        private readonly FlatButton flatButton1 = new FlatButton();
        private readonly Label lblOn = new Label { Text = "On:", AutoSize = true, ForeColor = Color.Gray, Anchor = AnchorStyles.Left };
        private readonly Label lblOff = new Label { Text = "Off:", AutoSize = true, ForeColor = Color.Gray, Anchor = AnchorStyles.Left };
        private readonly MediaSlider.MediaSlider sldOn = NewSlider();
        private readonly MediaSlider.MediaSlider sldOff = NewSlider();
        private bool _checked;
        private bool controlsEnabled;
        private Color checkedBorderColor = Color.Green;
        private Color uncheckedBorderColor = Color.Gray;

        public event PropertyChangedEventHandler PropertyChanged;

        public OpCheckboxSlider()
        {
            // With the 250×110 size, the table bounds leave 14 pixels on each side and 8 at the
            // bottom. Its Bottom/Left/Right anchors keep those margins when the control is
            // resized.
            Size = new Size(250, 110);
            // The sliders lie over the lower part of the button, inside its border, as the time
            // pickers of OpCheckboxTime do.
            var table = new DoubleBufferedTableLayoutPanel
            {
                ColumnCount = 2, RowCount = 2, BackColor = Color.Transparent,
                Bounds = new Rectangle(14, 46, 222, 56), Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            table.Controls.Add(lblOn, 0, 0);
            table.Controls.Add(sldOn, 1, 0);
            table.Controls.Add(lblOff, 0, 1);
            table.Controls.Add(sldOff, 1, 1);
            // The button fills the whole control and supplies the title, the description and the
            // coloured border. Its hover border colour matches its border colour, so hovering
            // alone changes no border colour.
            flatButton1.Dock = DockStyle.Fill;
            flatButton1.BorderEdgeRadius = 10;
            flatButton1.FlatAppearance.BorderSize = 4;
            flatButton1.FlatAppearance.BorderColor = uncheckedBorderColor;
            flatButton1.MouseOverBorderColor = uncheckedBorderColor;
            flatButton1.TextAlign = ContentAlignment.TopLeft;
            // Goes through the Checked setter, so a click also raises PropertyChanged, recolours
            // the border and updates the sliders.
            flatButton1.Click += (s, e) => Checked = !Checked;
            Controls.Add(flatButton1);
            Controls.Add(table);
            // Added after the button and then brought to the front, so the table lies on top of it
            // in z-order and receives the mouse over the slider area.
            table.BringToFront();
            BackColor = Color.Transparent;
            // Slider changes from the user or from the ValueOn and ValueOff setters both raise
            // PropertyChanged with the property name.
            sldOn.ValueChanged += (s, e) => NotifyPropertyChanged(nameof(ValueOn));
            sldOff.ValueChanged += (s, e) => NotifyPropertyChanged(nameof(ValueOff));
            // Both flags start false, so the sliders start disabled.
            EnableControls();
        }

        private static MediaSlider.MediaSlider NewSlider() => new MediaSlider.MediaSlider
        {
            Minimum = 0,
            Maximum = 255,
            SmallChange = 1,
            LargeChange = 16,
            ShowValueText = true,
            Dock = DockStyle.Fill,
            BackColor = Color.Transparent,
            TrackProgressColor = Color.Gold
        };

        /// <summary>
        /// Only a real change recolours the border, re-evaluates slider enablement and raises
        /// PropertyChanged.
        /// </summary>
        public bool Checked
        {
            get => _checked;
            set
            {
                if (value == _checked) return;
                _checked = value;
                // PropertyChanged fires before the border and the sliders are updated, so a
                // handler that reads them during the event still sees the previous state.
                NotifyPropertyChanged(nameof(Checked));
                flatButton1.FlatAppearance.BorderColor = _checked ? CheckedBorderColor : UncheckedBorderColor;
                flatButton1.MouseOverBorderColor = _checked ? CheckedBorderColor : UncheckedBorderColor;
                EnableControls();
                Invalidate();
            }
        }

        /// <summary>Brightness value at which the output switches on.</summary>
        public byte ValueOn
        {
            get => (byte)sldOn.Value;
            set => sldOn.Value = value;
        }

        /// <summary>Brightness value at which the output switches off.</summary>
        public byte ValueOff
        {
            get => (byte)sldOff.Value;
            set => sldOff.Value = value;
        }

        /// <summary>
        /// Unlike Checked, this setter applies the value every time and raises no PropertyChanged.
        /// </summary>
        public bool ControlsEnabled
        {
            get => controlsEnabled;
            set
            {
                controlsEnabled = value;
                EnableControls();
            }
        }

        [Category("Appearance"), Localizable(true), Bindable(true)]
        public string TextTitle
        {
            get => flatButton1.Text;
            set => flatButton1.Text = value;
        }

        [DefaultValue(null), Category("Appearance"), Localizable(true), Bindable(true)]
        public string TextDescription
        {
            get => flatButton1.DescriptionText;
            set => flatButton1.DescriptionText = value;
        }

        [Category("Appearance"), Localizable(true)]
        public string TextOn
        {
            get => lblOn.Text;
            set => lblOn.Text = value;
        }

        [Category("Appearance"), Localizable(true)]
        public string TextOff
        {
            get => lblOff.Text;
            set => lblOff.Text = value;
        }

        [Category("Design")]
        public Color CheckedBorderColor
        {
            get => checkedBorderColor;
            set
            {
                checkedBorderColor = value;
                // A new colour takes effect at once only when it belongs to the current state.
                // Otherwise the Checked setter picks it up at the next toggle.
                if (_checked) flatButton1.FlatAppearance.BorderColor = flatButton1.MouseOverBorderColor = value;
            }
        }

        [Category("Design")]
        public Color UncheckedBorderColor
        {
            get => uncheckedBorderColor;
            set
            {
                uncheckedBorderColor = value;
                if (!_checked) flatButton1.FlatAppearance.BorderColor = flatButton1.MouseOverBorderColor = value;
            }
        }

        private void EnableControls()
        {
            // Enabled only when both Checked and ControlsEnabled are true; either one false
            // disables both sliders.
            sldOn.Enabled = Checked && ControlsEnabled;
            sldOff.Enabled = Checked && ControlsEnabled;
        }

        private void NotifyPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
