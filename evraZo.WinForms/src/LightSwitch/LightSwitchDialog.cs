/*
 * Sends manual override commands by radio broadcast and keeps a list of saved settings as buttons.
 * The group combo, the brightness fields and the persistent box are read into a LightSwitchButton,
 * either when a mode button is pressed or when the "+" button saves them. Send turns that object
 * into a LightSwitchSetting and broadcasts it with a rising message id, then updates the status
 * line. The saved buttons round-trip through ButtonConfig as XML text. RefreshButtons rebuilds the
 * button panel after every change to the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using BridaLio;
using BridaLio.TeltaDor;
using BridaLio.TeltaDor.Commands;
using BridaLio.Utils;

namespace evraZo.WinForms.LightSwitch
{
    /// <summary>
    /// The manual override switch window: switches the lights of a manual override group (or of
    /// all groups) on, off or to flashing, or hands them back to their operation mode. The
    /// setting is broadcast through the radio stick. Settings used often can be kept as buttons.
    /// </summary>
    public class LightSwitchDialog : Form
    {
        private const int GroupCount = 64;
        private const int ChannelCount = 4;

        private readonly ComboBox cbxGroup;
        /// <summary>
        /// One label and one field per output. Only index 0 is shown unless MultiChannelSupport is
        /// on.
        /// </summary>
        private readonly Label[] lblChannels = new Label[ChannelCount];
        private readonly NumericUpDown[] nudBrightness = new NumericUpDown[ChannelCount];
        private readonly CheckBox ckbPersistent;
        private readonly Label lblStatus;
        private readonly FlowLayoutPanel pnlButtons;
        private readonly List<LightSwitchButton> buttons = new List<LightSwitchButton>();
        private bool multiChannelSupport;
        /// <summary>
        /// Incremented before each command, so the first command sent from this dialog carries 1.
        /// </summary>
        private ushort messageId;

        public LightSwitchDialog()
        {
            Text = Resources.Group;
            ClientSize = new Size(420, 360);
            StartPosition = FormStartPosition.CenterScreen;

            var table = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));

            cbxGroup = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
            cbxGroup.Items.Add(Resources.AllGroups);
            cbxGroup.Items.AddRange(Enumerable.Range(1, GroupCount).Select(i => (object)$"{Resources.Group} {i}").ToArray());
            // Index 0 is "all groups", and index n is group n-1; CurrentSetting depends on this
            // offset.
            cbxGroup.SelectedIndex = 0;
            table.Controls.Add(new Label { Text = Resources.Group, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(cbxGroup);

            for (int i = 0; i < ChannelCount; i++)
            {
                lblChannels[i] = new Label { Text = $"{Resources.Channel} {i + 1} (%)", AutoSize = true, Anchor = AnchorStyles.Left };
                nudBrightness[i] = new NumericUpDown { Minimum = 0, Maximum = 100, Value = 100, Width = 70 };
                table.Controls.Add(lblChannels[i]);
                table.Controls.Add(nudBrightness[i]);
            }

            ckbPersistent = new CheckBox { Text = Resources.Persistent, AutoSize = true };
            table.Controls.Add(new Label());
            table.Controls.Add(ckbPersistent);

            var pnlModes = new FlowLayoutPanel { AutoSize = true, Anchor = AnchorStyles.Left };
            pnlModes.Controls.Add(ModeButton(Resources.Mode_Description_On, APLightSwitchOnlyModes.BrightnessAbsolute, false));
            pnlModes.Controls.Add(ModeButton(Resources.Mode_Description_Off, APLightSwitchOnlyModes.BrightnessAbsolute, true));
            pnlModes.Controls.Add(ModeButton(Resources.Mode_Description_Flashing, APLightSwitchOnlyModes.Flashing, false));
            pnlModes.Controls.Add(ModeButton(Resources.Deactivated, APLightSwitchOnlyModes.Off, false));
            var btnAdd = new Button { Text = "+", Width = 30 };
            btnAdd.Click += (s, e) => AddButtonFromCurrentSetting();
            pnlModes.Controls.Add(btnAdd);
            table.Controls.Add(pnlModes);
            table.SetColumnSpan(pnlModes, 2);

            lblStatus = new Label { Text = Resources.Inactive, AutoSize = true };
            table.Controls.Add(lblStatus);
            table.SetColumnSpan(lblStatus, 2);

            pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, Padding = new Padding(8) };
            // The fill panel is added before the top-docked table, so the table is laid out first
            // and the panel takes the space below it.
            Controls.Add(pnlButtons);
            Controls.Add(table);

            // Hides channels 2 to 4 until the caller turns the support on.
            MultiChannelSupport = false;
        }

        /// <summary>
        /// Shows a brightness per output (four) instead of one for the whole light.
        /// </summary>
        public bool MultiChannelSupport
        {
            get => multiChannelSupport;
            set
            {
                multiChannelSupport = value;
                // Starts at 1, so channel 1 is always visible and stands for the whole light.
                for (int i = 1; i < ChannelCount; i++)
                    lblChannels[i].Visible = nudBrightness[i].Visible = value;
            }
        }

        /// <summary>
        /// The kept buttons, as text for the user settings.
        /// </summary>
        public string ButtonConfig
        {
            get
            {
                using (var writer = new StringWriter())
                {
                    // Serializes the public properties of each kept button. A null Name is written
                    // as missing and comes back as null.
                    new XmlSerializer(typeof(List<LightSwitchButton>)).Serialize(writer, buttons);
                    return writer.ToString();
                }
            }
            set
            {
                // The old buttons are dropped first. Empty, whitespace or unreadable text
                // therefore leaves no buttons rather than the previous ones.
                buttons.Clear();
                if (!string.IsNullOrWhiteSpace(value))
                {
                    try
                    {
                        using (var reader = new StringReader(value))
                            buttons.AddRange((List<LightSwitchButton>)new XmlSerializer(typeof(List<LightSwitchButton>)).Deserialize(reader));
                    }
                    catch (InvalidOperationException)
                    {
                        // Settings of another form are dropped.
                    }
                }
                RefreshButtons();
            }
        }

        private Button ModeButton(string text, APLightSwitchOnlyModes mode, bool off)
        {
            var button = new Button { Text = text, AutoSize = true };
            // Each click reads the fields again, so the command uses the values shown at that
            // moment.
            button.Click += (s, e) => Send(CurrentSetting(text, mode, off));
            return button;
        }

        private LightSwitchButton CurrentSetting(string name, APLightSwitchOnlyModes mode, bool off)
        {
            return new LightSwitchButton
            {
                Name = name,
                Mode = mode,
                Group = cbxGroup.SelectedIndex - 1,
                Brightness = nudBrightness.Take(MultiChannelSupport ? ChannelCount : 1).Select(nud => off ? (byte)0 : (byte)nud.Value).ToArray(),
                Persistent = ckbPersistent.Checked
            };
        }

        private void AddButtonFromCurrentSetting()
        {
            // A saved button always uses absolute brightness, whichever mode button was used last.
            var button = CurrentSetting(Resources.Unnamed, APLightSwitchOnlyModes.BrightnessAbsolute, false);
            // Example: combo index 3 and brightness 80, 60, 40, 20 give "Group 3: 80/60/40/20%"; a
            // single channel at 50 for all groups gives "All groups: 50%" in the resource wording.
            button.Name = $"{(button.Group < 0 ? Resources.AllGroups : $"{Resources.Group} {button.Group + 1}")}: {string.Join("/", button.Brightness)}%";
            buttons.Add(button);
            RefreshButtons();
        }

        private void RefreshButtons()
        {
            // Called after every change to the list, so the panel always matches it in the same
            // order.
            pnlButtons.Controls.Clear();
            foreach (var item in buttons)
            {
                var button = new Button { Text = item.Name ?? Resources.Unnamed, AutoSize = true, Tag = item };
                // The handler captures this item, so the click sends it and a right click removes
                // exactly this one.
                button.Click += (s, e) => Send(item);
                // A right click removes the button.
                button.MouseUp += (s, e) =>
                {
                    if (e.Button == MouseButtons.Right)
                    {
                        buttons.Remove(item);
                        RefreshButtons();
                    }
                };
                pnlButtons.Controls.Add(button);
            }
        }

        /// <summary>
        /// Broadcasts the setting to the lights of its groups.
        /// </summary>
        private void Send(LightSwitchButton item)
        {
            var setting = new LightSwitchSetting
            {
                Mode = item.Mode,
                Groups = item.Group < 0 ? ManualOverrideSwitchGroupSelection.All : ManualOverrideSwitchGroupSelection.CreateSingleGroupSelection(item.Group),
                IsPermanent = item.Persistent
            };
            // Main is the first output, Alt1 to Alt3 the others.
            for (int i = 0; i < item.Brightness.Length && i < setting.ModeConfig.Length; i++)
                setting.ModeConfig[i].Brightness = item.Brightness[i];

            try
            {
                var command = new SetManualOverrideSwitchMode { LsConfig = setting, MessageId = ++messageId };
                Singleton<SLedApplicationController>.Instance.IOController.SendBroadcastPackage(new Package(command));
                // The status changes only after a successful send. A failure shows the error and
                // leaves the previous status.
                lblStatus.Text = item.Mode == APLightSwitchOnlyModes.Off ? Resources.Deactivated : $"{Resources.Active}: {item.Name}";
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Resources.MsgBox_Caption_CommunicationError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }

    /// <summary>
    /// A kept manual override setting: group (-1 for all), mode, brightness per output and
    /// whether it is persistent.
    /// </summary>
    public class LightSwitchButton
    {
        public string Name { get; set; }

        public APLightSwitchOnlyModes Mode { get; set; }

        /// <summary>
        /// -1 means all groups; 0 to 63 is one group, which CurrentSetting takes from the combo.
        /// </summary>
        public int Group { get; set; }

        /// <summary>
        /// Empty by default, so a deserialized button without values still has a non-null array for
        /// Send.
        /// </summary>
        public byte[] Brightness { get; set; } = new byte[0];

        public bool Persistent { get; set; }
    }
}
