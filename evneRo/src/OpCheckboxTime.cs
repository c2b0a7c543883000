/*
 * A toggle control with a from/to time range: a FlatButton title plus two time pickers in a table
 * panel. A click on the button, the panel or either label flips Checked, which raises
 * PropertyChanged, recolors the button border and re-evaluates the pickers, which are enabled only
 * while both Checked and ControlsEnabled are true. Picker edits flow into TimeFrom and TimeTo, and
 * assigning those properties pushes the value back into the pickers, with equality checks ending
 * the round trip. Hovering the panel or labels recolors the button title as if the button itself
 * were hovered.
 */
using BridaLio.OperationMode;
using BridaLio.Utils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace evneRo
{
    public partial class OpCheckboxTime : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Starts false, so the constructor leaves both pickers disabled.
        /// </summary>
        private bool _checked;
        /// <summary>
        /// The range is held here as TimeSpan values; the pickers only display them. Both start at
        /// TimeSpan.Zero, which Load writes into the pickers in place of the times set in
        /// InitializeComponent unless the properties were assigned first.
        /// </summary>
        private SyncValueSlim<TimeSpan> timeFrom = new SyncValueSlim<TimeSpan>(TimeSpan.Zero);
        private SyncValueSlim<TimeSpan> timeTo = new SyncValueSlim<TimeSpan>(TimeSpan.Zero);
        private Color checkedBorderColor = Color.Green;
        private Color uncheckedBorderColor = Color.Gray;
        /// <summary>
        /// Title color restored when the pointer leaves the panel or labels; Load replaces this
        /// default with the button's actual ForeColor.
        /// </summary>
        private Color TitleColor = Color.Black;
        /// <summary>
        /// Second gate on the pickers, independent of Checked; see EnableControls.
        /// </summary>
        private bool controlsEnabled = false;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool Checked
        {
            get => _checked;
            set
            {
                if (value != _checked)
                {
                    _checked = value;
                    NotifyPropertyChanged(nameof(Checked));
                    flatButton1.FlatAppearance.BorderColor = (_checked) ? CheckedBorderColor : UncheckedBorderColor;
                    flatButton1.MouseOverBorderColor = (_checked) ? CheckedBorderColor : UncheckedBorderColor;
                    // Checking alone does not enable the pickers; ControlsEnabled must also be
                    // true.
                    EnableControls();
                    Invalidate();
                }
            }
        }

        public TimeSpan TimeFrom
        {
            get => timeFrom.Value;
            set
            {
                // This check ends the loop: assigning dtpFrom.Value raises ValueChanged, which
                // calls back into this setter with the converted value, and if that round trip
                // yields the same TimeSpan the nested call returns at once.
                if (timeFrom.Value != value)
                {
                    timeFrom.Value = value;
                    // When the call came from the picker itself, the picker already shows this
                    // value, so it is not written again.
                    if(dtpFrom.Value != value.ToOpModeDateTime())
                    {
                        dtpFrom.Value = value.ToOpModeDateTime();
                    }
                    // Raised only when the stored value actually changed.
                    NotifyPropertyChanged(nameof(TimeFrom));
                }
            }
        }

        public TimeSpan TimeTo
        {
            get => timeTo.Value;
            set
            {
                if (timeTo.Value != value)
                {
                    // Same round-trip guard as TimeFrom, for the end of the range.
                    timeTo.Value = value;
                    if (dtpTo.Value != value.ToOpModeDateTime())
                    {
                        dtpTo.Value = value.ToOpModeDateTime();
                    }
                    NotifyPropertyChanged(nameof(TimeTo));
                }
            }
        }
        [
        DefaultValue(null),
        Category("Appearance"),
        Localizable(true),
        Bindable(true)
        ]
        public string TextFrom
        {
            get => lblFrom.Text;
            set => lblFrom.Text = value;
        }
        [
        DefaultValue(null),
        Category("Appearance"),
        Localizable(true),
        Bindable(true)
        ]
        public string TextTo
        {
            get => lblTo.Text;
            set => lblTo.Text = value;
        }
        [
        Category("Appearance"),
        Localizable(true),
        Bindable(true)
        ]
        public string TextTitle
        {
            get => flatButton1.Text;
            set => flatButton1.Text = value;
        }
        [
        DefaultValue(null),
        Category("Appearance"),
        Localizable(true),
        Bindable(true)
        ]
        public string TextDescription
        {
            get => flatButton1.DescriptionText;
            set => flatButton1.DescriptionText = value;
        }

        [Category("Design")]
        public Color CheckedBorderColor
        {
            get => checkedBorderColor;
            set
            {
                if (value != checkedBorderColor)
                {
                    checkedBorderColor = value;
                    Invalidate();
                }
            }
        }

        [Category("Design")]
        public Color UncheckedBorderColor
        {
            get => uncheckedBorderColor;
            set
            {
                if (value != uncheckedBorderColor)
                {
                    uncheckedBorderColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Setting always reapplies picker enablement, even when the value is unchanged.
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

        public OpCheckboxTime()
        {
            InitializeComponent();
            // Checked is false here, so both pickers start disabled until Checked and
            // ControlsEnabled are both true.
            ControlsEnabled = Checked;
        }

        #region Functions

        private void ToggleCheckedState() => Checked = !Checked;

        /// <summary>
        /// Gives the title the button's hover color while the pointer is over the panel or labels,
        /// which have no hover styling of their own; false restores TitleColor.
        /// </summary>
        private void SimulateHover(bool state)
        {
            flatButton1.ForeColor = (state ? flatButton1.MouseOverForeColor : TitleColor);
        }

        private void NotifyPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// Both pickers follow one rule: usable only when checked and allowed. Example: Checked
        /// true with ControlsEnabled false leaves them disabled.
        /// </summary>
        private void EnableControls()
        {
            dtpFrom.Enabled = Checked && ControlsEnabled;
            dtpTo.Enabled = Checked && ControlsEnabled;
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Shared by the button, panel and both labels, so a click anywhere but the pickers toggles
        /// the state.
        /// </summary>
        private void ControlsMouseClick(object sender, EventArgs e)
        {
            ToggleCheckedState();
        }

        private void ControlsMouseHover(object sender, EventArgs e)
        {
            SimulateHover(true);
        }

        private void ControlsMouseLeave(object sender, EventArgs e)
        {
            SimulateHover(false);
        }
        private void dtpFrom_ValueChanged(object sender, EventArgs e)
        {
            // Converts the picker's date-time back to a TimeSpan; the setter's equality check
            // stops any echo.
            TimeFrom = (dtpFrom.Value).ToTimeSpan();
        }

        private void dtpTo_ValueChanged(object sender, EventArgs e)
        {
            TimeTo = (dtpTo.Value).ToTimeSpan();
        }
        /// <summary>
        /// Syncs the pickers to the properties, reapplies enablement, and sets the border for the
        /// current state, since InitializeComponent gives the button a green border regardless of
        /// Checked.
        /// </summary>
        private void OpCheckboxTime_Load(object sender, EventArgs e)
        {
            dtpFrom.Value = TimeFrom.ToOpModeDateTime();
            dtpTo.Value = TimeTo.ToOpModeDateTime();
            dtpFrom.Enabled = _checked && controlsEnabled;
            dtpTo.Enabled = _checked && controlsEnabled;
            // Captured here, after resources are applied, so SimulateHover(false) restores the
            // real title color.
            TitleColor = flatButton1.ForeColor;
            flatButton1.FlatAppearance.BorderColor = (_checked) ? CheckedBorderColor : UncheckedBorderColor;
            flatButton1.MouseOverBorderColor = (_checked) ? CheckedBorderColor : UncheckedBorderColor;
        }
        #endregion
    }
}
