/*
 * Parses and builds the tagged parameter list that devices report. Each entry is a one-byte
 * ConfigParameterId followed by a payload whose layout depends on that id. Deserialize walks the
 * buffer entry by entry, fills the matching nullable properties and records each fully read id in
 * DeserializedParameters. It stops at a None id, an unknown id, an oversize marker or a truncated
 * payload. WriteData goes the other way for a fixed set of five parameters, and writes a lone None
 * byte when none of them is set. The nested Helper maps ids to DeviceProperties flags and, through
 * per-entry predicates, works out which flags a given device supports.
 */
using BridaLio.Colors;
using BridaLio.Sensors;
using BridaLio.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// Created list of parameter responses
    /// </summary>
    public class ConfigParams
    {
        /// <summary>
        /// Official enumeration of possible parameter types to be fetched with this command
        /// Parameter Ids are bytes in size
        /// Parameters do have also different size depending on device itself
        /// Not every device supports every source module
        /// </summary>
        public enum ConfigParameterId : byte
        {
            /// <summary>
            /// Id 0 stops Deserialize without being recorded, and WriteData writes it alone when it
            /// has no parameter to write.
            /// </summary>
            None = 0,
            TiltSensorData = 1,
            CellularData = 2,
            CurrentPowerConsumption = 3,
            AdnexoSensorData = 4,
            AstroClockTimes = 5,
            EvgTypeFunction = 6,
            FirmwareId = 7,
            GpsCoordinatesVolatile = 8,
            PeripheryError = 9,
            GlobalConfigHash = 10,
            InRangeDevices = 11,
            EnviroSensorData = 12,
            ExtraChannelBrightnesses = 13,
            EvgTypeFunctions4Channel = 14,
            ActiveLightSwitchStates = 15,
            /// <summary>
            /// Deserialize treats this id as the last one it reads: it sets a flag and stops.
            /// </summary>
            ExtendedDataPayloadOversize = 16,
            /// <summary>
            /// GatewayManagedDevices, UntrustInRangeDevices, DateTime and CellularConfigHash are
            /// stepped over by Deserialize, so only their ids reach DeserializedParameters.
            /// </summary>
            GatewayManagedDevices = 17,
            UntrustInRangeDevices = 18,
            SwitchOutputStates = 19,
            DateTime = 20,
            AmbientLightRefValue = 21,
            HardwareSubType = 22,
            CellularConfigHash = 23,
            ColorOutput = 24
        }

        /// <summary>
        /// Pairs a parameter id with the DeviceProperties flag it maps to and an optional predicate
        /// that decides whether a device supports it.
        /// </summary>
        public struct Compatibility
        {
            public ConfigParameterId Parameter { get; set; }
            public DeviceProperties Properties { get; set; }
            public DeviceCompatibleFilter DeviceFilter { get; set; }

            /// <summary>
            /// Leaves DeviceFilter null, which GetSupportedProperties counts as supported by every
            /// device.
            /// </summary>
            public Compatibility(ConfigParameterId parameter, DeviceProperties properties)
            {
                Parameter = parameter;
                Properties = properties;
                DeviceFilter  = null;
            }

            public Compatibility(ConfigParameterId parameter, DeviceProperties properties, DeviceCompatibleFilter deviceFilter)
            {
                Parameter = parameter;
                Properties = properties;
                DeviceFilter = deviceFilter;
            }

            /// <summary>
            /// Predicate over a device that returns true when the device can supply the parameter.
            /// </summary>
            public delegate bool DeviceCompatibleFilter(slControlDevice device);
        }

        public static class Helper
        {
            /// <summary>
            /// Lookup table shared by both Helper methods. EvgTypeFunction and
            /// EvgTypeFunctions4Channel map to the same flag, which the OR in the aggregations
            /// absorbs, and ids without an entry contribute no flag.
            /// </summary>
            public static readonly Compatibility[] ConfigParameterCompatibilities =
            {
                new Compatibility(ConfigParameterId.TiltSensorData, DeviceProperties.TiltSensor,  (device) => device.Capabilities.SupportsTiltSensor),
                new Compatibility(ConfigParameterId.EvgTypeFunction, DeviceProperties.Dali2TypeFunctionalities, (device) => device.Capabilities.SupportsDali2),
                new Compatibility(ConfigParameterId.PeripheryError, DeviceProperties.ExtPeripheryStatus, (device) => device.Capabilities.SupportsExtPeripheryInfo),
                new Compatibility(ConfigParameterId.EnviroSensorData, DeviceProperties.EnvironmentalSensor, (device) => device.Capabilities.SupportsEnvironmentalSensor),
                new Compatibility(ConfigParameterId.ExtraChannelBrightnesses, DeviceProperties.LedBrightness, (device) => device.Capabilities.SupportsMultipleChannels),
                new Compatibility(ConfigParameterId.EvgTypeFunctions4Channel, DeviceProperties.Dali2TypeFunctionalities, (device) => device.Capabilities.SupportsMultipleChannels)
            };

            /// <summary>
            /// ORs together the flags of all listed parameters, starting from None; for example,
            /// [TiltSensorData, EnviroSensorData] gives TiltSensor | EnvironmentalSensor. An id
            /// missing from the table gets the default Compatibility from FirstOrDefault, whose
            /// Properties is the zero value and adds no bit. An empty sequence yields the None
            /// seed.
            /// </summary>
            public static DeviceProperties GetPropertiesFromParameters(IEnumerable<ConfigParameterId> parameters)
            {
                // A null sequence is treated like an empty one instead of throwing.
                if (parameters is null)
                {
                    return DeviceProperties.None;
                }

                return parameters.Select(p => ConfigParameterCompatibilities.FirstOrDefault(c => c.Parameter == p).Properties).Aggregate(DeviceProperties.None, (current, flag) => current | flag);
            }

            /// <summary>
            /// ORs the flags of every table entry whose filter is null or returns true for the
            /// device, so a device that passes no filter gets None. For example, a device with only
            /// SupportsMultipleChannels yields LedBrightness | Dali2TypeFunctionalities.
            /// </summary>
            public static DeviceProperties GetSupportedProperties(slControlDevice device)
            {
                return ConfigParameterCompatibilities.Where(c => c.DeviceFilter is null || c.DeviceFilter(device)).Aggregate(DeviceProperties.None, (current, c) => current | c.Properties);
            }
        }

        /// <summary>
        /// Wraps data in its own stream and reader, so parsing starts at offset 0.
        /// </summary>
        public ConfigParams(byte[] data)
        {
            using (MemoryStream ms = new MemoryStream(data))
            using (BinaryReader br = new BinaryReader(ms))
            {
                this.Deserialize(data, br);
            }
        }

        /// <summary>
        /// Parses from the reader's current position. The bounds checks compare the stream position
        /// with data.Length, so br's stream must be the one over data or share its offsets.
        /// </summary>
        public ConfigParams(byte[] data, BinaryReader br)
        {
            this.Deserialize(data, br);
        }

        // Transform config params into bytes
        public byte[] GetData()
        {
            // Serializes through WriteData into a growable stream and returns the bytes written.
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter bw = new BinaryWriter(ms))
            {
                WriteData(bw);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Appends the set parameters in a fixed order (tilt, cellular, power, Adnexo sensor, astro
        /// clock), each as its id byte followed by its payload, with no terminator after the last
        /// one. The other properties, such as GPS or hashes, are not written.
        /// </summary>
        public void WriteData(BinaryWriter bw)
        {
            // Tracks whether any parameter was written, which decides whether the None fallback is
            // needed.
            bool validData = false;

            // Three signed bytes, one per axis, matching the 3-byte read in Deserialize.
            if (this.AccelerationData != null)
            {
                bw.Write((byte)ConfigParameterId.TiltSensorData);
                bw.Write(this.AccelerationData[0]);
                bw.Write(this.AccelerationData[1]);
                bw.Write(this.AccelerationData[2]);
                validData = true;
            }

            // Written only when provider, mode and RSSI are all set. The layout is id, length
            // byte, UTF-8 name, mode byte and signed RSSI byte; for example, provider "AB" gives
            // 02 02 41 42 followed by the mode and RSSI bytes.
            if (this.CellularProvider != null && this.CellularNetworkMode.HasValue && this.CellularRssiQualtity.HasValue)
            {
                bw.Write((byte)ConfigParameterId.CellularData);
                // The length byte counts the UTF-8 bytes written; names over 255 bytes wrap in the
                // cast.
                bw.Write((byte)Encoding.UTF8.GetByteCount(CellularProvider));
                bw.Write(Encoding.UTF8.GetBytes(CellularProvider));
                bw.Write(this.CellularNetworkMode.Value);
                bw.Write(this.CellularRssiQualtity.Value);
                validData = true;
            }

            if (this.PrimaryCurrentConsumptionInWatt.HasValue)
            {
                bw.Write((byte)ConfigParameterId.CurrentPowerConsumption);
                // Stored as a little-endian UInt16 in tenths of a watt: 12.34 W becomes
                // Math.Round(123.4) = 123, which Deserialize reads back as 12.3 W.
                bw.Write(BitConverterLE.GetBytes((UInt16)Math.Round(this.PrimaryCurrentConsumptionInWatt.Value * 10)));
                validData = true;
            }

            // Whether this entry is written depends on BatteryVoltage alone. Voltage and distance
            // are each scaled by 1000 into a little-endian UInt16, then the temperature value
            // follows; for example, 3.3 V is written as 3300.
            if (this.AdnexoSensorStatus.BatteryVoltage.HasValue)
            {
                bw.Write((byte)ConfigParameterId.AdnexoSensorData);
                bw.Write(BitConverterLE.GetBytes((UInt16)Math.Round(AdnexoSensorStatus.BatteryVoltage.Value * 1000)));
                bw.Write(BitConverterLE.GetBytes((UInt16)Math.Round(AdnexoSensorStatus.Distance.Value * 1000)));
                bw.Write(AdnexoSensorStatus.Temperature.Value);
                validData = true;
            }

            // Both times must be set. Only hour and minute go out, as four bytes, so the date part
            // and the seconds are lost.
            if (this.AstroClockTimeOn.HasValue && this.AstroClockTimeOff.HasValue)
            {
                bw.Write((byte)ConfigParameterId.AstroClockTimes);
                bw.Write((byte)this.AstroClockTimeOn.Value.Hour);
                bw.Write((byte)this.AstroClockTimeOn.Value.Minute);
                bw.Write((byte)this.AstroClockTimeOff.Value.Hour);
                bw.Write((byte)this.AstroClockTimeOff.Value.Minute);
                validData = true;
            }

            // At least one config parameter has been added
            if (!validData)
            {
                // With no parameter set, the result is the single byte 0, which Deserialize reads
                // as an immediate stop with nothing recorded.
                bw.Write((byte)ConfigParameterId.None);
            }
        }

        // Transform bytes into singleconfig params
        protected void Deserialize(byte[] data, BinaryReader br)
        {
            // Cleared by a malformed, unknown or terminating entry; the loop then exits and the
            // entry in progress is not recorded.
            bool valid = true;
            // Only DeserializedParameters is reset here, so the other properties keep their prior
            // value (null on a new instance) when their id is absent.
            DeserializedParameters = new List<ConfigParameterId>();
            
            // Bounded by data.Length rather than by the stream length, so stream positions are
            // taken as offsets into data.
            while (br.BaseStream.Position < data.Length && valid)
            {
                // Every byte value casts to the enum; values without a case fall to default and
                // stop parsing.
                ConfigParameterId cpid = (ConfigParameterId)br.ReadByte();
                switch (cpid)
                {
                    case ConfigParameterId.None:
                        valid = false;
                        break;
                    case ConfigParameterId.TiltSensorData:
                        // Each case checks the bytes left before reading, so a truncated payload
                        // stops parsing instead of running off the end of the stream.
                        if (data.Length - br.BaseStream.Position >= 3)
                        {
                            AccelerationData = new sbyte[] { br.ReadSByte(), br.ReadSByte(), br.ReadSByte() };
                        }
                        else valid = false;
                        break;
                    case ConfigParameterId.CellularData:
                        // Layout is a length byte, that many UTF-8 bytes, a network mode byte and
                        // a signed RSSI byte, so a 3-byte name needs 1 + 3 + 2 = 6 bytes after the
                        // id.
                        int len = 0;
                        if (data.Length - br.BaseStream.Position >= 1)
                        {
                            len = br.ReadByte();
                        }
                        else
                        {
                            valid = false;
                        }

                        if (data.Length - br.BaseStream.Position >= len)
                        {
                            this.CellularProvider = Encoding.UTF8.GetString(br.ReadBytes(len));
                        }
                        else
                        {
                            valid = false;
                        }

                        if (data.Length - br.BaseStream.Position >= 2)
                        {
                            this.CellularNetworkMode = br.ReadByte();
                            this.CellularRssiQualtity = br.ReadSByte();
                        }
                        else
                        {
                            valid = false;
                        }
                        break;
                    case ConfigParameterId.CurrentPowerConsumption:
                        if (data.Length - br.BaseStream.Position >= 2)
                        {
                            // Little-endian tenths of a watt: raw 123 gives 12.3.
                            this.PrimaryCurrentConsumptionInWatt = BitConverterLE.ToUInt16(br.ReadBytes(2), 0) / 10.0f;
                        }
                        else
                        {
                            valid = false;
                        }
                        break;
                    case ConfigParameterId.AdnexoSensorData:
                        // Two little-endian UInt16 values in thousandths (raw 3300 gives 3.3)
                        // followed by a signed temperature byte, 5 bytes in all.
                        if (data.Length - br.BaseStream.Position >= 5)
                        {
                            AdnexoSensorStatus = new AdnexoSensorStatus()
                            {
                                BatteryVoltage = BitConverterLE.ToUInt16(br.ReadBytes(2), 0) / 1000.0f,
                                Distance = BitConverterLE.ToUInt16(br.ReadBytes(2), 0) / 1000.0f,
                                Temperature = br.ReadSByte()
                            };
                        }
                        else
                        {
                            valid = false;
                        }
                        break;
                    case ConfigParameterId.AstroClockTimes:
                        if (data.Length - br.BaseStream.Position >= 4)
                        {
                            // Arguments are evaluated left to right, so the hour byte is read
                            // before the minute byte. The date is constant, so only hour and
                            // minute carry data, and an hour above 23 or a minute above 59 makes
                            // the DateTime constructor throw ArgumentOutOfRangeException.
                            this.AstroClockTimeOn = new DateTime(2000, 1, 1, br.ReadByte(), br.ReadByte(), 0);
                            this.AstroClockTimeOff = new DateTime(2000, 1, 1, br.ReadByte(), br.ReadByte(), 0);
                        }
                        else
                        {
                            valid = false;
                        }
                        break;
                    case ConfigParameterId.EvgTypeFunction:
                        // A single-gear entry is 6 bytes (index, address, status, 2-byte type,
                        // functionalities).
                        if (data.Length - br.BaseStream.Position >= 6)
                        {
                            // Stored as a one-element array; if both EVG ids appear, the later one
                            // overwrites EvgTypeFunctions.
                            EvgTypeFunctions = new[]
                            {
                                new EvgTypeFunction
                                {
                                    // Object initializers run in order, so the fields are read in
                                    // wire order: index, address, status, type, functionalities.
                                    Index = br.ReadByte(),
                                    Address = (EvgAddress)br.ReadByte(),
                                    Status = (Dali2EvgStatus)br.ReadByte(),
                                    Type = (Dali2EvgTypes)BitConverterLE.ToUInt16(br.ReadBytes(2), 0),
                                    Functionalities = (Dali2Functionalities)br.ReadByte()
                                }
                            };
                        }
                        else
                        {
                            valid = false;
                        }
                        break;
                    case ConfigParameterId.FirmwareId:
                        if (data.Length - br.BaseStream.Position >= 2)
                        {
                            // BinaryReader reads the UInt16 little-endian before the enum cast.
                            this.FirmwareId = (FirmwareIdentification)br.ReadUInt16();
                        }
                        else
                        {
                            valid = false;
                        }
                        break;
                    case ConfigParameterId.GpsCoordinatesVolatile:
                        // Two 4-byte floats, latitude then longitude, each converted from
                        // degrees-and-minutes form by DecodeNmeaFormat.
                        if (data.Length - br.BaseStream.Position >= 8)
                        {
                            this.GpsLatitude = (float)(this.DecodeNmeaFormat(br.ReadSingle()));
                            this.GpsLongitude = (float)(this.DecodeNmeaFormat(br.ReadSingle()));
                        }
                        else
                        {
                            valid = false;
                        }
                        break;
                    case ConfigParameterId.PeripheryError:
                        // As long as periphery errors may became bigger than 0xFF, periphery error byte length field is now
                        // also 0xFF
                        if (data.Length - br.BaseStream.Position >= 1)
                        {
                            // A length of 0 reads nothing and leaves PeripheryError unchanged, yet
                            // the id is still recorded.
                            byte peripheralStatusDataLen = br.ReadByte();
                            if (data.Length - br.BaseStream.Position >= peripheralStatusDataLen && peripheralStatusDataLen > 0)
                            {
                                // As long as there was only one periphery error, we read the first value only
                                this.PeripheryError = (ExtPeripheryHwStatus)br.ReadBytes(peripheralStatusDataLen).First();
                            }
                        }
                        else
                        {
                            valid = false;
                        }
                        break;
                    case ConfigParameterId.GlobalConfigHash:
                        if (data.Length - br.BaseStream.Position >= 4)
                        {
                            this.GlobalConfigHash = br.ReadUInt32();
                        }
                        else
                        {
                            valid = false;
                        }
                        break;
                    case ConfigParameterId.InRangeDevices:
                        if (data.Length - br.BaseStream.Position >= 1)
                        {
                            // Each entry is a UInt32 address plus a signed RSSI byte, 5 bytes in
                            // all; 3 devices need 15 bytes, and the most a count byte allows is
                            // 255 × 5 = 1275.
                            byte devicesCount = br.ReadByte();
                            int dataLength = devicesCount * (sizeof(UInt32) + sizeof(sbyte));
                            if (data.Length - br.BaseStream.Position >= dataLength)
                            {
                                this.InRangeDevices = new DeviceInRangeInfo[devicesCount];
                                for (int i = 0; i < devicesCount; i++)
                                {
                                    this.InRangeDevices[i] = new DeviceInRangeInfo
                                    {
                                        Address = br.ReadUInt32(),
                                        RSSI = br.ReadSByte()
                                    };
                                }
                            }
                            else
                            {
                                valid = false;
                            }
                        }
                        else
                        {
                            valid = false;
                        }
                        break;
                    case ConfigParameterId.EnviroSensorData:
                        if (data.Length - br.BaseStream.Position >= 1)
                        {
                            // The sub-payload goes to the environmental sensor response's parser,
                            // and only its Status is kept.
                            byte enviroDataLen = br.ReadByte();
                            if (data.Length - br.BaseStream.Position >= enviroDataLen)
                            {
                                GetEnvironmentalSensorStatusResponse response = new GetEnvironmentalSensorStatusResponse();
                                response.SetData(br.ReadBytes(enviroDataLen));
                                EnvironmentalSensorStatus = response.Status;
                            }
                        }
                        else
                        {
                            valid = false;
                        }
                        break;
                    case ConfigParameterId.ExtraChannelBrightnesses:
                        if (data.Length - br.BaseStream.Position >= 3)
                        {
                            // Exactly three brightness bytes, kept raw.
                            this.ExtraLedBrightnesses = br.ReadBytes(3);
                        }
                        else
                        {
                            valid = false;
                        }
                        break;
                    case ConfigParameterId.EvgTypeFunctions4Channel:
                        if (data.Length - br.BaseStream.Position >= 1)
                        {
                            // A count byte, then that many 6-byte entries in the EvgTypeFunction
                            // layout; 4 gears need 24 bytes, and a count of 0 yields an empty
                            // array.
                            byte controlGearsCount = br.ReadByte();
                            int dataLength = controlGearsCount * 6;

                            if (data.Length - br.BaseStream.Position >= dataLength)
                            {
                                // Select is lazy, and ToArray drives the reads once per gear, so
                                // entries come out in wire order.
                                EvgTypeFunctions = Enumerable.Range(0, controlGearsCount).Select(_ => new EvgTypeFunction
                                {
                                    Index = br.ReadByte(),
                                    Address = (EvgAddress)br.ReadByte(),
                                    Status = (Dali2EvgStatus)br.ReadByte(),
                                    Type = (Dali2EvgTypes)BitConverterLE.ToUInt16(br.ReadBytes(2), 0),
                                    Functionalities = (Dali2Functionalities)br.ReadByte()
                                }).ToArray();
                            }
                            else
                            {
                                valid = false;
                            }
                        }
                        else
                        {
                            valid = false;
                        }
                        break;
                    case ConfigParameterId.ActiveLightSwitchStates:
                        if (data.Length - br.BaseStream.Position >= 1)
                        {
                            // Bits 3 down to 0 map to elements 0 to 3, and the upper nibble is
                            // ignored; 0b0101 gives [false, true, false, true].
                            var states = br.ReadByte();
                            ActiveLightSwitchStates = new[]
                            {
                                (states & (1 << 3)) != 0,
                                (states & (1 << 2)) != 0,
                                (states & (1 << 1)) != 0,
                                (states & (1 << 0)) != 0,
                            };
                        }
                        else
                        {
                            valid = false;
                        }
                        break;
                    case ConfigParameterId.ExtendedDataPayloadOversize:
                        // The flag is set but the id is not recorded, because valid is already
                        // false when the loop checks it; any bytes after this marker stay unread.
                        ExtendedDataPayloadOversize = true;
                        valid = false;
                        //deserialization of further parameters not supported (for now)
                        break;
                    case ConfigParameterId.GatewayManagedDevices:
                        if (data.Length - br.BaseStream.Position >= 3)
                        {
                            // The payload is stepped over; only the id reaches
                            // DeserializedParameters.
                            br.BaseStream.Position += 3;
                        }
                        else
                        {
                            valid = false;
                        }
                        break;
                    case ConfigParameterId.UntrustInRangeDevices:
                        if (data.Length - br.BaseStream.Position >= 1)
                        {
                            var devices = br.ReadByte();
                            // Uses the same 5-byte entry size as InRangeDevices, but the entries
                            // are skipped rather than stored.
                            var len2 = devices * (sizeof(UInt32) + sizeof(sbyte));

                            if (data.Length - br.BaseStream.Position >= len2)
                            {
                                br.BaseStream.Position += len2;
                            }
                            else
                            {
                                valid = false;
                            }
                        }
                        else
                        {
                            valid = false;
                        }
                        break;
                    case ConfigParameterId.SwitchOutputStates:
                        if ( data.Length - br.BaseStream.Position >= 1)
                        {
                            // Bits 3, 2 and 1 map to elements 0, 1 and 2, and bit 0 and the upper
                            // nibble are ignored; 0b1010 gives [true, false, true].
                            var readByte = br.ReadByte();
                            SwitchOutputStates = new[]
                            {
                                (readByte & (1 << 3)) != 0,
                                (readByte & (1 << 2)) != 0,
                                (readByte & (1 << 1)) != 0
                            };
                        }
                        else {
                            valid = false;
                        }
                        break;
                    case ConfigParameterId.DateTime:
                        if (data.Length - br.BaseStream.Position >= 6)
                        {
                            // Six payload bytes are skipped without being stored.
                            br.BaseStream.Position = br.BaseStream.Position + 6;
                        }
                        else
                        {
                            valid = false;
                        }
                        break;
                    case ConfigParameterId.AmbientLightRefValue:
                        if (data.Length - br.BaseStream.Position >= 1)
                        {
                            AmbientLightRefValue = br.ReadByte();
                        }
                        else
                        {
                            valid = false;
                        }
                        break;
                    case ConfigParameterId.HardwareSubType:
                        if (data.Length - br.BaseStream.Position >= 1)
                        {
                            this.HardwareSubType = (HardwareSubType)br.ReadByte();
                        }
                        else
                        {
                            valid = false;
                        }
                        break;
                    case ConfigParameterId.CellularConfigHash:
                        if (data.Length - br.BaseStream.Position >= 4)
                        {
                            // Four payload bytes are skipped without being stored.
                            br.BaseStream.Position = br.BaseStream.Position + 4;
                        }
                        else
                        {
                            valid = false;
                        }
                        break;
                    case ConfigParameterId.ColorOutput:
                        if (data.Length - br.BaseStream.Position >= 1)
                        {
                            // A length byte, then a block of entries, each made of a channel byte,
                            // a meta byte and up to 15 color bytes.
                            var colorDataLen = br.ReadByte();
                            if (data.Length - br.BaseStream.Position >= colorDataLen)
                            {
                                var colorsData = br.ReadBytes(colorDataLen);
                                var colorOutputs = new List<ColorOutput>();

                                // sub-span MemoryStream would be better, but is not available in .NET 4.8
                                var colorsDataReader = new BinaryReader(new MemoryStream(colorsData));
                                // Reads entries until the block is used up. A block that ends
                                // right after a channel byte makes ReadByte throw
                                // EndOfStreamException, while a short color run makes ReadBytes
                                // return fewer bytes.
                                while (colorsDataReader.BaseStream.Position < colorsData.Length)
                                {
                                    var channel   = colorsDataReader.ReadByte();
                                    var meta      = colorsDataReader.ReadByte();
                                    // The low nibble is the color byte count (0 to 15) and the
                                    // high nibble the DALI control mode; meta 0x23 gives 3 color
                                    // bytes in mode 2.
                                    var colorLen  = (byte) (meta & 0b1111);
                                    var ctrlMode  = (byte) (meta >> 4);
                                    var colorData = colorsDataReader.ReadBytes(colorLen);
                                    var colorOut = new ColorOutput
                                    {
                                        Channel           = channel,
                                        DaliControlMode   = (DaliControlMode) ctrlMode,
                                        ColorByteCount    = colorLen,
                                        ColorBytes        = colorData.Select(b => b.SwitchFEtoFF()).ToArray()
                                    };
                                    colorOutputs.Add(colorOut);
                                }
                                
                                ColorOutputs = colorOutputs.ToArray();
                            }
                            else
                            {
                                valid = false;
                            }
                        }
                        else
                        {
                            valid = false;
                        }
                        break;
                    default:
                        valid = false;
                        break;
                }

                // Only fully parsed entries are recorded, in wire order, and an id that repeats is
                // recorded again.
                if (valid)
                {
                    DeserializedParameters.Add(cpid);
                }
            }
        }

        // This function decodes a raw NMEA GPS (NED) position format into decimal format
        // After flash reset the devices have set the default position to 0.0,0.0
        // So we also return 0.0 if no accurate NED data is transmitted
        private double DecodeNmeaFormat(double nmea)
        {
            // Input has the form ddmm.mmmm. Scaling by 0.01 puts the degrees in the integer part
            // and minutes/100 in the fraction, and dividing that fraction by 0.6 turns minutes
            // into decimal degrees. For example, 4807.038 gives 48 + 0.07038 / 0.6 ≈ 48.1173, and
            // the sign of the input is put back afterwards.
            double absNmea = Math.Abs(nmea) * 0.01;
            return ((Math.Floor(absNmea) + (absNmea - Math.Floor(absNmea)) / 0.6) * Math.Sign(nmea));
        }

        /// <summary>
        /// Ids that the last Deserialize parsed without error, in order, including ids whose
        /// payload was only skipped.
        /// </summary>
        public ICollection<ConfigParameterId> DeserializedParameters { get; set; }
        /// <summary>
        /// Three signed axis values, in wire order.
        /// </summary>
        public sbyte[] AccelerationData { get; set; }
        public String CellularProvider { get; set; }
        public byte? CellularNetworkMode { get; set; }
        public sbyte? CellularRssiQualtity { get; set; }
        public float? PrimaryCurrentConsumptionInWatt { get; set; }
        public AdnexoSensorStatus AdnexoSensorStatus { get; set; }
        /// <summary>
        /// Only Hour and Minute carry data, and WriteData needs both times to write the pair.
        /// </summary>
        public DateTime? AstroClockTimeOn { get; set; }
        public DateTime? AstroClockTimeOff { get; set; }
        /// <summary>
        /// Holds one entry from EvgTypeFunction or the counted entries from
        /// EvgTypeFunctions4Channel.
        /// </summary>
        public EvgTypeFunction[] EvgTypeFunctions { get; set; }
        public FirmwareIdentification? FirmwareId { get; set; }
        public float? GpsLatitude { get; set; }
        public float? GpsLongitude { get; set; }
        /// <summary>
        /// Holds only the first status byte of the periphery payload.
        /// </summary>
        public ExtPeripheryHwStatus? PeripheryError { get; set; }
        public UInt32? GlobalConfigHash { get; set; }
        public DeviceInRangeInfo[] InRangeDevices { get; set; }
        public EnvironmentalSensorStatus EnvironmentalSensorStatus { get; set; }
        public byte[] ExtraLedBrightnesses { get; set; }
        /// <summary>
        /// Four flags, with element 0 taken from bit 3.
        /// </summary>
        public bool[] ActiveLightSwitchStates { get; set; }
        /// <summary>
        /// True when parsing stopped at an oversize marker, so later parameters may be missing.
        /// </summary>
        public bool ExtendedDataPayloadOversize { get; set; }
        /// <summary>
        /// Three flags taken from bits 3, 2 and 1.
        /// </summary>
        public bool[] SwitchOutputStates { get; set; }
        /// <summary>
        /// Ambient light reference value
        /// </summary>
        public byte? AmbientLightRefValue { get; set; }
        /// <summary>
        /// The hardware sub type as determined by the devices.
        /// e.g. IO vs SL for GTB6 Industrial Gateway
        /// </summary>
        public HardwareSubType? HardwareSubType { get; set; }
        /// <summary>
        /// One element per channel entry in the color block, in wire order.
        /// </summary>
        public ColorOutput[] ColorOutputs { get; set; }

    }
}
