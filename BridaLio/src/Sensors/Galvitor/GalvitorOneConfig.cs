/*
 * Holds two sensor configurations as register blocks and turns them into read, write and parse
 * commands. GalvitorOneConfig keeps every setting inside one 26-byte array: each getter decodes
 * its bytes in place, each setter encodes them back, and GetUpdateCommand sends that array as it
 * is. Its bit flags live in the 16-bit word at offset 6. GalvitorPureConfig keeps five one-byte
 * settings in fields and packs them into a new array for each write. For both types, the block
 * fetched with GetReadRequestCommand becomes a config through CreateFromCommand, which returns
 * null when the reply does not match, and every setter raises PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using BridaLio.TeltaDor.Commands;
using BridaLio.Utils;

namespace BridaLio.Sensors.Galvitor
{				
	/// <summary>
	/// The block is TRIGGERDELTAS2_OFFSET + 2 = 26 bytes, ending with TriggerDeltaSensor2 at bytes
	/// 24 and 25. The accessors use literal offsets equal to the *_OFFSET constants, so moving a
	/// field means changing both.
	/// </summary>
	[Serializable]
	public class GalvitorOneConfig : GalvitorMotionSensorConfig
	{
		// Register mapping
		internal const byte SAMPLERATE_OFFSET = 0;
		internal const byte NUMBEROFPOINTS_OFFSET = 2;
		internal const byte MAXNUMDATA_OFFSET = 4;
		internal const byte CONFIGBITS_OFFSET = 6;
		internal const byte BGPEAKLIMIT_OFFSET = 8;
		/// <summary>
		/// BGWeightingCoefficient is the only four-byte field (bytes 10 to 13), so the next offset
		/// is 14 rather than 12.
		/// </summary>
		internal const byte BGWEIGHTINGCOEFF_OFFSET = 10;
		internal const byte FFTWEIGHTINGCOEFF_OFFSET = 14;
		internal const byte HIGHSPEEDLEVEL_OFFSET = 16;
		internal const byte BLANKTIMELOWSPEED_OFFSET = 18;
		internal const byte BLANKTIMEHIGHSPEED_OFFSET = 20;
		internal const byte TRIGGERDELTAS1_OFFSET = 22;
		internal const byte TRIGGERDELTAS2_OFFSET = 24;
		
		// Bit fields
		internal const ushort ALLOWDETECTIONSENSOR1_MASK = 1;
		internal const ushort ALLOWDETECTIONSENSOR2_MASK = 2;
		/// <summary>
		/// Values 4 and 8 are skipped, so bits 2 and 3 of ConfigBits have no mask or bool property.
		/// The bool setters leave them alone, but assigning ConfigBits directly overwrites them.
		/// </summary>
		internal const ushort ENABLEISIGNAL_MASK = 16;
		internal const ushort ENABLEQSIGNAL_MASK = 32;
		internal const ushort ENABLEWINDOW_MASK = 64;
		internal const ushort ENABLEMOTIONIN_MASK = 128;
		internal const ushort ENABLEPOWERSAVE_MASK = 256;
		internal const ushort SWITCHOUT_MASK = 512;
		internal const ushort VIBRATIONDETECTION_MASK = 1024;
		internal const ushort VOLUMECONTROL_MASK = 2048;
		internal const ushort RESERVED4_MASK = 4096;
		internal const ushort RESERVED3_MASK = 8192;
		internal const ushort RESERVED2_MASK = 16384;
		internal const ushort RESERVED1_MASK = 32768;
		
		// Misc
		internal const byte TRIGGERDELTAMIN = 17;
		/// <summary>
		/// The constant named MIN holds the larger number, 17, and MAX the smaller, 1. Both
		/// conversion helpers receive them in that min, max order, paired with the 10 to 170
		/// percentage range. 17 is also the delta written when always-activated is switched off.
		/// </summary>
		internal const byte TRIGGERDELTAMAX = 1;
		
		internal const byte PERCENTAGEEQUIVALENTMIN = 10;
		internal const byte PERCENTAGEEQUIVALENTMAX = 170;

		// Member
		private byte[] rawData;
		
		/// <summary>
		/// Each ushort field is two bytes of rawData. The getter decodes them with BitConverterLE,
		/// and the setter copies the two encoded bytes back to the same offset, so no separate
		/// field has to be kept in sync.
		/// </summary>
		public ushort SampleRate
		{
			get
			{
				return BitConverterLE.ToUInt16(this.rawData, 0);
			}
			set
			{
				Array.Copy(BitConverterLE.GetBytes(value), 0, this.rawData, 0, 2);
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SampleRate"));
			}
		}
		
		public ushort NumberOfPoints
		{
			get
			{
				return BitConverterLE.ToUInt16(this.rawData, 2);
			}
			set
			{
				Array.Copy(BitConverterLE.GetBytes(value), 0, this.rawData, 2, 2);
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("NumberOfPoints"));
			}
		}
		
		public ushort MaxNumberOfData
		{
			get
			{
				return BitConverterLE.ToUInt16(this.rawData, 4);
			}
			set
			{
				Array.Copy(BitConverterLE.GetBytes(value), 0, this.rawData, 4, 2);
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("MaxNumberOfData"));
			}
		}
		
		/// <summary>
		/// The raw word is kept out of XML. Instead, the bits are saved through the 14 bool
		/// properties, Reserved1 to Reserved4 included, so bits 2 and 3 are the only ones not
		/// written to XML.
		/// </summary>
		[XmlIgnore]
		public ushort ConfigBits
		{
			get
			{
				return BitConverterLE.ToUInt16(this.rawData, 6);
			}
			// Writes all 16 bits at once, bits 2 and 3 included, and raises only the ConfigBits
			// notification; none of the bool views are notified from here.
			set
			{
				Array.Copy(BitConverterLE.GetBytes(value), 0, this.rawData, 6, 2);
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ConfigBits"));
			}
		}
		
		public bool AllowDetectionSensor1
		{
			get
			{
				return (this.ConfigBits & ALLOWDETECTIONSENSOR1_MASK) > 0;
			}
			// Each flag setter reads ConfigBits, ORs in or clears its mask, and writes the word
			// back through the ConfigBits setter. One assignment therefore raises ConfigBits first
			// and then AllowDetectionSensor1.
			set
			{
				if (value)
				{
					this.ConfigBits |= ALLOWDETECTIONSENSOR1_MASK;
				}
				else
				{
					// The ~ operator promotes the ushort mask to int, so ~1 is -2. The unchecked
					// cast keeps its low 16 bits, 0xFFFE, which clears only bit 0 when ANDed;
					// without unchecked, this constant cast would not compile.
					this.ConfigBits &= unchecked((ushort)~ALLOWDETECTIONSENSOR1_MASK);
				}
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("AllowDetectionSensor1"));
			}
		}
		
		public bool AllowDetectionSensor2
		{
			get
			{
				return (this.ConfigBits & ALLOWDETECTIONSENSOR2_MASK) > 0;
			}
			set
			{
				if (value)
				{
					this.ConfigBits |= ALLOWDETECTIONSENSOR2_MASK;
				}
				else
				{
					this.ConfigBits &= unchecked((ushort)~ALLOWDETECTIONSENSOR2_MASK);
				}
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("AllowDetectionSensor2"));
			}
		}
		
		public bool EnableISignal
		{
			get
			{
				return (this.ConfigBits & ENABLEISIGNAL_MASK) > 0;
			}
			set
			{
				if (value)
				{
					this.ConfigBits |= ENABLEISIGNAL_MASK;
				}
				else
				{
					this.ConfigBits &= unchecked((ushort)~ENABLEISIGNAL_MASK);
				}
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("EnableISignal"));
			}
		}
		
		public bool EnableQSignal
		{
			get
			{
				return (this.ConfigBits & ENABLEQSIGNAL_MASK) > 0;
			}
			set
			{
				if (value)
				{
					this.ConfigBits |= ENABLEQSIGNAL_MASK;
				}
				else
				{
					this.ConfigBits &= unchecked((ushort)~ENABLEQSIGNAL_MASK);
				}
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("EnableQSignal"));
			}
		}
		
		public bool EnableWindow
		{
			get
			{
				return (this.ConfigBits & ENABLEWINDOW_MASK) > 0;
			}
			set
			{
				if (value)
				{
					this.ConfigBits |= ENABLEWINDOW_MASK;
				}
				else
				{
					this.ConfigBits &= unchecked((ushort)~ENABLEWINDOW_MASK);
				}
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("EnableWindow"));
			}
		}
		
		public bool EnableMotionIn
		{
			get
			{
				return (this.ConfigBits & ENABLEMOTIONIN_MASK) > 0;
			}
			set
			{
				if (value)
				{
					this.ConfigBits |= ENABLEMOTIONIN_MASK;
				}
				else
				{
					this.ConfigBits &= unchecked((ushort)~ENABLEMOTIONIN_MASK);
				}
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("EnableMotionIn"));
			}
		}
		
		public bool EnablePowerSave
		{
			get
			{
				return (this.ConfigBits & ENABLEPOWERSAVE_MASK) > 0;
			}
			set
			{
				if (value)
				{
					this.ConfigBits |= ENABLEPOWERSAVE_MASK;
				}
				else
				{
					this.ConfigBits &= unchecked((ushort)~ENABLEPOWERSAVE_MASK);
				}
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("EnablePowerSave"));
			}
		}
		
		public bool SwitchOut
		{
			get
			{
				return (this.ConfigBits & SWITCHOUT_MASK) > 0;
			}
			set
			{
				if (value)
				{
					this.ConfigBits |= SWITCHOUT_MASK;
				}
				else
				{
					this.ConfigBits &= unchecked((ushort)~SWITCHOUT_MASK);
				}
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SwitchOut"));
			}
		}
		
		public bool VibrationDetection
		{
			get
			{
				return (this.ConfigBits & VIBRATIONDETECTION_MASK) > 0;
			}
			set
			{
				if (value)
				{
					this.ConfigBits |= VIBRATIONDETECTION_MASK;
				}
				else
				{
					this.ConfigBits &= unchecked((ushort)~VIBRATIONDETECTION_MASK);
				}
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("VibrationDetection"));
			}
		}
		
		public bool VolumeControl
		{
			get
			{
				return (this.ConfigBits & VOLUMECONTROL_MASK) > 0;
			}
			set
			{
				if (value)
				{
					this.ConfigBits |= VOLUMECONTROL_MASK;
				}
				else
				{
					this.ConfigBits &= unchecked((ushort)~VOLUMECONTROL_MASK);
				}
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("VolumeControl"));
			}
		}				
		
		/// <summary>
		/// The reserved bits are exposed and serialized like the others, so a block read from the
		/// device keeps their values in the array that GetUpdateCommand sends.
		/// </summary>
		public bool Reserved4
		{
			get
			{
				return (this.ConfigBits & RESERVED4_MASK) > 0;
			}
			set
			{
				if (value)
				{
					this.ConfigBits |= RESERVED4_MASK;
				}
				else
				{
					this.ConfigBits &= unchecked((ushort)~RESERVED4_MASK);
				}
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Reserved4"));
			}
		}
		
		public bool Reserved3
		{
			get
			{
				return (this.ConfigBits & RESERVED3_MASK) > 0;
			}
			set
			{
				if (value)
				{
					this.ConfigBits |= RESERVED3_MASK;
				}
				else
				{
					this.ConfigBits &= unchecked((ushort)~RESERVED3_MASK);
				}
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Reserved3"));
			}
		}
		
		public bool Reserved2
		{
			get
			{
				return (this.ConfigBits & RESERVED2_MASK) > 0;
			}
			set
			{
				if (value)
				{
					this.ConfigBits |= RESERVED2_MASK;
				}
				else
				{
					this.ConfigBits &= unchecked((ushort)~RESERVED2_MASK);
				}
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Reserved2"));
			}
		}
		
		public bool Reserved1
		{
			get
			{
				// The & result is an int, so the > 0 test also holds for the top bit: 32768 &
				// 32768 is 32768, not a negative value.
				return (this.ConfigBits & RESERVED1_MASK) > 0;
			}
			set
			{
				if (value)
				{
					this.ConfigBits |= RESERVED1_MASK;
				}
				else
				{
					this.ConfigBits &= unchecked((ushort)~RESERVED1_MASK);
				}
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Reserved1"));
			}
		}
		
		public ushort BGPeakLimit
		{
			get
			{
				return BitConverterLE.ToUInt16(this.rawData, 8);
			}
			set
			{
				Array.Copy(BitConverterLE.GetBytes(value), 0, this.rawData, 8, 2);
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("BGPeakLimit"));
			}
		}
		
		/// <summary>
		/// Decodes bytes 10 to 13 as a uint, and the setter copies all four bytes back.
		/// </summary>
		public uint BGWeightingCoefficient
		{
			get
			{
				return BitConverterLE.ToUInt32(this.rawData, 10);
			}
			set
			{
				Array.Copy(BitConverterLE.GetBytes(value), 0, this.rawData, 10, 4);
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("BGWeightingCoefficient"));
			}
		}
		
		public ushort FFTWeightingCoefficient
		{
			get
			{
				return BitConverterLE.ToUInt16(this.rawData, 14);
			}
			set
			{
				Array.Copy(BitConverterLE.GetBytes(value), 0, this.rawData, 14, 2);
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("FFTWeightingCoefficient"));
			}
		}
		
		public ushort HighSpeedLevel
		{
			get
			{
				return BitConverterLE.ToUInt16(this.rawData, 16);
			}
			set
			{
				Array.Copy(BitConverterLE.GetBytes(value), 0, this.rawData, 16, 2);
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("HighSpeedLevel"));
			}
		}
		
		public ushort BlankTimeLowSpeed
		{
			get
			{
				return BitConverterLE.ToUInt16(this.rawData, 18);
			}
			set
			{
				Array.Copy(BitConverterLE.GetBytes(value), 0, this.rawData, 18, 2);
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("BlankTimeLowSpeed"));
			}
		}
		
		public ushort BlankTimeHighSpeed
		{
			get
			{
				return BitConverterLE.ToUInt16(this.rawData, 20);
			}
			set
			{
				Array.Copy(BitConverterLE.GetBytes(value), 0, this.rawData, 20, 2);
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("BlankTimeHighSpeed"));
			}
		}
		
		public ushort TriggerDeltaSensor1
		{
			get
			{
				return BitConverterLE.ToUInt16(this.rawData, 22);
			}
			set
			{
				Array.Copy(BitConverterLE.GetBytes(value), 0, this.rawData, 22, 2);
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("TriggerDeltaSensor1"));
			}
		}
		
		public ushort TriggerDeltaSensor2
		{
			get
			{
				return BitConverterLE.ToUInt16(this.rawData, 24);
			}
			set
			{
				Array.Copy(BitConverterLE.GetBytes(value), 0, this.rawData, 24, 2);
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("TriggerDeltaSensor2"));
			}
		}
		
		/// <summary>
		/// A percentage view of TriggerDeltaSensor1 with no storage of its own. The getter converts
		/// the stored delta, and the setter converts back and writes TriggerDeltaSensor1, so that
		/// property's notification fires before this one. XmlIgnore stops the same value from being
		/// saved twice.
		/// </summary>
		[XmlIgnore]
		public double SensitivitySensor1
		{
			get
			{
				return ExternalDeviceMathFunctions.Value2Percentage((int)this.TriggerDeltaSensor1, TRIGGERDELTAMIN, TRIGGERDELTAMAX, PERCENTAGEEQUIVALENTMIN, PERCENTAGEEQUIVALENTMAX);
			}
			set
			{
				this.TriggerDeltaSensor1 = (ushort)ExternalDeviceMathFunctions.Percentage2Value(value, TRIGGERDELTAMIN, TRIGGERDELTAMAX, PERCENTAGEEQUIVALENTMIN, PERCENTAGEEQUIVALENTMAX);
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SensitivitySensor1"));
			}
		}
		
		[XmlIgnore]
		public double SensitivitySensor2
		{
			get
			{
				return ExternalDeviceMathFunctions.Value2Percentage((int)this.TriggerDeltaSensor2, TRIGGERDELTAMIN, TRIGGERDELTAMAX, PERCENTAGEEQUIVALENTMIN, PERCENTAGEEQUIVALENTMAX);
			}
			set
			{
				this.TriggerDeltaSensor2 = (ushort)ExternalDeviceMathFunctions.Percentage2Value(value, TRIGGERDELTAMIN, TRIGGERDELTAMAX, PERCENTAGEEQUIVALENTMIN, PERCENTAGEEQUIVALENTMAX);
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SensitivitySensor2"));
			}
		}
		
		/// <summary>
		/// A delta of zero marks always activated. Setting false always writes TRIGGERDELTAMIN
		/// (17), even when the delta already held another non-zero value, so a tuned delta is
		/// replaced.
		/// </summary>
		[XmlIgnore]
		public bool TriggerAlwaysActivatedSensor1
		{
			get
			{
				return this.TriggerDeltaSensor1 == 0;
			}
			set
			{
				if (value)
				{
					this.TriggerDeltaSensor1 = 0;
				} 
				else 
				{
					this.TriggerDeltaSensor1 = TRIGGERDELTAMIN;
				}
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("TriggerAlwaysActivatedSensor1"));
			}
		}
		
		[XmlIgnore]
		public bool TriggerAlwaysActivatedSensor2
		{
			get
			{
				return this.TriggerDeltaSensor2 == 0;
			}
			set
			{
				if (value)
				{
					this.TriggerDeltaSensor2 = 0;
				} 
				else 
				{
					this.TriggerDeltaSensor2 = TRIGGERDELTAMIN;
				}
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("TriggerAlwaysActivatedSensor2"));
			}
		}
		
		public override event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Keeps the given array itself, not a copy, so later property writes change the caller's
		/// array. Callers must pass a 26-byte block, as CreateFromCommand and Clone do.
		/// </summary>
		internal GalvitorOneConfig(byte[] rawData)
		{
			this.rawData = rawData;
		}
		
		/// <summary>
		/// All 26 bytes start at zero, so every field and flag is zero and both
		/// TriggerAlwaysActivated properties read true.
		/// </summary>
		public GalvitorOneConfig()
		{
			// Initialize data block
			this.rawData = new byte[GalvitorOneConfig.TRIGGERDELTAS2_OFFSET + 2];
		}
		
		/// <summary>
		/// Data refers to the same rawData array, so property writes made after this call also
		/// change the command's Data. The block is written starting at register 34.
		/// </summary>
		public override WriteExternalDeviceCommandRequest GetUpdateCommand()
		{
			WriteExternalDeviceCommandRequest cmd = new WriteExternalDeviceCommandRequest()
			{
				StartRegister = 34,
				Data = this.rawData
			};
			return cmd;
		}
		
		/// <summary>
		/// Copies the bytes into a new array, so the clone and the original no longer share
		/// storage. The clone starts with no PropertyChanged subscribers.
		/// </summary>
		public override GalvitorMotionSensorConfig Clone()
		{
			byte[] newRawData = new byte[this.rawData.Length];
			Buffer.BlockCopy(this.rawData, 0, newRawData, 0, newRawData.Length);
			return new GalvitorOneConfig(newRawData);
		}
		
		/// <summary>
		/// Accepts only a reply tagged with start register 33 whose data is exactly 26 bytes, and
		/// wraps that reply array without copying it. Any other reply gives null, which callers
		/// must handle.
		/// </summary>
		internal static GalvitorOneConfig CreateFromCommand(ReadExternalDeviceCommandResponse cmd)
		{
			if (cmd.StartRegister == 33 && cmd.Reply.Length == GalvitorOneConfig.TRIGGERDELTAS2_OFFSET + 2)
			{
				return new GalvitorOneConfig(cmd.Reply);
			}
			return null;
		}
		
		/// <summary>
		/// Requests TRIGGERDELTAS2_OFFSET + 3 = 27 registers starting at register 33.
		/// </summary>
		internal static ReadExternalDeviceCommandRequest GetReadRequestCommand()
		{
			ReadExternalDeviceCommandRequest cmd = new ReadExternalDeviceCommandRequest()
			{
				StartRegister = 33,
				RegisterCount = GalvitorOneConfig.TRIGGERDELTAS2_OFFSET + 3
			};
			return cmd;
		}
		
		/// <summary>
		/// Restoring defaults is sent as a read request for one register at 38, not as a write
		/// command.
		/// </summary>
		internal static ReadExternalDeviceCommandRequest GetRestoreDefaultConfigCommand()
		{
			ReadExternalDeviceCommandRequest cmd = new ReadExternalDeviceCommandRequest()
			{
				StartRegister = 38,
				RegisterCount = 1
			};
			return cmd;
		}
	}
	
	/// <summary>
	/// Five one-byte settings at consecutive registers starting at 0x1C. Unlike GalvitorOneConfig,
	/// they are held in fields, and the byte block is rebuilt on each update.
	/// </summary>
	[Serializable]
	public class GalvitorPureConfig : GalvitorMotionSensorConfig
	{	
		/// <summary>
		/// The index of each setting within the five-byte block. CreateFromCommand and
		/// GetUpdateCommand use the same order, 0 to 4, as literal positions.
		/// </summary>
		internal enum ConfigBlockAddress : byte
		{
			ApproachSensitivity = 0,
			LeaveSensitivity = 1,
			ApproachFilter = 2,
			LeaveFilter = 3,
			TargetVelocity = 4,
		}
		
		/// <summary>
		/// Only the two sensitivity settings have an entry here; each is one byte, matching its
		/// byte field.
		/// </summary>
		internal enum ConfigBlockLengths : int
		{
			ApproachSensitivity = 1,
			LeaveSensitivity = 1,
		}
		// Config block location
		private static readonly byte CONFIG_BLOCK_START = 0x1C;
		/// <summary>
		/// Five bytes, one per setting, read and written as a single block starting at
		/// CONFIG_BLOCK_START.
		/// </summary>
		private static readonly byte CONFIG_BLOCK_LENGTH = 5;

		// Private variables
		private byte _approachSensitivity;
		private byte _leaveSensitivity;
		private byte _approachFilter;
		private byte _leaveFilter;
		private byte _targetVelocity;

		public override event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Shared by all five setters, and raised even when the new value equals the old one.
		/// </summary>
		private void NotifyPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		public byte ApproachSensitivity
		{
			get
			{
				return _approachSensitivity;
			}
			set
			{
				_approachSensitivity = value;
				NotifyPropertyChanged("ApproachSensitivity");
			}
		}

		public byte LeaveSensitivity
		{
			get
			{
				return _leaveSensitivity;
			}
			set
			{
				_leaveSensitivity = value;
				NotifyPropertyChanged("LeaveSensitivity");
			}
		}

		public byte ApproachFilter
		{
			get
			{
				return _approachFilter;
			}
			set
			{
				_approachFilter = value;
				NotifyPropertyChanged("ApproachFilter");
			}
		}

		public byte LeaveFilter
		{
			get
			{
				return _leaveFilter;
			}
			set
			{
				_leaveFilter = value;
				NotifyPropertyChanged("LeaveFilter");
			}
		}

		public byte TargetVelocity
		{
			get
			{
				return _targetVelocity;
			}
			set
			{
				_targetVelocity = value;
				NotifyPropertyChanged("TargetVelocity");
			}
		}

		/// <summary>
		/// Copies the five values through the setters. Each setter raises PropertyChanged on the
		/// new object, which has no subscribers yet, and the original's subscribers are not carried
		/// over.
		/// </summary>
		public override GalvitorMotionSensorConfig Clone()
		{
            return new GalvitorPureConfig
            {
                ApproachSensitivity = this.ApproachSensitivity,
                LeaveSensitivity = this.LeaveSensitivity,
                ApproachFilter = this.ApproachFilter,
                LeaveFilter = this.LeaveFilter,
                TargetVelocity = this.TargetVelocity,
            };
		}

		/// <summary>
		/// Returns null for a null response, a different start register, or a reply that is null or
		/// not exactly five bytes. The bytes are copied into fields, so the config does not keep
		/// the reply array.
		/// </summary>
		internal static GalvitorPureConfig CreateFromCommand(ReadExternalDeviceCommandResponse cmd)
		{
			if (cmd == null || cmd.StartRegister != CONFIG_BLOCK_START || cmd.Reply == null || cmd.Reply.Length != CONFIG_BLOCK_LENGTH)
				return null;

			return new GalvitorPureConfig
			{
				ApproachSensitivity = cmd.Reply[0],
				LeaveSensitivity = cmd.Reply[1],
				ApproachFilter = cmd.Reply[2],
				LeaveFilter = cmd.Reply[3],
				TargetVelocity = cmd.Reply[4],
			};
		}

		/// <summary>
		/// Reads the whole block in one request: five registers from CONFIG_BLOCK_START.
		/// </summary>
		internal static ReadExternalDeviceCommandRequest GetReadRequestCommand()
		{
			return new ReadExternalDeviceCommandRequest
			{
				StartRegister = CONFIG_BLOCK_START,
				RegisterCount = CONFIG_BLOCK_LENGTH
			};
		}

		/// <summary>
		/// Builds a new array on each call, in the same order that CreateFromCommand reads. Reading
		/// a config and sending it back therefore writes the same five bytes, and later property
		/// changes do not alter a command already built.
		/// </summary>
		public override WriteExternalDeviceCommandRequest GetUpdateCommand()
		{
			WriteExternalDeviceCommandRequest cmd = new WriteExternalDeviceCommandRequest()
			{
				StartRegister = CONFIG_BLOCK_START,
				Data = new byte[]
				{
					this.ApproachSensitivity, this.LeaveSensitivity, this.ApproachFilter, this.LeaveFilter, this.TargetVelocity
				}
			};
			return cmd;
		}
	}
}
