/*
 * Wraps the raw configuration bytes of a light switch box and exposes fields at fixed offsets:
 * brightness in byte 0, a retrigger flag in bit 0 of byte 1, a 15-bit timeout in bytes 2–3, a
 * channel bitmask in bytes 4–5 and a mode in byte 6. Every property reads and writes that one
 * buffer directly. GetUpdateCommand hands the same buffer to a write request, so edits made
 * through the properties are what gets sent. A 6-byte buffer has no mode byte; Mode then reads as
 * 1 and ignores writes.
 */
using BridaLio.TeltaDor.Commands;
using BridaLio.Utils;
using System;

namespace BridaLio.APLightSwitch
{
    public class LightSwitchBoxConfiguration : ICloneable<LightSwitchBoxConfiguration>
    {
        internal enum OFFSET
        {
            BRIGHTNESS = 0x00,
            RETRIGGER = 0x01,
            TIMEOUT = 0x02,
            CHANNELS = 0x04,
            MODE = 0x06,
        }

        internal const byte RETRIGGER_MASK = 0x01;
        /// <summary>
        /// Keeps the low 15 bits of the timeout word; the setter writes the masked value back, so
        /// e.g. setting 0x8010 stores 0x0010 and clears bit 15 in the buffer.
        /// </summary>
        internal const ushort TIMEOUT_MASK = 0x7FFF;
        /// <summary>
        /// Only the low 8 bits of the channel word count as channels; the setter writes the masked
        /// value back, so byte 5 always becomes zero.
        /// </summary>
        internal const ushort RFCHANNEL_MASK = 0x00FF;        
        internal const int CONFIG_NUMBER_OF_BYTES = 0x07;

        private byte[] rawData = null;

        public byte Brightness
        {
            get
            {
                return rawData[(int)OFFSET.BRIGHTNESS];
            }
            set
            {
                rawData[(int)OFFSET.BRIGHTNESS] = value;
            }
        }

        public bool RetriggerAtKeypress
        {
            get
            {
                return ((rawData[(int)OFFSET.RETRIGGER] & RETRIGGER_MASK) > 0);
            }
            set
            {
                if (value)
                    rawData[(int)OFFSET.RETRIGGER] |= RETRIGGER_MASK;
                else
                    rawData[(int)OFFSET.RETRIGGER] &= unchecked((byte)~RETRIGGER_MASK);
            }
        }

        public ushort DeactivationTimeout
        {
            get
            {
                return (ushort)((BitConverterLE.ToUInt16(rawData, (int)OFFSET.TIMEOUT)) & TIMEOUT_MASK);
            }
            set
            {
                Array.Copy(BitConverterLE.GetBytes(value & TIMEOUT_MASK), 0, rawData, (int)OFFSET.TIMEOUT, 2);
            }
        }

        private ushort ActivatedRfChannels
        {
            get
            {
                return (ushort)(BitConverterLE.ToUInt16(rawData, (int)OFFSET.CHANNELS) & RFCHANNEL_MASK);
            }
            set
            {
                Array.Copy(BitConverterLE.GetBytes(value & RFCHANNEL_MASK), 0, rawData, (int)OFFSET.CHANNELS, 2);
            }
        }

        public bool IsChannelActivated(WirelessChannels channel)
        {
            // The channel's numeric value selects the bit, e.g. 3 gives 0x0008; values of 8 or
            // more fall outside RFCHANNEL_MASK, so they always read as inactive.
            var bitMaskValue = (ushort)(0x0001 << (byte)channel);
            return (ActivatedRfChannels & bitMaskValue) > 0;
        }

        public void ActivateChannel(WirelessChannels channel, bool state)
        {
            // Goes through the masked setter, so activating a channel of 8 or more has no effect.
            var bitMaskValue = (ushort)(0x0001 << (byte)channel);
            if (state)
                ActivatedRfChannels |= bitMaskValue;
            else
                ActivatedRfChannels &= (ushort)~bitMaskValue;
        }

        public byte Mode
        {
            get
            {
                // A buffer built from a 6-byte reply has no mode byte, so 1 is returned.
                if (rawData.Length < CONFIG_NUMBER_OF_BYTES)
                    return 1;
                return rawData[(int)OFFSET.MODE];
            }
            set
            {
                // Writes are dropped unless the buffer is exactly 7 bytes long.
                if (rawData.Length == CONFIG_NUMBER_OF_BYTES) rawData[(int)OFFSET.MODE] = value;
            }
        }

        /// <summary>
        /// Keeps the caller's array without copying it, so the caller and this object share the
        /// bytes.
        /// </summary>
        internal LightSwitchBoxConfiguration(byte[] rawData)
        {
            this.rawData = rawData;
        }

        public LightSwitchBoxConfiguration()
        {
            this.rawData = new byte[CONFIG_NUMBER_OF_BYTES];
        }

        public static LightSwitchBoxConfiguration CreateFromCommand(ReadLightSwitchBoxConfigurationResponse cmd)
        {
            // Accepts a reply of at least 6 bytes, enough for every field up to the channel word;
            // a shorter reply gives null.
            if (cmd.Reply.Length >= ((int)OFFSET.MODE))
                return new LightSwitchBoxConfiguration(cmd.Reply);
            return null;
        }

        internal WriteLightSwitchBoxConfigurationRequest GetUpdateCommand()
        {
            // The request gets this object's own array, not a copy, so later property changes also
            // change the request's data.
            return new WriteLightSwitchBoxConfigurationRequest()
            {
                Data = rawData
            };
        }

        /// <summary>
        /// Copies the buffer so that edits to the clone leave the original untouched.
        /// </summary>
        public LightSwitchBoxConfiguration Clone()
            => new((byte[])rawData.Clone());

    }
}
