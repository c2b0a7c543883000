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
            // A Thread can only be started once, so Open creates a new one each time.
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
                    // Seekable streams are read only when Length exceeds Position;
                    // other streams block in Read until data arrives.
                    if (!stream.CanSeek || stream.Length > stream.Position)
                    {
                        int count = stream.Read(buffer, 0, buffer.Length);
                        if (count > 0)
                        {
                            // Only the bytes returned by Read are processed.
                            byte[] received = new byte[count];
                            Array.Copy(buffer, received, count);
                            ProcessReceivedData(received);
                        }
                    }
                    else
                    {
                        Thread.Sleep(100);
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
            readThread = new Thread(ReadThreadWorkerMethod);
            readThread.Start();
        }

        /// <summary>
        /// Stops the read thread
        /// </summary>
        public override void Close()
        {
            // A thread that was never started is not alive and is not joined.
            if (readThread.IsAlive)
            {
                readThread.Abort();
                readThread.Join();
            }
            base.Close();
        }

    }
}
