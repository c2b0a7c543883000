/*
 * Requests and transfers an LED power profile, with a one-byte version prefix on the request. The
 * response has two layouts, and payload length alone decides between them. The RC-switch layout
 * holds one ushort per Consumer enum value. The standard layout holds 27 fixed bytes followed by
 * up to two optional bytes. Values travel as integers scaled by 10 in one direction or the other,
 * so precision is limited to that step. The Set request inherits the response layout.
 */
using System;
using System.IO;
using System.Linq;

namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// Used to acquire power profile of led. This profile is used when physical led power meter is not available.
    /// </summary>
    [CommandAttribute(CommandTypes.Request, 0x02, 0x22, typeof(GetPowerProfileResponse), "GetPowerProfile")]
    public class GetPowerProfileRequest : Command
    {
        /// <summary>
        /// The version byte is sent only when nonzero.
        /// </summary>
        public byte VersionRequest = 0x01;

        protected override void DeserializeData(byte[] data)
        {
            if (data != null && data.Length > 0)
            {
                VersionRequest = data[0];
            }
            else
            {
                // A missing payload maps to 0, which GetData turns back into a null, empty
                // payload, so the two directions agree.
                VersionRequest = 0x00;
            }
        }

        public override byte[] GetData()
        {
            if (VersionRequest > 0x00)
            {
                return new byte[] { VersionRequest };
            }
            return null;
        }
    }

    [CommandAttribute(CommandTypes.Response, 0x02, 0x22, typeof(GetPowerProfileRequest), "GetPowerProfile")]
    public class GetPowerProfileResponse : Command
    {
        /// <summary>
        /// The standard fixed part is 27 bytes: a 2-byte lumen value, a 1-byte minimum dim value
        /// and 12 two-byte data points.
        /// </summary>
        private const int DEFAULT_MIN_LENGTH = 27;
        private float[] profileDataPoints = new float[12];
        public byte MinDimPercentage;
        public int MaxBrightnessLumen;
        public EVGPowerConsumptionMode EVGPowerMode;
        public bool SupportsEVGPowerMode;
        public bool? DisableEVGPowerMeasurement;
        // Rc Switch support
        public bool IsRCSwitch { get; set;}
        /// <summary>
        /// The RC-switch length is two bytes for every Consumer enum value, so it changes whenever
        /// that enum gains or loses members.
        /// </summary>
        private int RCSWITCH_LENGTH = Enum.GetValues(typeof(MinimalizedPowerProfile.Consumer)).Length * 2;
        private float[] powerConsumptionInWatt = new float[Enum.GetValues(typeof(MinimalizedPowerProfile.Consumer)).Length];
        #region Read only properties

        public float[] ProfileDataPoints
        {
            get
            {
                return this.profileDataPoints;
            }
        }

        public float[] PowerConsumptionInWatt
        {
            get
            {
                return this.powerConsumptionInWatt;
            }
        }

        #endregion Read only properties
        #region Methods

        public override byte[] GetData()
        {
            MemoryStream memoryStream = new MemoryStream(Math.Max(DEFAULT_MIN_LENGTH, RCSWITCH_LENGTH));
            BinaryWriter binaryWriter = new BinaryWriter(memoryStream);
            if (!IsRCSwitch)
            {
                // Lumens are sent divided by 10 with integer division. For example, 12345 is sent
                // as 1234 and read back as 12340.
                binaryWriter.Write((UInt16)(this.MaxBrightnessLumen / 10));
                binaryWriter.Write(this.MinDimPercentage);

                for (var i = 0; i < this.profileDataPoints.Length; i++)
                {
                    // Points are sent in tenths with rounding. For example, 3.14 becomes
                    // Round(31.4) = 31, which reads back as 3.1.
                    binaryWriter.Write((UInt16)(Math.Round(this.profileDataPoints[i] * 10.0)));
                }
                // The optional EVG mode byte follows the fixed part at offset 27, and the optional
                // flag byte comes after it.
                if (this.SupportsEVGPowerMode)
                {
                    binaryWriter.Write((byte)this.EVGPowerMode);
                }
                if (this.DisableEVGPowerMeasurement.HasValue)
                {
                    binaryWriter.Write((byte)(this.DisableEVGPowerMeasurement.Value ? 1 : 0));
                }
            }
            else
            {
                // RC Switch
                for (var i = 0; i < this.powerConsumptionInWatt.Length; i++)
                {
                    // Watts are sent in tenths, one ushort per consumer, in enum order.
                    binaryWriter.Write((UInt16)(Math.Round(this.powerConsumptionInWatt[i] * 10.0)));
                }
            }

            return memoryStream.ToArray();
        }

        protected override void DeserializeData(byte[] data)
        {
            // The first check uses the smaller of the two layout lengths, so an RC-switch payload
            // is not rejected by the standard minimum.
            AssertDataSizeMin(data, Math.Min(DEFAULT_MIN_LENGTH, RCSWITCH_LENGTH));

            MemoryStream memoryStream = new MemoryStream(data, false);
            BinaryReader binaryReader = new BinaryReader(memoryStream);

            // An exact RC-switch length wins over the standard layout, whatever those bytes
            // contain.
            if (data.Length == RCSWITCH_LENGTH)
            {
                // RC Switch
                for (var i = 0; i < this.powerConsumptionInWatt.Length; i++)
                {
                    this.powerConsumptionInWatt[i] = binaryReader.ReadUInt16() / 10.0f;
                }

                this.IsRCSwitch = true;
            }
            else
            {
                // Any payload that is not RC-switch-sized must hold the full standard fixed part.
                AssertDataSizeMin(data, DEFAULT_MIN_LENGTH);

                this.MaxBrightnessLumen = binaryReader.ReadUInt16() * 10;
                this.MinDimPercentage = binaryReader.ReadByte();

                for (var i = 0; i < this.profileDataPoints.Length; i++)
                {
                    this.profileDataPoints[i] = binaryReader.ReadUInt16() / 10.0f;
                }

                // A 28th byte means the device supports the EVG mode, and its absence resets the
                // mode to the default.
                if (data.Length > DEFAULT_MIN_LENGTH)
                {
                    this.EVGPowerMode = (EVGPowerConsumptionMode)binaryReader.ReadByte();
                    this.SupportsEVGPowerMode = true;
                }
                else
                {
                    this.EVGPowerMode = EVGPowerConsumptionMode.Default;
                    this.SupportsEVGPowerMode = false;
                }
                // A 29th byte carries flags, and only bit 0 is used.
                if (data.Length >= 29)
                {
                    byte flags = binaryReader.ReadByte();
                    this.DisableEVGPowerMeasurement = ((flags & 0x01) > 0);
                }
                IsRCSwitch = false;
            }
        }
        #endregion Methods
    }

    [CommandAttribute(CommandTypes.Request, 0x02, 0xa2, typeof(SetPowerProfileResponse), "SetPowerProfile", true)]
    public class SetPowerProfileRequest : GetPowerProfileResponse
    {
    }

    [CommandAttribute(CommandTypes.Response, 0x02, 0xa2, typeof(SetPowerProfileRequest), "SetPowerProfile")]
    public class SetPowerProfileResponse : Command
    {
    }
}
