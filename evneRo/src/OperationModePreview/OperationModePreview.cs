using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BridaLio;
using BridaLio.OperationMode;
using BridaLio.Utils;

namespace evneRo.OperationModePreview
{
	public partial class OperationModePreview : UserControl
	{
		private slControlDevice m_device;

		private readonly Dictionary<OperationModeRelay, TableLayoutGroup> relays;
		private readonly Dictionary<OperationModeBrightness, TableLayoutGroup> brightnesses;

		private readonly int supportedChannels = 4;
		private readonly int tableRowHeight = 60;

		/// <summary>
		/// This event is raised when the height of the currently visible controls changes.<br />
		/// NOTE: This event will be raised even if the amount of visible controls changes without affecting
		/// the overall height.<br />
		/// The application should always reset the <see cref="OperationModePreview"/> control height after
		/// catching this event!
		/// </summary>
		[Browsable(true)]
		public event EventHandler DisplayHeightChanged;

		/// <summary>
		/// Select the device that is active in the program
		/// </summary>
		public slControlDevice Device
		{
			get { return m_device; }
			set
			{
				// A null, unchanged or local device is ignored, and the current device stays
				// subscribed.
				if ((value is null) || (ReferenceEquals(value, m_device)) || value.IsLocalDevice)
				{
					return;
				}

				if (m_device != null)
				{
					// Unsubscribing stops the old device from updating this panel.
					m_device.PropertyChanged -= Device_PropertyChanged;
				}
				m_device = value;
				m_device.PropertyChanged += Device_PropertyChanged;

				// Update everything
				OpModeChanged();
				ColorOutputsChanged();
				VisibilityChanged();
				BrightnessesChanged();
			}
		}

		/// <summary>
		/// Gets the current height of all visible controls.
		/// </summary>
		public int DisplayHeight { get; private set; }

		#region Constructor
		public OperationModePreview()
		{
			InitializeComponent();
			// Brightness groups sit in the even table rows (0, 2, 4, 6) and relay groups in the
			// odd rows (1, 3, 5, 7), matching the designer layout. Each group counts 60 pixels,
			// the same as the designer's absolute row height.
			relays = new Dictionary<OperationModeRelay, TableLayoutGroup>(supportedChannels)
			{
				{ relay1, new TableLayoutGroup() { Rows = { 1 }, Controls = { relay1 }, TableRowHeight = tableRowHeight } },
				{ relay2, new TableLayoutGroup() { Rows = { 3 }, Controls = { relay2 }, TableRowHeight = tableRowHeight } },
				{ relay3, new TableLayoutGroup() { Rows = { 5 }, Controls = { relay3 }, TableRowHeight = tableRowHeight } },
				{ relay4, new TableLayoutGroup() { Rows = { 7 }, Controls = { relay4 }, TableRowHeight = tableRowHeight } },
			};
			brightnesses = new Dictionary<OperationModeBrightness, TableLayoutGroup>(supportedChannels)
			{
				{ brightness1, new TableLayoutGroup() { Rows = { 0 }, Controls = { brightness1 }, TableRowHeight = tableRowHeight } },
				{ brightness2, new TableLayoutGroup() { Rows = { 2 }, Controls = { brightness2 }, TableRowHeight = tableRowHeight } },
				{ brightness3, new TableLayoutGroup() { Rows = { 4 }, Controls = { brightness3 }, TableRowHeight = tableRowHeight } },
				{ brightness4, new TableLayoutGroup() { Rows = { 6 }, Controls = { brightness4 }, TableRowHeight = tableRowHeight } },
			};
		}
		#endregion

		#region Device Changed Event
		private void Device_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case nameof(Device.LedBrightnesses):
					{
						BrightnessesChanged();
						return;
					}
				case nameof(Device.ColorOutputs):
					{
						ColorOutputsChanged();
						return;
					}
				case nameof(Device.LedOperationMode):
					{
						// OpMode changed
						OpModeChanged();

						// Visibility changed because new number of channels
						VisibilityChanged();
						return;
					}
				case nameof(Device.HWDeviceType):
				case nameof(Device.EvgTypeFunctions):
					{
						VisibilityChanged();
						return;
					}
			}
		}
		#endregion

		#region OpModeChanged
		/// <summary>
		/// This method is called whenever the operation mode of the device changes.
		/// </summary>
		private void OpModeChanged()
		{
			// Property changes may arrive on another thread, so the update is run synchronously on
			// the UI thread.
			if (InvokeRequired)
			{
				Invoke(new Action(OpModeChanged));
				return;
			}

			// Without an operation mode the titles keep their previous text.
			if (Device.LedOperationMode is null)
			{
				return;
			}

			for (int i = 0; i < supportedChannels; i++)
			{
				string channelText = string.Format(Strings.ChannelFormat, i + 1, Device.LedOperationMode.ChannelString(i));

				// Channel i is taken as the i-th entry of the dictionary, so entries must stay
				// added in channel order 1 to 4 and never be removed.
				var relay = relays.Keys.ElementAt(i);
				var brightness = brightnesses.Keys.ElementAt(i);

				relay.Title = channelText;
				brightness.Title = channelText;
			}
		}
		#endregion

		#region BrightnessesChanged
		/// <summary>
		/// This method is called whenever the brightness of the device changes.
		/// </summary>
		private void BrightnessesChanged()
		{
			if (InvokeRequired)
			{
				Invoke(new Action(BrightnessesChanged));
				return;
			}

			byte[] brightnesses = Device.LedBrightnesses;
			if (brightnesses is null)
			{
				return;
			}

			for (int i = 0; i < supportedChannels; i++)
			{
				// A shorter array updates only the leading channels and leaves the rest unchanged.
				if (brightnesses.Length <= i)
				{
					break;
				}

				var brightness = brightnesses[i];
				// A byte of 254 leaves that channel's controls at their current value.
				if (brightness == 254)
				{
					continue;
				}

				this.relays.Keys.ElementAt(i).Value = brightness;
				this.brightnesses.Keys.ElementAt(i).Value = brightness;
			}
		}
		#endregion

		#region ColorOutputsChanged
		/// <summary>
		/// This method is called whenever the color output of the device changes.
		/// </summary>
		private void ColorOutputsChanged()
		{
			if (InvokeRequired)
			{
				Invoke(new Action(ColorOutputsChanged));
				return;
			}

			// Clear the maindisplay if there are no channels
			if (Device.ColorOutputs is null)
			{
				foreach (var b in brightnesses.Keys)
				{
					b.Color = null;
				}
				return;
			}

			// Update the Maindisplay with the current color outputs
			for (int i = 0; i < supportedChannels; i++)
			{
				// Colour outputs number channels from 1 while i counts from 0. A channel without
				// an output clears its colour.
				var channel = Device.ColorOutputs.FirstOrDefault(c => c.Channel == i + 1);
				var b = brightnesses.Keys.ElementAt(i);

				if (channel is null)
				{
					b.Color = null;
				}
				else
				{
					b.Color = new KeyValuePair<Color, string>(
						BytesToColor(channel.ColorBytes, channel.DaliControlMode),
						BytesToText(channel.ColorBytes, channel.DaliControlMode));
				}
			}
		}

		private string BytesToText(byte[] bytes, BridaLio.Colors.DaliControlMode mode)
		{
			if (bytes.Length >= 4 && mode == BridaLio.Colors.DaliControlMode.DT8RGBWAF)
			{
				return string.Format("RGBW:  \u200A#{0:X2}{1:X2}{2:X2}{3:X2}", bytes[0], bytes[1], bytes[2], bytes[3]);
			}
			else if (bytes.Length >= 2 && mode == BridaLio.Colors.DaliControlMode.DT8Tc)
			{
				// Colour temperature is read little-endian. For example, bytes 0x7C, 0x15 give
				// 5500, shown as "5500K".
				return BitConverterLE.ToUInt16(bytes, 0).ToString() + "K";
			}
			else
			{
				// Other data is listed as hex bytes. For example, 0x12, 0xAB gives "#12 AB", and
				// an empty array gives "#".
				return "#" + string.Join(" ", bytes.Select(b => b.ToString("X2")));
			}
		}

		private Color BytesToColor(byte[] bytes, BridaLio.Colors.DaliControlMode mode)
		{
			if (bytes.Length >= 3 && mode == BridaLio.Colors.DaliControlMode.DT8RGBWAF)
			{
				// Only red, green and blue are used, and alpha is fixed at 255.
				return Color.FromArgb(255, bytes[0], bytes[1], bytes[2]);
			}
			else if (bytes.Length >= 2 && mode == BridaLio.Colors.DaliControlMode.DT8Tc)
			{
				return Colors.ColorHelper.KelvinToColor(BitConverterLE.ToUInt16(bytes, 0));
			}
			else
			{
				return Color.Empty;
			}
		}
		#endregion

		#region VisibilityChanged
		/// <summary>
		/// This method changes the visible controls of the <see cref="OperationModePreview"/>.<br />
		/// It is called when there is a change in the number of channels or the channel types.
		/// </summary>
		private void VisibilityChanged()
		{
			if (InvokeRequired)
			{
				Invoke(new Action(VisibilityChanged));
				return;
			}

			// Index 0 is the main mode and 1 to 3 come from the extra channels. Any null along the
			// way gives a null mode, which hides the channel.
			OperationModes?[] modes = new OperationModes?[]
			{
				Device.LedOperationMode?.Mode,
				Device.LedOperationMode?.XtraChannels?.Mode?[0],
				Device.LedOperationMode?.XtraChannels?.Mode?[1],
				Device.LedOperationMode?.XtraChannels?.Mode?[2]
			};

			// Device is "switch"
			if (Device.HWDeviceType.IsRcSwitch())
			{
				for (int i = 0; i < supportedChannels; i++)
				{
				    relays.Values.ElementAt(i).Visible = true;
                    brightnesses.Values.ElementAt(i).Visible = false;

					var mode = modes[i];
					bool hasMode = mode.HasValue;

				    KeyValuePair<OperationModeRelay, TableLayoutGroup> relay = relays.ElementAt(i);
                    // A switch device never shows brightness controls. A relay is shown only below
                    // the device's switch count and when its mode is set and not Off.
                    relay.Value.Visible = i < Device.Capabilities.MaxSwitchesCount
					    && hasMode
					    && mode != OperationModes.Off;
				    relay.Key.Editable = hasMode && mode == OperationModes.Manual;

				    relay.Key.IsScene = hasMode && mode.Value.IsSmartWireMode();
                }
			}
			else
			{
				for (int i = 0; i < supportedChannels; i++)
				{
					// Broadcast entries are skipped so only per-channel entries match Index i.
					// With no functions at all, isRelay is false and the brightness control is
					// shown.
					var evgFunction = Device.EvgTypeFunctions?.Where(evg => (byte)evg.Address != (byte)EvgAddress.Broadcast)
						.FirstOrDefault(evg => evg.Index == i);
					bool enabled = modes[i].HasValue && modes[i].Value != OperationModes.Off;
					bool isRelay = evgFunction is object && evgFunction.Functionalities.HasFlag(Dali2Functionalities.DT7Relais);

					KeyValuePair<OperationModeRelay, TableLayoutGroup> relay = relays.ElementAt(i);
					KeyValuePair<OperationModeBrightness, TableLayoutGroup> brightness = brightnesses.ElementAt(i);
					relay.Value.Visible = isRelay && enabled;
					brightness.Value.Visible = !isRelay && enabled;

					// A disabled channel hides both controls and keeps its previous Editable and
					// IsScene settings.
					if (enabled)
					{
						bool manual = modes[i].HasValue && modes[i].Value == OperationModes.Manual;
						relay.Key.Editable = manual;
						relay.Key.IsScene = false;
						brightness.Key.Editable = manual;
					}
				}
			}

            // The height is 60 per visible group. For example, three visible channels give 180.
            // The event is raised on every call, even when the height is unchanged.
            DisplayHeight = relays.Values.Concat(brightnesses.Values)
                .Where(g => g.Visible).Sum(g => (int)g.TableRowHeight);
            DisplayHeightChanged?.Invoke(this, EventArgs.Empty);
        }
        #endregion

		private void BrightnessChanged(object sender, OperationModeBrightness.BrightnessEventArgs e)
		{
			if (Device is null)
			{
				return;
			}

			byte[] brightnesses = Device.LedBrightnesses;
			byte brightness = e.Brightness;
			if (brightness == brightnesses[e.Channel])
			{
				return;
			}

			brightnesses[e.Channel] = brightness;
			// The array is assigned back through the setter, so the device receives the whole set.
			// An equal value returns before any write.
			Device.LedBrightnesses = brightnesses;
		}

		private void StateChanged(object sender, OperationModeRelay.StateChangedEventArgs e)
		{
			if (Device is null)
			{
				return;
			}

			byte[] brightnesses = Device.LedBrightnesses;
			// On is stored as 1 and off as 0.
			byte brightness = Convert.ToByte(e.State);
			if (brightness == brightnesses[e.Channel])
			{
				return;
			}

			brightnesses[e.Channel] = brightness;
			Device.LedBrightnesses = brightnesses;
		}
	}
}
