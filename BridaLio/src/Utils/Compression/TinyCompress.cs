/*
 * Compresses byte arrays into a series of tagged blocks and expands them again, and can gather
 * statistics on the tags used. Each tag starts with a 1-3 byte header whose top two bits give its
 * kind: raw bytes, a repeated byte sequence, or a copy of earlier output given by a size and a
 * backward gap. Compress indexes every 3-byte window of the input, then walks the input and picks
 * at each position whichever of a run or an earlier match saves more. Bytes that match nothing are
 * gathered into literal tags. Decompress reads tags until the input ends and rebuilds the data in
 * a MemoryStream.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;						


namespace BridaLio.Utils.Compression
{
	public class TinyCompress {
		/// <summary>
		/// The values are the top two bits of the first header byte and also index HEADER_SIZE and
		/// CompressionStats.Tags, so the numbers 0-3 must stay as they are.
		/// </summary>
		public enum TagTypes : byte {
			Literal = 0,
			RLE = 1,
			PointerSmall = 2,
			PointerLarge = 3
		}

        /// <summary>
        /// Holds one header: TryRead fills it from a stream, Save encodes and writes it, and the
        /// Create methods check limits and fill the fields that Save needs.
        /// </summary>
        public class Tag {
			public const int MIN_LITERAL_BODY_SIZE = 1;
			public const int MAX_LITERAL_BODY_SIZE = 64;
			public const int MIN_RLE_BODY_SIZE = MIN_LITERAL_BODY_SIZE;
			public const int MAX_RLE_BODY_SIZE = 16;
			public const int MIN_RLE_REPEAT_COUNT = 2;
			/// <summary>
			/// The repeat count is stored minus 2 in a 10-bit field, so 2..1025 fit.
			/// </summary>
			public const int MAX_RLE_REPEAT_COUNT = 2+1023;
			public const int MIN_POINTER_OFFSET = 0;

			public const int MIN_POINTER_SMALL_COPY_SIZE = 3;
			public const int MAX_POINTER_SMALL_COPY_SIZE = 18;
			public const int MAX_POINTER_SMALL_OFFSET = 1023;

			public const int MIN_POINTER_LARGEA_COPY_SIZE = 3;
			public const int MAX_POINTER_LARGEA_COPY_SIZE = 34;
			public const int MAX_POINTER_LARGEA_OFFSET = 65535;

			public const int MIN_POINTER_LARGEB_COPY_SIZE = MAX_POINTER_LARGEA_COPY_SIZE+1;
			/// <summary>
			/// Form B of a large pointer stores copy size minus 35 in 8 bits (5 in the first byte,
			/// 3 in the second), giving 35..290, and keeps 13 bits for the offset, hence the 8191
			/// limit.
			/// </summary>
			public const int MAX_POINTER_LARGEB_COPY_SIZE = MIN_POINTER_LARGEB_COPY_SIZE+255;
			public const int MAX_POINTER_LARGEB_OFFSET = 8191;
			
			public const int MIN_RLE_SEQUENCE_SIZE = 1;
			public const int MAX_RLE_SEQUENCE_SIZE = MAX_RLE_BODY_SIZE;
			public const int MIN_POINTER_COPY_SIZE = MIN_POINTER_LARGEA_COPY_SIZE;
			public const int MAX_POINTER_COPY_SIZE = MAX_POINTER_LARGEB_COPY_SIZE;
			/// <summary>
			/// Limits over all pointer forms: copies run from 3 to 290 bytes, but a copy over 34
			/// bytes is only possible with an offset of at most 8191.
			/// </summary>
			public const int MAX_POINTER_OFFSET = MAX_POINTER_LARGEA_OFFSET;

			/// <summary>
			/// Header byte counts indexed by TagTypes: literal 1, RLE 2, small pointer 2, large
			/// pointer 3.
			/// </summary>
			public static readonly byte[] HEADER_SIZE = {1,2,2,3};

			public TagTypes TagType;
			public byte HeaderSize;
			/// <summary>
			/// Number of payload bytes stored after the header; zero for pointer tags.
			/// </summary>
			public UInt16 BodySize;
			/// <summary>
			/// Number of bytes this tag produces in the output, e.g. BodySize * RLEMultiplier for
			/// RLE.
			/// </summary>
			public UInt16 TargetDataSize;
			public UInt16 RLEMultiplier;
			/// <summary>
			/// Counts the bytes between the end of the copied source range and the current end of
			/// output, not from the start of the source.
			/// </summary>
			public UInt16 Offset;

			public Tag() {
			}

			public Tag(Stream inStream) {
				Read(inStream);
			}

			/// <summary>
			/// ReadByte returns -1 at the end of the stream; b then holds 0xFF and must be ignored
			/// when false is returned.
			/// </summary>
			private bool TryReadByte(Stream inStream, out byte b) {
				int value = inStream.ReadByte();
				b = (byte)(value);
				if(value<0) {
					return false;
				}
				return true;
			}

			public void Read(Stream inStream) {
				if(!TryRead(inStream)) {
					throw new System.IO.EndOfStreamException("Unexpected end of compressed input stream");
				}
			}

			/// <summary>
			/// Returns false when the stream ends before a header is complete, both before the
			/// first byte and partway through a multi-byte header. Fields that the decoded kind
			/// does not use keep their earlier values.
			/// </summary>
			public bool TryRead(Stream inStream) {
				byte b1, b2;
				if(!TryReadByte(inStream, out b1)) {
					return false;
				}
				TagType = (TagTypes)((byte)(b1 >> 6));
				byte b1Tag = (byte)(b1 & 0x3F);

				HeaderSize = HEADER_SIZE[(byte)TagType];

				switch(TagType) {
				case TagTypes.Literal:
					BodySize = (ushort)(b1Tag + 1);
					TargetDataSize = BodySize;
					break;

				case TagTypes.RLE:
					if(!TryReadByte(inStream, out b2)) {
						return false;
					}
					// E.g. b1Tag 0x17 (010111) and b2 0x10: sequence length 5+1 = 6, multiplier
					// 3*256 + 16 + 2 = 786, so 4716 output bytes.
					BodySize = (ushort)((b1Tag >> 2) + 1);
					RLEMultiplier = (ushort)(((b1Tag & 0x03) << 8) + b2 + 2);
					TargetDataSize = (ushort)(BodySize * RLEMultiplier);
					break;

				case TagTypes.PointerSmall:
					if(!TryReadByte(inStream, out b2)) {
						return false;
					}
					// Bits 5..2 give size minus 3, bits 1..0 with b2 form a 10-bit offset; e.g.
					// b1Tag 0x09, b2 0x20 give size 5 and offset 256 + 32 = 288.
					TargetDataSize = (ushort)((b1Tag >> 2) + 3);
					Offset = (ushort)(((b1Tag & 0x03) << 8) + b2);
					BodySize = 0;
					break;

				case TagTypes.PointerLarge:
					if(!TryReadByte(inStream, out b2)) {
						return false;
					}
					byte b3;
					if(!TryReadByte(inStream, out b3)) {
						return false;
					}
					// Bit 5 selects the form: clear means form A with size b1Tag+3 (3..34) and a
					// 16-bit offset in b2,b3; set means form B with an 8-bit size field and a
					// 13-bit offset.
					if((b1Tag & 0x20) == 0) {
						TargetDataSize = (ushort)(b1Tag + 3);
						Offset = (ushort)((b2 << 8) + b3);
					} else {
						// E.g. b1Tag 0x28 and b2 with top bits 001: (8 << 3) + 1 + 35 = 100 bytes.
						TargetDataSize = (ushort)(((b1Tag & 0x1F) << 3) + (b2 >> 5) + MIN_POINTER_LARGEB_COPY_SIZE);
						Offset = (ushort)(((b2 & 0x1F) << 8) + b3);
					}
					BodySize = 0;
					break;
				}
				return true;
            }


			/// <summary>
			/// Checks the limits of the current TagType, packs the fields into up to three bytes
			/// and writes only the header; the caller writes any body bytes afterwards.
			/// </summary>
			public void Save(Stream outStream) {
				byte b1 = 0, b2 = 0, b3 = 0;
				int size_minus;
				int i2;
				switch(TagType) {
				case TagTypes.Literal:
					if(BodySize < MIN_LITERAL_BODY_SIZE || BodySize > MAX_LITERAL_BODY_SIZE) {
						throw new Exception(string.Format("Invalid BodySize: {0}", BodySize));
					}

					b1 = (byte)(BodySize - 1);
					break;

				case TagTypes.RLE:
					if(BodySize < MIN_RLE_BODY_SIZE || BodySize > MAX_RLE_BODY_SIZE) {
						throw new Exception(string.Format("Invalid BodySize: {0}", BodySize));
					}
					if(RLEMultiplier < MIN_RLE_REPEAT_COUNT || RLEMultiplier > MAX_RLE_REPEAT_COUNT) {
						throw new Exception(string.Format("Invalid RLERepeatCount: {0}", RLEMultiplier));
					}
					int bodySize_minus = BodySize - 1;
					int multi_minus = RLEMultiplier - MIN_RLE_REPEAT_COUNT;
					// E.g. BodySize 3, RLEMultiplier 300: multi_minus 298 = 0x12A, so b1 = (2 <<
					// 2) + 1 = 9 and b2 = 0x2A; TryRead gives back 3 and 256 + 42 + 2 = 300.
					b1 = (byte)((bodySize_minus << 2) + (multi_minus >> 8));
					b2 = (byte)(multi_minus);
					break;

				case TagTypes.PointerSmall:
					if(TargetDataSize < 3 || TargetDataSize > MAX_POINTER_SMALL_COPY_SIZE) {
						throw new Exception(string.Format("Invalid TargetDataSize: {0}", TargetDataSize));
					}
					if(Offset < 0 || Offset > MAX_POINTER_SMALL_OFFSET) {
						throw new Exception(string.Format("Invalid Offset: {0}", Offset));
					}
					size_minus = TargetDataSize - MIN_POINTER_LARGEA_COPY_SIZE;
					i2 = Offset;
					b1 = (byte)((size_minus << 2) + (i2 >> 8));
					b2 = (byte)(i2);
					break;

				case TagTypes.PointerLarge:
					if(TargetDataSize < 3 || TargetDataSize > MAX_POINTER_COPY_SIZE) {
						throw new Exception(string.Format("Invalid TargetDataSize: {0}", TargetDataSize));
					}
					if(Offset < 0 || Offset > MAX_POINTER_LARGEA_OFFSET) {
						throw new Exception(string.Format("Invalid Offset: {0}", Offset));
					}
					// Copies over 34 bytes need form B, whose offset has only 13 bits.
					if(TargetDataSize > MAX_POINTER_LARGEA_COPY_SIZE && Offset > MAX_POINTER_LARGEB_OFFSET) {
						throw new Exception(string.Format("Unsupported TargetDataSize and Offset combination: {0}, {1}", TargetDataSize, Offset));
					}
					i2 = Offset;
					// Form A puts size minus 3 (at most 31) in b1 with bit 5 clear, and the full
					// 16-bit offset in b2,b3.
					if(TargetDataSize <= MAX_POINTER_LARGEA_COPY_SIZE) {
						b1 = (byte)(TargetDataSize - MIN_POINTER_LARGEA_COPY_SIZE);
						b2 = (byte)(i2 >> 8);
						b3 = (byte)i2;
					} else {
						size_minus = TargetDataSize - MIN_POINTER_LARGEB_COPY_SIZE;
						// E.g. TargetDataSize 100: size_minus 65, b1 = 8 | 0x20 = 0x28, b2 = 001
						// in its top bits plus offset bits 12..8.
						b1 = (byte)((size_minus >> 3) | 0x20);
						b2 = (byte)(((size_minus << 5) & 0xE0) | (i2 >> 8));
						b3 = (byte)i2;
					}
					break;

				default:
					throw new Exception("Invalid tag type!");
				}

				// Set here because the Create methods leave HeaderSize at zero and the stats
				// classes read it, so Save must run before a tag is passed to
				// CompressionStats.AddTag.
				HeaderSize = HEADER_SIZE[(byte)TagType];

				// Masking to six bits keeps the payload out of the two type bits.
				b1 = (byte)((b1 & 0x3F) | ((byte)TagType << 6));
				outStream.WriteByte(b1);
				if(HeaderSize >= 2) {
					outStream.WriteByte(b2);
					if(HeaderSize == 3) {
						outStream.WriteByte(b3);
					}
				}
			}

		
			/// <summary>
			/// A literal tag covers 1..64 raw bytes, which the caller writes after the header.
			/// </summary>
			static public Tag CreateLiteralDataTag(ushort dataSize) {
				if(dataSize < MIN_LITERAL_BODY_SIZE || dataSize > MAX_LITERAL_BODY_SIZE) {
					throw new ArgumentOutOfRangeException("dataSize");
				}
				return new Tag {
					TagType = TagTypes.Literal,
					TargetDataSize = dataSize,
					BodySize = dataSize
				};
			}
			/// <summary>
			/// The seqSize bytes are written once after the header and replayed repeatCount times;
			/// TargetDataSize is at most 16 * 1025 = 16400, which fits the ushort.
			/// </summary>
			static public Tag CreateRLETag(byte seqSize, ushort repeatCount) {
				if(seqSize < MIN_RLE_BODY_SIZE || seqSize > MAX_RLE_BODY_SIZE) {
					throw new ArgumentOutOfRangeException("seqSize");
				}
				if(repeatCount < MIN_RLE_REPEAT_COUNT || repeatCount > MAX_RLE_REPEAT_COUNT) {
					throw new ArgumentOutOfRangeException("repeatCount");
				}
				return new Tag {
					TagType = TagTypes.RLE,
					RLEMultiplier = repeatCount,
					TargetDataSize = (ushort)(repeatCount * seqSize),
					BodySize = (ushort)seqSize
				};
			}
			/// <summary>
			/// Picks the 2-byte small form when offset is at most 1023 and copySize at most 18;
			/// otherwise the large form, where Save picks form A or B by size.
			/// </summary>
			static public Tag CreatePointerTag(ushort offset, ushort copySize) {
				if(copySize < MIN_POINTER_COPY_SIZE || copySize > MAX_POINTER_COPY_SIZE) {
					throw new Exception(string.Format("Invalid copySize: {0}", copySize));
				}
				if(offset < MIN_POINTER_OFFSET || offset > MAX_POINTER_OFFSET) {
					throw new Exception(string.Format("Invalid offset: {0}", offset));
				}
				if(copySize > MAX_POINTER_LARGEA_COPY_SIZE && offset > MAX_POINTER_LARGEB_OFFSET) {
					throw new Exception(string.Format("Unsupported copySize and offset combination: {0}, {1}", copySize, offset));
				}

				var tag = new Tag();
				if(offset <= MAX_POINTER_SMALL_OFFSET && copySize <= MAX_POINTER_SMALL_COPY_SIZE) {
					tag.TagType = TagTypes.PointerSmall;
				} else {
					tag.TagType = TagTypes.PointerLarge;
				}
				tag.Offset = offset;
				tag.TargetDataSize = copySize;
				tag.BodySize = 0;
				return tag;
			}

			/// <summary>
			/// The run covers seqSize*repeatCount bytes but the tag costs 2 + seqSize; e.g. seqSize
			/// 1, repeatCount 10 gives 9 - 2 = 7.
			/// </summary>
			public static int CalcRLESavedBytes(byte seqSize, ushort repeatCount) {
				int headerSize = HEADER_SIZE[(int)TagTypes.RLE];
				return seqSize * (repeatCount - 1) - headerSize;
			}

			/// <summary>
			/// Saved bytes are copy size minus header size. E.g. offset 500, copySize 10 gives 8;
			/// offset 9000, copySize 100 cuts copySize to 34 through the ref and gives 31.
			/// </summary>
			public static int CalcPointerSavedBytes(ushort offset, ref ushort copySize) {
				int headerSize = HEADER_SIZE[(int)TagTypes.PointerLarge];
				if(offset <= MAX_POINTER_SMALL_OFFSET && copySize <= MAX_POINTER_SMALL_COPY_SIZE) {
					headerSize = HEADER_SIZE[(int)TagTypes.PointerSmall];
				}

				//Limit the copySize as the correct value more probably will be written
				//by the calling code when it writes the data.
				if(copySize > MAX_POINTER_LARGEA_COPY_SIZE && offset > MAX_POINTER_LARGEB_OFFSET) {
					copySize = MAX_POINTER_LARGEA_COPY_SIZE;
				}
				
				return copySize - headerSize;
			}

        }




		/// <summary>
		/// Hash index from the CRC of CompareByteCount bytes to the start positions with that key;
		/// hash collisions put unrelated positions in a bucket, so callers must compare the bytes.
		/// </summary>
		protected class StringMatchDictionary {
			public byte CompareByteCount {
				get;
				private set;
			}

			private byte hashShiftWidth;
			public ushort HashSize {
				get;
				private set;
			}
			/// <summary>
			/// One list per bucket; Load adds positions in ascending order, which FindMatchDic
			/// relies on to stop early.
			/// </summary>
			private List<int>[] dictionary;


			/// <summary>
			/// The caller must ensure that CompareByteCount bytes from startIndex lie inside the
			/// buffer.
			/// </summary>
			private UInt16 CalcKey(byte[] buffer, int startIndex) {
				return (ushort)(Crc.ComputeChecksum(buffer, startIndex, CompareByteCount) % HashSize);
			}

			public StringMatchDictionary(byte hashSizeBits, byte compareByteCount) {
				if(hashSizeBits < 2 || hashSizeBits > 15) {
					throw new ArgumentOutOfRangeException("hashSizeBits", "The number of hash size bits has to be between 2 and 15!");
				}
				if(compareByteCount < 2 || compareByteCount > 15) {
					throw new ArgumentOutOfRangeException("compareByteCount", "The number of compareByteCount has to be between 2 and 15!");
				}

				CompareByteCount = compareByteCount;
				hashShiftWidth = (byte)(8 - hashSizeBits / compareByteCount);
				if(hashShiftWidth > 8) {
					hashShiftWidth = 8;
				}
				// E.g. 12 bits give 4096 buckets, each pre-sized for 1024 positions.
				HashSize = (UInt16)(1 << hashSizeBits);
				dictionary = new List<int>[HashSize];
				for(int i = 0; i < HashSize; i++) {
					dictionary[i] = new List<int>(1024);
				}
			}


			/// <summary>
			/// Table-driven CRC-16 taken low bit first, starting at 0 with no final XOR, using the
			/// polynomial constant.
			/// </summary>
			private static class Crc {
				private const UInt16 polynomial = 0xA349;
				private static readonly UInt16[] table;

				public static ushort ComputeChecksum(byte[] bytes, int startIndex, int length) {
					ushort crc = 0;
					for(int i = startIndex; i < startIndex + length; ++i) {
						byte index = (byte)(crc ^ bytes[i]);
						crc = (ushort)((crc >> 8) ^ table[index]);
					}
					return crc;
				}

				/// <summary>
				/// Fills the 256-entry table once by shifting each byte value eight times.
				/// </summary>
				static Crc() {
					table = new ushort[256];
					ushort value;
					ushort temp;
					for(ushort i = 0; i < table.Length; ++i) {
						value = 0;
						temp = i;
						for(byte j = 0; j < 8; ++j) {
							if(((value ^ temp) & 0x0001) != 0) {
								value = (ushort)((value >> 1) ^ polynomial);
							} else {
								value >>= 1;
							}
							temp >>= 1;
						}
						table[i] = value;
					}
				}
			}


			/// <summary>
			/// Indexes each i with i + CompareByteCount &lt;= data.Length; data shorter than
			/// CompareByteCount adds nothing.
			/// </summary>
			public void Load(byte[] data) {
				for(int i = 0; i < data.Length - CompareByteCount + 1; i++) {
					ushort key = CalcKey(data, i);
					dictionary[key].Add(i);
				}
			}

			/// <summary>
			/// Returns the internal bucket list itself, which callers must not change; an empty
			/// list when no full window fits at i.
			/// </summary>
			public IEnumerable<int> Find(byte[] buffer, int i) {
				if(i + CompareByteCount > buffer.Length) {
					return new List<int>();
				}

				ushort key = CalcKey(buffer, i);
				return dictionary[key];
			}
		}




        /// <summary>
        /// Capping at p2 - p1 keeps the source ending at or before p2, since Decompress reads the
        /// source from output already written in one block; the bytes left and 290 cap it too.
        /// </summary>
        protected static UInt16 GetMatchSize(byte[] buffer, int p1, int p2) {
			int cmp = Math.Min(Math.Min(p2 - p1, buffer.Length - p2), Tag.MAX_POINTER_COPY_SIZE);
			for(int i = 0; i < cmp; i++) {
				if(buffer[p1 + i] != buffer[p2 + i]) {
					return (ushort)i;
				}
			}
			return (ushort)cmp;
		}

        /// <summary>
        /// Returns the best saving found, with matchPos and matchSize set. Because of &gt;=, ties
        /// go to the later, nearer candidate, and a candidate saving 0 still sets matchPos.
        /// </summary>
        protected static UInt16 FindMatchDic(byte[] buffer, StringMatchDictionary dic, int curPos, out int matchPos, out UInt16 matchSize) {
			int maxCmpLen = 0;
			matchPos = -1;
			matchSize = 0;
			int minPos = curPos - Tag.MAX_POINTER_OFFSET;
			foreach(int i in dic.Find(buffer, curPos)) {
				if(i >= minPos) {
					// Buckets are ascending, so the first candidate at or after curPos ends the
					// scan; none after it can be a source.
					if(i >= curPos) {
						break;
					}

					// A hash collision yields a short or zero length here and is dropped by the
					// size check.
					UInt16 matchLen = GetMatchSize(buffer, i, curPos);
					if(matchLen >= Tag.MIN_POINTER_COPY_SIZE) {
						// The gap uses the uncut length; if matchLen is cut to 34, Compress later
						// builds the offset from the cut size.
						int savedBytes = Tag.CalcPointerSavedBytes((UInt16)(curPos - i - matchLen), ref matchLen);
						if(savedBytes >= maxCmpLen) {
							maxCmpLen = savedBytes;
							matchPos = i;
							matchSize = matchLen;
						}
					}
				}
			}

			return (UInt16)maxCmpLen;
		}


		/// <summary>
		/// Counts the run of buffer[curPos] including itself, up to 1025; the result is always at
		/// least 1.
		/// </summary>
		private static UInt16 FindRLESeq1(byte[] buffer, int curPos) {
			
			var n = buffer.Length - 1;
			var b = buffer[curPos];

			UInt16 repeatCount = 1;
			while(curPos+repeatCount <= n && buffer[curPos + repeatCount] == b && repeatCount < Tag.MAX_RLE_REPEAT_COUNT) {
				++repeatCount;
			}
			return repeatCount;
		}

		private static bool SequenceEqual(byte[] buffer, int index, byte[] seq) {
			for(int i = 0; i < seq.Length; ++i) {
				if(buffer[index + i] != seq[i]) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Counts back-to-back complete copies of the seqSize bytes at curPos; 0 when not even one
		/// copy fits.
		/// </summary>
		private static UInt16 FindRLESeq(byte[] buffer, int curPos, byte seqSize) {
			if(seqSize == 1) {
				return FindRLESeq1(buffer, curPos);
			}

			//Fast common case: If there are no more complete sequences of size seqSize => abort
			if(buffer.Length - curPos < seqSize) {
				return 0;
			}

			byte[] seq = new byte[seqSize];
			Array.Copy(buffer, curPos, seq, 0, seqSize);
			
			UInt16 repeatCount = 1;
			// E.g. "abcabcab" at 0 with seqSize 3: copies at 0 and 3, a third would need 9 bytes
			// of 8, so 2.
			while(curPos+(repeatCount+1)*seqSize <= buffer.Length && SequenceEqual(buffer, curPos+repeatCount*seqSize, seq) && repeatCount < Tag.MAX_RLE_REPEAT_COUNT) {
				++repeatCount;
			}
			return repeatCount;
		}

        /// <summary>
        /// Strict &gt; keeps the shortest length on ties and leaves seqSize 0 and a result of 0
        /// when nothing saves. E.g. "abababab": length 2 has 4 copies, 2*3 - 2 = 4 saved; length 4
        /// has 2 copies, 4 - 2 = 2; length 2 wins.
        /// </summary>
        protected static UInt16 FindRLE(byte[] buffer, int curPos, out byte seqSize, out UInt16 repeatCount) {

			seqSize = 0;
			repeatCount = 0;
			int maxCmpLen = 0; // The number of bytes that RLE would save for this sequence

			for(int i = Tag.MIN_RLE_SEQUENCE_SIZE; i <= Tag.MAX_RLE_SEQUENCE_SIZE; ++i) {
				UInt16 seqCount = FindRLESeq(buffer, curPos, (byte)i);
				if(seqCount >= Tag.MIN_RLE_REPEAT_COUNT) {
					int savedBytes = Tag.CalcRLESavedBytes((byte)i, seqCount);
					if(savedBytes > maxCmpLen) {
						maxCmpLen = savedBytes;
						seqSize = (byte)i;
						repeatCount = seqCount;
					}
				}
			}

			return (UInt16)maxCmpLen;
		}

		/// <summary>Compress bytes using a combination of run-length encoding and reading data from earlier in the stream.</summary>
		/// <param name="input">Input data</param>
		/// <returns>Compressed data</returns>
		public static byte[] Compress(byte[] input) {
			CompressionStats stats;
			return Compress(input, out stats);
		}


		/// <summary>Compress bytes using a combination of run-length encoding and reading data from earlier in the stream.</summary>
		/// <param name="input">Input data</param>
		/// <param name="stats">Returns CompressionStats for this compression</param>
		/// <returns>Compressed data</returns>
		public static byte[] Compress(byte[] input, out CompressionStats stats) {
			var result = new System.IO.MemoryStream(input.Length);
			stats = new CompressionStats();
			stats.Reset();

			//Build dictionary for sub-string matching
			StringMatchDictionary smDic = new StringMatchDictionary(hashSizeBits: 12, compareByteCount: 3);
			// The whole input is indexed up front, so buckets also hold positions at or after
			// curPos, which FindMatchDic skips.
			smDic.Load(input);

			UInt16 rleSavedBytes = 0;
			UInt16 rleRepeatCount = 0;
			byte rleSeqSize = 0;
			UInt16 pointerSavedBytes = 0;
			UInt16 pointerMatchSize = 0;
			int pointerMatchPos = 0;
			int literalStartIndex = 0;
			int curPos = 0;
			Tag tag = null;
			// Each pass either emits an RLE or pointer tag and jumps past its bytes, or moves one
			// byte on and leaves that byte in the pending literal run from literalStartIndex.
			while(curPos < input.Length) {
				rleSavedBytes = FindRLE(input, curPos, out rleSeqSize, out rleRepeatCount);
				pointerSavedBytes = 0;
				// A pointer saves at most 290 - 2, so when the run already saves 290 or more the
				// search is skipped.
				if(rleSavedBytes < Tag.MAX_POINTER_COPY_SIZE) {
					pointerSavedBytes = FindMatchDic(input, smDic, curPos, out pointerMatchPos, out pointerMatchSize);
				}

				//Save data until (excluding) curPos if no more bytes can be compressed.
				var unCmpSize = curPos - literalStartIndex; //Byte count of uncompressable data
				// Pending bytes are flushed before a tag so output keeps input order; flushing at
				// 64 keeps each literal within its body limit, as the run grows by one byte per
				// pass.
				if(unCmpSize >= Tag.MAX_LITERAL_BODY_SIZE || (unCmpSize > 0 && (rleSavedBytes > 0 || pointerSavedBytes > 0))) {
					tag = Tag.CreateLiteralDataTag((ushort)unCmpSize);
					tag.Save(result);
					result.Write(input, literalStartIndex, unCmpSize);
					literalStartIndex = curPos;
					stats.AddTag(tag);
				}

				// RLE wins only when strictly better; equal savings go to the pointer.
				if(rleSavedBytes > 0 && rleSavedBytes > pointerSavedBytes) {
					tag = Tag.CreateRLETag(rleSeqSize, rleRepeatCount);
					tag.Save(result);
					// Only one copy of the sequence is stored; the decoder replays it.
					result.Write(input, curPos, rleSeqSize);

					stats.AddTag(tag);

					curPos += rleRepeatCount * rleSeqSize;
					literalStartIndex = curPos;
				} else if(pointerSavedBytes > 0) {
					// E.g. curPos 1000 with a 20-byte match at 900 gives offset 80, which
					// Decompress turns back into 1000 - 80 - 20 = 900.
					tag = Tag.CreatePointerTag((ushort)(curPos - pointerMatchPos - pointerMatchSize), pointerMatchSize);
					tag.Save(result);
					stats.AddTag(tag);

					curPos += pointerMatchSize;
					literalStartIndex = curPos;
				} else {
					curPos += 1; //No Tag generated - advance to next position
				}
			}

			//Save data until (excluding) curPos if no more bytes can be compressed.
			var uncmpSize = curPos - literalStartIndex; //Byte count of uncompressable data
			// Bytes still pending at the end, at most 64; empty input gives an empty array.
			if(uncmpSize > 0) {
				tag = Tag.CreateLiteralDataTag((ushort)uncmpSize);
				tag.Save(result);
				result.Write(input, literalStartIndex, uncmpSize);
				stats.AddTag(tag);
			}

			return result.ToArray();
		}


		/// <summary>Decompress the specified compressed byte array.</summary>
		/// <param name="input">Compressed byte array</param>
		/// <returns>Decompressed byte array</returns>
		/// <exception cref="System.ArgumentNullException">
		/// The input stream was null
		/// </exception>
		/// <exception cref="System.ArgumentException">
		/// The input stream was empty
		/// </exception>
		public static byte[] Decompress(byte[] input) {
			// An empty array is rejected here, while the Stream overload returns an empty stream
			// for it.
			if(input == null) {
				throw new ArgumentNullException("input");
			} else if(input.Length == 0) {
				throw new ArgumentException("Invalid input data: No input data");
			}

			return Decompress(new System.IO.MemoryStream(input)).ToArray();
		}


		/// <summary>Decompress the specified compressed input stream into the given output stream.</summary>
		/// <param name="input">Input Stream with compressed data</param>
		/// <param name="output">Output Stream to write the decompressed data to.</param>
		/// <returns>Number of bytes written to the output stream</returns>
		/// <exception cref="System.ArgumentNullException">
		/// The input stream was null
		/// </exception>
		public static int Decompress(Stream input, Stream output) {
			// The whole output is built in memory first; CopyTo starts at position 0 because
			// Decompress rewinds it.
			var tmp = Decompress(input);
			tmp.CopyTo(output);
			return (int)tmp.Length;
		}

		/// <summary>
		/// Stream.Read may return fewer bytes than asked, so this loops; the result is below count
		/// only when the stream ends.
		/// </summary>
		private static int ReadFully(Stream input, byte[] buffer, int count) {
			int total = 0;
			while(total < count) {
				int n = input.Read(buffer, total, count - total);
				if(n <= 0) {
					break;
				}
				total += n;
			}
			return total;
		}

		/// <summary>Decompress the specified compressed input stream.</summary>
		/// <param name="input">Input Stream with compressed data</param>
		/// <returns>Decompressed data</returns>
		/// <exception cref="System.ArgumentNullException">
		/// The input stream was null
		/// </exception>
		public static MemoryStream Decompress(Stream input) {
			if(input == null) {
				throw new ArgumentNullException("input");
			}

			var outStream = new MemoryStream(1024);
			var tag = new Tag();
			// One Tag is reused; a false TryRead, at a clean end or a cut-short header, ends the
			// loop without error.
			while(tag.TryRead(input)) {
				byte[] buffer;
				long curPos;
				switch(tag.TagType) {
				case TagTypes.Literal:
					buffer = new byte[tag.BodySize];
					if(ReadFully(input, buffer, tag.BodySize) != tag.BodySize) {
						throw new Exception("Unexpected end of input stream!");
					}

					outStream.Write(buffer, 0, buffer.Length);
					break;

				case TagTypes.RLE:
					buffer = new byte[tag.BodySize];
					if(ReadFully(input, buffer, tag.BodySize) != tag.BodySize) {
						throw new Exception("Unexpected end of input stream!");
					}

					//RLE repeats the preceeding bodySize bytes (given in buffer)
					for(int i = 0; i < tag.RLEMultiplier; i++) {
						outStream.Write(buffer, 0, buffer.Length);
					}
					break;

				case TagTypes.PointerSmall:
				case TagTypes.PointerLarge:
					curPos = outStream.Position;
					// E.g. output length 100, Offset 5, TargetDataSize 10: reads bytes 85..94 and
					// appends them at 100. A gap plus size beyond the output length makes the
					// position negative, which MemoryStream rejects with
					// ArgumentOutOfRangeException.
					outStream.Position = outStream.Position - tag.Offset - tag.TargetDataSize;
					buffer = new byte[tag.TargetDataSize];

					// The source lies wholly before curPos, so all requested bytes are there.
					outStream.Read(buffer, 0, tag.TargetDataSize);
					outStream.Position = curPos;
					outStream.Write(buffer, 0, tag.TargetDataSize);
					break;
				}
				
			}

			outStream.Position = 0;
			return outStream;
		}



		/// <summary>
		/// Running count, sum, minimum and maximum of uint samples.
		/// </summary>
		public class MinMaxAvgValue {
			public uint Count {
				get;
				private set;
			}
			public uint Total {
				get;
				private set;
			}
			public uint Min {
				get;
				private set;
			}
			public uint Max {
				get;
				private set;
			}
			/// <summary>
			/// With no samples this is 0/0, which is NaN.
			/// </summary>
			public double Avg {
				get {
					return Total / (double)Count;
				}
			}

			public MinMaxAvgValue() {
				Reset();
			}

			public void Reset() {
				Count = 0;
				Total = 0;
				// Starting at MaxValue lets the first sample set Min; before any sample Min reads
				// MaxValue.
				Min = UInt32.MaxValue;
				Max = 0;
			}

			public void AddSample(uint value) {
				Count++;
				Total += value;
				if(value < Min) {
					Min = value;
				}
				if(value > Max) {
					Max = value;
				}
			}
		}

		/// <summary>
		/// Totals for one tag type; AddTag updates counters and body-size samples, then calls
		/// AddTagInternal for subclass extras.
		/// </summary>
		public class TagStats {
			public uint Count = 0;
			public uint TotalCompressedSize = 0;
			public uint TotalUncompressedSize = 0;

			public string Name {
				get;
				private set;
			}

			public TagTypes TagType {
				get;
				private set;
			}

			public TagStats(TagTypes type) : this(type, EnumHelper.GetValueText(type)) {
			}

			public readonly MinMaxAvgValue BodySize = new MinMaxAvgValue();
			public TagStats(TagTypes type, string name) {
				TagType = type;
				Name = name;
			}

			/// <summary>
			/// Adds sizes only, without BodySize samples or the subclass hook.
			/// </summary>
			public void AddTagInfo(uint compressedSize, uint uncompressedSize) {
				Count++;
				TotalCompressedSize += compressedSize;
				TotalUncompressedSize += uncompressedSize;
			}

			/// <summary>
			/// A total of 0 makes the percentage NaN or infinity.
			/// </summary>
			protected string GetPrecentageLine(string descr, uint value, uint total, string unit = "") {
				return string.Format(" {0,-20} {1,5:0.0}% {2,8} {3}", descr, value * 100.0 / total, value, unit);
			}
			protected string GetPrecentageLine(string descr, double value, double total, string unit = "") {
				return string.Format(" {0,-20} {1,5:0.0}% {2,8:0.0} {3}", descr, value * 100.0 / total, value, unit);
			}
			protected string GetValueLine(string descr, uint value, string unit = "") {
				return string.Format(" {0,-20} {1,8} {2}", descr, value, unit);
			}
			protected string GetValueLine(string descr, double value, string unit = "") {
				return string.Format(" {0,-20} {1,8:0.0} {2}", descr, value, unit);
			}

			/// <summary>
			/// Min, max and average are each shown as a share of the summed total.
			/// </summary>
			protected string GetMinMaxAvgValuePrecString(MinMaxAvgValue value, string name, string unit = "") {
				var result = new StringBuilder();
				result.AppendLine(GetPrecentageLine("Min " + name + ":", value.Min, value.Total, unit));
				result.AppendLine(GetPrecentageLine("Max " + name + ":", value.Max, value.Total, unit));
				result.AppendLine(GetPrecentageLine("Avg " + name + ":", value.Avg, value.Total, unit));
				return result.ToString();
			}

			protected string GetMinMaxAvgValueString(MinMaxAvgValue value, string name, string unit = "") {
				var result = new StringBuilder();
				result.AppendLine(GetValueLine("Min " + name + ":", value.Min, unit));
				result.AppendLine(GetValueLine("Max " + name + ":", value.Max, unit));
				result.AppendLine(GetValueLine("Avg " + name + ":", value.Avg, unit));
				return result.ToString();
			}

			virtual public string ToString(uint totalTagCount, uint fileCompressedSize, uint fileUncompressedSize) {
				var result = new StringBuilder();
				result.AppendLine(Name + " Details:");
				result.AppendLine(GetPrecentageLine("Tag-Count:", Count, totalTagCount));
				result.AppendLine(GetPrecentageLine("Compressed size:", TotalCompressedSize, fileCompressedSize, "Bytes"));
				result.AppendLine(GetPrecentageLine("Uncompressed size:", TotalUncompressedSize, fileUncompressedSize, "Bytes"));

				result.AppendLine();
				result.AppendLine(GetMinMaxAvgValuePrecString(BodySize, "Body size", "Bytes"));

				return result.ToString();
			}

			virtual protected void AddTagInternal(Tag t) {
			}

			public void AddTag(Tag t) {
				if(t.TagType != TagType) {
					throw new ArgumentException("Wrong tag type", "t");
				}
				Count++;
				// Counts header plus body; a tag that has been through neither Save nor TryRead
				// counts its header as 0.
				TotalCompressedSize += (uint)t.HeaderSize + (uint)t.BodySize;
				TotalUncompressedSize += t.TargetDataSize;
				BodySize.AddSample(t.BodySize);
				AddTagInternal(t);
			}

			virtual public void Reset() {
				Count = 0;
				TotalCompressedSize = 0;
				TotalUncompressedSize = 0;
				BodySize.Reset();
			}
		}
		/// <summary>
		/// Adds repeat-count samples, reported after the base block.
		/// </summary>
		public class RLETagStats : TagStats {
			public readonly MinMaxAvgValue RepeatCount = new MinMaxAvgValue();

			public RLETagStats(TagTypes type) : base(type) {
			}

			override protected void AddTagInternal(Tag t) {
				RepeatCount.AddSample(t.RLEMultiplier);
			}

			override public string ToString(uint totalTagCount, uint fileCompressedSize, uint fileUncompressedSize) {
				var result = new StringBuilder();
				result.Append(base.ToString(totalTagCount, fileCompressedSize, fileUncompressedSize));

				result.AppendLine(GetMinMaxAvgValueString(RepeatCount, "RepeatCount", "x"));

				return result.ToString();
			}

			override public void Reset() {
				base.Reset();
				RepeatCount.Reset();
			}
		}
		/// <summary>
		/// Records offsets and copy sizes and keeps a reference to each tag given, so a tag must
		/// not be changed after it is added.
		/// </summary>
		public class PointerTagStats : TagStats {
			public readonly MinMaxAvgValue Offset = new MinMaxAvgValue();
			public readonly MinMaxAvgValue CopySize = new MinMaxAvgValue();
			public readonly List<Tag> Tags = new List<Tag>();
			
			public PointerTagStats(TagTypes type) : base(type) {
			}

			override protected void AddTagInternal(Tag t) {
				Offset.AddSample(t.Offset);
				CopySize.AddSample(t.TargetDataSize);
				Tags.Add(t);
			}

			/// <summary>
			/// Builds its own report without the base body-size block, which for pointer tags would
			/// hold only zeros.
			/// </summary>
			override public string ToString(uint totalTagCount, uint fileCompressedSize, uint fileUncompressedSize) {
				var result = new StringBuilder();
				result.AppendLine(Name + " Details:");
				result.AppendLine(GetPrecentageLine("Tag-Count:", Count, totalTagCount));
				result.AppendLine(GetPrecentageLine("Compressed size:", TotalCompressedSize, fileCompressedSize, "Bytes"));
				result.AppendLine(GetPrecentageLine("Uncompressed size:", TotalUncompressedSize, fileUncompressedSize, "Bytes"));

				result.AppendLine();
				result.AppendLine(GetMinMaxAvgValueString(Offset, "Offset", "Bytes"));
				result.AppendLine(GetMinMaxAvgValueString(CopySize, "CopySize", "Bytes"));

				return result.ToString();
			}

			override public void Reset() {
				base.Reset();
				Offset.Reset();
				CopySize.Reset();
			}
		}

		/// <summary>
		/// File-wide totals plus one TagStats per tag type.
		/// </summary>
		public class CompressionStats {
			public uint CompressedSize {
				get;
				private set;
			}
			public uint UncompressedSize {
				get;
				private set;
			}
			/// <summary>
			/// E.g. 40 compressed of 100 uncompressed gives 0.4, which ToString prints as a 60.0%
			/// rate; NaN when nothing was added.
			/// </summary>
			public double CompressionRatio {
				get {
					return (double)CompressedSize / UncompressedSize;
				}
			}
			public uint TotalTagCount {
				get;
				private set;
			}

			public readonly TagStats[] Tags;

			public CompressionStats() {
				// Order must match the TagTypes values, as AddTag indexes by the type byte; a
				// mismatch makes TagStats.AddTag throw.
				Tags = new TagStats[]{ 
					new TagStats(TagTypes.Literal),
					new RLETagStats(TagTypes.RLE),
					new PointerTagStats(TagTypes.PointerSmall),
					new PointerTagStats(TagTypes.PointerLarge)
				};
				Reset();
			}

			override public string ToString() {
				var result = new StringBuilder();
				result.AppendLine("Compression statistics:");
				result.AppendLine(string.Format("Compressed size:      {0} Bytes", CompressedSize));
				result.AppendLine(string.Format("Uncompressed size:    {0} Bytes", UncompressedSize));
				result.AppendLine(string.Format("Compression rate:     {0:0.0}%", (1 - CompressionRatio) * 100));
				result.AppendLine();
				result.AppendLine("Tag details:");
				
				foreach(TagStats t in Tags) {
					result.Append(t.ToString(TotalTagCount, CompressedSize, UncompressedSize));
				}
				return result.ToString();
			}

			public void AddTag(Tag t) {
				TotalTagCount++;
				UncompressedSize += t.TargetDataSize;
				CompressedSize += (uint)t.HeaderSize + (uint)t.BodySize;
				Tags[(byte)t.TagType].AddTag(t);
			}

			/// <summary>
			/// One "size;offset" line per pointer tag, small tags first, then large, each in the
			/// order added.
			/// </summary>
			public string GetPointerSizeOffsetDistribution() {
				var result = new StringBuilder();
				foreach(TagStats t in Tags) {
					if(t is PointerTagStats) {
						foreach(Tag tag in ((PointerTagStats)t).Tags) {
							result.AppendLine(tag.TargetDataSize + ";" + tag.Offset);
						}
					}
				}
				return result.ToString();
			}

			public void Reset() {
				TotalTagCount = 0;
				CompressedSize = 0;
				UncompressedSize = 0;

				foreach(TagStats t in Tags) {
					t.Reset();
				}
			}
		}

		/// <summary>
		/// Rebuilds statistics from headers alone; bodies are skipped by seeking when the stream
		/// allows, otherwise read and discarded.
		/// </summary>
		public static CompressionStats GetCompressionStats(Stream input) {
			if(input == null) {
				throw new ArgumentNullException("input");
			}

			var stats = new CompressionStats();
			var tag = new Tag();
			while(tag.TryRead(input)) {
				stats.AddTag(tag);
				if(tag.BodySize > 0) {
					if(input.CanSeek) {
						input.Seek((long)tag.BodySize, SeekOrigin.Current);
					} else {
						var body = new byte[tag.BodySize];
						if(ReadFully(input, body, tag.BodySize) != tag.BodySize) {
							throw new Exception("Unexpected end of input stream");
						}
					}
				}
				// A new Tag each pass, because PointerTagStats keeps references and reusing one
				// would overwrite the stored entries.
				tag = new Tag();
			}

			return stats;
		}
		public static CompressionStats GetCompressionStats(byte[] input) {
			return GetCompressionStats(new MemoryStream(input));
		}
    }
}
