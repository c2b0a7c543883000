/*
 * Maps each external device type to its concrete RadarFirmware class, and turns a FirmwareInfo
 * record into an IFirmware object. The static constructor finds the classes once. GetFirmware
 * builds the internal controller firmware itself and creates radar firmware from that map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BridaLio.Sensors;

namespace BridaLio.FirmwareUpdate
{
	public static class FirmwareExtensions
	{
		public static readonly IReadOnlyDictionary<ExternalDeviceType, Type> RadarFirmwares;

		static FirmwareExtensions()
		{
			var parentType = typeof(RadarFirmware);
			// Each match is instantiated once just to read its Info. It therefore needs a
			// parameterless constructor, and two classes with the same Info make ToDictionary
			// throw inside the type initializer.
			var radarTypes = Assembly.GetExecutingAssembly().GetTypes().Where((type) => type.IsClass && !type.IsAbstract && parentType.IsAssignableFrom(type));
			var dictionary = radarTypes.ToDictionary(type => (ExternalDeviceType) ((RadarFirmware)Activator.CreateInstance(type)).Info);

			RadarFirmwares = dictionary;
		}

		public static IFirmware GetFirmware(this FirmwareInfo firmware)
		{
			if (firmware.Type == ExternalDeviceType.FenvozoInternal)
			{
				Func<HWDeviceTypes, bool> check;
				switch (firmware.FirmwareId)
				{
					case 0:
						check = EnumExtensions.IsGen1;
						break;
					case 1:
						check = EnumExtensions.IsGen2WithCellular;
						break;
					case 2:
						check = EnumExtensions.IsGen2NonCellular;
						break;
					default:
						throw new ArgumentException($"Firmware Info cannot be converted. Firmware ID '{firmware.FirmwareId}' is not recognized", nameof(firmware.FirmwareId));
				}

				// FirmwareId 0 leaves SubVersion null; ids 1 and 2 copy it.
				return new slControlDeviceFirmware
				{
					Version = firmware.Version,
					DeviceTypes = Enum.GetValues(typeof(HWDeviceTypes)).Cast<HWDeviceTypes>().Where(check).ToArray(),
					FirmwareId = firmware.FirmwareId,
					SubVersion = firmware.FirmwareId <= 0 ? (ushort?)null : firmware.SubVersion
				};
			}

			Type type;
			// Returns null for device types with no registered radar firmware.
			if (!RadarFirmwares.TryGetValue(firmware.Type, out type))
			{
				return null;
			}

			// Each call returns a fresh instance, so callers never share version fields.
			var radarFirmware = (RadarFirmware)Activator.CreateInstance(type);

			radarFirmware.Version = firmware.Version;
			radarFirmware.FirmwareId = firmware.FirmwareId;
			radarFirmware.SubVersion = firmware.SubVersion;

			return radarFirmware;
		}
	}

	public struct FirmwareInfo
	{
		public byte Id { get; set; }
		public ushort SizeKB { get; set; }
		public ExternalDeviceType Type { get; set; }

		public ushort FirmwareId { get; set; }
		public Version Version { get; set; }
		public ushort SubVersion { get; set; }
	}
}
