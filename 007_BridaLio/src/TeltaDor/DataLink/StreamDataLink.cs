using System;
using System.IO;
using System.Threading;

namespace BridaLio.TeltaDor.DataLink
{
    /// <summary>
    /// Base class for StreamDataLinks like Serial or Bluetooth.
    /// It uses an underlying stream and defined the necessary read/write threads.
    /// </summary>
    public class StreamDataLink : SLedDefaultFramingDataLink
    {
        private Thread readThread;
        private Stream stream;

        public Stream Stream
        {
            get { return stream; }
            protected set
            {
                // Both directions are required because the same stream is used for reading and
                // sending frames.
                if (!value.CanRead || !value.CanWrite)
                    throw new ArgumentException("The provided stream has to support read and write operations.", "stream");

                stream = value;
            }
        }

        public StreamDataLink()
        {
            // A Thread can only be started once, so this link supports a single Open.
            readThread = new Thread(ReadThreadWorkerMethod);
        }      
       
        protected override void SendFrame(byte[] data)
        {
            Stream.Write(data, 0, data.Length);
        }

        private void ReadThreadWorkerMethod()
        {
            byte[] buffer = new byte[255];

            while (true)
            {
                if (IsOpen)
                {
                    // Reads only when Length exceeds Position, which requires a seekable stream;
                    // otherwise the loop spins without sleeping while open.
                    if (stream.Length > stream.Position)
                    {
                        if (stream.Read(buffer, 0, buffer.Length) > 0)
                        {
                            // The whole 255-byte buffer is processed regardless of how many bytes
                            // Read returned.
                            ProcessReceivedData(buffer);
                        }
                    }
                }
                else
                {
                    Thread.Sleep(100);
                }
            }

        }
        /// <summary>
        /// Checks the stream and starts the read thread
        /// </summary>                
        public override void Open()
        {
            if (stream == null)
                throw new ArgumentNullException("stream");
            base.Open();
            readThread.Start();
        }

        /// <summary>
        /// Stops the read thread
        /// </summary>
        public override void Close()
        {
            // A thread that is never started cannot be joined, so Close before Open fails.
            if (readThread.ThreadState == ThreadState.Running)
            {
                readThread.Abort();
            }
            readThread.Join();
            base.Close();
        }

    }
}
