/*
 * Represents a selection of up to 64 switch groups as one 64-bit mask, where a set bit n means
 * group index n is selected. An instance can be built from a raw ulong, from eight bytes with
 * optional bit reversal inside each byte, or from hex text in XML, and each of these paths
 * recomputes the cached SelectCount. Select, Unselect and the bitwise operators return new
 * instances and leave the current one unchanged, and equality is by mask value.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using System.Xml.Serialization;

using BridaLio.Utils;

namespace BridaLio
{
    public class ManualOverrideSwitchGroupSelection
    {
        [XmlIgnore()]
        public ulong RawValue
        {
            get;
            private set;
        }

        [XmlIgnore()]
        public bool this[int index]
        {
            get
            {
                if ((index < 0) || (index >= 64))
                {
                    throw new  ArgumentOutOfRangeException();
                }

                return (RawValue & ((ulong) 1 << index)) != 0;
            }
        }


        /// <summary>
        /// Number of set bits. UpdateSelectCount keeps it in step with RawValue, and the copy
        /// constructor copies it.
        /// </summary>
        [XmlIgnore()]
        public int SelectCount
        {
            get;
            private set;
        }

        /// <summary>
        /// Written as 16 upper-case hex digits; for example, groups 0 and 3 give
        /// "0000000000000009". ulong.Parse throws on non-hex or null text.
        /// </summary>
        [XmlElement("SelectedGroups")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public String XmlSerializationSelectedGroups 
        {
            get
            {
                return RawValue.ToString("X16");
            }

            set
            {
                RawValue = ulong.Parse(value, NumberStyles.HexNumber);
                this.UpdateSelectCount();
            }
        }

        public ManualOverrideSwitchGroupSelection()
        {
            RawValue = 0;
            SelectCount = 0;
        }

        public ManualOverrideSwitchGroupSelection(ManualOverrideSwitchGroupSelection obj)
        {
            if (obj == null)
            {
                throw new  ArgumentNullException();
            }

            RawValue = obj.RawValue;
            SelectCount = obj.SelectCount;
        }

        public ManualOverrideSwitchGroupSelection(ulong rawValue)
        {
            RawValue = rawValue;
            this.UpdateSelectCount();
        }

        /// <summary>
        /// Uses only the first eight bytes and rejects shorter arrays. With reversedBits the bit
        /// order inside each byte is mirrored before conversion, so 0x80 is read as 0x01; the order
        /// of the bytes stays the same.
        /// </summary>
        public ManualOverrideSwitchGroupSelection(byte[] rawData, bool reversedBits = false)
        {
            if (rawData == null)
            {
                throw new ArgumentNullException(nameof(rawData));
            }

            if (rawData.Length < 8)
            {
                throw new ArgumentOutOfRangeException(nameof(rawData));
            }

            if (reversedBits)
            {
                var reversedRawData = new byte[8];

                for (int i = 0; i < reversedRawData.Length; ++i)
                {
                    reversedRawData[i] = ReverseBits(rawData[i]);
                }

                RawValue = BitConverterLE.ToUInt64(reversedRawData, 0);
            }
            else
            {
                RawValue = BitConverterLE.ToUInt64(rawData, 0);
            }

            this.UpdateSelectCount();
        }

        /// <summary>
        /// Each pass clears the lowest set bit, so the loop runs once per selected group: 0b1011
        /// becomes 0b1010, then 0b1000, then 0, which counts 3.
        /// </summary>
        private void UpdateSelectCount()
        {
            int count;
            var v = RawValue;

            for (count = 0; v > 0; ++count)
            {
                v &= (v - 1);
            }

            SelectCount = count;
        }

        public byte[] GetRawBytes()
        {
            return BitConverterLE.GetBytes(RawValue);
        }

        /// <summary>
        /// Counterpart of the reversedBits constructor: passing this result back with reversedBits
        /// true restores the same mask.
        /// </summary>
        public byte[] GetRawBytesReversed()
        {
            var r = BitConverterLE.GetBytes(RawValue);

            for(int i = 0; i < r.Length; ++i)
            {
                r[i] = ReverseBits(r[i]);
            }

            return r;
        }

        /// <summary>
        /// Returns a new selection with the bit added, so selecting an index that is already
        /// selected gives an equal mask. Select(2) on RawValue 0x1 gives 0x5.
        /// </summary>
        public ManualOverrideSwitchGroupSelection Select(int index)
        {
            if ((index < 0) || (index >= 64))
            {
                throw new  ArgumentOutOfRangeException();
            }

            return new ManualOverrideSwitchGroupSelection(RawValue | ((ulong) 1 << index));
        }


        public ManualOverrideSwitchGroupSelection Unselect(int index)
        {
            if ((index < 0) || (index >= 64))
            {
                throw new  ArgumentOutOfRangeException();
            }

            return new ManualOverrideSwitchGroupSelection(RawValue & ~((ulong) 1 << index));
        }

        public override bool Equals(object obj)
        {
            return (obj is ManualOverrideSwitchGroupSelection) && (((ManualOverrideSwitchGroupSelection) obj).RawValue == this.RawValue);
        }

        /// <summary>
        /// Combines the two 32-bit halves with XOR so that equal masks hash alike. All gives -1 ^
        /// -1 = 0, the same hash as None.
        /// </summary>
        public override int GetHashCode()
        {
            int upper = (int) (RawValue >> 32);
            int lower = (int) (RawValue >> 0);

            return upper ^ lower;
        }

        /// <summary>
        /// Reverses the bit order of one byte without a loop: a multiply spreads copies of the
        /// byte, a mask keeps single bits, and a second multiply gathers them. For example, 0x01
        /// gives 0x80, and 0x0B (00001011) gives 0xD0 (11010000).
        /// </summary>
        public static byte ReverseBits(byte b)
        {
            return (byte) ((((b * 0x80200802UL) & 0x0884422110UL) * 0x0101010101UL) >> 32);
        }

        /// <summary>
        /// Returns true for the same reference or two nulls and false when exactly one side is
        /// null; otherwise it compares the masks. The object casts keep the null checks from
        /// calling this operator again.
        /// </summary>
        public static bool operator == (ManualOverrideSwitchGroupSelection v1, ManualOverrideSwitchGroupSelection v2)
        {
            if ((object) v1 == (object) v2)
            {
                return true;
            }

            if (((object) v1 == null) || ((object) v2 == null))
            {
                return false;
            }

            return v1.RawValue == v2.RawValue;
        }

        public static bool operator != (ManualOverrideSwitchGroupSelection v1, ManualOverrideSwitchGroupSelection v2)
        {
            return !(v1 == v2);
        }

        /// <summary>
        /// Union of two selections; a null operand throws NullReferenceException.
        /// </summary>
        public static ManualOverrideSwitchGroupSelection operator | (ManualOverrideSwitchGroupSelection v1, ManualOverrideSwitchGroupSelection v2)
        {
            return new ManualOverrideSwitchGroupSelection(v1.RawValue | v2.RawValue);
        }


        public static ManualOverrideSwitchGroupSelection operator & (ManualOverrideSwitchGroupSelection v1, ManualOverrideSwitchGroupSelection v2)
        {
            return new ManualOverrideSwitchGroupSelection(v1.RawValue & v2.RawValue);
        }


        public static ManualOverrideSwitchGroupSelection operator ~ (ManualOverrideSwitchGroupSelection v)
        {
            return new ManualOverrideSwitchGroupSelection(~v.RawValue);
        }


        /// <summary>
        /// Each access returns a new instance.
        /// </summary>
        public static ManualOverrideSwitchGroupSelection None
        {
            get
            {
                return new ManualOverrideSwitchGroupSelection();
            }
        }


        public static ManualOverrideSwitchGroupSelection All
        {
            get
            {
                return new ManualOverrideSwitchGroupSelection(ulong.MaxValue);
            }
        }


        /// <summary>
        /// Unlike Select, this does no range check. C# uses only the low six bits of a ulong shift
        /// count, so index 64 selects group 0 and -1 selects group 63.
        /// </summary>
        public static ManualOverrideSwitchGroupSelection CreateSingleGroupSelection(int index)
        {
            return new ManualOverrideSwitchGroupSelection((ulong) 1 << index);
        }
    }
}
