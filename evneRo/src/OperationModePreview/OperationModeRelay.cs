/*
 * Shows one channel as an on/off relay or a scene number. Setting Value redraws the image and the
 * button text, and IsScene re-applies Value so the text follows the new mode. A button click
 * toggles Value between 0 and 1, then raises StateChanged with the new state and the channel.
 */
using System.ComponentModel;
using System.Windows.Forms;
using BridaLio.OperationMode;

namespace evneRo.OperationModePreview
{
    public partial class OperationModeRelay : UserControl
    {
        public byte m_value;
        private bool m_isScene;

        [Browsable(true)]
        [Category("Action")]
        public event System.EventHandler<StateChangedEventArgs> StateChanged;

        [Browsable(true)]        
        public int Channel { get; set; }

        public byte Value
        {
            get { return m_value; }
            set
            {
                m_value = value;
                bool on = m_value > 0;
                // Any nonzero byte shows full on; for example, 5 gives 100 and 0 gives 0.
                image.Value = on ? 100 : 0;

                if (IsScene)
                {
                    // In scene mode the raw byte is shown, so Value 3 reads as the scene text
                    // followed by 3.
                    btnRelay.Text = string.Format("{0} {1}", Strings.Scene, m_value);
                }
                else
                {
                    btnRelay.Text = on
                        ? Strings.On
                        : Strings.Off;
                }
                
            }
        }



        [DefaultValue(false)]
        [Browsable(true)]
        public bool IsScene
        {
            get { return m_isScene; }
            set
            {
                m_isScene = value;
                // Update OnOff / Scene text
                Value = Value;
            }
        }

        public string Title
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        public bool Editable
        {
            get => btnRelay.Enabled;
            set => btnRelay.Enabled = value;
        }

        public OperationModeRelay()
        {
            InitializeComponent();
        }

        private void BtnRelay_Click(object sender, System.EventArgs e)
        {
            // A byte is never negative, so this is true only at 0. Zero turns on (1) and any other
            // value turns off (0).
            bool state = Value <= 0;
            Value = System.Convert.ToByte(state);
            StateChanged?.Invoke(this, new StateChangedEventArgs(state, Channel));
        }

        public class StateChangedEventArgs : System.EventArgs
        {
            public bool State { get; }
            public int Channel { get; }
            public StateChangedEventArgs(bool state, int channel)
            {
                State = state;
                Channel = channel;
            }
        }
    }
}
