/*
 * Runs the framed protocol over a serial port. Open builds a new SerialPort from the stored name
 * and baud rate, with no parity, one stop bit, no handshake and an infinite read timeout. It
 * raises DTR and RTS and starts a highest-priority thread that blocks in Read and feeds each chunk
 * to the frame decoder. Close closes and disposes the port, then stops the read thread. Sends go
 * straight to the port under a lock on it and are skipped while it is closed.
 */
using System;
using System.IO.Ports;
using System.Management;
using System.Threading;

namespace BridaLio.TeltaDor.DataLink
{
    public class SerialDataLink : SLedDefaultFramingDataLink
    {
        ////////////////////////////////////////////////
        //  CONSTANTS
        ////////////////////////////////////////////////
       
        public const int DEFAULT_BAUDRATE= 57600;


        ////////////////////////////////////////////////
        //  PROPERTIES
        ////////////////////////////////////////////////
        #region  Properties   ////////////////
        public SerialPort serialPort;
        /// <summary>
        /// A new thread is created for each Open, since a Thread object can be started only once.
        /// </summary>
        private Thread readThread;
        private string serialPortName;
        private int baudrate = DEFAULT_BAUDRATE;

        
        #endregion Properties
        
        /// <summary>
        /// Leaves the port name null, so SerialPortName must be set before Open.
        /// </summary>
        public SerialDataLink(int baudrate)
        {
            this.baudrate = baudrate;
        }
        
        public SerialDataLink(string portname) : this(portname, DEFAULT_BAUDRATE) { }
        /// <summary>
        /// Chains through the baud-rate constructor, then sets the name through the property.
        /// Because serialPort is still null at that point, only the field is stored.
        /// </summary>
        public SerialDataLink(string portname, int baudrate) : this(baudrate) { this.SerialPortName = portname; }
      
        #region ISLedDataLink Member

        public string SerialPortName
        {
            get { return serialPortName; }
            set
            {
                serialPortName = value;
                // Also renames a port object that already exists. A port created by a later Open
                // takes its name from the field.
                if (serialPort != null)
                    serialPort.PortName = value;
            }
        }

        public override bool IsOpen
        {
            get { return serialPort != null && serialPort.IsOpen; }
        }

        /// <summary>
        /// Creates and opens the serialport and starts the read thread
        /// </summary>                
        public override void Open()
        {
            // Does nothing when already open, so a second Open does not replace the running port
            // or thread.
            if (IsOpen) return;
            InitializeSerialPort();
            serialPort.Open();
            serialPort.DtrEnable = true;
            // InitializeSerialPort sets Handshake to None, so on this path RTS is raised as well.
            if (serialPort.Handshake == Handshake.None)
                serialPort.RtsEnable = true;

            CreateReadThread();
            readThread.Start();
        }

        private void InitializeSerialPort()
        {
            serialPort = new SerialPort();

            serialPort.PortName = this.serialPortName;            
            serialPort.Handshake = Handshake.None;
            serialPort.Parity = Parity.None;
            serialPort.BaudRate = this.baudrate;
            serialPort.StopBits = StopBits.One;
            // With no timeout, the read thread blocks in Read until data arrives or the port goes
            // away.
            serialPort.ReadTimeout = System.IO.Ports.SerialPort.InfiniteTimeout;
        }

        private void CreateReadThread()
        {
            // Stops any earlier reader before creating the next one, so Open leaves exactly one
            // read thread.
            AbortReadThread();

            readThread = new Thread(ReadThreadWorkerMethod);
            readThread.Priority = ThreadPriority.Highest;
        }

        private void AbortReadThread()
        {
            if (readThread == null) return;

            if (readThread.IsAlive)
            {
                readThread.Abort();
            }
            // Waits for the thread to end before the reference is dropped.
            readThread.Join();

            readThread = null;
        }

        /// <summary>
        /// Closes the serialport
        /// </summary>
        public override void Close()
        {
            try
            {
                if (serialPort != null)
                {
                    serialPort.Close();
                    // Errors from closing and disposing are ignored, so Close still reaches the
                    // thread shutdown below.
                    try
                    {
                        serialPort.Dispose();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
            // Setting this to null makes IsOpen false at once, so SendFrame skips its writes from
            // here on.
            serialPort = null;
           
            AbortReadThread();
        }

        void ReadThreadWorkerMethod()
        {
            Byte[] rcvBuf = new Byte[1024];
            try
            {
                while (true)
                {
                    // Blocks until at least one byte is available and reads up to 1024 bytes into
                    // the reused buffer.
                    int readCount = serialPort.Read(rcvBuf, 0, 1024);
                    if (readCount > 0)
                        ProcessReceivedData(rcvBuf, 0, readCount);
                }
            }
            catch (ThreadAbortException) { }
            catch (Exception ex)
            {
                // Any error other than the abort ends the loop, so receiving stops until Open is
                // called again.
                Logging.Log.Critical(ex);
            }
        }

        protected override void SendFrame(Byte[] data)
        {
            // Frames sent while the port is closed are dropped without any error.
            if (!IsOpen)
                return;

            // Taken inside the base SendPackage lock, so both locks are held while writing.
            lock (serialPort)
            {
                serialPort.Write(data, 0, data.Length);
            }

        }



        #endregion

    }
}
