/*
 * Wraps the reply bytes of a light switch status read and decodes each field on demand from fixed
 * offsets, so nothing is parsed up front. CreateFromCommand accepts a 7-byte reply or a 17-byte
 * reply and returns null for any other length. The 7-byte reply holds the device mode, packet id,
 * brightness, timeout and sync. The 17-byte reply also carries two switch records. The per-switch
 * properties return null unless the array holds all 17 bytes. The constructor keeps the array it
 * is given rather than a copy.
 */
using BridaLio.TeltaDor.Commands;
using BridaLio.Utils;
using System;

namespace BridaLio.APLightSwitch
{
	/// <summary>
	/// <para>Status information for light switch operation mode</para>
	/// </summary>
	public class LightSwitchStatus : ICloneable<LightSwitchStatus>
    {
        /// <summary>
        /// Clears the top bit of each 16-bit timeout field, leaving 0 to 32767; for example a raw
        /// 0x8010 reads as 0x0010, which is 16.
        /// </summary>
        internal const ushort TIMEOUT_MASK = 0b0111111111111111;

        //APLISM0(1byte) PacketId(2bytes) Br0(1byte) T0(2bytes; mask: 0x7FFF) Sync(1byte) State1(1byte) Mode1(1byte) Br1(1byte) T1(2bytes; mask: 0x7FFF) State2(1byte) Mode2(1byte) Br2(1byte) T2(2bytes; mask: 0x7FFF)
        //Data length: 7 bytes (ReadLightSwitchStatus-only) or 17 bytes (also switch states in response)
        internal const int MIN_NUMBER_OF_BYTES = 7;
        /// <summary>
        /// 7 bytes reach up to the sync byte at offset 6; the last timeout starts at offset 15 and
        /// ends at 16, which gives 17.
        /// </summary>
        internal const int MAX_NUMBER_OF_BYTES = 17;

        /// <summary>
        /// Splits the mode byte: the low six bits carry the mode number, bit 6 the scheduling flag
        /// and bit 7 the persistence flag. For 0xC3, Mode is 3 (ScheduledBrightnessAbsolute) and
        /// both flags are true.
        /// </summary>
        internal enum MASK : byte
        {
            PERSISTANCE_FLAG = 0b10000000,
            SCHEDULING_FLAG = 0b01000000,
            MODE = 0b00111111
        }

        /// <summary>
        /// Offsets are built by adding field sizes: MODE 0, PACKETID 1, BRIGHTNESS 3, TIMEOUT 4,
        /// SYNC 6, then the two switch records start at 7 and 12. Changing one field size shifts
        /// every later offset.
        /// </summary>
        internal enum OFFSET
        {
            MODE = 0,
            PACKETID = MODE + sizeof(byte),
            BRIGHTNESS = PACKETID + sizeof(ushort),
            TIMEOUT = BRIGHTNESS + sizeof(byte),
            SYNC = TIMEOUT + sizeof(ushort),
            STATE1 = SYNC + sizeof(byte),
            MODE1 = STATE1 + sizeof(byte),
            BRIGHTNESS1 = MODE1 + sizeof(byte),
            TIMEOUT1 = BRIGHTNESS1 + sizeof(byte),
            STATE2 = TIMEOUT1 + sizeof(ushort),
            MODE2 = STATE2 + sizeof(byte),
            BRIGHTNESS2 = MODE2 + sizeof(byte),
            TIMEOUT2 = BRIGHTNESS2 + sizeof(byte),
        }

        //[0:5] = APLightSwitchOnlyModes
        //[6] = Scheduling flag; [7] = Persistent flag
        private byte[] rawData { get; set; }
		
        /// <summary>
        /// Only an array of exactly 17 bytes counts, so on the 7-byte form the switch properties
        /// return null instead of reading past the end of the array.
        /// </summary>
        private bool containsLightSwitchStatus {
            get
            {
				return this.rawData.Length == LightSwitchStatus.MAX_NUMBER_OF_BYTES;
			}
        }
		
        public APLightSwitchOnlyModes Mode => (APLightSwitchOnlyModes)(this.rawData[(int)(LightSwitchStatus.OFFSET.MODE)] & (byte)LightSwitchStatus.MASK.MODE);
        public bool IsPersistent => (this.rawData[(int)(LightSwitchStatus.OFFSET.MODE)] & (byte)LightSwitchStatus.MASK.PERSISTANCE_FLAG) > 0;
        public bool IsScheduled => (this.rawData[(int)(LightSwitchStatus.OFFSET.MODE)] & (byte)LightSwitchStatus.MASK.SCHEDULING_FLAG) > 0;
        public ushort PacketId => BitConverterLE.ToUInt16(this.rawData, (int)LightSwitchStatus.OFFSET.PACKETID);
        public byte Brightness => this.rawData[(int)LightSwitchStatus.OFFSET.BRIGHTNESS];
        public ushort Timeout => (ushort)(BitConverterLE.ToUInt16(this.rawData, (int)LightSwitchStatus.OFFSET.TIMEOUT) & LightSwitchStatus.TIMEOUT_MASK);
        public bool IsPacketIdSynchronized => this.rawData[(int)LightSwitchStatus.OFFSET.SYNC] > 0;


        public byte? Switch1State => this.containsLightSwitchStatus ? (byte?)this.rawData[(int)LightSwitchStatus.OFFSET.STATE1] : null;
		public APLightSwitchOnlyModes? Switch1ActiveMode => this.containsLightSwitchStatus ? (APLightSwitchOnlyModes?)this.rawData[(int)LightSwitchStatus.OFFSET.MODE1] : null;
		
		public byte? Switch1Brightness => this.containsLightSwitchStatus ? (byte?)this.rawData[(int)LightSwitchStatus.OFFSET.BRIGHTNESS1] : null;

		public ushort? Switch1Timeout => this.containsLightSwitchStatus ? (ushort?)(BitConverterLE.ToUInt16(this.rawData, (int)LightSwitchStatus.OFFSET.TIMEOUT1) & LightSwitchStatus.TIMEOUT_MASK) : null;
		public byte? Switch2State => this.containsLightSwitchStatus ? (byte?)this.rawData[(int)LightSwitchStatus.OFFSET.STATE2] : null;
		public APLightSwitchOnlyModes? Switch2ActiveMode => this.containsLightSwitchStatus ? (APLightSwitchOnlyModes?)this.rawData[(int)LightSwitchStatus.OFFSET.MODE2] : null;

		public byte? Switch2Brightness => this.containsLightSwitchStatus ? (byte?)this.rawData[(int)LightSwitchStatus.OFFSET.BRIGHTNESS2] : null;

		public ushort? Switch2Timeout => this.containsLightSwitchStatus ? (ushort?)(BitConverterLE.ToUInt16(this.rawData, (int)LightSwitchStatus.OFFSET.TIMEOUT2) & LightSwitchStatus.TIMEOUT_MASK) : null;

		internal LightSwitchStatus(byte[] rawData)
		{
			this.rawData = rawData;
        }

		/// <summary>
		/// Both accepted lengths wrap the reply as it is; any other length yields null, so callers
		/// must check the result.
		/// </summary>
		public static LightSwitchStatus CreateFromCommand(ReadLightSwitchStatusResponse cmd)
		{
            if (cmd.Reply.Length == LightSwitchStatus.MIN_NUMBER_OF_BYTES)
            {
                return new LightSwitchStatus(cmd.Reply);
            }
            else if (cmd.Reply.Length == LightSwitchStatus.MAX_NUMBER_OF_BYTES)
            {
                return new LightSwitchStatus(cmd.Reply);
            }

            return null;
		}

		public LightSwitchStatus Clone()
        {
            return new LightSwitchStatus(this.rawData);
        }
	}
}
