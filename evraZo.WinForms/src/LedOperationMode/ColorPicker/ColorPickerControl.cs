/*
 * A WinForms user control that puts an RGBWAF picker and a colour-warmth picker in a two-row table
 * and keeps them in step with its own bindable properties. Each setter raises PropertyChanged only
 * when the value changes. The control listens to its own event and runs the update-table entries
 * whose key lists name that property. Those entries push values into the pickers or show and hide
 * the picker groups. Updates run only while EnableRefresh is true, and changes made in a picker
 * come back as notifications for RGBWAFColors or CWColors.
 */
using evneRo;
using evneRo.Colors;
using evneRo.Colors.ColorWarmth;
using BridaLio;
using BridaLio.OperationMode;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace evraZo.WinForms.LedOperationMode.ColorPicker
{
    public class ColorPickerControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Wraps rgbwafPicker (table row 0) so the whole row can be shown or hidden by the
        /// visibility entry of the update table.
        /// </summary>
        private readonly TableLayoutGroup groupRGBWAF;
        /// <summary>
        /// Wraps cwPicker (table row 1); it is toggled alongside groupRGBWAF.
        /// </summary>
        private readonly TableLayoutGroup groupTc;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            // Notify the UI about a property change:
            //
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Built on first access and cached in m_updateTable. Each entry maps the property names
        /// that trigger it to a refresh action. RefreshProperty scans the entries with Contains
        /// rather than looking up a key, so the reference equality of string[] keys does not
        /// matter.
        /// </summary>
        private Dictionary<string[], Action> UpdateTable => m_updateTable ?? (m_updateTable = new()
        {
            //
            // WARNING: The order of statements is important, because they are invoked one after another and may depend on
            //          each other
            //
            {
                new[]
                {
                    nameof(EvgFunctions), nameof(ChannelDescriptions), nameof(Modes)
                }, () =>
                {
                    //
                    // Show / hide the groups because they may not be required at all:
                    //
                    var showRGBWAF = false;
                    var showTc     = false;
                    // If any of the three inputs is null, both groups end up hidden.
                    if (EvgFunctions != null && ChannelDescriptions != null && Modes != null)
                    {
                        // Walks channels by position. Modes must hold at least as many entries as
                        // ChannelDescriptions, otherwise ElementAt throws.
                        for (int i = 0; i < ChannelDescriptions.Count(); i++)
                        {
                            // The EVG function is matched by its Index, not by list position;
                            // channels without a matching function are skipped. Example: channel 0
                            // is DT8Tc, the function with Index 0 has the DT8Tc flag and mode 0 is
                            // active, so showTc becomes true.
                            var evgFunc = EvgFunctions.FirstOrDefault(evg => evg.Index == i);
                            if (evgFunc != null && !Modes.ElementAt(i).IsInactiveMode())
                            {
                                var channel = ChannelDescriptions.ElementAt(i);
                                if (evgFunc.Functionalities.HasFlag(Dali2Functionalities.DT8RGBWAF) &&
                                    channel == ChannelOutputDescription.DT8RGBWAF)
                                {
                                    showRGBWAF = true;
                                }

                                if (evgFunc.Functionalities.HasFlag(Dali2Functionalities.DT8Tc) &&
                                    channel == ChannelOutputDescription.DT8Tc)
                                {
                                    showTc = true;
                                }
                            }
                        }
                    }

                    groupRGBWAF.Visible = showRGBWAF;
                    groupTc.Visible     = showTc;
                }
            },
            {
                new[] { nameof(RGBWAFColors) }, () =>
                {
                    // Update RGBWAF pickers' colors:
                    //
                    rgbwafPicker.CustomColors = RGBWAFColors;
                }
            },
            { Array.Empty<string>(), () =>
            {
                // Set correct colors init:
                //
                rgbwafPicker.ColorIndex = RGBWAFColors.Any() ? (byte)128 : (byte)0;
                // This entry's key list is empty, so it runs only on a forced refresh: the RGBWAF
                // index becomes 128 when colors exist, else 0.
                cwPicker.ColorIndex     = 0;
            }},
            {
                new[] { nameof(MaxCustomRGBWAFColors) }, () =>
                {
                    rgbwafPicker.MaxCustomColors = MaxCustomRGBWAFColors;
                }
            },
            {
                new[] { nameof(CWColors) }, () =>
                {
                    // Update Colour Warmth pickers' colors
                    cwPicker.Colors = CWColors;
                }
            },
            {
                new[] { nameof(MaxCustomCWColors) }, () =>
                {
                    cwPicker.MaxCustomColors = MaxCustomCWColors;
                }
            }
        });
        private Dictionary<string[], Action> m_updateTable;

        /// <summary>
        /// With force set, every entry runs in the table's enumeration order and propertyName is
        /// ignored (ForceRefresh passes null). Otherwise only entries listing propertyName run.
        /// </summary>
        private void RefreshProperty(string propertyName, bool force = false)
        {
            if (!EnableRefresh)
            {
                // No refresh enabled
                return;
            }

            if (force)
            {
                foreach (var refreshFunction in UpdateTable.Select(pair => pair.Value))
                {
                    InvokeActionIfRequired(refreshFunction);
                }
            }
            else
            {
                // Search and refresh all matching functions:
                //
                foreach (var refreshFunction in UpdateTable.Where(x => x.Key.Contains(propertyName)).Select(pair => pair.Value))
                {
                    InvokeActionIfRequired(refreshFunction);
                }
            }
        }

        /// <summary>
        /// Off the UI thread, BeginInvoke queues the action on the control's thread and returns at
        /// once, so the picker is updated later rather than before this call returns.
        /// </summary>
        private void InvokeActionIfRequired(Action action)
        {
            if (InvokeRequired)
            {
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        public void ForceRefresh()
        {
            RefreshProperty(null, true);
        }

        /// <summary>
        /// Defaults to false, so no notification updates the pickers until this is set. Setting it
        /// does not refresh by itself; call ForceRefresh afterwards to apply the current values.
        /// </summary>
        public bool EnableRefresh { get; set; }

        public IEnumerable<ChannelOutputDescription> ChannelDescriptions
        {
            get => m_channelDescriptions;
            set
            {
                // Only a different instance counts as a change: mutating the same collection
                // raises no notification, so assign a new one to trigger a refresh.
                if (ReferenceEquals(value, m_channelDescriptions))
                {
                    return;
                }
                m_channelDescriptions = value;
                NotifyPropertyChanged(nameof(ChannelDescriptions));
            }
        }
        private IEnumerable<ChannelOutputDescription> m_channelDescriptions;

        public EvgTypeFunctionCollection EvgFunctions
        {
            get => m_evgFunctions;
            set
            {
                if (ReferenceEquals(value, m_evgFunctions))
                {
                    return;
                }
                m_evgFunctions = value;
                NotifyPropertyChanged(nameof(EvgFunctions));
            }
        }
        private EvgTypeFunctionCollection m_evgFunctions;

        public List<RGBWAFColor> RGBWAFColors
        {
            get => m_rgbwafColors;
            set
            {
                if (ReferenceEquals(value, m_rgbwafColors))
                {
                    return;
                }
                m_rgbwafColors = value;
                NotifyPropertyChanged(nameof(RGBWAFColors));
            }
        }
        private List<RGBWAFColor> m_rgbwafColors;

        public List<WarmthColor> CWColors
        {
            get => m_cwColors;
            set
            {
                if (ReferenceEquals(value, m_cwColors))
                {
                    return;
                }
                m_cwColors = value;
                NotifyPropertyChanged(nameof(CWColors));
            }
        }
        private List<WarmthColor> m_cwColors;

        /// <summary>
        /// Packs both color lists into one ColorDefinition, each half only if some EVG function
        /// supports it. Example: if only DT8Tc is flagged, RGBWColors stays empty and AFColors
        /// comes from CWColors.
        /// </summary>
        public ColorDefinition ColorDefinitions
        {
            get
            {
                // With no EVG functions, the result is null regardless of the color lists.
                if (EvgFunctions == null || !EvgFunctions.Any())
                {
                    // No EVG...
                    return null;
                }

                ColorDefinition definition = new()
                {
                    RGBWColors = Array.Empty<uint>(),
                    AFColors   = Array.Empty<ushort>()
                };

                if (EvgFunctions.Any(evg => evg.Functionalities.HasFlag(Dali2Functionalities.DT8RGBWAF)))
                {
                    // We have RGBWAF outputs!
                    //
                    definition.RGBWColors = RGBWAFColor.ToColorDefinitions(RGBWAFColors).RGBWColors;
                }

                if (EvgFunctions.Any(evg => evg.Functionalities.HasFlag(Dali2Functionalities.DT8Tc)))
                {
                    // We have an DT8 output: use it
                    //
                    definition.AFColors = WarmthColor.ToColorDefinitions(CWColors).AFColors;
                }

                // Return value:
                //
                if (definition.RGBWColors.Any() || definition.AFColors.Any())
                {
                    // Returned when at least one of the two arrays holds entries; with both empty,
                    // the result is null instead.
                    return definition;
                }

                // No valid output found -> no value
                return null;
            }
            set
            {
                //
                // Decode value into colors:
                //
                RGBWAFColors = RGBWAFColor.FromColorDefinitions(value).ToList();
                // ToList always yields new instances, so both setters see a change and raise
                // notifications, which refresh the pickers when enabled.
                CWColors     = WarmthColor.FromColorDefinitions(value).ToList();
            }
        }

        public IEnumerable<OperationModes> Modes
        {
            get => m_modes;
            set
            {
                if (ReferenceEquals(value, m_modes))
                {
                    return;
                }
                m_modes = value;
                NotifyPropertyChanged(nameof(Modes));
            }
        }
        private IEnumerable<OperationModes> m_modes;

        public int MaxCustomRGBWAFColors
        {
            get => m_maxCustomRGBWAFColors;
            set
            {
                // Compared by value, unlike the reference checks on the collection properties.
                if (value == m_maxCustomRGBWAFColors)
                {
                    return;
                }
                m_maxCustomRGBWAFColors = value;
                NotifyPropertyChanged(nameof(MaxCustomRGBWAFColors));
            }
        }

        public int MaxCustomCWColors
        {
            get => m_maxCustomCWColors;
            set
            {
                if (value == m_maxCustomCWColors)
                {
                    return;
                }
                m_maxCustomCWColors = value;
                NotifyPropertyChanged(nameof(MaxCustomCWColors));
            }
        }
        /// <summary>
        /// These defaults differ from the designer values (16 and 8) set on the pickers; the
        /// pickers keep the designer values until their update entries run.
        /// </summary>
        private int m_maxCustomRGBWAFColors = 15;
        private int m_maxCustomCWColors     = 15;

        public ColorPickerControl()
        {
            // Must run first: the picker fields used below and the groups are created here.
            InitializeComponent();
            //
            // Manage updates of UI / changed events:
            //
            rgbwafPicker.DefaultColors    = ColorHelper.DefaultColors;
            // Picker edits are forwarded as this control's own notifications through the two
            // handlers below.
            rgbwafPicker.PropertyChanged += RGBWAFPicker_PropertyChanged;
            cwPicker.PropertyChanged     += CWPicker_PropertyChanged;

            // Update table is table defines a refresh function to be called when properties change:
            //
            PropertyChanged += (_, e) =>
            {
                // Routes every property change, including those forwarded from the pickers,
                // through the update table.
                RefreshProperty(e.PropertyName);
            };

            // Created after InitializeComponent so that the group receives the already-built
            // picker instance.
            groupRGBWAF = new()
            {
                Controls =
                {
                    rgbwafPicker
                },
                Rows     = { 0 },
                SizeType = SizeType.AutoSize
            };

            groupTc = new()
            {
                Controls =
                {
                    cwPicker
                },
                Rows     = { 1 },
                SizeType = SizeType.AutoSize
            };
        }

        private void RGBWAFPicker_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to the picker's custom colors is reported, and it is reported as
            // RGBWAFColors; other picker properties are ignored.
            if (e.PropertyName == nameof(RGBWAFPicker.CustomColors))
            {
                NotifyPropertyChanged(nameof(RGBWAFColors));
            }
        }

        private void CWPicker_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to the warmth picker's color list is reported, as CWColors.
            if (e.PropertyName == nameof(ColorWarmthPicker.Colors))
            {
                NotifyPropertyChanged(nameof(CWColors));
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns tblColorPicker, before the base class
        /// disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // ReSharper disable once BlankLineAfterRegionStart
        #region Component Designer generated code

        private System.ComponentModel.IContainer                            components;
        private evneRo.DoubleBufferedTableLayoutPanel      tblColorPicker;
        private evneRo.Colors.ColorWarmth.ColorWarmthPicker cwPicker;
        private evneRo.Colors.RGBWAFPicker                 rgbwafPicker;

        /// <summary>
        /// Builds a single-column table holding rgbwafPicker in row 0 and cwPicker in row 1. The
        /// warmth picker's initial color list is loaded from the control's resources.
        /// </summary>
        private void InitializeComponent()
        {
            components     = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ColorPickerControl));
            tblColorPicker = new DoubleBufferedTableLayoutPanel(components);
            rgbwafPicker   = new RGBWAFPicker();
            cwPicker       = new ColorWarmthPicker();
            tblColorPicker.SuspendLayout();
            SuspendLayout();
            //
            // tblColorPicker
            //
            tblColorPicker.ColumnCount = 1;
            tblColorPicker.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tblColorPicker.Controls.Add(rgbwafPicker, 0, 0);
            tblColorPicker.Controls.Add(cwPicker,     0, 1);
            tblColorPicker.Location = new Point(3, 3);
            tblColorPicker.Name     = "tblColorPicker";
            tblColorPicker.RowCount = 2;
            tblColorPicker.RowStyles.Add(new RowStyle());
            tblColorPicker.RowStyles.Add(new RowStyle());
            tblColorPicker.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tblColorPicker.Size     = new Size(652, 574);
            tblColorPicker.TabIndex = 1;
            // 
            // rgbwafPicker
            // 
            rgbwafPicker.ColorIndex        = 0;
            rgbwafPicker.CurrentMode       = RGBWAFPicker.Mode.SingleColor;
            rgbwafPicker.CustomColors      = null;
            rgbwafPicker.DefaultColors     = null;
            rgbwafPicker.Location          = new Point(3, 3);
            rgbwafPicker.MaxCustomColors   = 16;
            rgbwafPicker.Name              = "rgbwafPicker";
            rgbwafPicker.Size              = new Size(646, 261);
            rgbwafPicker.TabIndex          = 22;
            // 
            // cwPicker
            // 
            cwPicker.ColorIndex      = 0;
            cwPicker.Colors          = (List<WarmthColor>)resources.GetObject("cwPicker.Colors");
            cwPicker.CurrentMode     = evneRo.Colors.ColorWarmth.ColorWarmthPicker.Mode.SingleColor;
            cwPicker.Dock            = DockStyle.Fill;
            cwPicker.Location        = new Point(3, 270);
            cwPicker.MaxCustomColors = 8;
            cwPicker.Name            = "cwPicker";
            cwPicker.Size            = new Size(646, 301);
            cwPicker.TabIndex        = 23;
            //
            // ColorPickerControl
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode       = AutoScaleMode.Font;
            Controls.Add(tblColorPicker);
            Name = "ColorPickerControl";
            Size = new Size(658, 580);
            tblColorPicker.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
