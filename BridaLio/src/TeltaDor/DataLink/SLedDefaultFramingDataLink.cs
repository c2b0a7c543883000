/*
 * Base class for the data links: turns packages into byte-stuffed frames and back, and leaves the
 * actual transmission to SendFrame in subclasses. Outgoing packages are serialized, escaped,
 * wrapped in 0x7E delimiters and sent under a lock on the link. Incoming raw bytes are gathered
 * across calls in currentFrame until a delimiter ends a frame. The frame is then unescaped and
 * handed to OnPackageReceived handlers on a task pool. Frames that fail to decode raise
 * OnPackageFramingError.
 */
using System;
using System.IO;
using System.Threading;
using BridaLio.Utils.Threading;
using System.Diagnostics;

namespace BridaLio.TeltaDor.DataLink
{
    public abstract class SLedDefaultFramingDataLink : ISLedDataLink, IDisposable
    {
        // MEMBERS  /////////////////////////////////////

        /// <summary>
        /// Gets/Sets the maximum supported protocol version. Packages with a higher version are sent with this version instead.
        /// Default: 255.
        /// </summary>
        public byte MaxSupportedProtocolVersion { get; set; } = 255; 

        
        // generic data link functions
        const byte FRAME_SEGREGATION_BYTE = 0x7E;
        /// <summary>
        /// A delimiter or escape byte in the payload is sent as this escape byte followed by the
        /// original XOR 0x20. For example, 0x7E becomes 7D 5E and 0x7D becomes 7D 5D.
        /// </summary>
        const byte ENCODING_ESCAPE_BYTE = 0x7D;
        const byte ENCODING_ESCAPE_XOR_BYTE = 0x20;

        protected abstract void SendFrame(Byte[] frame);

        /// <summary>
        /// Holds the bytes of a frame still in progress between calls of ProcessReceivedData. No
        /// lock guards it.
        /// </summary>
        MemoryStream currentFrame = new MemoryStream(1024);

        /// <summary>
        /// OnPackageReceived handlers run as tasks on this pool, not on the thread that reads the
        /// raw bytes.
        /// </summary>
        SimpleThreadPool receivedPackageTasks = new SimpleThreadPool(2);

        protected SLedDefaultFramingDataLink()
        {
            receivedPackageTasks.Priority = System.Threading.ThreadPriority.AboveNormal;
        }


        protected byte[] EncodeFrame(byte[] data)
        {
            // In the worst case every byte is escaped, which doubles the length, plus two
            // delimiters. For example, 3 payload bytes need at most 8.
            byte[] tmpData = new byte[data.Length * 2 + 2];
            tmpData[0] = FRAME_SEGREGATION_BYTE;
            int newLength = 1;

            foreach (byte b in data)
            {
                if (b == FRAME_SEGREGATION_BYTE || b == ENCODING_ESCAPE_BYTE)
                {
                    tmpData[newLength++] = ENCODING_ESCAPE_BYTE;
                    tmpData[newLength++] = (byte)(b ^ ENCODING_ESCAPE_XOR_BYTE);

                }
                else
                {
                    tmpData[newLength++] = b;
                }
            }
            // Each frame is opened and closed by a delimiter. On receipt, two adjacent delimiters
            // give an empty frame, and that frame is skipped.
            tmpData[newLength++] = FRAME_SEGREGATION_BYTE;

            byte[] encodedFrame = new byte[newLength];
            Buffer.BlockCopy(tmpData, 0, encodedFrame, 0, newLength);

            return encodedFrame;
        }


        /// <summary>
        /// Reverses EncodeFrame on the bytes between delimiters. The output is never longer than
        /// the input, so count bytes suffice. For example, 01 7D 5E 02 decodes to 01 7E 02. An
        /// escape byte in last position has no partner, so null is returned and the caller reports
        /// a framing error.
        /// </summary>
        protected byte[] DecodeFrame(byte[] frame, int count)
        {
            byte[] tmpPackage = new byte[count];
            int currentLength = 0;
            int currentReadPosition = 0;

            while (currentReadPosition < count)
            {
                byte b = frame[currentReadPosition++];
                if (b == ENCODING_ESCAPE_BYTE)
                {
                    if (currentReadPosition >= count) return null; // paket corrupted, skip it
                    tmpPackage[currentLength++] = (byte)(frame[currentReadPosition++] ^ ENCODING_ESCAPE_XOR_BYTE);
                }
                else
                {
                    tmpPackage[currentLength++] = b;
                }
            }
            byte[] result = new byte[currentLength];
            Buffer.BlockCopy(tmpPackage, 0, result, 0, currentLength);
            return result;
        }





        //Process incomming raw data and look for package segregation bytes
        protected void ProcessReceivedData(byte[] buffer)
        {
            ProcessReceivedData(buffer, 0, buffer.Length);

        }

        protected void ProcessReceivedData(byte[] buffer, int offset, int count)
        {
            // Taken once per call, so every package completed within this chunk gets the same
            // receive time.
            long receiveTimestamp = Stopwatch.GetTimestamp(); ;
            if (buffer == null || buffer.Length == 0) return;

            for (int i = offset; i < offset + count; i++)
            {
                byte b = buffer[i];

                if (b == FRAME_SEGREGATION_BYTE)
                {
                    // Only frames of 1 to 1023 bytes are decoded. Adjacent delimiters give length
                    // 0 and are ignored.
                    if (currentFrame.Length > 0 && currentFrame.Length < 1024)
                    {
                        byte[] currentFrameArray = currentFrame.ToArray();
                        // The buffer is cleared before decoding, so the next frame starts empty
                        // even if decoding throws.
                        currentFrame.Position = 0;
                        currentFrame.SetLength(0);

                        try
                        {
                            byte[] tmpPacket = DecodeFrame(currentFrameArray, currentFrameArray.Length);

                            if (tmpPacket != null)
                            {
                                EnqueueReceivedPackage(new Package(tmpPacket, receiveTimestamp));
                            }
                            else
                            {
                                if (OnPackageFramingError != null)
                                    OnPackageFramingError(this, currentFrameArray);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logging.Log.Exception(ex);
                            if (OnPackageFramingError != null)
                                OnPackageFramingError(this, currentFrameArray);
                        }
                    }
                    else if (currentFrame.Length >= 1024)
                    {
                        // discard oversized frame
                        currentFrame.Position = 0;
                        currentFrame.SetLength(0);
                    }
                }
                else
                {
                    // Bytes beyond 1024 are dropped. The 1024-byte frame is then discarded at the
                    // next delimiter rather than decoded in truncated form.
                    if (currentFrame.Length < 1024) //Overflow safety
                        currentFrame.WriteByte(b);
                }
            }
        }

        protected void EnqueueReceivedPackage(Package package)
        {
            // With no subscriber at this moment, the package is dropped, not queued. The second
            // check inside the task covers a handler removed before the task runs.
            if (OnPackageReceived != null)
            {
                receivedPackageTasks.AddTask(() =>
                {
                    try
                    {
                        if (OnPackageReceived != null)
                            OnPackageReceived(this, package);
                    }
                    catch (Exception ex)
                    {
                        Logging.Log.Exception(ex);
                    }
                });
            }
        }

        public void SendPackage(Package package)
        {
            try
            {
                // Changes the caller's package. For example, with MaxSupportedProtocolVersion 2, a
                // version 3 package goes out as version 2.
                if (this.MaxSupportedProtocolVersion < package.Version)
                {
                    package.Version = this.MaxSupportedProtocolVersion;
                }

                byte[] frame = EncodeFrame(package.Serialize());
                // The lock keeps frames sent from different threads from interleaving on the wire.
                lock (this)
                {
                    SendFrame(frame);
                }
                                
            }
            catch (Exception ex)
            {
                // Failures in serializing or sending are only logged, so the caller is not told
                // that a send failed.
                Logging.Log.Exception($"{nameof(SLedDefaultFramingDataLink)}.SendQueueCallback()", ex);
            }
        }

        public event DataLinkPackageReceivedDelegate OnPackageReceived;
        public event DataLinkNotifyDebugData OnNotifyDebugData;
        public event DataLinkPackageFramingError OnPackageFramingError;


        public virtual void Open()
        {
        }
        public virtual void Close()  
        {
        }

        public virtual Boolean IsOpen
        {
            // Subclasses override this with the real connection state.
            get { return true; }
        }

        #region IDisposable Member

        public virtual void Dispose()
        {
            try
            {
                // The task pool is disposed even if Close throws.
                this.Close();
            }
            finally
            {
                this.receivedPackageTasks.Dispose();
            }
            
        }

        #endregion
    }
}
