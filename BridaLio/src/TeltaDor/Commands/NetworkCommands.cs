/*
 * Defines matched request and response message types for reading and setting network and device
 * values. Each type carries a Command attribute naming its direction, two numbers shared with its
 * partner type, the partner type itself and a name, and some requests add one more flag. Types
 * with a payload turn their properties into bytes in GetData and restore them in DeserializeData,
 * which first checks the length through base-class assertion helpers and then reads fields in the
 * order GetData writes them. BinaryWriter, BinaryReader and the hand-built byte pairs all put the
 * low byte first. Several set requests inherit from the matching get response so that both share
 * one payload layout, and list payloads begin with a count byte that must agree with the total
 * length on read.
 */
using BridaLio.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace BridaLio.TeltaDor.Commands
{
	[Command(CommandTypes.Request, 111, 6, typeof(GetInRangeDevicesResponse), "GetInRangeDevices")]
	public class GetInRangeDevicesRequest : Command
	{
	}

	[Command(CommandTypes.Response, 111, 6, typeof(GetInRangeDevicesRequest), "GetInRangeDevices")]
	public class GetInRangeDevicesResponse : Command
	{
		/// <summary>
		/// Must be set before GetData, which reads its Length. DeserializeData replaces it with a
		/// new array sized from the count byte.
		/// </summary>
		public DeviceInRangeInfo[] InRangeDevices { get; set; }

		public override byte[] GetData()
		{
            // At most 18 entries of 5 bytes (4 address, 1 RSSI) are sent; extra items are silently
            // dropped.
            var itemCount = (byte)(InRangeDevices.Length > 18 ? 18 : InRangeDevices.Length);
            // The capacity is only a starting size. ToArray below returns just the bytes written:
            // the count byte first, then one entry per item.
            MemoryStream ms = new MemoryStream(itemCount * 5 + 1);
            BinaryWriter writer = new BinaryWriter(ms);

            writer.Write(itemCount);

            for (int i = 0; i < itemCount; i++)
            {
                // BinaryWriter writes the 4-byte address low byte first, followed by the RSSI
                // value that the reader takes back with ReadSByte.
                writer.Write(InRangeDevices[i].Address);
                writer.Write(InRangeDevices[i].RSSI);
            }
            return ms.ToArray();
        }

        protected override void DeserializeData(byte[] data)
        {
            // The upper limit 91 is 18 * 5 + 1, the largest list GetData produces.
            this.AssertDataSizeRange(data, 1, 91);
            MemoryStream ms = new MemoryStream(data, false);
            BinaryReader reader = new BinaryReader(ms);

            // The array is created before the zero check, so an empty list reads back as a
            // zero-length array rather than null.
            byte itemsCount = reader.ReadByte();
            InRangeDevices = new DeviceInRangeInfo[itemsCount];
            // Zero items means an empty array, with no further length check.
            if (itemsCount == 0) return;
            // A length of count * 4 + 1 means entries without the RSSI byte; RSSI is then reported
            // as 0.
            if (data.Length == itemsCount * 4 + 1)
            {
                for (int i = 0; i < itemsCount; i++)
                {
                    // The 4-byte form is tested first. It cannot clash with the 5-byte form
                    // because the two lengths differ for any nonzero count. Within the 91-byte
                    // limit it allows up to 22 entries, since 22 * 4 + 1 = 89.
                    InRangeDevices[i].Address = reader.ReadUInt32();
                    InRangeDevices[i].RSSI = 0;
                }
                return;
            }
            // Otherwise the payload must be exactly count * 5 + 1, for example 3 items need 16
            // bytes.
            if (data.Length != itemsCount * 5 + 1)
            {
                throw new Exception(string.Format("Invalid data length={0} ItemCount={1} ", data.Length, itemsCount));
            }
            for (int i = 0; i < itemsCount; i++)
            {

                InRangeDevices[i].Address = reader.ReadUInt32();
                // Address, then RSSI, the same order in which GetData writes each entry.
                InRangeDevices[i].RSSI = reader.ReadSByte();
            }
        }
    }

    [Command(CommandTypes.Request, 111, 17, typeof(GetInRangeDevicesExResponse), "GetInRangeDevicesEx")]
    public class GetInRangeDevicesExRequest : Command
    {
        /// <summary>
        /// This is the whole request payload. DeserializeData takes only the first byte and ignores
        /// any that follow.
        /// </summary>
        public byte Page { get; set; }

        public override byte[] GetData()
        {
            return new byte[] { Page };
        }

        protected override void DeserializeData(byte[] data)
        {
            this.AssertDataSizeMin(data, 1);
            Page = data[0];
        }
    }

    [Command(CommandTypes.Response, 111, 17, typeof(GetInRangeDevicesExRequest), "GetInRangeDevicesEx")]
    public class GetInRangeDevicesExResponse : Command
    {
        /// <summary>
        /// These three header bytes pass through unchanged. Neither method checks them against each
        /// other or against the entry count.
        /// </summary>
        public byte CurrentPage { get; set; }
        public byte EmptyItemCount { get; set; }
        public byte TotalItemCount { get; set; }

        public DeviceInRangeInfo[] InRangeDevices { get; set; }

        public override byte[] GetData()
        {
            // Same 18-entry cap as GetInRangeDevices; the count written is the clamped number, not
            // InRangeDevices.Length.
            var itemCount = (byte)(InRangeDevices.Length > 18 ? 18 : InRangeDevices.Length);
            // The capacity covers four header bytes plus five per entry, so three entries give 3 *
            // 5 + 4 = 19 bytes.
            MemoryStream ms = new MemoryStream(itemCount * 5 + 4);
            BinaryWriter writer = new BinaryWriter(ms);
            writer.Write(CurrentPage);
            writer.Write(EmptyItemCount);
            writer.Write(TotalItemCount);
            writer.Write(itemCount);

            for (int i = 0; i < itemCount; i++)
            {
                writer.Write(InRangeDevices[i].Address);
                writer.Write(InRangeDevices[i].RSSI);
            }
            return ms.ToArray();
        }

        protected override void DeserializeData(byte[] data)
        {
            // Four header bytes plus up to 18 five-byte entries: 4 + 90 = 94.
            this.AssertDataSizeRange(data, 4, 94);

            MemoryStream ms = new MemoryStream(data, false);
            BinaryReader reader = new BinaryReader(ms);


            CurrentPage = reader.ReadByte();
            EmptyItemCount = reader.ReadByte();
            TotalItemCount = reader.ReadByte();

            // The count is the fourth header byte. Under the 94-byte limit at most 18 entries can
            // match, since 18 * 5 + 4 = 94.
            byte itemsCount = reader.ReadByte();
            InRangeDevices = new DeviceInRangeInfo[itemsCount];
            if (itemsCount == 0) return;
            // Unlike GetInRangeDevices, there is no 4-byte-per-entry form here; any other length
            // throws.
            if (data.Length != itemsCount * 5 + 4)
            {
                throw new Exception(string.Format("Invalid data length={0} ItemCount={1}", data.Length, itemsCount));
            }
            for (int i = 0; i < itemsCount; i++)
            {
                InRangeDevices[i].Address = reader.ReadUInt32();
                InRangeDevices[i].RSSI = reader.ReadSByte();
            }
        }
    }

	[Command(CommandTypes.Request, 1, 3, typeof(GetDeviceStatusResponse), "GetDeviceStatus")]
	public class GetDeviceStatusRequest : Command
	{
	}

	[Command(CommandTypes.Response, 1, 3, typeof(GetDeviceStatusRequest), "GetDeviceStatus")]
	public class GetDeviceStatusResponse : Command
	{
		/// <summary>
		/// Carried as a raw byte. DeserializeData takes the first byte and ignores any extra bytes.
		/// </summary>
		public byte DeviceStatus { get; set; }

		public override byte[] GetData()
		{
			return new byte[] { DeviceStatus };
		}

		protected override void DeserializeData(byte[] data)
		{
			this.AssertDataSizeMin(data, 1);
			DeviceStatus = data[0];
		}
	}

	[Command(CommandTypes.Request, 1, 240, typeof(FactoryResetResponse), "FactoryReset", true)]
	public class FactoryResetRequest : Command
	{
	    /// <summary>
	    /// Sent as two bytes. DeserializeData needs at least two and reads only those, so longer
	    /// payloads are accepted.
	    /// </summary>
	    public ushort Password { get; set; }

		public override byte[] GetData()
		{
			MemoryStream ms = new MemoryStream(2);
			BinaryWriter writer = new BinaryWriter(ms);
			// BinaryWriter writes the ushort little-endian.
			writer.Write(Password);
			return ms.ToArray();
		}

		protected override void DeserializeData(byte[] data)
		{
			this.AssertDataSizeMin(data, 2);
			MemoryStream ms = new MemoryStream(data, false);
			BinaryReader reader = new BinaryReader(ms);

			Password = reader.ReadUInt16();
		}
	}

	[Command(CommandTypes.Response, 1, 240, typeof(FactoryResetRequest), "FactoryReset")]
	public class FactoryResetResponse : Command
	{
	}

	[Command(CommandTypes.Request, 1, 5, typeof(GetHWTypeResponse), "GetHWType")]
	public class GetHWTypeRequest : Command
	{
	}

	[Command(CommandTypes.Response, 1, 5, typeof(GetHWTypeRequest), "GetHWType")]
	public class GetHWTypeResponse : Command
	{
		public HWDeviceTypes HWType { get; set; }

        public override byte[] GetData()
		{
			// Low byte first, then high byte, matching the read below.
			return new byte[] { (byte)((UInt16)HWType & 0x00FF), (byte)(((UInt16)HWType & 0xFF00) >> 8) };
		}

		protected override void DeserializeData(byte[] data)
		{
			// At least two bytes are required. For example, the bytes 0x34, 0x12 give the value
			// 0x1234.
			this.AssertDataSizeMin(data, 2);

			// Only the first two bytes form the type; extra bytes are ignored.
			HWType = (HWDeviceTypes)(UInt16)((data[0] & 0x00FF) | (data[1] << 8));
		}
	}

	[Command(CommandTypes.Request, 111, 1, typeof(GetMacAddressResponse), "GetMACAddress")]
	public class GetMacAddressRequest : Command
	{
	}

	[Command(CommandTypes.Response, 111, 1, typeof(GetMacAddressRequest), "GetMACAddress")]
	public class GetMacAddressResponse : Command
	{
		/// <summary>
		/// GetData returns this array itself with no length check, so the payload is exactly what
		/// Mac holds.
		/// </summary>
		public byte[] Mac { get; set; }

		public override byte[] GetData()
		{
			return this.Mac;
		}

		protected override void DeserializeData(byte[] data)
		{
			this.AssertDataSize(data, 8);
			// Keeps a reference to the received array rather than a copy.
			this.Mac = data;
		}
	}

	[Command(CommandTypes.Request, 1, 9, typeof(GetPCBSerialNumberResponse), "GetPCBSerialNumber")]
	public class GetPCBSerialNumberRequest : Command
	{
	}

	[Command(CommandTypes.Response, 1, 9, typeof(GetPCBSerialNumberRequest), "GetPCBSerialNumber")]
	public class GetPCBSerialNumberResponse : Command
	{
		/// <summary>
		/// Encoding.ASCII replaces characters outside 7-bit ASCII with '?', so such serial numbers
		/// do not survive a round trip.
		/// </summary>
		public string SerialNumber { get; set; }

		public override byte[] GetData()
		{
            // Null, empty or whitespace-only serial numbers go out as an empty payload.
            return string.IsNullOrWhiteSpace(SerialNumber) ? new byte[0] : Encoding.ASCII.GetBytes(SerialNumber);
		}

		protected override void DeserializeData(byte[] data)
		{
			this.AssertDataSizeRange(data, 0, 16);
            // An empty payload reads back as null, not as an empty string.
            SerialNumber = data.Length > 0 ? Encoding.ASCII.GetString(data) : null;
		}
	}

	[Command(CommandTypes.Request, 111, 130, typeof(SetMacKeyResponse), "SetMACKey", true)]
	public class SetMacKeyRequest : Command
	{
		/// <summary>
		/// Handled like Mac: sent as given, and on read the received array is kept after the size
		/// check against 8.
		/// </summary>
		public byte[] MacKey { get; set; }

		public override byte[] GetData()
		{
			return this.MacKey;
		}

		protected override void DeserializeData(byte[] data)
		{
			this.AssertDataSize(data, 8);
			this.MacKey = data;
		}
	}

	[Command(CommandTypes.Response, 111, 130, typeof(SetMacKeyRequest), "SetMACKey")]
	public class SetMacKeyResponse : Command
	{
	}

	[Command(CommandTypes.Request, 111, 3, typeof(GetDeviceAddressResponse), "GetDeviceAddress")]
	public class GetDeviceAddressRequest : Command
	{
	}

	[Command(CommandTypes.Response, 111, 3, typeof(GetDeviceAddressRequest), "GetDeviceAddress")]
	public class GetDeviceAddressResponse : Command
	{
		/// <summary>
		/// BinaryWriter serializes this as four bytes, low byte first, and BinaryReader reads it
		/// back the same way.
		/// </summary>
		public UInt32 Address { get; set; }

		public override byte[] GetData()
		{
			MemoryStream ms = new MemoryStream(4);
			BinaryWriter writer = new BinaryWriter(ms);

			writer.Write(this.Address);

			return ms.ToArray();
		}

		protected override void DeserializeData(byte[] data)
		{
			this.AssertDataSize(data, 4);

			MemoryStream ms = new MemoryStream(data, false);
			BinaryReader reader = new BinaryReader(ms);

			this.Address = reader.ReadUInt32();
		}
	}

	/// <summary>
	/// Inherits the 4-byte address payload, so setting an address uses the same layout as reading
	/// one.
	/// </summary>
	[Command(CommandTypes.Request, 111, 131, typeof(SetDeviceAddressResponse), "SetDeviceAddress", true)]
	public class SetDeviceAddressRequest : GetDeviceAddressResponse
	{
	}

	[Command(CommandTypes.Response, 111, 131, typeof(SetDeviceAddressRequest), "SetDeviceAddress")]
	public class SetDeviceAddressResponse : Command
	{
	}

	[Command(CommandTypes.Request, 111, 148, typeof(SetDeviceAddressExResponse), "SetDeviceAddressEx", true)]
	public class SetDeviceAddressExRequest : Command
	{
		public uint RfAddress { get; set; }
		public byte[] MacAddress { get; set; }

		public override byte[] GetData()
		{
			// Four bytes of RF address followed by the MAC; BinaryWriter writes every byte of
			// MacAddress, so the payload is 12 bytes only when MacAddress has exactly 8.
			MemoryStream ms = new MemoryStream(12);
			BinaryWriter writer = new BinaryWriter(ms);

			writer.Write(RfAddress);
			writer.Write(MacAddress);

			return ms.ToArray();
		}

		protected override void DeserializeData(byte[] data)
		{
			this.AssertDataSize(data, 12);

			MemoryStream ms = new MemoryStream(data, false);
			BinaryReader reader = new BinaryReader(ms);

			RfAddress = reader.ReadUInt32();
			// ReadBytes returns a new 8-byte array, so MacAddress does not share the received
			// buffer.
			MacAddress = reader.ReadBytes(8);
		}
	}

	[Command(CommandTypes.Response, 111, 148, typeof(SetDeviceAddressExRequest), "SetDeviceAddressEx")]
	public class SetDeviceAddressExResponse : Command
	{
	}

	[Command(CommandTypes.Request, 111, 4, typeof(GetNeighborDevicesResponse), "GetNeighborDevices")]
	public class GetNeighborDevicesRequest : Command
	{
	}

	[Command(CommandTypes.Response, 111, 4, typeof(GetNeighborDevicesRequest), "GetNeighborDevices")]
	public class GetNeighborDevicesResponse : Command
	{
		/// <summary>
		/// GetData reads Length, so this must be set before sending. Entries past the sixteenth are
		/// dropped.
		/// </summary>
		public UInt32[] NeighborDevices { get; set; }

		public override byte[] GetData()
		{
			// At most 16 addresses are sent: 16 * 4 + 1 = 65 bytes, the upper bound checked on
			// read.
			byte itemCount = (byte)(this.NeighborDevices.Length > 16 ? 16 : this.NeighborDevices.Length);
			// The buffer is sized exactly and returned directly after the writes. For example, 3
			// addresses give 3 * 4 + 1 = 13 bytes.
			byte[] buff = new byte[itemCount * 4 + 1];
			MemoryStream ms = new MemoryStream(buff, true);
			BinaryWriter bw = new BinaryWriter(ms);

			bw.Write(itemCount);
			for (int i = 0; i < itemCount; i++)
			{
				bw.Write(this.NeighborDevices[i]);
			}
			return buff;
		}

		protected override void DeserializeData(byte[] data)
		{
			this.AssertDataSizeRange(data, 1, 65);

			MemoryStream ms = new MemoryStream(data, false);
			BinaryReader reader = new BinaryReader(ms);

			// The count is compared with the length before the array is allocated, so a mismatched
			// payload throws without creating it.
			byte itemsCount = reader.ReadByte();
			// The count must match the length exactly; 2 neighbours need 9 bytes.
			if (data.Length != itemsCount * 4 + 1)
			{
				throw new Exception("Invalid data length");
			}
			NeighborDevices = new UInt32[itemsCount];
			for (int i = 0; i < itemsCount; i++)
			{
				NeighborDevices[i] = reader.ReadUInt32();
			}
		}
	}

	/// <summary>
	/// Reuses the neighbour list layout, including its 16-address cap on send.
	/// </summary>
	[Command(CommandTypes.Request, 111, 132, typeof(SetNeighborDevicesResponse), "SetNeighborDevices", true)]
	public class SetNeighborDevicesRequest : GetNeighborDevicesResponse
	{
	}

	[Command(CommandTypes.Response, 111, 132, typeof(SetNeighborDevicesRequest), "SetNeighborDevices")]
	public class SetNeighborDevicesResponse : Command
	{
	}

	[Command(CommandTypes.Request, 111, 5, typeof(GetWirelessPWResponse), "GetWirelessPW")]
	public class GetWirelessPWRequest : Command
	{
	}

	[Command(CommandTypes.Response, 111, 5, typeof(GetWirelessPWRequest), "GetWirelessPW")]
	public class GetWirelessPWResponse : Command
	{
		/// <summary>
		/// Two bytes, low byte first. On read the payload must pass the exact size check against 2.
		/// </summary>
		public ushort Password { get; set; }

		public override byte[] GetData()
		{
			MemoryStream ms = new MemoryStream(2);
			BinaryWriter writer = new BinaryWriter(ms);

			writer.Write(Password);

			return ms.ToArray();
		}

		protected override void DeserializeData(byte[] data)
		{
			this.AssertDataSize(data, 2);

			MemoryStream ms = new MemoryStream(data, false);
			BinaryReader reader = new BinaryReader(ms);

			Password = reader.ReadUInt16();
		}
	}

	/// <summary>
	/// Inherits the two-byte password payload unchanged.
	/// </summary>
	[Command(CommandTypes.Request, 111, 133, typeof(SetWirelessPWResponse), "SetWirelessPW", true)]
	public class SetWirelessPWRequest : GetWirelessPWResponse
	{
	}

	[Command(CommandTypes.Response, 111, 133, typeof(SetWirelessPWRequest), "SetWirelessPW")]
	public class SetWirelessPWResponse : Command
	{
	}

	[Command(CommandTypes.Request, 111, 7, typeof(GetWirelessChannelResponse), "GetWirelessChannel")]
	public class GetWirelessChannelRequest : Command
	{
	}

	[Command(CommandTypes.Response, 111, 7, typeof(GetWirelessChannelRequest), "GetWirelessChannel")]
	public class GetWirelessChannelResponse : Command
	{
		public byte Channel { get; set; }

		public override byte[] GetData()
		{
			return new byte[1] { this.Channel };
		}

		protected override void DeserializeData(byte[] data)
		{
			this.AssertDataSize(data, 1);
			this.Channel = data[0];
		}
	}

	/// <summary>
	/// Extends the inherited one-byte channel payload with an optional second byte that GetData and
	/// DeserializeData handle below.
	/// </summary>
	[Command(CommandTypes.Request, 111, 135, typeof(SetWirelessChannelResponse), "SetWirelessChannel", true)]
	public class SetWirelessChannelRequest : GetWirelessChannelResponse
	{
		/// <summary>
		/// Null leaves out the second byte, so the request is sent in its one-byte form.
		/// </summary>
		public bool? SaveToFlash { get; set; }
		public override byte[] GetData()
		{
			return
				!this.SaveToFlash.HasValue
				? new byte[] { this.Channel }
				: new byte[] { this.Channel, (byte)(SaveToFlash.Value ? 1 : 0) };
		}

		protected override void DeserializeData(byte[] data)
		{
			// Replaces the inherited exact one-byte check with a minimum, so both the one-byte and
			// two-byte forms pass. Bytes past the second are ignored.
			this.AssertDataSizeMin(data, 1);
			this.Channel = data[0];

			// Any second byte is read as the flag; a missing one restores the null state so a
			// round trip keeps the form.
			if (data.Length >= 2)
				this.SaveToFlash = (data[1] > 0);
			else
				this.SaveToFlash = null;
		}
	}

	[Command(CommandTypes.Response, 111, 135, typeof(SetWirelessChannelRequest), "SetWirelessChannel")]
	public class SetWirelessChannelResponse : Command
	{
	}

	[Command(CommandTypes.Request, 111, 12, typeof(GetWirelessPasswordByDistributorResponse), "GetWirelessPasswordByDistributor")]
	public class GetWirelessPasswordByDistributorRequest : Command
	{
		/// <summary>
		/// On read the received array is kept as is. GetData returns this same array when it
		/// already holds exactly 32 bytes.
		/// </summary>
		public byte[] Hash { get; set; }

		/// <summary>
		/// The hash is always sent as exactly 32 bytes: longer input is truncated, shorter input is
		/// zero-padded at the end.
		/// </summary>
		public override byte[] GetData()
		{
			if (Hash.Length > 32)
			{
				byte[] buff = new byte[32];
				// Only the first 32 bytes are copied, and the rest of the hash is discarded.
				Array.Copy(Hash, 0, buff, 0, 32);
				return buff;
			}
			else if (Hash.Length < 32)
			{
				byte[] buff = new byte[32];
				// For example, a 20-byte hash is copied to the front and followed by 12 zero
				// bytes.
				Hash.CopyTo(buff, 0);
				return buff;
			}
			else
				return Hash;
		}

		protected override void DeserializeData(byte[] data)
		{
			this.AssertDataSize(data, 32);
			Hash = data;
		}
	}

	[Command(CommandTypes.Response, 111, 12, typeof(GetWirelessPasswordByDistributorRequest), "GetWirelessPasswordByDistributor")]
	public class GetWirelessPasswordByDistributorResponse : Command
	{
		/// <summary>
		/// A public field rather than a property, sent as two bytes with the low byte first.
		/// </summary>
		public ushort WirelessPassword;

		public override byte[] GetData()
		{
			// Little-endian, low byte first.
			return new byte[] { (byte)(WirelessPassword & 0x00ff), (byte)((WirelessPassword & 0xff00) >> 8) };
		}

		protected override void DeserializeData(byte[] data)
		{
			this.AssertDataSize(data, 2);
			// For example, the bytes 0x10, 0x27 give 0x2710, which is 10000.
			WirelessPassword = (ushort)(data[0] | data[1] << 8);
		}
	}

	[Command(CommandTypes.Request, 111, 140, typeof(SetDistributorPasswordResponse), "SetDistributorPassword", true)]
	public class SetDistributorPasswordRequest : GetWirelessPasswordByDistributorRequest
	{
		/// <summary>
		/// Goes at the front of the 34-byte payload, ahead of the hash.
		/// </summary>
		public ushort CommandPassword { get; set; }

		public override byte[] GetData()
		{
			// Two-byte little-endian command password followed by the 32-byte hash, 34 bytes in
			// all; unlike the base GetData, Hash is neither truncated nor padded here, so it must
			// hold no more than 32 bytes.
			byte[] buff = new byte[34];

			BitConverterLE.GetBytes(CommandPassword).CopyTo(buff, 0);
			// A hash shorter than 32 bytes leaves the trailing bytes of buff as zeros.
			Hash.CopyTo(buff, 2);

			return buff;
		}

		protected override void DeserializeData(byte[] data)
		{
			// The range check allows short payloads, but the reads below need the full 34 bytes.
			this.AssertDataSizeRange(data, 0, 34);
			this.CommandPassword = BitConverterLE.ToUInt16(data, 0);
			// A fresh 32-byte array is filled from offset 2, so, unlike the base class, the
			// received buffer is not kept.
			this.Hash = new byte[32];
			Array.Copy(data, 2, Hash, 0, 32);
		}
	}

	[Command(CommandTypes.Response, 111, 140, typeof(SetDistributorPasswordRequest), "SetDistributorPassword")]
	public class SetDistributorPasswordResponse : Command
	{
	}
}
