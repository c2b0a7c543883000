/*
 * Parses Intel HEX text into a flat memory image. ReadFromFile opens a file and passes it to
 * ReadFromStream, which resets the image and the address offset, feeds each non-empty line to
 * ParseHexLine, and rejects real records that come after an end-of-file record. ParseHexLine
 * checks a record's length, type and checksum. It then either writes the payload into Data at the
 * offset-adjusted address, padding any gap with FillByte, or updates the address offset or
 * StartAddress. An offset set by an extended-address record stays in force for every later data
 * record in the same read. To use a non-default FillByte, construct with no arguments, set it,
 * then call a read method.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace BridaLio.FirmwareUpdate
{
    public class HexFileReader
    {
        /// <summary>
        /// Standard hex file record types
        /// </summary>
        private enum RecordType
        {
            Data = 0,
            Eof,
            ExtSegmentAddr,
            StartSegmentAddr,
            ExtLinearAddr,
            StartLinearAddr,
            /// <summary>
            /// No record in the file can carry this type, because the parser rejects type bytes
            /// above StartLinearAddr; it is returned only for blank lines and for lines that do not
            /// start with ':'.
            /// </summary>
            Comment = 0xff
        }

        /// <summary>
        /// Default fill byte for to fill skipped file sections.
        /// </summary>
        public const byte DEFAULT_FILL_BYTE = 0xff;

        /// <summary>
        /// Address offset.
        /// </summary>
        private uint offsetAddr;


        /// <summary>
        /// Fill byte.
        /// </summary>
        public byte FillByte { get; set; }
        /// <summary>
        /// Data stream containing the read values.
        /// </summary>
        public MemoryStream Data {get; private set;}

        /// <summary>
        /// The program counter start address.
        /// </summary>
        public uint StartAddress { get; private set; }

        /// <summary>
        /// Constructor, initializing the FillByte property with the default value.
        /// </summary>
        public HexFileReader()
        {
            FillByte = DEFAULT_FILL_BYTE;
        }

        /// <summary>
        /// Constructor, reads from the specified file.
        /// </summary>
        /// <param name="fileName">File to read from.</param>
        public HexFileReader(String fileName): this()
        {
            ReadFromFile(fileName);
        }

        /// <summary>
        /// Constructor, reads from the specified stream.
        /// </summary>
        /// <param name="inputStream">The file stream.</param>
        public HexFileReader(Stream inputStream): this()
        {
            ReadFromStream(inputStream);
        }

        /// <summary>
        /// Parse the given hex line.
        /// </summary>
        /// <param name="line">The line.</param>
        /// <returns>Type of the record read.</returns>
        private RecordType ParseHexLine(String line)
        {
            RecordType retVal = RecordType.Comment;
            line = line.Trim();
            byte recordLen;
            byte checksum = 0;
            ushort baseAddr;
            if(line.Length == 0)
                return retVal;
            if(line[0] != ':')
                return retVal;
            // Eleven characters is the shortest record: the colon plus five bytes (length, two
            // address bytes, type, checksum) written as hex pairs.
            if(line.Length < 11)
                throw new Exception("Invalid line: Too short.");
            // The colon plus whole hex pairs always gives an odd count.
            if(line.Length % 2 != 1)
                throw new Exception("Invalid line: The number of characters has to be an uneven number.");
            // Try to convert all two digit hex pairs to a byte. Exclude first ':' character.
            byte[] bytes = new byte[(line.Length - 1) / 2];
            for(int i = 0; i < bytes.Length; i++)
            {
                try
                {
                    bytes[i] = Convert.ToByte(line.Substring(i * 2 + 1, 2), 16);
                }
                catch (FormatException ex)
                {
                    throw new Exception(
                        String.Format("Corrupted line: \"{0}\" is not a valid hex digit pair.", line.Substring(i * 2 + 1, 2)), ex);
                }
            }
            // Byte 0 is the number of payload bytes.
            recordLen = bytes[0];
            // The byte layout is [0] length, [1..2] address, [3] type, [4..] payload, last byte
            // checksum, so recordLen payload bytes need recordLen + 5 bytes in total.
            if(recordLen != bytes.Length - 5)
                throw new Exception("Corrupted line: Number of bytes invalid");
            // Byte 3 contains the record type.
            if(bytes[3] > (byte) RecordType.StartLinearAddr)
                throw new Exception("Corrupted line: Unknown/Invalid record type");
            retVal = (RecordType) bytes[3];
            // Calculate checksum
            for(int i = 0; i < bytes.Length; i++)
                checksum += bytes[i];
            // The sum of every byte, including the checksum, must wrap to zero in the byte-sized
            // accumulator.
            if(checksum != 0)
                throw new Exception("Corrupted line: Invalid checksum");
            baseAddr = (ushort) ((bytes[1] << 8) | bytes[2]);
            switch(retVal)
            {
                case RecordType.Data:
                    // For example, after an extended linear record with payload 0x0800 sets the
                    // offset to 0x08000000, a record at 0x0100 lands at 0x08000100.
                    uint dataAddr = offsetAddr + baseAddr;
                    // Add fill bytes if the address is behind the current stream data (there have be overlapping/missing regions in the file, just add the 
                    // missing content.
                    if(Data.Length < dataAddr + recordLen)
                    {
                        // Padding runs from the current end of the stream to the end of this
                        // record, so a record starting past the end leaves a FillByte gap before
                        // it; the payload then overwrites the padded tail, and a record
                        // overlapping earlier data overwrites that data.
                        long length = Data.Length;
                        long requiredLength = dataAddr + recordLen;
                        Data.Position = length;
                        for(long i = length;i < requiredLength; i++)
                            Data.WriteByte(FillByte);
                    }
                    // Move the stream position to the address and write the content.
                    Data.Position = dataAddr;
                    Data.Write(bytes, 4, recordLen);
                    break;
                case RecordType.ExtSegmentAddr:
                    // The 2 byte content * 16 will be the address offset.
                    offsetAddr = (uint)((bytes[4] << 8) | bytes[5]);
                    // Payload 0x1200 gives an offset of 0x12000.
                    offsetAddr <<= 4;
                    break;
                case RecordType.StartSegmentAddr:
                    // Higher 2 bytes of start address for 80x86.
                    uint cs = (uint)((bytes[4] << 8) | bytes[5]);
                    uint ip = (uint)((bytes[6] << 8) | bytes[7]);
                    // For example, CS 0x1000 and IP 0x0100 give 0x10100.
                    StartAddress = (cs << 4) + ip;
                    break;
                case RecordType.ExtLinearAddr:
                    // Upper two bytes of 32bit address.
                    offsetAddr = (uint)((bytes[4] << 8) | bytes[5]);
                    // Payload 0x0800 gives an offset of 0x08000000.
                    offsetAddr <<= 16;
                    break;
                case RecordType.StartLinearAddr:
                    // Program starting address.
                    StartAddress = ((uint)bytes[4] << 24 | (uint)bytes[5] << 16 | (uint)bytes[6] << 8 | bytes[7]);
                    break;
            }
            return retVal;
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
            finally
            {
                inputstream.Close();
            }
        }

        /// <summary>
        /// Reads the hex file from the specified stream.
        /// </summary>
        /// <param name="inStream">The input stream</param>
        public void ReadFromStream(Stream inStream)
        {
            bool eofRead = false;

            // Create a new data stream.
            Data = new MemoryStream();
            // The offset is reset so that extended-address records from a previous read cannot
            // shift addresses in this one.
            offsetAddr = 0;

            StreamReader reader = new StreamReader(inStream, Encoding.ASCII);
            String curLine;
            int lineNumber = 0;
            while((curLine = reader.ReadLine()) != null)
            {
                lineNumber++;
                if(curLine.Length > 0)
                {
                    try
                    {
                        RecordType recordType = ParseHexLine(curLine);
                        // Blank and non-record lines may follow the end-of-file record, but any
                        // real record there is an error.
                        if(eofRead && (recordType != RecordType.Eof) && (recordType != RecordType.Comment))
                            throw new Exception("Hex record after termination record found.");
                        if(recordType == RecordType.Eof)
                            eofRead = true;
                    }
                    catch(Exception ex)
                    {
                        throw new Exception(String.Format("Error in line {0}: {1}", lineNumber, ex.Message), ex);
                    }
                }
            }
        }
    }
}
