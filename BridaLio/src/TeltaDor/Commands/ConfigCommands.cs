/*
 * Binary payload layouts for request and response pairs in command group 110: a static device
 * description (sub-command 1), a volatile status snapshot (2) and a second volatile variant (5).
 * Each response's GetData writes fields with BinaryWriter, and DeserializeData reads them back in
 * the same order with BinaryReader, which uses little-endian integers and IEEE floats. The two
 * full responses start with a fixed block followed by an optional tail. Reading stops at the first
 * field the payload length does not cover, and writing stops at the first field left unset. When
 * the payload reaches it, ConfigParams is built from the data and the reader at its current
 * position.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using BridaLio.TeltaDor;
using Logging;
using BridaLio.TeltaDor.Commands;

namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// Response to the static device query; after parsing, the nullable properties and ConfigParams
    /// stay null when the payload ends before them.
    /// </summary>
    [CommandAttribute(CommandTypes.Response, 110, 1, typeof(GetStaticCombiRequest), "GetStaticCombi")]
    public class GetStaticCombiResponse : Command
    {
        /// <summary>
        /// Bit flags carried in one byte; WirelessPasswordSet is bit 0.
        /// </summary>
        [Flags]
        public enum StaticCombiFlags : byte
        {
            None = 0,
            WirelessPasswordSet = 1,
        }
        
        public Version SWVersion { get; set; }
        public Version HWVersion { get; set; }
        public Version BLVersion { get; set; }
        public HWDeviceTypes HWType { get; set; }
        public string SerialNumber { get; set; }
        public byte[] Mac { get; set; }
        public byte InitReplyTTL { get; set; }
        public AvailableExtPeriphery? AvailableExtPeriphery { get; set; }
        public Dali2Functionalities? DaliFunctionalities { get; set; }
        public Dali2EvgTypes? EvgTypeId { get; set; }
        public StaticCombiFlags? Flags { get; set; }
        public ExternalDeviceType? ExternalDeviceHwType { get; set; }
        public uint? StartupEnergyCounter { get; set; }
        
        public ConfigParams ConfigParams { get; set; }

        /// <summary>
        /// Fixed part: three version pairs as single bytes (major, minor), the device type as a
        /// ushort, the serial, an eight-byte MAC and the reply TTL widened to a ushort. The byte
        /// casts truncate version components above 255.
        /// </summary>
        public override byte[] GetData()
        {
            using (MemoryStream ms = new MemoryStream(42))
            {
                using (BinaryWriter writer = new BinaryWriter(ms))
                {
                    writer.Write((byte)SWVersion.Major);
                    writer.Write((byte)SWVersion.Minor);

                    writer.Write((byte)HWVersion.Major);
                    writer.Write((byte)HWVersion.Minor);

                    writer.Write((byte)BLVersion.Major);
                    writer.Write((byte)BLVersion.Minor);

                    writer.Write((ushort)HWType);

                    // LightPointGen2 devices send a serial with a length prefix. Every other class
                    // uses a fixed 16-byte field, so "AB12" becomes 4 ASCII bytes followed by 12
                    // zero bytes, and a serial longer than 16 characters is cut to its first 16.
                    if (HWType.GetDeviceClass() == HWDeviceClasses.LightPointGen2)
                    {
                        writer.Write((byte)SerialNumber.Length);
                        writer.Write(ASCIIEncoding.ASCII.GetBytes(SerialNumber));
                    }
                    else
                    {
                        byte[] serNum = new byte[16];
                        ASCIIEncoding.ASCII.GetBytes(SerialNumber, 0, Math.Min(SerialNumber.Length, 16), serNum, 0);
                        writer.Write(serNum);
                    }

                    // The MAC field is always eight bytes: a six-byte MAC is followed by two zero
                    // bytes, a longer one is cut to eight, and null becomes eight zeros.
                    if (Mac == null || Mac.Length != 8)
                    {
                        byte[] newMac = new byte[8];
                        if (Mac != null)
                        {
                            Array.Copy(Mac, newMac, Math.Min(Mac.Length, 8));
                        }
                        writer.Write(newMac);
                    }
                    else
                    {
                        writer.Write(Mac);
                    }

                    // Written as two bytes although the property is a byte; the reader keeps only
                    // the low byte.
                    writer.Write((ushort)InitReplyTTL);

                    // The optional tail is written only in reading order: the extension block
                    // needs StartupEnergyCounter, Flags the extension block, and ExternalDeviceHwType
                    // needs Flags. When any of the three extension values is set, all three must be, since each is read
                    // with .Value.
                    if (StartupEnergyCounter.HasValue)
                    {
                        writer.Write(StartupEnergyCounter.Value);
                        if (AvailableExtPeriphery.HasValue || DaliFunctionalities.HasValue || EvgTypeId.HasValue)
                        {
                            writer.Write((byte)AvailableExtPeriphery.Value);
                            writer.Write((ushort)EvgTypeId.Value);
                            writer.Write((byte)DaliFunctionalities.Value);
                            if (Flags.HasValue)
                            {
                                writer.Write((byte)Flags.Value);
                                if (ExternalDeviceHwType.HasValue)
                                    writer.Write((ushort)ExternalDeviceHwType.Value);
                            }
                        }
                    }
                }
            
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Reads the layout GetData writes. The 19-byte check is only a first guard; the real
        /// minimum depends on the serial length and is checked once that length is known.
        /// </summary>
        protected override void DeserializeData(byte[] data)
        {
            AssertDataSizeMin(data, 19);            
            
            using (MemoryStream ms = new MemoryStream(data, false))
            using (BinaryReader reader = new BinaryReader(ms))
            {
                // Each version is two single bytes, so only major and minor come back; build and
                // revision are not part of the payload.
                SWVersion = new Version(reader.ReadByte(), reader.ReadByte());
                HWVersion = new Version(reader.ReadByte(), reader.ReadByte());
                BLVersion = new Version(reader.ReadByte(), reader.ReadByte());

                HWType = (HWDeviceTypes)reader.ReadUInt16();

                // Worked sizes: for a non-Gen2 device serNumLen is 16 and offset 0, so the base
                // record needs 18 + 16 = 34 bytes (8 for versions and type, 8 for the MAC, 2 for
                // the TTL, plus the serial). A Gen2 device with a 10-byte serial needs 18 + 10 + 1
                // = 29, the extra byte being the length prefix.
                int serNumLen = (HWType.GetDeviceClass() != HWDeviceClasses.LightPointGen2) ? 16 : reader.ReadByte();
                int offset = (HWType.GetDeviceClass() == HWDeviceClasses.LightPointGen2) ? 1 : 0;
                AssertDataSizeMin(data, 18 + serNumLen + offset);
                // Trailing NUL padding from the fixed-size serial field is trimmed before
                // validation.
                SerialNumber = ASCIIEncoding.ASCII.GetString(reader.ReadBytes(serNumLen)).TrimEnd('\0');

                AssertValidString(SerialNumber);

                Mac = reader.ReadBytes(8);

                // Only the low byte of the two-byte field is kept.
                InitReplyTTL = (byte)reader.ReadUInt16();

                // Each optional field is read only if the payload length covers it. For a non-Gen2
                // device the thresholds come to 38 bytes for StartupEnergyCounter, 42 for the
                // extension block, 43 for Flags, 45 for ExternalDeviceHwType and 46 before
                // ConfigParams is parsed.
                if (data.Length < 18 + serNumLen + offset + 4)
                {
                    // old firmwares don't send this field
                    return;
                }
                StartupEnergyCounter = reader.ReadUInt32();

                if (data.Length < 22 + serNumLen + offset + 4)
                {
                    // old firmwares don't send these fields
                    return;
                }
                // Read order is peripherals byte, EVG type ushort, then DALI functions byte, the
                // same order GetData writes them, which differs from the order the properties are
                // declared in.
                AvailableExtPeriphery = (AvailableExtPeriphery)reader.ReadByte();
                EvgTypeId = (Dali2EvgTypes)reader.ReadUInt16();
                DaliFunctionalities = (Dali2Functionalities)reader.ReadByte();

                if (data.Length < 26 + serNumLen + offset + 1)
                {
                    // old firmwares don't send these fields
                    return;
                }
                Flags = (StaticCombiFlags)reader.ReadByte();

                if (data.Length < 27 + serNumLen + offset + 2)
                {
                    // old firmwares don't send these fields
                    return;
                }
                ExternalDeviceHwType = (ExternalDeviceType)reader.ReadUInt16();

                if (data.Length < 29 + serNumLen + offset + 1)
                {
                    // old firmwares don't send these fields
                    return;
                }
                ConfigParams = new ConfigParams(data, reader);
            }
        }
    }
    
    [CommandAttribute(CommandTypes.Request, 110, 2, typeof(GetVolatileCombiResponse), "GetVolatileCombi")]
    public class GetVolatileCombiRequest : Command
    {
        public GetVolatileCombiRequest()
        {
        }
    }

    [CommandAttribute(CommandTypes.Response, 110, 2, typeof(GetVolatileCombiRequest), "GetVolatileCombi")]
    public class GetVolatileCombiResponse : Command
    {
        public byte DeviceStatus { get; set; }
        public TimeSpan TotalOperationTime;
        public TimeSpan OperationTime;
        public TimeSpan LedOperationTime;
        public float EnergyUsage;
        public uint MotionDetectionCount;
        public TimeSpan LedWeightedOperationTime;
        public uint AbsEnergyUsage;
        public uint PowerUpTime;
        public byte LedBrightness;
        public DateTime DateTime { get; set; }
        public float PCBTemperature { get; set; }
        public float ExtTemperature { get; set; }
        /// <summary>
        /// No separate flag goes on the wire: an external temperature of 1000 or more means no
        /// sensor. Setting true turns such a value into 0 and leaves a real reading alone; setting
        /// false stores 1000, which GetData sends as 10000. A NaN reading fails the &lt; 1000 test,
        /// so it also reports no sensor.
        /// </summary>
        public bool HasExtTempearatureSensor
        {
            get { return ExtTemperature < 1000f; }
            set
            {
                if (value)
                {
                    if (ExtTemperature >= 1000f)
                    {
                        ExtTemperature = 0f;
                    }
                }
                else
                {
                    ExtTemperature = 1000f;
                }
            }
        }
        public byte EnvironmentBrightness { get; set; }
        public byte RawEnvironmentBrightness { get; set; }
        public bool LocalMotionActivity { get; set; }
        public bool NeighborMotionActivity { get; set; }
        public bool RawLocalMotionActivity { get; set; }
        public bool ExtSwitchStatus { get; set; }
        public bool LedBroadcastStatus { get; set; }
        public ExtDIOFlags? ExtDIOStatus { get; set; }
        public ushort? LightSwitchTimeout { get; set; }
        public ushort? MotionVolumeControlValue { get; set; }
        public ushort? AnalogInputVoltage { get; set; }

        public ConfigParams ConfigParams { get; set; }

        public override byte[] GetData()
        {
            using (MemoryStream ms = new MemoryStream(100))
            using (BinaryWriter writer = new BinaryWriter(ms))
            {
                writer.Write(DeviceStatus);
                // Durations are sent as whole minutes with seconds truncated: 2 h 15 min 40 s
                // becomes 135.
                writer.Write((UInt32)Math.Floor(TotalOperationTime.TotalMinutes));
                writer.Write((UInt32)Math.Floor(OperationTime.TotalMinutes));
                writer.Write((UInt32)Math.Floor(LedOperationTime.TotalMinutes));
                writer.Write(EnergyUsage);
                writer.Write(MotionDetectionCount);
                // Weighted LED time is sent as fractional hours in a float, so 90 minutes becomes
                // 1.5.
                writer.Write((float)LedWeightedOperationTime.TotalHours);
                writer.Write(AbsEnergyUsage);
                writer.Write(PowerUpTime);
                writer.Write(LedBrightness);

                // Only the last two digits of the year are sent; the reader adds 2000 to them.
                writer.Write((byte)(DateTime.Year % 100));
                writer.Write((byte)DateTime.Month);
                writer.Write((byte)DateTime.Day);
                writer.Write((byte)DateTime.Hour);
                writer.Write((byte)DateTime.Minute);
                writer.Write((byte)DateTime.Second);

                // Temperatures are sent in tenths as signed 16-bit values, so 23.4 becomes 234 and
                // -5.0 becomes -50.
                writer.Write((short)(PCBTemperature * 10));
                writer.Write((short)(ExtTemperature * 10));

                writer.Write(EnvironmentBrightness);

                // Bit 0 carries local motion and bit 1 neighbor motion; the other bits stay zero.
                byte getBool = 0;
                if (LocalMotionActivity)
                    getBool |= (1 << 0);
                if (NeighborMotionActivity)
                    getBool |= (1 << 1);

                writer.Write(getBool);

                writer.Write((byte)(RawLocalMotionActivity ? 1 : 0));
                writer.Write(RawEnvironmentBrightness);

                writer.Write((byte)(ExtSwitchStatus ? 1 : 0));
                writer.Write((byte)(LedBroadcastStatus ? 1 : 0));

                // The tail is cumulative: a later field can only be written after all earlier
                // ones, so a missing earlier value is filled with zero. For example, with only
                // MotionVolumeControlValue set, the output is ExtDIOStatus 0, LightSwitchTimeout
                // 0, then the value. AnalogInputVoltage and ConfigParams follow only when each
                // field before them was written.
                if (ExtDIOStatus == null && LightSwitchTimeout == null && MotionVolumeControlValue == null)
                    return ms.ToArray();
                writer.Write((byte)ExtDIOStatus.GetValueOrDefault());

                if (LightSwitchTimeout == null && MotionVolumeControlValue == null)
                    return ms.ToArray();
                writer.Write(LightSwitchTimeout.GetValueOrDefault());

                if (MotionVolumeControlValue == null)
                    return ms.ToArray();
                writer.Write(MotionVolumeControlValue.Value);

                if (AnalogInputVoltage == null)
                    return ms.ToArray();
                writer.Write(AnalogInputVoltage.Value);

                if (ConfigParams == null)
                {
                    // old format
                    return ms.ToArray();
                }
                
                ConfigParams.WriteData(writer);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// 50 bytes is exactly the fixed block GetData writes: 34 bytes of counters and times, 6
        /// date bytes, 4 temperature bytes and 6 single-byte status fields.
        /// </summary>
        protected override void DeserializeData(byte[] data)
        {
            AssertDataSizeMin(data, 50);

            using (MemoryStream ms = new MemoryStream(data, false))
            using (BinaryReader reader = new BinaryReader(ms))
            {
                DeviceStatus = reader.ReadByte();
                UInt32 time = reader.ReadUInt32();
                // Minutes are split into hours and minutes, so 135 becomes 2 h 15 min. The next
                // two fields use the overload with a leading day count of zero, which gives the
                // same split.
                TotalOperationTime = new TimeSpan((int)(time / 60), (int)(time % 60), 0);
                time = reader.ReadUInt32();
                OperationTime = new TimeSpan(0, (int)(time / 60), (int)(time % 60), 0);
                time = reader.ReadUInt32();
                LedOperationTime = new TimeSpan(0, (int)(time / 60), (int)(time % 60), 0);
                EnergyUsage = reader.ReadSingle();
                MotionDetectionCount = reader.ReadUInt32();
                // Float hours are turned back into whole minutes with the fraction dropped: 1.5
                // becomes 90 minutes, and 0.01 (0.6 min) becomes 0.
                double minutes = reader.ReadSingle() * 60;
                LedWeightedOperationTime = new TimeSpan(0, (int)minutes, 0);
                AbsEnergyUsage = reader.ReadUInt32();
                PowerUpTime = reader.ReadUInt32();
                LedBrightness = reader.ReadByte();

                // An impossible stored date, such as month 0 or day 31 in a 30-day month, makes
                // the DateTime constructor throw; the catch substitutes a fixed value so parsing
                // of the remaining fields continues.
                byte[] dt = reader.ReadBytes(6);
                try
                {
                    DateTime = new DateTime(dt[0] + 2000, dt[1], dt[2], dt[3], dt[4], dt[5]);
                }
                catch (ArgumentOutOfRangeException)
                {
                    DateTime = new DateTime(2000,1,1,12,0,0);
                }

                PCBTemperature = (float)reader.ReadInt16() / 10;
                ExtTemperature = (float)reader.ReadInt16() / 10;
                // A reading below -1000 becomes NaN; NaN fails the < 1000 test, so
                // HasExtTempearatureSensor then reports false.
                if (ExtTemperature < -1000)
                {
                    ExtTemperature = float.NaN;
                }
                EnvironmentBrightness = reader.ReadByte();

                byte getBool = reader.ReadByte();
                LocalMotionActivity = (getBool & (1 << 0)) > 0;
                NeighborMotionActivity = (getBool & (1 << 1)) > 0;

                RawLocalMotionActivity = reader.ReadByte() > 0;
                RawEnvironmentBrightness = reader.ReadByte();

                ExtSwitchStatus = reader.ReadByte() > 0;
                LedBroadcastStatus = reader.ReadByte() > 0;

                // The optional fields follow in the order GetData writes them, and each is read
                // only when the payload length passes its threshold.
                if (data.Length < 51)
                {
                    //old device
                    return;
                }
                ExtDIOStatus = (ExtDIOFlags)reader.ReadByte();

                if (data.Length < 52)
                {
                    // old device
                    return;
                }
                LightSwitchTimeout = reader.ReadUInt16();

                if (data.Length < 55)
                {
                    // old protocol
                    return;
                }
                MotionVolumeControlValue = reader.ReadUInt16();

                if (data.Length < 57)
                {
                    // old firmware
                    return;
                }
                AnalogInputVoltage = reader.ReadUInt16();

                if (data.Length < 59)
                {
                    // old firmware
                    return;
                }
                ConfigParams = new ConfigParams(data, reader);
            }
        }
    }

    [CommandAttribute(CommandTypes.Request, 110, 5, typeof(GetVolatileCombi2Response), "GetVolatileCombi2")]
    public class GetVolatileCombi2Request : GetVolatileCombiRequest
    {
        public GetVolatileCombi2Request()
        {
        }
    }

    /// <summary>
    /// Inherits the base class's properties, but its payload is only a version byte followed by
    /// ConfigParams; the base fixed block is neither written nor read.
    /// </summary>
    [CommandAttribute(CommandTypes.Response, 110, 5, typeof(GetVolatileCombi2Request), "GetVolatileCombi2")]
    public class GetVolatileCombi2Response : GetVolatileCombiResponse
    {
        public byte Version { get; set; }

        public override byte[] GetData()
        {
            using (MemoryStream ms = new MemoryStream(100))
            using (BinaryWriter writer = new BinaryWriter(ms))
            {
                writer.Write(Version);
                // With no ConfigParams the payload is just the version byte.
                if (ConfigParams != null)
                {
                    ConfigParams.WriteData(writer);
                }
                return ms.ToArray();
            }
        }

        protected override void DeserializeData(byte[] data)
        {
            AssertDataSizeMin(data, 1);
            using (MemoryStream ms = new MemoryStream(data, false))
            using (BinaryReader reader = new BinaryReader(ms))
            {
                Version = reader.ReadByte();
                // ConfigParams is always constructed here, even for a one-byte payload, whereas
                // the base class checks the length first.
                ConfigParams = new ConfigParams(data, reader);
            }
        }
    }
}
