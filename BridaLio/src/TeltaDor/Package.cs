using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using BridaLio.TeltaDor.Commands;
using BridaLio.Utils;

namespace BridaLio.TeltaDor
{
    /// <summary>
    /// package format: 
    /// 
    /// UINT32 SourceAddress = 0x00000000 for the emergency address during discovery operation only
    /// UINT32 DestinationAddress = 0xFFFFFFFF for broadcast address
    /// UINT8  PackageId
    /// UINT8  Version
    /// UINT16 TimeToLive
    /// UINT8  Command
    /// UINT8  Parameter
    /// 
    /// For CRC8 protocols:
    /// UINT8 [n] Data
    /// UINT8 CRC
    /// 
    /// For CRC32 protocols:
    /// UINT8 [n] Data
    /// UINT32 CRC
    /// </summary>
    public class Package
    {
        /// <summary>
        /// CRC8 Protocol version
        /// </summary>
        public const byte CRC8_PROTOCOL_VERSION = 2;

        /// <summary>
        /// CRC32 protocol version
        /// </summary>
        public const byte CRC32_PROTOCOL_VERSION = 3;


        /// <summary>
        /// default CRC protocol version
        /// </summary>
        public const byte DEFAULT_CRC_PROTOCOL_VERSION = CRC8_PROTOCOL_VERSION;


        /// <summary>
        /// default protocol version without CRC
        /// </summary>
        public const byte DEFAULT_NONCRC_PROTOCOL_VERSION = 1;

        /// <summary>
        /// minimum CRC protocol version supported in this version
        /// </summary>
        public const byte MIN_CRC_PROTOCOL_VERSION = 2;


        /// <summary>
        /// the default TTL of a Package; 0xFF hops max.
        /// </summary>
        public const byte DEFAULT_TTL = 0xFF;

        #region static propertys
        /// <summary>
        /// Controls the version of new packages created. Defaults to the lowest version not
        /// containing a CRC
        /// </summary>
        public static byte DefaultProtocolVersion = DEFAULT_NONCRC_PROTOCOL_VERSION;

        private static object syncObj = new object();

        private static Byte nextPackageId = 0x00;

        /// <summary>
        /// The id wraps from 255 back to 0. The lock keeps ids distinct among concurrent callers
        /// within 256 packages.
        /// </summary>
        private static byte GetNextPackageId()
        {
            lock (syncObj)
            {
                return nextPackageId++;
            }
        }
        #endregion

        #region propertys
        public byte PackageId { get; set; }

        public UInt32 SourceAddress { get; set; }

        public UInt32 DestinationAddress { get; set; }

        public byte Version { get; set; }

        public byte TimeToLive { get; set; }

        /// <summary>
        /// Command:
        /// 0: Discovery
        /// 1..127: Command
        /// 
        /// 128: Response
        /// 129..255: Command-Response
        /// </summary>
        public byte Command { get; set; }

        /// <summary>
        /// Subcommand [1]
        /// </summary>
        public byte Parameter { get; set; }

        /// <summary>
        /// true if the package is a request otherwise false. (bit 7 of Command is 0)
        /// </summary>
        public bool IsRequest
        {
            get
            {
                // Bit 7 separates requests (0 to 127) from responses (128 to 255).
                return (this.Command & 0x80) == 0;
            }

            set
            {
                if (value == true)
                {
                    // Clearing or setting only bit 7 keeps the command number. For example, 0x05
                    // as a response becomes 0x85.
                    this.Command &= 0x7F;
                }
                else
                {
                    this.Command |= 0x80;
                }
            }
        }

        public byte[] Data { get; private set; }

        public byte[] RawData { get; private set; }

        public Int64 TimeStamp { get; set; }

        /// <summary>
        /// returns true if this package is a failure reply (Package has the failure command ID) otherwise false
        /// </summary>
        public bool IsFailureReply
        {
            get
            {
                return (Command == 0xFF);
            }

            set
            {
                // Assigning true marks the package as a failure reply; false leaves the command as it is.
                if (value)
                {
                    Command = 0xFF;
                }
            }
        }

        /// <summary>
        /// returns true if this package should contain CRC byte
        /// </summary>
        public bool HasCRC
        {
            get
            {
                return Version >= MIN_CRC_PROTOCOL_VERSION;
            }
        }

        /// <summary>
        /// The size of this package's CRC, or 0 if this package has no CRC.
        /// </summary>
        public byte CRCSize
        {
            get
            {
                // Version 2 means a 1-byte CRC, versions 3 and above mean 4 bytes, and versions 0
                // and 1 carry none. This matches HasCRC's threshold of 2.
                if (Version == CRC8_PROTOCOL_VERSION)
                {
                    return 1;
                }
                else if (Version >= CRC32_PROTOCOL_VERSION)
                {
                    return 4;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// returns true if the CRC byte contained in this package match with the CRC we calculated himself.
        /// this result should be the real-world identifier if this package is valid
        /// </summary>
        public bool IsCRCValid { get; private set; }
        #endregion

        /// <summary>
        /// Constructor sets up blank package
        /// </summary>
        /// <param name="sourceAddress"></param>
        /// <param name="destinationAddress"></param>
        public Package(UInt32 sourceAddress, UInt32 destinationAddress, byte command, byte parameter, byte[] data) : this(sourceAddress, destinationAddress, command, parameter, data, GetNextPackageId(), Stopwatch.GetTimestamp())
        {
        }

        public Package(UInt32 sourceAddress, UInt32 destinationAddress, byte command, byte parameter, byte[] data, byte packageId, long timeStamp)
        {
            this.SourceAddress = sourceAddress;
            this.DestinationAddress = destinationAddress;
            this.PackageId = packageId;
            this.Command = command;
            this.Parameter = parameter;
            this.Data = data;

            // The static default is read at construction, so changing DefaultProtocolVersion later
            // does not affect existing packages.
            this.Version = DefaultProtocolVersion;
            this.TimeToLive = DEFAULT_TTL;

            this.TimeStamp = timeStamp;
        }

        /// <summary>
        /// Constructor initializes package by given serialized package
        /// </summary>
        /// <param name="data">raw package data</param>
        public Package(byte[] data) : this(data, Stopwatch.GetTimestamp())
        {
        }

        /// <summary>
        /// Constructor initializes package by given serialized package
        /// </summary>
        /// <param name="data">raw package data</param>
        /// <param name="timeStamp">A timestamp representing the creation time of this Package</param>
        public Package(byte[] data, long timeStamp)
        {
            // The header sets Version, and Version decides how many trailing bytes are CRC.
            // Deserialize therefore parses the header first.
            Deserialize(data);
            TimeStamp = timeStamp;
        }

        /// <summary>
        /// Constructor initializes package for broadcast with given parameters
        /// </summary>
        /// <param name="cmd">command to send</param>
        /// <param name="packageId">packageId of sent package</param>
        public Package(Command cmd, byte packageId)
        {
            // SourceAddress and DestinationAddress stay 0 unless set. TimeStamp also stays 0 in
            // this path.
            Command = cmd.Id.MainCommand;
            Parameter = cmd.Id.SubCommand;
            Data = cmd.GetData();
            PackageId = packageId;

            Version = DefaultProtocolVersion;
            TimeToLive = DEFAULT_TTL;
        }

        public Package(Command cmd) : this(cmd, GetNextPackageId())
        {
        }

        /// <summary>
        /// Constructor initializes package with given parameters
        /// </summary>
        /// <param name="cmd">command to send</param>
        /// <param name="destinationAddress">destination address</param>
        public Package(Command cmd, UInt32 destinationAddress) : this(cmd) 
        {
            DestinationAddress = destinationAddress;
        }

        /// <summary>
        /// Constructor initializes package with given parameters
        /// </summary>
        /// <param name="cmd">command to send</param>
        /// <param name="destinationAddress">destination address</param>
        /// <param name="packageId">packageId of sent package</param>
        public Package(Command cmd, UInt32 destinationAddress, byte packageId) : this(cmd, packageId) 
        {
            DestinationAddress = destinationAddress;
        }

        /// <summary>
        /// deserializes a received package and stores address, data and command information
        /// </summary>
        /// <param name="data">data received</param>
        private void Deserialize(byte[] data)
        {
            RawData = data;

            // verify we received a package with enough data (header)
            if (data.Length < 14)
            {
                throw new Exception(string.Format("Invalid package: Too few bytes received {0}", data.Length));
            }

            // read header
            using (var msBase = new MemoryStream(data))
            {
                using (var binBase = new BinaryReader(msBase))
                {
                    SourceAddress = binBase.ReadUInt32();
                    DestinationAddress = binBase.ReadUInt32();
                    PackageId = binBase.ReadByte();
                    Version = binBase.ReadByte();
                    // TTL is two bytes on the wire but a byte here, so the high byte is dropped.
                    TimeToLive = (byte)(binBase.ReadUInt16());
                    Command = binBase.ReadByte();
                    Parameter = binBase.ReadByte();
                }
            }
            
            // verify we received a package with enough data (crc)
            if (data.Length < 14 + CRCSize)
            {
                throw new Exception(string.Format("Invalid package: Too few bytes received {0}", data.Length));
            }

            // read data
            Data = new byte[data.Length - 14 - CRCSize];
            if( Data.Length > 0)
            {
                Buffer.BlockCopy(data, 14, Data, 0,  Data.Length);
            }

            // check crc
            if (HasCRC)
            {
                byte crc;
                switch (CRCSize)
                {
                    case 1:
                        {
                            // The CRC covers header and data, meaning every byte except the
                            // trailing CRC itself.
                            crc = CalcCRC8(data, data.Length - 1);
                            IsCRCValid = crc == data[data.Length - 1];
                            break;
                        }
                    case 4:
                        {
                            UInt32 calculatedCRC = Crc32.ComputeChecksum(data, data.Length - 4);
                            // The 32-bit CRC is stored little-endian in the last 4 bytes.
                            UInt32 receivedCRC = BitConverterLE.ToUInt32(data, data.Length - 4);
                            IsCRCValid = receivedCRC == calculatedCRC;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// XOR of all bytes, starting from 0xFF. For example, bytes 0x01 and 0x02 give
        /// 0xFF^0x01^0x02 = 0xFC.
        /// </summary>
        private byte CalcCRC8(byte[] data, int byteCount)
        {
            byte crc = 255;

            //don't use byteCount as index if it's bigger than the array length (invalid parameter)
            if (byteCount > data.Length)
                byteCount = data.Length;

            for (int i = 0; i < byteCount; ++i)
            {
                crc ^= data[i];
            }
            return crc;
        }

        /// <summary>
        /// Updates the current package's package ID property with the next ID from our counter.
        /// </summary>
        public void UpdatePackageId()
        {
            PackageId = GetNextPackageId();
        }

        /// <summary>
        /// serializes the package to an array of bytes for transmission
        /// </summary>
        /// <returns>serialized package data</returns>
        public byte[] Serialize()
        {
            // 14 header bytes, then the data, then CRCSize bytes. For example, 3 data bytes at
            // version 3 give 21 bytes.
            int packageSize = 14; // min size

            if (Data != null)
            { 
                packageSize += Data.Length;
            }

            packageSize += CRCSize;

            byte[] package = new byte[packageSize];

            using (var msBase = new MemoryStream(package, true))
            {
                using (var binBase = new BinaryWriter(msBase))
                {
                    binBase.Write(SourceAddress);
                    binBase.Write(DestinationAddress);
                    binBase.Write(PackageId);
                    binBase.Write(Version);
                    binBase.Write((UInt16)TimeToLive);
                    binBase.Write(Command);
                    binBase.Write(Parameter);
                    if (Data != null)
                    {
                        binBase.Write(Data);
                    }
                }
            }

            // The CRC is computed after the writer has filled every preceding byte. The trailing
            // CRC bytes are still zero at that point and are not included.
            switch (CRCSize)
            {
                case 1:
                {
                    package[packageSize - 1] = CalcCRC8(package, package.Length - 1);
                    break;
                }
                case 4:
                {
                    byte[] crc = BitConverterLE.GetBytes(Crc32.ComputeChecksum(package, package.Length - 4));
                    Buffer.BlockCopy(crc, 0, package, package.Length - 4, crc.Length);
                    break;
                }
            }

            return package;
        }
    }
}
