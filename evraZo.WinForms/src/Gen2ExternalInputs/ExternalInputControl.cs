/*
 * Edits up to three external inputs, each shown as a row with an enable check box and, depending
 * on its view mode, either an ON/OFF radio pair or a scene combo box, all backed by one byte array
 * exposed as States. Input i uses slot i of every parallel list built in the constructor, so the
 * lists must stay in the same order. RefreshVisibility pushes NumberOfInputs, States and ViewModes
 * into the controls, and the three event handlers write user edits back into States and raise
 * PropertyChanged. A state of 101 (0x65) marks an input as disabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using evraZo.WinForms.LedOperationMode.MultiChannelView;
using System.Windows.Forms;

namespace evraZo.WinForms.Gen2ExternalInputs
{
    public partial class ExternalInputControl : UserControl, INotifyPropertyChanged
    {
        #region Constructors

        /// <summary>
        /// Builds the visibility groups and the parallel per-input lists that RefreshVisibility and
        /// the handlers index by input number, so it must run before any property setter.
        /// </summary>
        public ExternalInputControl()
        {
            InitializeComponent();


            // Outer-table groups, one per row, which RefreshVisibility shows or hides as a whole
            // when NumberOfInputs changes.
            m_groupRelayRow1 = new evneRo.TableLayoutGroup
            {
                Controls =
                {
                    fcbRelay1,
                    lblOnRelay1,
                    btnRelayOn1,
                    lblOffRelay1,
                    btnRelayOff1,
                    tableRelay1
                },
                Rows = {0},
                TableRowHeight = 30f,
                Parent = table
            };
            m_groupRelayRow2 = new evneRo.TableLayoutGroup
            {
                Controls =
                {
                    fcbRelay2,
                    lblOnRelay2,
                    btnRelayOn2,
                    lblOffRelay2,
                    btnRelayOff2,
                    tableRelay2
                },
                Rows = {1},
                TableRowHeight = 30f,
                Parent = table
            };
            m_groupRelayRow3 = new evneRo.TableLayoutGroup
            {
                Controls =
                {
                    fcbRelay3,
                    lblOnRelay3,
                    btnRelayOn3,
                    lblOffRelay3,
                    btnRelayOff3,
                    tableRelay3
                },
                Rows = {2},
                TableRowHeight = 30f,
                Parent = table
            };

            // Inner-table groups: row 0 holds the ON/OFF pair for Relay mode and row 1 the scene
            // combo for Scene mode; only one of the two is made visible per input.
            m_groupStates1 = new evneRo.TableLayoutGroup
            {
                Controls =
                {
                    btnRelayOn1,
                    lblOnRelay1,
                    btnRelayOff1,
                    lblOffRelay1
                },
                Rows = {0},
                TableRowHeight = 30f,
                Parent = tableRelay1
            };
            m_groupScenes1 = new evneRo.TableLayoutGroup
            {
                Controls =
                {
                    cbxScene1
                },
                Rows = {1},
                TableRowHeight = 30f,
                Parent = tableRelay1
            };

            m_groupStates2 = new evneRo.TableLayoutGroup
            {
                Controls =
                {
                    btnRelayOn2,
                    lblOnRelay2,
                    btnRelayOff2,
                    lblOffRelay2
                },
                Rows = {0},
                TableRowHeight = 30f,
                Parent = tableRelay2
            };
            m_groupScenes2 = new evneRo.TableLayoutGroup
            {
                Controls =
                {
                    cbxScene2
                },
                Rows = {1},
                TableRowHeight = 30f,
                Parent = tableRelay2
            };

            m_groupStates3 = new evneRo.TableLayoutGroup
            {
                Controls =
                {
                    btnRelayOn3,
                    lblOnRelay3,
                    btnRelayOff3,
                    lblOffRelay3
                },
                Rows = {0},
                TableRowHeight = 30f,
                Parent = tableRelay3
            };
            m_groupScenes3 = new evneRo.TableLayoutGroup
            {
                Controls =
                {
                    cbxScene3
                },
                Rows = {1},
                TableRowHeight = 30f,
                Parent = tableRelay3
            };

            // Position 0, 1, 2 in each of these lists is input 1, 2, 3; a handler finds its input
            // with FindIndex on one list and uses that index in the others.
            m_rows = new List<evneRo.TableLayoutGroup>(s_maxNumberOfInputs)
            {
                m_groupRelayRow1,
                m_groupRelayRow2,
                m_groupRelayRow3
            };
            m_onButtons = new List<evneRo.FlatRadioButton>(s_maxNumberOfInputs)
            {
                btnRelayOn1,
                btnRelayOn2,
                btnRelayOn3
            };
            m_offButtons = new List<evneRo.FlatRadioButton>(s_maxNumberOfInputs)
            {
                btnRelayOff1,
                btnRelayOff2,
                btnRelayOff3
            };
            m_enableFcbs = new List<evneRo.FlatCheckBox>(s_maxNumberOfInputs)
            {
                fcbRelay1,
                fcbRelay2,
                fcbRelay3
            };
            m_tables = new List<TableLayoutPanel>(s_maxNumberOfInputs)
            {
                tableRelay1,
                tableRelay2,
                tableRelay3
            };

            m_stateGroups = new List<evneRo.TableLayoutGroup>(s_maxNumberOfInputs)
            {
                m_groupStates1,
                m_groupStates2,
                m_groupStates3
            };
            m_sceneGroups = new List<evneRo.TableLayoutGroup>(s_maxNumberOfInputs)
            {
                m_groupScenes1,
                m_groupScenes2,
                m_groupScenes3
            };

            m_sceneCbxs = new List<ComboBox>(s_maxNumberOfInputs)
            {
                cbxScene1,
                cbxScene2,
                cbxScene3
            };

            // ToList gives each combo box its own list; binding all three to one shared list would
            // tie their selections together.
            foreach (ComboBox cbx in m_sceneCbxs)
            {
                cbx.DataSource = MultiChannelSingleTabPage.SmartWireScenes.ToList();
                // Items expose Name for display and Value, the byte written into States when a
                // scene is chosen.
                cbx.DisplayMember = "Name";
                cbx.ValueMember = "Value";
            }
        }
        #endregion Constructors

        #region Properties

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Defaults to 3, so all three rows are shown until NumberOfInputs is set.
        /// </summary>
        private int m_numberOfInputs = 3;
        private static readonly int s_maxNumberOfInputs = 3;
        /// <summary>
        /// A disabled check box leaves 0x65 in its slot; the shown code reads and writes only the
        /// first three entries.
        /// </summary>
        private byte[] m_states = new byte[s_maxNumberOfInputs + 1];

        public int NumberOfInputs
        {
            get => m_numberOfInputs;
            // No range check: values of 3 or more show all rows, and 0 or less hides them all. The
            // notification goes out before the controls are refreshed.
            set
            {
                m_numberOfInputs = value;
                NotifyPropertyChanged(nameof(NumberOfInputs));
                RefreshVisibility();
            }
        }

        public byte[] States
        {
            get => m_states;
            // Keeps the caller's array by reference, so later handler writes change that same
            // array. It needs at least NumberOfInputs entries (up to 3), or RefreshVisibility
            // indexes past its end.
            set
            {
                m_states = value;
                NotifyPropertyChanged(nameof(States));
                RefreshVisibility();
            }
        }

        public enum ViewMode
        {
            Relay = 0x00,
            Scene = 0x01
        }

        /// <summary>
        /// Every input starts in Scene mode.
        /// </summary>
        private ViewMode[] m_viewModes = Enumerable
            .Repeat(ViewMode.Scene, s_maxNumberOfInputs).ToArray();

        public ViewMode[] ViewModes
        {
            get => m_viewModes;
            // Like States, the array needs one entry per visible input, and it is read only by
            // index.
            set
            {
                m_viewModes = value;
                NotifyPropertyChanged(nameof(ViewModes));
                RefreshVisibility();
            }
        }

        #endregion Properties

        /// <summary>
        /// Handlers run while this method sets Checked or SelectedItem, and they may write into
        /// m_states and raise PropertyChanged again.
        /// </summary>
        private void RefreshVisibility()
        {
            foreach (int i in Enumerable.Range(0, s_maxNumberOfInputs))
            {
                bool visibleRow = i < m_numberOfInputs;
                m_rows[i].Visible = visibleRow;
                if (visibleRow)
                {
                    // 101 is the disabled marker, the same value FcbRelay_CheckedChanged stores as
                    // 0x65 when a box is unchecked.
                    bool enabled = m_states[i] != 101;

                    m_enableFcbs[i].Checked = enabled;
                    m_tables[i].Visible = enabled;

                    m_stateGroups[i].Visible = m_viewModes[i] == ViewMode.Relay;
                    m_sceneGroups[i].Visible = m_viewModes[i] == ViewMode.Scene;

                    if (enabled)
                    {
                        if (m_viewModes[i] == ViewMode.Relay)
                        {
                            // Odd means ON: a state of 5 gives value true and is stored back as 1,
                            // while 4 gives false and is stored as 0.
                            bool value = m_states[i] % 2 != 0;
                            m_states[i] = Convert.ToByte(value);
                            m_onButtons[i].Checked = value;
                            m_offButtons[i].Checked = !value;
                        }
                        else if (m_viewModes[i] == ViewMode.Scene)
                        {
                            // Picks the scene whose Value equals the stored state and falls back
                            // to the first scene when none matches, e.g. a state of 1 after
                            // switching from Relay mode. A change of selection runs
                            // CbxScene_SelectedIndexChanged, which writes the selected value back
                            // into States.
                            m_sceneCbxs[i].SelectedItem =
                                MultiChannelSingleTabPage.SmartWireScenes.FirstOrDefault(cbx =>
                                    cbx.Value == m_states[i]) ?? MultiChannelSingleTabPage.SmartWireScenes.First();
                        }
                    }
                }
            }
        }

        private readonly evneRo.TableLayoutGroup m_groupRelayRow1;
        private readonly evneRo.TableLayoutGroup m_groupRelayRow2;
        private readonly evneRo.TableLayoutGroup m_groupRelayRow3;
        private readonly evneRo.TableLayoutGroup m_groupStates1;
        private readonly evneRo.TableLayoutGroup m_groupScenes1;
        private readonly evneRo.TableLayoutGroup m_groupStates2;
        private readonly evneRo.TableLayoutGroup m_groupScenes2;
        private readonly evneRo.TableLayoutGroup m_groupStates3;
        private readonly evneRo.TableLayoutGroup m_groupScenes3;

        private readonly List<evneRo.TableLayoutGroup> m_rows;
        private readonly List<evneRo.FlatRadioButton> m_onButtons;
        private readonly List<evneRo.FlatRadioButton> m_offButtons;
        private readonly List<evneRo.FlatCheckBox> m_enableFcbs;
        private readonly List<TableLayoutPanel> m_tables;
        private readonly List<evneRo.TableLayoutGroup> m_stateGroups;
        private readonly List<evneRo.TableLayoutGroup> m_sceneGroups;
        private readonly List<ComboBox> m_sceneCbxs;

        /// <summary>
        /// Shows or hides the input's inner table and records the enabled state in States.
        /// </summary>
        private void FcbRelay_CheckedChanged(object sender, EventArgs e)
        {
            if (!(sender is evneRo.FlatCheckBox cbx))
            {
                return;
            }

            bool value = cbx.Checked;
            int numChild = m_enableFcbs.FindIndex(c => c == cbx);
            m_tables.ElementAt(numChild).Visible = value;
            if (!value)
            {
                // Unchecking stores the disabled marker, which overwrites the previous relay or
                // scene value.
                m_states[numChild] = 0x65;
            }
            else if (m_viewModes[numChild] == ViewMode.Scene)
            {
                // Re-enabling in Scene mode keeps a stored scene value, or else stores the selected scene.
                if (m_states[numChild] == 0x65)
                {
                    // Falls back to 0 when nothing is selected or the item is not a
                    // ComboboxItemEx<byte>.
                    m_states[numChild] = (m_sceneCbxs[numChild].SelectedItem as LedOperationMode.Shared.ComboboxItemEx<byte>)?.Value ?? 0;
                }
            }
            else
            {
                // Re-enabling in Relay mode stores 1 or 0 from the ON button.
                m_states[numChild] = Convert.ToByte(m_onButtons[numChild].Checked);
            }

            NotifyPropertyChanged(nameof(States));
        }

        /// <summary>
        /// Only ON buttons are wired to this handler. It runs whenever an ON button is checked or
        /// unchecked, keeps the OFF button opposite, and stores 1 or 0.
        /// </summary>
        private void BtnRelayOn_CheckedChanged(object sender, EventArgs e)
        {
            if (!(sender is evneRo.FlatRadioButton btn))
            {
                return;
            }

            bool value = btn.Checked;
            int index = m_onButtons.FindIndex(b => b == btn);
            m_offButtons.ElementAt(index).Checked = !value;
            m_states[index] = Convert.ToByte(value);

            NotifyPropertyChanged(nameof(States));
        }

        private void CbxScene_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A SelectedIndex of -1 means no item is selected, so the stored state is left as it
            // is.
            if (!(sender is ComboBox cbx) || cbx.SelectedIndex == -1)
            {
                return;
            }

            int index = m_sceneCbxs.FindIndex(c => c == cbx);
            // Falls back to 0 when the selected item is not a ComboboxItemEx<byte>.
            m_states[index] = (cbx.SelectedItem as LedOperationMode.Shared.ComboboxItemEx<byte>)?.Value ?? 0;

            NotifyPropertyChanged(nameof(States));
        }
    }
}
