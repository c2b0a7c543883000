/*
 * Parses Motorola S-record text into a flat memory image, plus the header text and the start
 * address. ReadFromFile opens the file and passes it to ReadFromStream, which creates a new Data
 * stream and feeds each non-empty line to ParseSRecLine, together with a data record counter it
 * owns for that read. ParseSRecLine checks the line's shape, byte count and checksum. It then
 * appends S0 text to Header, writes S1–S3 payloads at their 16-, 24- or 32-bit addresses with
 * FillByte padding, checks an S5 count against the counter, or takes StartAddress from S7–S9.
 * ReadFromStream rejects data records that follow a termination record. To use a non-default
 * FillByte, set it after the parameterless constructor and before calling a read method.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace BridaLio.FirmwareUpdate
{
    /// <summary>
    /// Motorola SREC hex file reader class.
    /// Reads MOS SREC files with address lengths 16, 24 and 32 bits.
    /// </summary>
    public class SRECFileReader
    {
        /// <summary>
        /// Sequence types in S-record files.
        /// </summary>
        private enum SequenceType
        {
            /// <summary>
            /// Values are the digit after 'S'. Digits 4 and 6 have no name here, so such lines pass
            /// the checks but match no case and change nothing.
            /// </summary>
            Header = 0,
            DataSequence2,
            DataSequence3,
            DataSequence4,
            RecordCount = 5,
            EndBlock4 = 7,
            EndBlock3,
            EndBlock2
        }

        /// <summary>
        /// Default fill byte for to fill skipped file sections.
        /// </summary>
        public const byte DEFAULT_FILL_BYTE = 0xff;

        /// <summary>
        /// Fill byte.
        /// </summary>
        public byte FillByte { get; set; }
        /// <summary>
        /// Data stream containing the read values.
        /// </summary>
        public MemoryStream Data { get; private set; }

        /// <summary>
        /// The S0 header text.
        /// </summary>
        public String Header { get; private set; }

        /// <summary>
        /// The start address.
        /// </summary>
        public uint StartAddress { get; private set; }

        /// <summary>
        /// Constructor, initializing the FillByte property with the default value.
        /// </summary>
        public SRECFileReader()
        {
            Header = "";
            FillByte = DEFAULT_FILL_BYTE;
        }

        /// <summary>
        /// Constructor, reads from the specified file.
        /// </summary>
        /// <param name="fileName">File to read from.</param>
        public SRECFileReader(String fileName) : this() {
            ReadFromFile(fileName);
        }

        /// <summary>
        /// Constructor, reads from the specified stream.
        /// </summary>
        /// <param name="inputStream">The file stream.</param>
        public SRECFileReader(Stream inputStream) : this()
        {
            ReadFromStream(inputStream);
        }

        /// <summary>
        /// Reads hex file from file.
        /// </summary>
        /// <param name="fileName">file name</param>
        public void ReadFromFile(String fileName)
        {
            FileStream inputstream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            try
            {
                ReadFromStream(inputstream);
            }
            finally {
                // The stream is closed even when parsing throws.
                inputstream.Close();
            }
        }

        /// <summary>
        /// Reads the hex file from the specified stream.
        /// </summary>
        /// <param name="inStream">The input stream</param>
        public void ReadFromStream(Stream inStream)
        {
            bool dataSequenceRead = false;
            
            // Create a new data stream.
            Data = new MemoryStream();

            StreamReader reader = new StreamReader(inStream, Encoding.ASCII);
            String curLine;
            int lineNumber = 0;
            // Counts S1–S3 lines for this read only; ParseSRecLine increments it through its ref
            // parameter.
            int dataSequenceCount = 0;
            while((curLine = reader.ReadLine()) != null)
            {
                lineNumber++;
                if(curLine.Length > 0)
                {
                    try {
                        SequenceType seqType = ParseSRecLine(curLine, ref dataSequenceCount);
                        // Once S7, S8 or S9 has been seen, further S1–S3 lines fail, while S0 and
                        // S5 lines are still accepted.
                        if(dataSequenceRead)
                        {
                            if (seqType == SequenceType.DataSequence2 || seqType == SequenceType.DataSequence3 || seqType == SequenceType.DataSequence4)
                                    throw new Exception("Data sequence after data block termination found.");
                        }
                        if (seqType == SequenceType.EndBlock2 || seqType == SequenceType.EndBlock3 || seqType == SequenceType.EndBlock4)
                            dataSequenceRead = true;
                    }
                    catch(Exception ex) {
                        throw new Exception(String.Format("Error in line {0}: {1}", lineNumber, ex.Message), ex);
                    }
                }
            }
        }

        /// <summary>
        /// Parse the given hex line.
        /// </summary>
        /// <param name="line">The line.</param>
        /// <returns>Type of the record read.</returns>
        private SequenceType ParseSRecLine(String line, ref int dataSeqCount)
        {
            // Trim write spaces at the end. TrimStart does not really make sense, since the line start char 'S' is not
            // part of the byte sequence and can not be skipped.
            line = line.TrimEnd();
            // Ten characters is the shortest line: 'S' and its digit, plus count, two address
            // bytes and checksum written as hex pairs.
            if(line.Length < 10)
                throw new Exception("Invalid line: Too short.");
            // The two-character type prefix plus whole hex pairs always gives an even count.
            if(line.Length % 2 != 0)
                throw new Exception("Invalid line: The number of characters have to be a multiply of 2.");
            if((line[0] != 'S') || (line[1] < '0') || (line[1] > '9'))
                throw new Exception(String.Format("Invalid line start \"{0}\". Expected \"S0\" - \"S9\".", line.Substring(0, 2)));
            // Try to convert all two digit hex pairs to a byte. Exclude first 2 characters.
            byte[] bytes = new byte[(line.Length - 2) / 2];
            // Pair i starts at character 2i and goes into bytes[i - 1], so bytes holds count,
            // address, data and checksum, with the type prefix skipped.
            for(int i = 1; i < line.Length / 2; i++)
            {
                try
                {
                    bytes[i - 1] = Convert.ToByte(line.Substring(i * 2, 2), 16);
                }
                catch (FormatException ex) {
                    throw new Exception(String.Format("Corrupted line: \"{0}\" is not a valid hex digit pair.", line.Substring(i * 2, 2)), ex);
                }
            }
            // Byte 0 is the number of payload bytes.
            byte bytesLength = bytes[0];
            // The count covers the address, data and checksum, that is, every byte after itself.
            if(bytesLength != bytes.Length - 1)
                throw new Exception("Corrupted line: Number of bytes invalid");
            // The expected checksum is 0xFF minus the low byte of the sum of count, address and
            // data; for a line with bytes 03 00 00 the sum is 3, so the last byte must be 0xFC.
            byte checksum = 0;
            // Calculate checksum
            for (int i = 0; i < bytes.Length - 1; i++)
                checksum += bytes[i];
            // One's complement (bitwise not)
            checksum = (byte)(0xFF - checksum);
            // Check if the calculated one's complement is equal to the last byte.
            if(checksum != bytes[bytes.Length - 1])
                throw new Exception("Corrupted line: Invalid checksum");
            // The prefix digit, already limited to 0–9, becomes the sequence type directly.
            SequenceType retVal = (SequenceType)(line[1] - '0');
            switch(retVal)
            {
                case SequenceType.Header:
                    // Several S0 lines are joined with CRLF.
                    if(Header.Length > 0)
                        Header += "\r\n";
                    // Skips the count byte and the two address bytes; bytesLength - 3 stops just
                    // before the checksum.
                    Header += Encoding.ASCII.GetString(bytes, 3, bytesLength - 3);
                    break;
                case SequenceType.DataSequence2:
                case SequenceType.DataSequence3:
                case SequenceType.DataSequence4:
                    // The counter lives in the caller, so it accumulates across all lines of one
                    // read.
                    dataSeqCount++;
                    uint address;
                    int dataStart;
                    // S1, S2 and S3 use 2-, 3- and 4-byte addresses, so the payload starts right
                    // after the count byte plus the address.
                    if (retVal == SequenceType.DataSequence2)
                    {
                        address = (uint)((bytes[1] << 8) | bytes[2]);
                        dataStart = 3;
                    }
                    else if (retVal == SequenceType.DataSequence3)
                    {
                        address = (uint) ((bytes[1] << 16) | (bytes[2] << 8) | bytes[3]);
                        dataStart = 4;
                    }
                    else
                    {
                        address = (uint) ((bytes[1] << 24) | (bytes[2] << 16) | (bytes[3] << 8) | bytes[4]);
                        dataStart = 5;
                    }
                    // The count includes the address bytes and the checksum, so an S1 line with
                    // count 0x13 carries 19 - 3 = 16 data bytes.
                    int dataLen = bytesLength - dataStart;
                    // The stream is padded with FillByte from its end up to address + dataLen
                    // before writing, so gaps read as FillByte and overlapping records overwrite
                    // earlier data.
                    if(Data.Length < address + dataLen)
                    {
                        long length = Data.Length;
                        long requiredLength = address + dataLen;
                        Data.Position = length;
                        for(long i = length;i < requiredLength; i++)
                            Data.WriteByte(FillByte);
                    }
                    // Move the stream position to the address and write the content.
                    Data.Position = address;
                    Data.Write(bytes, dataStart, dataLen);
                    break;
                case SequenceType.RecordCount:
                    // The 16-bit S5 value is compared with the number of data records parsed so
                    // far in this read, so it covers only lines that come before it.
                    uint recnum = (uint)((bytes[1] << 8) | bytes[2]);
                    if(dataSeqCount != recnum)
                        throw new Exception(String.Format("Data sequence count check (S5) failed: {0} data sequence(s) read, {1} data sequence(s) expected.",
                            dataSeqCount, recnum));
                    break;
                case SequenceType.EndBlock4:
                case SequenceType.EndBlock3:
                case SequenceType.EndBlock2:
                    // S9, S8 and S7 carry 16-, 24- and 32-bit start addresses in their address
                    // field; any payload bytes after it are ignored.
                    if (retVal == SequenceType.EndBlock2)
                        StartAddress = (uint)((bytes[1] << 8) | bytes[2]);
                    else if (retVal == SequenceType.EndBlock3)
                        StartAddress = (uint)((bytes[1] << 16) | (bytes[2] << 8) | bytes[3]);
                    else
                        StartAddress = (uint)((bytes[1] << 24) | (bytes[2] << 16) | (bytes[3] << 8) | bytes[4]);
                    break;
            }
            
            return retVal;
        }
    }
}
