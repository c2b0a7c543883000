/*
 * A toggle control built on one FlatButton: each click flips Checked, which raises PropertyChanged
 * and recolors the button's border and hover border with CheckedBorderColor or
 * UncheckedBorderColor. Title and description text pass straight through to the button, and the
 * Load handler applies the border colors once for the starting state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace evneRo
{
    public partial class OpCheckboxSimple : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Starts false, while InitializeComponent gives the button a green border, so Load must
        /// repaint it.
        /// </summary>
        private bool _checked = false;
        private Color checkedBorderColor = Color.Green;
        private Color uncheckedBorderColor = Color.Gray;

        public event PropertyChangedEventHandler PropertyChanged;
        public bool Checked
        {
            get => _checked;
            set
            {
                // Assigning the current value does nothing, so no event fires and bindings are not
                // notified twice.
                if (value != _checked)
                {
                    _checked = value;
                    NotifyPropertyChanged(nameof(Checked));
                    // Normal and hover borders are set together so hovering does not show the
                    // other state's color.
                    flatButton1.FlatAppearance.BorderColor = (_checked) ? CheckedBorderColor : UncheckedBorderColor;
                    flatButton1.MouseOverBorderColor = (_checked) ? CheckedBorderColor : UncheckedBorderColor;
                    Invalidate();
                }
            }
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

        /// <summary>
        /// The setter only stores the color and invalidates; the button border takes it on the next
        /// Checked change or on Load.
        /// </summary>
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

        public OpCheckboxSimple()
        {
            InitializeComponent();
        }

        #region Functions

        /// <summary>
        /// With no subscribers this is a no-op.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        #endregion

        #region Event Handlers
        private void flatButton1_Click(object sender, EventArgs e)
        {
            // Goes through the property so PropertyChanged fires and the border recolors.
            Checked = !Checked;
        }
        /// <summary>
        /// Needed because the border from InitializeComponent ignores Checked; with _checked false
        /// this swaps it to UncheckedBorderColor.
        /// </summary>
        private void OpCheckboxSimple_Load(object sender, EventArgs e)
        {
            flatButton1.FlatAppearance.BorderColor = (_checked) ? CheckedBorderColor : UncheckedBorderColor;
            flatButton1.MouseOverBorderColor = (_checked) ? CheckedBorderColor : UncheckedBorderColor;
            
        }
        #endregion
    }
}
