using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using BridaLio.TeltaDor;
using BridaLio.Utils;
using BridaLio.Utils.Compression;
using Logging;

namespace BridaLio.FirmwareUpdate
{
	#region Firmware User class
	/// <summary>
	/// Special Class to encrypt the firmware image to a string, to embed it into an xml file holding the firmware meta informations(version etc.)
	/// </summary>
	[XmlRoot("iLightFirmware")]
	public class slControlDeviceFirmware : IFirmware
	{
		public readonly static RawOffsetStruct[] RawOffsets = new [] 
		{ 
			new RawOffsetStruct 
			{
				MinFwLength = 0x1302,
				MaxFwLength = 256 * 1024,
				VersionInfoOffset = 0x1300,
				DeviceTypeInfoOffset = 0x1302,
				MaxBootloaderSize = 60 * 1024 - 1,
				MinBootloaderVersion = new Version(2, 0),
				OffsetInFileOfSourceData = null,
				SourceBlockNumber = null,
				HwDeviceTypeRanges = new[] {EnumExtensions.GetRangeGeneration1, EnumExtensions.GetRangeUsb},
				FirmwareIdOffset = null,
				SubVersionOffset = null
			},
			new RawOffsetStruct
			{
				MinFwLength = 658,
				MaxFwLength = 808*1024,
				VersionInfoOffset = 656,
				DeviceTypeInfoOffset = 658,
				MaxBootloaderSize = 960 * 1024 - 1,
				MinBootloaderVersion = new Version(0, 0),
				OffsetInFileOfSourceData = 0x90,
				SourceBlockNumber = 0x0700,
				HwDeviceTypeRanges = new[] {EnumExtensions.GetRangeGeneration2},
				FirmwareIdOffset = 0x296,
				SubVersionOffset = 0x298
			}
		};

		/// <summary>
		/// Workaround to provide a fixed private key since we can only use static methods for 
		/// serialisation/deserialisation and therefor can't use and store another key
		/// </summary>
		readonly static byte[] IV = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }; // placeholder
		readonly static byte[] KEY = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }; // placeholder
		//Functions and properties handling the firmware image as RAM buffer
		private MemoryStream compressedStream;
		private int imageOffsetType = OldOffset;
		private uint? internalFlashTargetAddress;
		const int OldOffset = 0;
		public const int NewOffset = 1;


		/// <summary>
		/// used to share config with FirmwareUpdate class
		/// </summary>
		[XmlIgnore]
		public SymmetricAlgorithm CryptAlogrithm { get; set; }

		/// <summary>
		/// normal firmware version
		/// </summary>
		[XmlIgnore]
		public Version Version { get; set; }

		/// <summary>
		/// normal firmware version, but as string to make it serializable
		/// </summary>
		[XmlElement("Version")]
		public string VersionString
		{
			get { return Version == null ? "" : $"{Version.Major}.{Version.Minor}"; }
			set
			{
				if (value != null && value != "")
					Version = new Version(value);
				else
					Version = null;
			}
		}

		/// <summary>
		/// Firmware type ID, this is not a hardware ID as there could be different firmware versions (and thus types) for same hardware.
		/// </summary>
		[XmlElement("FirmwareId")]
		public ushort FirmwareId { get; set; }

		/// <summary>
		/// Additional subVersion
		/// </summary>
		[XmlElement("SubVersion")]
		public ushort? SubVersion { get; set; }

		/// <summary>
		/// normal firmware version combined with optional sub version
		/// </summary>
		[XmlIgnore]
		public string VersionAsString
		{
			get
			{
				var result = Version.ToFirmwareString();
				if(SubVersion.HasValue)
				{
					result += $" ID {FirmwareId}";
				}

				return result;
			}
		}

		/// <summary>
		/// Maybe set by the user or derived from file creation date
		/// </summary>
		[XmlElement("ReleaseDate", DataType = "date")]
		public DateTime ReleaseDate { get; set; }

		/// <summary>
		/// Maybe set by the user information about what's new in this version
		/// </summary>
		[XmlElement("ReleaseNotes")]
		public string ReleaseNotes { get; set; }
		
		/// <summary>
		/// hex-formatted hardware ID versions this firmware is compatible with
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
#if DEBUG
		[Browsable(true)]
#else
		[Browsable(false)]
#endif
		[XmlArray("CompatibleDeviceTypes")]
		[XmlArrayItem("DeviceHWId")]
		public string[] HexDeviceTypes
		{
			get
			{
				if (DeviceTypes == null)
					return null;
				var arr = new string[DeviceTypes.Length];
				for (int i = 0; i < DeviceTypes.Length; i++)
					arr[i] = ((UInt16)DeviceTypes[i]).ToString("x").ToUpperInvariant();
				return arr;
			}
			set
			{
				if (value == null)
				{
					DeviceTypes = null;
					return;
				}
				DeviceTypes = new HWDeviceTypes[value.Length];
				for (var i = 0; i < value.Length; i++)
					DeviceTypes[i] = (HWDeviceTypes)(UInt16)Int32.Parse(value[i].Trim().ToLowerInvariant(), System.Globalization.NumberStyles.HexNumber);
			}
		}

		/// <summary>
		/// array with hardware ID versions this firmware is compatible with
		/// </summary>
		[XmlIgnore]
		public HWDeviceTypes[] DeviceTypes { get; set; }

		/// <summary>
		/// Current Stream size in bytes. zero if there is no stream assigned yet
		/// </summary>
		[XmlIgnore]
		public uint Size
		{
			get
			{
				if (Stream != null)
					return (uint)Stream.Length;
				else
					return 0;
			}
		}

		/// <summary>
		/// getter and setter for the firmware image as memory stream
		/// </summary>
		[XmlIgnore]
		public MemoryStream Stream { get; private set; }

		/// <summary>
		/// a compressed version of the current "Stream"
		/// </summary>
		[XmlIgnore]
		public MemoryStream CompressedStream
		{
			get
			{
				if (compressedStream == null && Stream != null)
					compressedStream = new MemoryStream(TinyCompress.Compress(Stream.ToArray()));
				return compressedStream;
			}
		}

		/// <summary>
		/// see base class description - size of CompressedBuffer
		/// </summary>
		[XmlIgnore]
		public uint CompressedSize
		{
			get { return (uint)CompressedStream.Length; }
		}

		/// <summary>
		/// The "encrypted" image as Base64-string to be used in XML
		///  </summary>
		[XmlElement("FirmwareImage", DataType = "base64Binary")]
		public byte[] EncryptedFWImage
		{
			get
			{
				CryptAlogrithm.IV = IV;
				var msEncrypt = new MemoryStream();
				var crypt = new CryptoStream(msEncrypt, CryptAlogrithm.CreateEncryptor(), CryptoStreamMode.Write);
				try
				{
					Stream.Position = 0;
					Stream.CopyTo(crypt);
					crypt.FlushFinalBlock();
					msEncrypt.Position = 0;
					return msEncrypt.ToArray();
				}
				finally
				{
					crypt.Close();
				}
			}
			set
			{
				var msDecrypt = new MemoryStream();
				CryptAlogrithm.IV = IV;
				var crypt = new CryptoStream(new MemoryStream(value), CryptAlogrithm.CreateDecryptor(), CryptoStreamMode.Read);
				try
				{
					crypt.CopyTo(msDecrypt);
				}
				finally
				{
					crypt.Close();
				}
				msDecrypt.Position = 0;
				Stream = msDecrypt;
				compressedStream = null;
			}
		}

		/// <summary>
		/// The CheckSum for the original (non-encrypted) firmware image given as hex-string to be used in XML
		/// </summary>
		[XmlElement("Checksum", DataType = "hexBinary")]
		[EditorBrowsable(EditorBrowsableState.Never)]
#if DEBUG
		[Browsable(true)]
#else
		[Browsable(false)]
#endif
		public byte[] HexChecksum
		{
			get
			{
				return new byte[] { (byte)(CheckSum >> 8), (byte)CheckSum };
			}
			set
			{
				CheckSum = (ushort)((value[0] << 8) | (value[1]));
			}
		}

		/// <summary>
		/// The CheckSum for the original (non-encrypted) firmware image as CRC16
		/// </summary>
		[XmlIgnore]
		public UInt16 CheckSum { get; set; }

		/// <summary>
		/// the filename of the firmware xml-file - set to null if firmware is created from file that is no xml
		/// </summary>
		[XmlIgnore]
		public String FileName { get; set; }

		/// <summary>
		/// check if block 0 CheckSum 0 
		/// </summary>
		[XmlIgnore]
		public bool IsChecksumValid
		{
			get
			{
				Stream.Position = 0;
				var calculatedCheckSum = Crc16.ComputeChecksum(Stream);
				return CheckSum == calculatedCheckSum;
			}
		}

		/// <summary>
		/// Target address for bootloader to write the firmware image to. 
		/// </summary>
		[XmlIgnore]
		public uint? InternalFlashTargetAddress
		{
			get
			{
				if (internalFlashTargetAddress.HasValue)
					return internalFlashTargetAddress;

				switch (imageOffsetType)
				{
					case NewOffset:
						if (Stream.Length > 60000L)
							return 4 * 1024; // target is bootloader area right after header
						return 0xE0000; // target is flash-upper-half where the application is located

					default:
						return null;
				}
			}
			set
			{
				if (value == internalFlashTargetAddress)
					return;
				internalFlashTargetAddress = value;
			}
		}

		/// <summary>
		/// Indicates how many bytes are between the start address of the firmware-image and the start of the source-data block
		/// </summary>
		[XmlIgnore]
		public byte? OffsetInFileOfSourceData
		{
			get { return RawOffsets[imageOffsetType].OffsetInFileOfSourceData; }
		}

		/// <summary>
		/// Indicates how many block we have to skip in firmware file to directly jump to the source data
		/// </summary>
		[XmlIgnore]
		public ushort? SourceBlockNumber
		{
			get { return RawOffsets[imageOffsetType].SourceBlockNumber; }
		}

		public uint SrecImageOffset = 0x1000;
		public uint HexImageOffset = 0x1000;

		[XmlIgnore]
		public ushort Info { get; } = 0xF000;

		/// <summary>
		/// Constructor, initialize properties
		/// </summary>
		public slControlDeviceFirmware()
		{
			CryptAlogrithm = new AesManaged();
			CryptAlogrithm.IV = IV;
			CryptAlogrithm.Key = KEY;

			DeviceTypes = null;	//not compatible with any device
			ReleaseNotes = "";
		}

		public void CreateFromSRECImage(string fileName)
		{
			ReleaseDate = File.GetCreationTime(fileName).Date; //date only, no time info
			try
			{
				var srec = new SRECFileReader(fileName);
				srec.Data.Position = SrecImageOffset;

				Stream = new MemoryStream();
				srec.Data.CopyTo(Stream);

				if (!CheckFirmwareGeneration())
					throw new Exception(GlobalStrings.LedDevice_FWUpdate_DeviceIncompatible);

				if (srec.Data.Length > RawOffsets[imageOffsetType].MaxFwLength + SrecImageOffset)
					throw new Exception(GlobalStrings.FirmwareUpdate_InvalidFileTooLarge);
				if (srec.Data.Length < RawOffsets[imageOffsetType].MinFwLength + SrecImageOffset)
					throw new Exception(GlobalStrings.FirmwareUpdate_InvalidFileTooShort);

				CalcCheckSum();
				ReadVersionInfo();
				ReadDeviceTypeInfo();

				Stream.Position = 0;

				compressedStream = null;
			}
			catch (Exception exc)
			{
				throw new Exception($"Invalid SREC file: {exc.Message}", exc);
			}
		}

		public void CreateFromHexImage(string fileName)
		{
			ReleaseDate = File.GetCreationTime(fileName).Date; //date only, no time info
			try
			{
				var hex = new HexFileReader(fileName);
				hex.Data.Position = HexImageOffset;

				Stream = new MemoryStream();
				hex.Data.CopyTo(Stream);

				if (!CheckFirmwareGeneration())
					throw new Exception(GlobalStrings.LedDevice_FWUpdate_DeviceIncompatible);

				if (hex.Data.Length > RawOffsets[imageOffsetType].MaxFwLength + HexImageOffset)
					throw new Exception(GlobalStrings.FirmwareUpdate_InvalidFileTooLarge);
				if (hex.Data.Length < RawOffsets[imageOffsetType].MinFwLength + HexImageOffset)
					throw new Exception(GlobalStrings.FirmwareUpdate_InvalidFileTooShort);

				CalcCheckSum();
				ReadVersionInfo();
				ReadDeviceTypeInfo();

				Stream.Position = 0;

				compressedStream = null;
			}
			catch (Exception exc)
			{
				throw new Exception($"Invalid HEX file: {exc.Message}", exc);
			}
		}

		public void CreateFromRawImage(string fileName)
		{
			using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
			{
				CreateFromRawImage(fs);
			}
			ReleaseDate = File.GetCreationTime(fileName);
		}

		public void CreateFromRawImage(Stream rawImageStream)
		{
			Stream = new MemoryStream();
			rawImageStream.CopyTo(Stream);
			if (!CheckFirmwareGeneration())
				throw new Exception(GlobalStrings.LedDevice_FWUpdate_DeviceIncompatible);
			if (rawImageStream.Length > RawOffsets[imageOffsetType].MaxFwLength)
				throw new Exception(GlobalStrings.FirmwareUpdate_InvalidFileTooLarge);
			if (rawImageStream.Length < RawOffsets[imageOffsetType].MinFwLength)
				throw new Exception(GlobalStrings.FirmwareUpdate_InvalidFileTooShort);
			CalcCheckSum();
			ReadVersionInfo();
			ReadDeviceTypeInfo();
			Stream.Position = 0;

			compressedStream = null;
		}

		private void CalcCheckSum()
		{
			Stream.Position = 0;
			CheckSum = Crc16.ComputeChecksum(Stream);
		}

		private void ReadVersionInfo()
		{
			var offsetSet = RawOffsets[imageOffsetType];

			Stream.Position = offsetSet.VersionInfoOffset;
			var vMajor = Stream.ReadByte();
			var vMinor = Stream.ReadByte();
			Version = new Version(vMajor, vMinor);

			var hasFirmwareIdAndSubVersion = Version >= new Version(1, 0);

			if (hasFirmwareIdAndSubVersion && offsetSet.FirmwareIdOffset.HasValue)
			{
				Stream.Position = offsetSet.FirmwareIdOffset.Value;
				var raw = new byte[2];
				Stream.Read(raw, 0, 2);
				FirmwareId = BitConverterLE.ToUInt16(raw, 0);;
			}

			if(hasFirmwareIdAndSubVersion && offsetSet.SubVersionOffset.HasValue)
			{
				Stream.Position = offsetSet.SubVersionOffset.Value;
				var raw = new byte[2];
				Stream.Read(raw, 0, 2);
				SubVersion = BitConverterLE.ToUInt16(raw, 0);;
			}
		}

		private void ReadDeviceTypeInfo()
		{
			Stream.Position = RawOffsets[imageOffsetType].DeviceTypeInfoOffset;
			var br = new BinaryReader(Stream);
			int typeBegin = br.ReadUInt16();
			int typeEnd = br.ReadUInt16();
			var deviceTypes = new List<HWDeviceTypes>();
			for (int j = typeBegin; j <= typeEnd; j++)
			{
				deviceTypes.Add((HWDeviceTypes)j);
			}
			DeviceTypes = deviceTypes.ToArray();
		}

		public void Save()
		{
			if (String.IsNullOrWhiteSpace(FileName))
				throw new Exception("FileName property not set!");
			Save(FileName);
		}

		public void Save(Stream stream)
		{
			var xmlWriterSettings = new XmlWriterSettings();
			xmlWriterSettings.Encoding = Encoding.UTF8;
			xmlWriterSettings.Indent = true;
			xmlWriterSettings.IndentChars = "\t";
			xmlWriterSettings.NewLineChars = Environment.NewLine;
			xmlWriterSettings.ConformanceLevel = ConformanceLevel.Document;
			using (var writer = XmlWriter.Create(stream, xmlWriterSettings))
			{
				Save(writer);
			}
		}

		public void Save(string fileName)
		{
			using (var fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
			{
				Save(fs);
				FileName = fileName;
			}
		}

		public void Save(XmlWriter writer)
		{
			var s = new XmlSerializer(GetType());
			s.Serialize(writer, this);
		}

		public string SaveToXmlString() 
		{
			var memStream = new MemoryStream();
			Save(memStream);
			memStream.Position = 0;
			return new StreamReader(memStream, Encoding.UTF8).ReadToEnd();
		}

		/// <summary>
		/// Validate entire file. use this for example when uploading ignoring errors before upload result in error
		/// </summary>
		public void Validate()
		{
			if (!IsChecksumValid)
				throw new Exception(GlobalStrings.FirmwareUpdate_InvalidChecksum);
		}

		public bool CheckFirmwareGeneration()
		{
			var posBackup = Stream.Position;
			var br = new BinaryReader(Stream);
			var failCount = 0;
			//check gen1
			Stream.Position = 0;

			if (br.ReadByte() != 0x32 || br.ReadBytes(15).Any(x => !x.Equals(0xFF)))
			{
				failCount++;
			}

			//check gen2
			Stream.Position = 256;
			if (br.ReadByte() != 0x32 || br.ReadBytes(15).Any(x => !x.Equals(0xFF)))
			{
				failCount++;
			}

			//check gen3
			Stream.Position = 4896;
			// These bytes indicate Bootloader firmware files
			if (BitConverterBE.ToUInt16(br.ReadBytes(2), 0) != 0x5B24)
			{
				failCount++;
			}

			Stream.Position = posBackup;
			if (failCount == 3)
			{
				imageOffsetType = NewOffset;
				return true;
			}
			if (failCount > 0)
				return false;
			imageOffsetType = OldOffset;

			return true;
		}

		#region IFirmware Members

		public bool IsDeviceCompatible(slControlDevice device)
		{
			return (Stream == null || CheckFirmwareGeneration()) && IsValidForDeviceType(device.RawHWDeviceType) && !(Size > RawOffsets[imageOffsetType].MaxBootloaderSize && device.BootloaderVersion != null && device.BootloaderVersion < RawOffsets[imageOffsetType].MinBootloaderVersion);
		}

		public bool IsValidForDeviceType(HWDeviceTypes deviceType)
		{
			foreach (var d in DeviceTypes)
			{
				if (d == deviceType)
				{
					return true;
				}
			}
			return false;
		}

		public bool IsNewerFirmware(slControlDevice device)
		{
			if (!IsDeviceCompatible(device))
				return false;
			return Version > device.FirmwareVersion;
		}

		public bool IsOlderFirmware(slControlDevice device)
		{
			if (!IsDeviceCompatible(device))
				return false;
			return Version < device.FirmwareVersion;
		}

		public IFirmwareUpdateInfo GetFirmwareUpdateInfo()
		{
			return new UpdateInfo(this);
		}

		public Version GetCurrentFirmwareVersion(slControlDevice device)
		{
			return device.FirmwareVersion;
		}

		public string GetCurrentFirmwareVersionAsString(slControlDevice device)
		{
			return device.FullFirmwareVersionString;
		}

		public Version GetHardwareVersion(slControlDevice device)
		{
			return device.HardwareVersion;
		}

		#endregion

		/// <summary>
		/// Read from stream 
		/// </summary>
		/// <param name="stream">A streamreader pointing to an encrypted firmware-file xml</param>
		/// <returns>unencrypted, deserialized object</returns>
		public static slControlDeviceFirmware Load(Stream stream)
		{
			var s = new XmlSerializer(typeof(slControlDeviceFirmware));
			return (slControlDeviceFirmware)s.Deserialize(stream);
		}

		/// <summary>
		/// Read from XML reader 
		/// </summary>
		public static slControlDeviceFirmware Load(XmlReader writer)
		{
			var s = new XmlSerializer(typeof(slControlDeviceFirmware));
			return (slControlDeviceFirmware)s.Deserialize(writer);
		}

		public static slControlDeviceFirmware Load(string xmlString)
		{
			return Load(XmlReader.Create(new StringReader(xmlString)));
		}

		public static slControlDeviceFirmware LoadFromFile(string fileName)
		{
			using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
			{
				var firmware = Load(fs);
				firmware.FileName = fileName;
				return firmware;
			}
		}

		#region Sub-Classes

		public struct HwDeviceTypeRange
		{
			public UInt16 min;
			public UInt16 max;

			public bool IsWithin(HWDeviceTypes type)
			{
				return IsWithin((UInt16) type);
			}

			public bool IsWithin(UInt16 type)
			{
				return type >= min && type <= max;
			}
		}

		public struct RawOffsetStruct
		{
			public UInt32 MinFwLength;
			public Int64 MaxFwLength;
			public UInt32 VersionInfoOffset;
			public UInt32 DeviceTypeInfoOffset;
			public UInt32 MaxBootloaderSize;
			public Version MinBootloaderVersion;
			public byte? OffsetInFileOfSourceData;
			public UInt16? SourceBlockNumber;
			public HwDeviceTypeRange[] HwDeviceTypeRanges;
			public UInt32? FirmwareIdOffset;
			public UInt32? SubVersionOffset;
		}

		public sealed class UpdateInfo : IFirmwareUpdateInfo
		{
			slControlDeviceFirmware firmware;

			internal UpdateInfo(slControlDeviceFirmware firmware)
			{
				this.firmware = firmware;
			}

			#region IFirmwareUpdateInfo Members

			public DeviceProperties AfterUpdateRefreshProperties
			{
				get { return DeviceProperties.HWType | DeviceProperties.Version; }
			}

			public int FlashTimout
			{
				get { return 60000; }
			}

			public int AfterUpdateRefreshPropertiesRetryCount
			{
				get { return 8; }
			}

			public int WaitTimeAfterUpdate
			{
				get { return 7000; }
			}

			public int AfterUpdateRefreshInterval
			{
				get { return 5000; }
			}

			public slControlDevice.FirmwareUpdateResult GetStartFlashCommandResult(TeltaDor.Commands.FirmwareUpdateCommand statusResponse)
			{
				if (null == statusResponse)
					return slControlDevice.FirmwareUpdateResult.Successful;
				var response = statusResponse as TeltaDor.Commands.FWStatusResponse;
				if (null == response)
					return slControlDevice.FirmwareUpdateResult.Exception;
				if (response.Status == TeltaDor.Commands.FirmwareUpdateStatus.CRCError)
					return slControlDevice.FirmwareUpdateResult.ErrorInvalidCRC;
				return slControlDevice.FirmwareUpdateResult.Successful;
			}

			public TeltaDor.Commands.FirmwareUpdateCommand GetStartFlashCommand(out int checkInterval, out int retryCount)
			{
				checkInterval = 4000;
				retryCount = 7;
				return new TeltaDor.Commands.FWStatusRequest();
			}

			/// <summary>
			/// slControlDevice Refreshes its properties and compares its own firmware with the given firmware version. If they are equal it returns a successfull result, otherwise wrong version.
			/// </summary>
			public slControlDevice.FirmwareUpdateResult AfterUpdateCheck(slControlDevice device)
			{
				// no breakpoints while debugging during update!
				if (device.FirmwareVersion != null && device.FirmwareVersion.Equals(firmware.Version))
				{
					device.RefreshDeviceProperties(DeviceProperties.HWType | DeviceProperties.Version | DeviceProperties.BootloaderVersion | 
						DeviceProperties.MacAddress | DeviceProperties.SerialNumber | DeviceProperties.AvailableExtPeriphery |
						DeviceProperties.TTL | DeviceProperties.DeviceName | DeviceProperties.Dali2TypeFunctionalities, true);
					return slControlDevice.FirmwareUpdateResult.Successful;
				}
				return slControlDevice.FirmwareUpdateResult.ErrorWrongVersionReply;
			}

			#endregion
		}

		#endregion
	}

	#endregion
}
