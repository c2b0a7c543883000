/*
 * Packages radar-sensor firmware as XML, with the image AES-encrypted as base64 and a big-endian
 * hex CRC-16, and decides whether a package can be flashed onto a device. RadarFirmware keeps the
 * decrypted image in a MemoryStream. CreateFromRawImage or the EncryptedFWImage setter fills that
 * stream, and Save and Load round-trip it through XmlSerializer, where the root element name picks
 * the concrete subclass. Each subclass sets size limits, version text format and compatibility
 * rules against the device's external sensor. Each also supplies a nested UpdateInfo that gives
 * the status command to poll while flashing, maps the status reply and checks the version
 * afterwards. The Quazhar variants also read the hardware type and the allowed hardware-version
 * range from fixed offsets in the image.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using BridaLio.TeltaDor.Commands;
using System.Xml;
using System.Xml.Serialization;
using BridaLio.FirmwareUpdate;
using Logging;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Text;
using System.Collections.Generic;

using Log = Logging.Log;

namespace BridaLio.Sensors
{
	#region RadarFirmware
	/// <summary>
	/// Each concrete subclass declares its own XmlRoot, and CreateSerializer uses that root name on
	/// load to choose the type to deserialize.
	/// </summary>
	[XmlRoot("RadarFirmware")]
	public abstract class RadarFirmware : IFirmware
	{
		/// <summary>
		/// AES key.
		/// </summary>
		private static readonly byte[] KEY = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };  // placeholder key

		/// <summary>
		/// Initializing vector.
		/// </summary>
		private static readonly byte[] IV = { 0x9A, 0x42, 0x23, 0x86, 0x9F, 0x2A, 0xAA, 0x59, 0xFF, 0x98, 0x1B, 0xCE, 0x91, 0x74, 0xA2, 0x59 };  // don't modify!

		/// <summary>
		/// Holds the flash parameters and reply mapping shared by every subclass; the subclass
		/// constructor must set firmware, because AfterUpdateCheck dereferences it.
		/// </summary>
		public abstract class UpdateInfo : IFirmwareUpdateInfo
		{
			internal RadarFirmware firmware;

			public abstract int FlashTimout { get; }

			public abstract int WaitTimeAfterUpdate { get; }
			public abstract int AfterUpdateRefreshPropertiesRetryCount { get; }
			public abstract int AfterUpdateRefreshInterval { get; }

			/// <summary>
			/// AfterUpdateCheck refreshes ExternalDeviceAll minus this set, so static properties
			/// are not re-read after flashing.
			/// </summary>
			public DeviceProperties AfterUpdateRefreshProperties => DeviceProperties.ExternalDeviceStatic;

			/// <summary>
			/// Subclasses return a RadarFWStatusRequest plus the poll interval and retry count
			/// through the out parameters; its reply, or null when none came, is then mapped by
			/// GetStartFlashCommandResult.
			/// </summary>
			public abstract FirmwareUpdateCommand GetStartFlashCommand(out int checkInterval, out int retryCount);

			public slControlDevice.FirmwareUpdateResult AfterUpdateCheck(slControlDevice device)
			{
				// A missing device, external device or firmware version gives Exception rather
				// than a version mismatch.
				if (device?.ExternalDevice?.FirmwareVersion != null)
				{
					// The refresh is forced before the comparison so the version read is the one
					// reported after flashing. System.Version equality compares every component,
					// so 1.2 and 1.2.0 are unequal and give ErrorWrongVersionReply.
					device.RefreshDeviceProperties(DeviceProperties.ExternalDeviceAll & ~AfterUpdateRefreshProperties, force: true);
					if (device.ExternalDevice.FirmwareVersion.Equals(firmware.Version))
						return slControlDevice.FirmwareUpdateResult.Successful;
					else
						return slControlDevice.FirmwareUpdateResult.ErrorWrongVersionReply;
				}
				else
					return slControlDevice.FirmwareUpdateResult.Exception;
			}

			public slControlDevice.FirmwareUpdateResult GetStartFlashCommandResult(FirmwareUpdateCommand statusResponse)
			{
				// Null means polling got no reply at all, which gets its own result; a reply of
				// any other type is treated as Exception.
				if (statusResponse == null)
					return slControlDevice.FirmwareUpdateResult.ErrorNoAnswerAfterFlashing;

				var radarStatusResponse = statusResponse as RadarFWStatusResponse;
				if (radarStatusResponse == null)
					return slControlDevice.FirmwareUpdateResult.Exception;

				// Only Successful and CRCError have dedicated results; every other status,
				// including values not listed, maps to Exception.
				switch (radarStatusResponse.Status)
				{
					case FirmwareUpdateStatus.BootloaderInitFailure: return slControlDevice.FirmwareUpdateResult.Exception;
					case FirmwareUpdateStatus.BootloaderNoAnswer: return slControlDevice.FirmwareUpdateResult.Exception;
					case FirmwareUpdateStatus.CRCError: return slControlDevice.FirmwareUpdateResult.ErrorInvalidCRC;
					case FirmwareUpdateStatus.NoSensorAck: return slControlDevice.FirmwareUpdateResult.Exception;
					case FirmwareUpdateStatus.Successful: return slControlDevice.FirmwareUpdateResult.Successful;
					case FirmwareUpdateStatus.TransmissionAborted: return slControlDevice.FirmwareUpdateResult.Exception;
					case FirmwareUpdateStatus.TransmissionError: return slControlDevice.FirmwareUpdateResult.Exception;
					default: return slControlDevice.FirmwareUpdateResult.Exception;
				}
			}
		}

		/// <summary>
		/// Used for both directions by EncryptedFWImage; the constructor sets it to AES with the
		/// static key and IV, so files written with one key can only be read back with the same
		/// one.
		/// </summary>
		[XmlIgnore]
		public SymmetricAlgorithm CryptAlogrithm { get; set; }

		/// <summary>
		/// Firmware version.
		/// </summary>
		[XmlIgnore]
		public System.Version Version { get; set; }

		/// <summary>
		/// Serialized text form of Version; each subclass decides how many components it writes and
		/// parses.
		/// </summary>
		[XmlElement("Version")]
		public abstract string VersionString { get; set; }

		/// <summary>
		/// Firmware release date.
		/// </summary>
		[XmlElement("ReleaseDate", DataType = "date")]
		public DateTime ReleaseDate { get; set; }

		/// <summary>
		/// Firmware release notes.
		/// </summary>
		[XmlElement("ReleaseNotes")]
		public string ReleaseNotes { get; set; }

		/// <summary>
		/// Size of firmware in bytes.
		/// </summary>
		[XmlIgnore]
		public uint Size
		{
			get
			{
				// Size is the length of the decrypted image, or 0 before any image has been
				// loaded.
				if (Stream != null)
					return (uint)Stream.Length;
				else
					return 0;
			}
		}

		/// <summary>
		/// Stream to firmware data.
		/// </summary>
		[XmlIgnore]
		public MemoryStream Stream { get; private set; }

		/// <summary>
		/// Encrypted firmware image.
		/// </summary>
		[XmlElement("FirmwareImage", DataType = "base64Binary")]
		public byte[] EncryptedFWImage
		{
			// Called by XmlSerializer on save: encrypts the whole plaintext image from position 0.
			// Because the IV is reset on every call, the same image always yields the same
			// ciphertext. With the default PKCS7 padding, a 32768-byte image becomes 32784 bytes,
			// because an exact multiple of the 16-byte block still gets a full padding block.
			// Stream must not be null, and its position is left at the end.
			get
			{
				byte[] result;
				MemoryStream tempStream = new MemoryStream();
				CryptAlogrithm.IV = IV;
				CryptoStream cryptStream = new CryptoStream(tempStream, CryptAlogrithm.CreateEncryptor(), CryptoStreamMode.Write);
				try
				{
					Stream.Position = 0;
					Stream.CopyTo(cryptStream);
					// Without FlushFinalBlock the last padded block would never reach tempStream
					// and the saved image could not be decrypted.
					cryptStream.FlushFinalBlock();
					tempStream.Position = 0;
					result = tempStream.ToArray();
				}
				finally { cryptStream.Close(); }

				return result;
			}
			// Called by XmlSerializer on load: decrypts into a new stream and replaces Stream.
			// CheckSum is not recomputed here; it comes from the Checksum element, and Validate
			// compares the two.
			set
			{
				MemoryStream tempStream = new MemoryStream();
				// CreateDecryptor uses the current Key and IV, so the IV is reset in case anything
				// changed it since construction.
				CryptAlogrithm.IV = IV;
				CryptoStream cryptStream = new CryptoStream(new MemoryStream(value), CryptAlogrithm.CreateDecryptor(), CryptoStreamMode.Read);
				try
				{
					cryptStream.CopyTo(tempStream);
				}
				finally { cryptStream.Close(); }

				// Rewound so that later readers, such as the CRC or the header offsets, start at
				// the first byte.
				tempStream.Position = 0;
				Stream = tempStream;
			}
		}

		/// <summary>
		/// Checksum of firmware.
		/// </summary>
		/// <remarks>
		/// We use HexChecksum for serialization as the XmlSerializer doesn't handle two-octet fields correctly (Always little endian...).
		/// Therefore we use inplementations where we set a [ushort] field as whole unit, which concerting the byte order automatically,
		/// with an HexBinary field and let the conversion do explicitly.
		/// </remarks>
		[XmlElement("Checksum", DataType = "hexBinary")]
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]  // hide the property in the designer because a UInt16 is serialized directly as a Int32!
		public byte[] HexChecksum
		{
			// Big-endian on both sides: CheckSum 0x1234 gives bytes 12 34, written as hex "1234".
			// The setter reads only the first two bytes and needs at least two.
			get {return new byte[] { (byte) (CheckSum >> 8), (byte) CheckSum}; }
			set { CheckSum = (ushort) ((value[0] << 8) | value[1]); }
		}

		/// <summary>
		/// CRC-16 of the plaintext image; CalcCheckSum sets it on raw import and the Checksum
		/// element sets it on load, and IsChecksumValid recomputes it to compare.
		/// </summary>
		[XmlIgnore]
		public ushort CheckSum { get; set; }

		/// <summary>
		/// Filename associated with this instance.
		/// Set when loaded from or saved to file. After a save operation,
		/// the file name reflect the name given on the save operation.
		/// </summary>
		[XmlIgnore]
		public string FileName { get; set; }

		/// <summary>
		/// XmlSerializer needs this parameterless path through the subclasses. Setting ReleaseNotes
		/// to an empty string makes an unset value serialize as an empty element rather than being
		/// omitted.
		/// </summary>
		public RadarFirmware()
		{
			CryptAlogrithm = new AesManaged();
			CryptAlogrithm.IV = IV;
			CryptAlogrithm.Key = KEY;
			ReleaseNotes = "";
		}

		/// <summary>
		/// Create firmware data from raw firmware file.
		/// </summary>
		public void CreateFromRawImage(string fileName)
		{
			// The stream overload does the size check, the copy and the CRC; this overload adds
			// the version and date taken from the file.
			using (var fwImage = new FileStream(fileName, FileMode.Open, FileAccess.Read))
			{
				CreateFromRawImage(fwImage);

				// Takes the first standalone single-digit x.y.z in the file name, e.g.
				// "radar_2.7.5" gives 2.7.5. "fw_12.3.4" does not match because of the lookbehind
				// and lookahead, so Version keeps its previous value.
				var matches = Regex.Match(Path.GetFileNameWithoutExtension(fileName), @"(?<!\d)\d\.\d\.\d(?!\d)", RegexOptions.CultureInvariant);
				Version version;
				if (matches.Success && Version.TryParse(matches.Value, out version))
					this.Version = version;

				fwImage.Close();
			}
			// Creation time of the file, in local time, becomes the release date.
			ReleaseDate = File.GetCreationTime(fileName);
			FileName = this.FileName;
		}

		/// <summary>
		/// Create firmware data image from stream..
		/// </summary>
		public void CreateFromRawImage(Stream rawImageStream)
		{
			// The limits come from the subclass, e.g. Ralab accepts 32768 to 262144 bytes
			// inclusive. Both checks run before Stream is replaced, so a rejected file leaves the
			// current image intact. The source stream must support Length.
			if (rawImageStream.Length > MAX_FWLENGTH)
			{
				throw new Exception(GlobalStrings.FirmwareUpdate_InvalidFileTooLarge);
			}
			if (rawImageStream.Length < MIN_FWLENGTH)
			{
				throw new Exception(GlobalStrings.FirmwareUpdate_InvalidFileTooShort);
			}
			Stream = new MemoryStream();
			// Copies from the source's current position; the CRC then covers the whole copy, and
			// the final rewind leaves Stream ready for reading.
			rawImageStream.CopyTo(Stream);
			CalcCheckSum();
			Stream.Position = 0;
		}

		private void CalcCheckSum()
		{
			// The CRC must start at byte 0 whatever position earlier readers left behind.
			Stream.Position = 0;
			this.CheckSum = Crc16.ComputeChecksum(Stream);
		}


		public virtual string GetCurrentFirmwareVersionAsString(slControlDevice device)
		{
			// Shows "-" when the subclass finds no version on the device.
			return GetCurrentFirmwareVersion(device)?.ToString() ?? "-";
		}


		/// <summary>
		/// Store firmware to file: Overwrite original file if file name is defined.
		/// </summary>
		public void Save()
		{
			// FileName is set only by Save(string), so this works only after a save to a named
			// file.
			if (string.IsNullOrWhiteSpace(this.FileName))
				throw new Exception("FileName property not set!");

			Save(this.FileName);
		}

		/// <summary>
		/// Store firmware to stream.
		/// </summary>
		public void Save(Stream stream)
		{
			var xmlWriterSettings = new XmlWriterSettings();
			xmlWriterSettings.Encoding = Encoding.UTF8;
			xmlWriterSettings.Indent = true;
			xmlWriterSettings.IndentChars = "\t";
			xmlWriterSettings.NewLineChars = Environment.NewLine;
			xmlWriterSettings.ConformanceLevel = ConformanceLevel.Document; // [ConformanceLevel.Document] ensures the handling of comments outside of the root element

			// XmlWriter.Create leaves the caller's stream open by default, which lets
			// SaveToXmlString rewind and read it after the writer is disposed.
			using (XmlWriter sw = XmlWriter.Create(stream, xmlWriterSettings))
			{
				Save(sw);
			}
		}

		/// <summary>
		/// Store the firmware update data to file with given name.
		/// </summary>
		public void Save(String fileName)
		{
			// FileMode.Create truncates an existing file. FileName changes only after
			// serialization succeeds.
			var fileStream = new FileStream(fileName, FileMode.Create,FileAccess.Write);
			try
			{
				this.Save(fileStream);
				this.FileName = fileName;
			}
			finally { fileStream.Close(); }
		}

		/// <summary>
		/// Store the firmware update data to xml stream.
		/// </summary>
		public void Save(XmlWriter writer)
		{
			// The serializer is built for the runtime type, so the root element carries the
			// subclass's XmlRoot name that CreateSerializer needs on load.
			var serializer = new XmlSerializer(GetType());
			serializer.Serialize(writer, this);
		}

		public string SaveToXmlString()
		{
			MemoryStream Temp = new MemoryStream();
			this.Save(Temp);
			Temp.Position = 0;
			// The writer emits UTF-8; StreamReader detects and drops a leading byte-order mark, so
			// the string starts at the XML declaration.
			return new StreamReader(Temp, Encoding.UTF8).ReadToEnd();
		}

		public void Validate()
		{
			// Recomputes the CRC over the current image and compares it with the stored CheckSum;
			// Stream must already be loaded.
			if (!this.IsChecksumValid)
				throw new Exception(GlobalStrings.FirmwareUpdate_InvalidChecksum);
		}

		/// <summary>
		/// Returns true if the device type belongs to a light point device class.
		/// </summary>
		public bool IsValidForDeviceType(HWDeviceTypes deviceType)
		{
			// Checks the device class only; each subclass's IsDeviceCompatible adds the
			// sensor-specific checks.
			return deviceType.GetDeviceClass() == HWDeviceClasses.LightPoint ||
			       deviceType.GetDeviceClass() == HWDeviceClasses.LightPointGen2;
		}

		/// <summary>
		/// Load firmware from a stream.
		/// </summary>
		public static RadarFirmware Load(Stream stream)
		{
			return Load(XmlReader.Create(stream));
		}

		private static XmlSerializer CreateSerializer(XmlReader reader)
		{
			// MoveToContent skips the declaration and any comments so LocalName is the root
			// element. The reader stays positioned there for Deserialize.
			reader.MoveToContent();
			switch (reader.LocalName)
			{
				case "RalabFirmware": return new XmlSerializer(typeof(RalabFirmware));
				case "QuazharERSFirmware": return new XmlSerializer(typeof(QuazharERSFirmware));
				case "QuazharIRSFirmware": return new XmlSerializer(typeof(QuazharIRSFirmware));
				case "GalvitorFirmware": return new XmlSerializer(typeof(GalvitorFirmware));
				case "Galvitor2Firmware": return new XmlSerializer(typeof(Galvitor2Firmware));
				case "AselightFirmware": return new XmlSerializer(typeof(AselightFirmware));
				// Any other root name falls back to slControlDeviceFirmware.
				default: return new XmlSerializer(typeof(slControlDeviceFirmware));
			}
		}

		public static RadarFirmware Load(XmlReader writer)
		{
			var serializer = CreateSerializer(writer);
			return (RadarFirmware)serializer.Deserialize(writer);
		}

		public static RadarFirmware Load(string xmlString)
		{
			return Load(XmlReader.Create(new StringReader(xmlString)));
		}

		[XmlIgnore]
		public bool IsChecksumValid
		{
			get
			{
				// Rewinds first because the header getters and EncryptedFWImage move the shared
				// stream position.
				Stream.Position = 0;
				var lChecksum = Crc16.ComputeChecksum(Stream);
				return CheckSum == lChecksum;
			}
		}

		public abstract System.Version GetCurrentFirmwareVersion(slControlDevice device);
		public abstract System.Version GetHardwareVersion(slControlDevice device);

		[XmlIgnore]
		public uint? InternalFlashTargetAddress
		{
			get
			{
				// The getter always reports 0, and the setter only logs an error and discards the
				// value.
				return 0;
			}
			set
			{
				Log.Error("Setting the internal flash target address is not supported for radar sensors");
			}
		}

		[XmlIgnore]
		public abstract ushort Info { get; }

		[XmlIgnore]
		public byte? OffsetInFileOfSourceData
		{
			// OffsetInFileOfSourceData is fixed at 0 and SourceBlockNumber at 1024 for every radar
			// subclass.
			get
			{
				return 0;
			}
		}

		[XmlIgnore]
		public ushort? SourceBlockNumber
		{
			get
			{
				return 1024;
			}
		}

		[XmlIgnore]
		public virtual ushort FirmwareId { get; set; }

		[XmlIgnore]
		public virtual ushort? SubVersion { get; set; }

		/// <summary>
		/// MAX_FWLENGTH and MIN_FWLENGTH are the inclusive byte bounds CreateFromRawImage enforces.
		/// </summary>
		[XmlIgnore]
		public abstract int MAX_FWLENGTH { get; }
		[XmlIgnore]
		public abstract int MIN_FWLENGTH { get; }

		public abstract IFirmwareUpdateInfo GetFirmwareUpdateInfo();
		public abstract bool IsDeviceCompatible(slControlDevice device);
		public abstract bool IsNewerFirmware(slControlDevice device);
		public abstract bool IsOlderFirmware(slControlDevice device);

		public virtual string VersionAsString => VersionString;
	}
	#endregion

	#region RalabFirmware
	/// <summary>
	/// Firmware with a three-part version for RalabMotionSensor devices, flashed by polling a
	/// RadarFWStatusRequest.
	/// </summary>
	[XmlRoot("RalabFirmware")]
	public class RalabFirmware : RadarFirmware
	{
		public class UpdateInfo : RadarFirmware.UpdateInfo
		{
			public override int FlashTimout => 120000;

			public override int WaitTimeAfterUpdate => 5000;
			public override int AfterUpdateRefreshPropertiesRetryCount => 3;
			public override int AfterUpdateRefreshInterval => 5000;

			internal UpdateInfo(RalabFirmware firmware)
			{
				this.firmware = firmware;
			}
			public override FirmwareUpdateCommand GetStartFlashCommand(out int checkInterval, out int retryCount)
			{
				// Polls every 5000 for up to 20 tries, about 20 × 5000 = 100000 in total, below
				// FlashTimout of 120000.
				checkInterval = 5000;
				retryCount = 20;
				return new RadarFWStatusRequest();
			}
		}

		public override ushort Info { get; } = 1;

		/// <summary>
		/// Newest firmware allowed on hardware type 0, checked in IsDeviceCompatible.
		/// </summary>
		public Version MAX_HWTYPE0_VERSION { get { return new Version(2, 7, 7); } }

		/// <summary>
		/// Maximum firmware length.
		/// </summary>
		public override int MAX_FWLENGTH
		{
			get
			{
				return 262144;
			}
		}

		/// <summary>
		/// Minimum firmware length.
		/// </summary>
		public override int MIN_FWLENGTH
		{
			get
			{
				return 32768;
			}
		}

		public override string VersionString
		{
			get
			{
				// Written as major.minor.build, e.g. 2.7.5.
				return Version == null ? "" : string.Format("{0}.{1}.{2}", Version.Major, Version.Minor, Version.Build);
			}
			set
			{
				// Null or empty text clears Version. Other text goes to the Version constructor,
				// which throws on malformed input and so aborts deserialization.
				if (value != null && value != "")
				{
					Version = new Version(value);
				}
				else
				{
					Version = null;
				}
			}
		}

		public override System.Version GetCurrentFirmwareVersion(slControlDevice device)
		{
			var externalDevice = device.ExternalDevice as RalabMotionSensor;
			return externalDevice?.FirmwareVersion;
		}

		public override IFirmwareUpdateInfo GetFirmwareUpdateInfo()
		{
			return new UpdateInfo(this);
		}

		public override Version GetHardwareVersion(slControlDevice device)
		{
			var externalDevice = device.ExternalDevice as RalabMotionSensor;
			return externalDevice?.HardwareVersion;
		}

		public override bool IsDeviceCompatible(slControlDevice device)
		{
			// The checks run from cheapest to most specific, and any failure returns false: device
			// class, sensor type, known firmware version, loaded config, then the hardware-type-0
			// ceiling.
			if (!IsValidForDeviceType(device.RawHWDeviceType))
				return false;

			var externalDevice = device.ExternalDevice as RalabMotionSensor;
			if (externalDevice == null)
				return false;

			if (externalDevice.FirmwareVersion == null)
				return false;

			if (!device.LoadedProperties.HasFlag(DeviceProperties.ExternalDeviceConfig))
				return false;

			// Applies only when the hardware version is known and the hardware type is 0. For
			// example, firmware 2.8.0 is refused while 2.7.7 is accepted.
			if ((externalDevice.HardwareVersion != null) && ((externalDevice.HardwareType == 0) && (this.Version > this.MAX_HWTYPE0_VERSION)))
				return false;

			return true;
		}

		public override bool IsNewerFirmware(slControlDevice device)
		{
			if (!IsDeviceCompatible(device))
				return false;

			var externalDevice = device.ExternalDevice as RalabMotionSensor;
			// Compatibility already guarantees the external device and its firmware version exist;
			// equal versions count as neither newer nor older.
			return (this.Version > externalDevice?.FirmwareVersion);
		}

		public override bool IsOlderFirmware(slControlDevice device)
		{
			if (!IsDeviceCompatible(device))
				return false;

			var externalDevice = device.ExternalDevice as RalabMotionSensor;
			return (this.Version < externalDevice?.FirmwareVersion);
		}
	}
	#endregion

	#region QuazharERSFirmware

	[XmlRoot("QuazharERSFirmware")]
	public class QuazharERSFirmware : RadarFirmware
	{
		/// <summary>
		/// Reads header fields from fixed offsets in the decrypted image: the hardware type at 120
		/// and the min, max and firmware versions at 122, 124 and 126, each two bytes.
		/// </summary>
		public sealed class UpdateInfo : RadarFirmware.UpdateInfo
		{
			const int HARDWARE_TYPE_OFFSET = 120;
			const int MIN_HARDWARE_VERSION_OFFSET = 122;
			const int MAX_HARDWARE_VERSION_OFFSET = 124;
			const int FIRMWARE_VERSION_OFFSET = 126;

			public override int FlashTimout => 120000;

			public override int WaitTimeAfterUpdate => 5000;
			public override int AfterUpdateRefreshPropertiesRetryCount => 3;
			public override int AfterUpdateRefreshInterval => 5000;

			internal UpdateInfo(QuazharERSFirmware firmware)
			{
				this.firmware = firmware;
				// Building an UpdateInfo replaces firmware.Version with the version in the image
				// header, overriding the Version element read from XML.
				if (firmware.Stream != null)
					this.firmware.Version = this.FirmwareVersion;
			}

			public ExternalDeviceType HardwareType
			{
				get
				{
					// Each header getter moves the shared stream position; code that reads the
					// stream afterwards rewinds it first.
					firmware.Stream.Position = HARDWARE_TYPE_OFFSET;
					// The BinaryReader is left undisposed, since disposing it would close the
					// firmware stream. The bytes are read big-endian, so 00 05 gives 5.
					var data = new BinaryReader(firmware.Stream).ReadBytes(2);
					return (ExternalDeviceType)Utils.BitConverterBE.ToUInt16(data, 0);
				}
			}

			public Version MinHardwareVersion
			{
				get
				{
					firmware.Stream.Position = MIN_HARDWARE_VERSION_OFFSET;
					// C# evaluates arguments left to right, so the first byte is the major part,
					// e.g. 01 03 gives 1.3. A read past the end returns -1, which makes the
					// Version constructor throw.
					return new Version(firmware.Stream.ReadByte(), firmware.Stream.ReadByte());
				}
			}

			public Version MaxHardwareVersion
			{
				get
				{
					firmware.Stream.Position = MAX_HARDWARE_VERSION_OFFSET;
					return new Version(firmware.Stream.ReadByte(), firmware.Stream.ReadByte());
				}
			}

			public Version FirmwareVersion
			{
				get
				{
					firmware.Stream.Position = FIRMWARE_VERSION_OFFSET;
					return new Version(firmware.Stream.ReadByte(), firmware.Stream.ReadByte());
				}
			}
			public override FirmwareUpdateCommand GetStartFlashCommand(out int checkInterval, out int retryCount)
			{
				checkInterval = 5000;
				retryCount = 20;
				return new RadarFWStatusRequest();
			}
		}

		/// <summary>
		/// Info values differ per subclass: 1 for Ralab, 200 here and 201 for IRS.
		/// </summary>
		public override ushort Info { get; } = 200;

		/// <summary>
		/// Maximum firmware length.
		/// </summary>
		public override int MAX_FWLENGTH
		{
			get
			{
				return 262144;
			}
		}

		/// <summary>
		/// Minimum firmware length.
		/// </summary>
		public override int MIN_FWLENGTH
		{
			get
			{
				return 8192;
			}
		}

		public override string VersionString
		{
			get
			{
				// Written as major.minor, e.g. 1.3, matching the two-byte header version.
				return Version == null ? "" : string.Format("{0}.{1}", Version.Major, Version.Minor);
			}
			set
			{
				if (value != null && value != "")
				{
					Version = new Version(value);
				}
				else
				{
					Version = null;
				}
			}
		}

		public override System.Version GetCurrentFirmwareVersion(slControlDevice device)
		{
			var externalDevice = device.ExternalDevice as QuazharMotionSensor;
			return externalDevice?.FirmwareVersion;
		}

		public override IFirmwareUpdateInfo GetFirmwareUpdateInfo()
		{
			return new QuazharERSFirmware.UpdateInfo(this);
		}

		public override Version GetHardwareVersion(slControlDevice device)
		{
			var externalDevice = device.ExternalDevice as QuazharMotionSensor;
			return externalDevice?.HardwareVersion;
		}

		public override bool IsDeviceCompatible(slControlDevice device)
		{
			// Creating the info first means the header version replaces Version even when a later
			// check returns false. With no image loaded, only the device-side checks apply.
			var info = this.Stream == null ? null : (UpdateInfo)this.GetFirmwareUpdateInfo();
			if (!IsValidForDeviceType(device.RawHWDeviceType))
				return false;

			var externalDevice = device.ExternalDevice as QuazharMotionSensor;
			if (externalDevice == null)
				return false;

			if (externalDevice.FirmwareVersion == null)
				return false;

			if (!device.LoadedProperties.HasFlag(DeviceProperties.ExternalDeviceConfig))
				return false;

			// Both the device's reported hardware type and the image header must say QuazharERS.
			if (device.ExternalDeviceHardwareType != ExternalDeviceType.QuazharERS)
				return false;

			if (info != null)
			{
				if (info.HardwareType != ExternalDeviceType.QuazharERS)
					return false;
				// The range is inclusive: with min 1.0 and max 2.5, a device at 2.5 passes and one
				// at 2.6 fails. An unknown hardware version fails only when an image is loaded.
				if (externalDevice.HardwareVersion == null || externalDevice.HardwareVersion < info.MinHardwareVersion || externalDevice.HardwareVersion > info.MaxHardwareVersion)
					return false;
			}
			return true;
		}

		public override bool IsNewerFirmware(slControlDevice device)
		{
			if (!IsDeviceCompatible(device))
				return false;

			var externalDevice = device.ExternalDevice as QuazharMotionSensor;
			return (this.Version > externalDevice?.FirmwareVersion);
		}

		public override bool IsOlderFirmware(slControlDevice device)
		{
			if (!IsDeviceCompatible(device))
				return false;

			var externalDevice = device.ExternalDevice as QuazharMotionSensor;
			return (this.Version < externalDevice?.FirmwareVersion);
		}
	}
	#endregion

	#region QuazharIRSFirmware

	/// <summary>
	/// Same header layout and flash parameters as QuazharERSFirmware, but it targets QuazharIRS and
	/// needs stricter loaded properties.
	/// </summary>
	[XmlRoot("QuazharIRSFirmware")]
	public class QuazharIRSFirmware : RadarFirmware
	{
		public sealed class UpdateInfo : RadarFirmware.UpdateInfo
		{
			const int HARDWARE_TYPE_OFFSET = 120;
			const int MIN_HARDWARE_VERSION_OFFSET = 122;
			const int MAX_HARDWARE_VERSION_OFFSET = 124;
			const int FIRMWARE_VERSION_OFFSET = 126;

			public override int FlashTimout => 120000;

			public override int WaitTimeAfterUpdate => 5000;
			public override int AfterUpdateRefreshPropertiesRetryCount => 3;
			public override int AfterUpdateRefreshInterval => 5000;

			internal UpdateInfo(QuazharIRSFirmware firmware)
			{
				this.firmware = firmware;
				if (firmware.Stream != null)
					this.firmware.Version = this.FirmwareVersion;
			}

			public ExternalDeviceType HardwareType
			{
				get
				{
					firmware.Stream.Position = HARDWARE_TYPE_OFFSET;
					var data = new BinaryReader(firmware.Stream).ReadBytes(2);
					return (ExternalDeviceType)Utils.BitConverterBE.ToUInt16(data, 0);
				}
			}

			public Version MinHardwareVersion
			{
				get
				{
					firmware.Stream.Position = MIN_HARDWARE_VERSION_OFFSET;
					return new Version(firmware.Stream.ReadByte(), firmware.Stream.ReadByte());
				}
			}

			public Version MaxHardwareVersion
			{
				get
				{
					firmware.Stream.Position = MAX_HARDWARE_VERSION_OFFSET;
					return new Version(firmware.Stream.ReadByte(), firmware.Stream.ReadByte());
				}
			}

			public Version FirmwareVersion
			{
				get
				{
					firmware.Stream.Position = FIRMWARE_VERSION_OFFSET;
					return new Version(firmware.Stream.ReadByte(), firmware.Stream.ReadByte());
				}
			}
			public override FirmwareUpdateCommand GetStartFlashCommand(out int checkInterval, out int retryCount)
			{
				checkInterval = 5000;
				retryCount = 20;
				return new RadarFWStatusRequest();
			}
		}

		/// <summary>
		/// Info differs from the ERS value of 200.
		/// </summary>
		public override ushort Info { get; } = 201;

		/// <summary>
		/// Maximum firmware length.
		/// </summary>
		public override int MAX_FWLENGTH
		{
			get
			{
				return 262144;
			}
		}

		/// <summary>
		/// Minimum firmware length.
		/// </summary>
		public override int MIN_FWLENGTH
		{
			get
			{
				return 8192;
			}
		}

		public override string VersionString
		{
			get
			{
				return Version == null ? "" : string.Format("{0}.{1}", Version.Major, Version.Minor);
			}
			set
			{
				if (value != null && value != "")
				{
					Version = new Version(value);
				}
				else
				{
					Version = null;
				}
			}
		}

		public override System.Version GetCurrentFirmwareVersion(slControlDevice device)
		{
			var externalDevice = device.ExternalDevice as QuazharMotionSensor;
			return externalDevice?.FirmwareVersion;
		}

		public override IFirmwareUpdateInfo GetFirmwareUpdateInfo()
		{
			return new QuazharIRSFirmware.UpdateInfo(this);
		}

		public override Version GetHardwareVersion(slControlDevice device)
		{
			var externalDevice = device.ExternalDevice as QuazharMotionSensor;
			return externalDevice?.HardwareVersion;
		}

		public override bool IsDeviceCompatible(slControlDevice device)
		{
			// Creating the info here overwrites Version from the image header, just as in the ERS
			// variant.
			var info = this.Stream == null ? null : (UpdateInfo)this.GetFirmwareUpdateInfo();
			if (!IsValidForDeviceType(device.RawHWDeviceType))
				return false;

			var externalDevice = device.ExternalDevice as QuazharMotionSensor;
			if (externalDevice == null)
				return false;

			if (externalDevice.FirmwareVersion == null)
				return false;

			// HasFlag on the combined ExternalDeviceAll value needs every one of its bits loaded,
			// a stricter test than the ERS variant's ExternalDeviceConfig.
			if (!device.LoadedProperties.HasFlag(DeviceProperties.ExternalDeviceAll))
				return false;

			if (device.ExternalDeviceHardwareType != ExternalDeviceType.QuazharIRS)
				return false;

			if (info != null)
			{
				if (info.HardwareType != ExternalDeviceType.QuazharIRS)
					return false;
				// Inclusive hardware-version range taken from header offsets 122 and 124; an
				// unknown device hardware version fails.
				if (externalDevice.HardwareVersion == null || externalDevice.HardwareVersion < info.MinHardwareVersion || externalDevice.HardwareVersion > info.MaxHardwareVersion)
					return false;
			}
			return true;
		}

		public override bool IsNewerFirmware(slControlDevice device)
		{
			if (!IsDeviceCompatible(device))
				return false;

			var externalDevice = device.ExternalDevice as QuazharMotionSensor;
			return (this.Version > externalDevice?.FirmwareVersion);
		}

		public override bool IsOlderFirmware(slControlDevice device)
		{
			if (!IsDeviceCompatible(device))
				return false;

			var externalDevice = device.ExternalDevice as QuazharMotionSensor;
			return (this.Version < externalDevice?.FirmwareVersion);
		}
	}
	#endregion
}
