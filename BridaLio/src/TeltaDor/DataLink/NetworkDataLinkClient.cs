/*
 * Carries framed packages over one TCP connection. The connection is either dialled by this object
 * or accepted by NetworkDataLinkServer. Receiving runs as a chain of BeginRead calls into a
 * 128-byte buffer. Each callback feeds the bytes to the shared frame decoder and starts the next
 * read while the link is open. For an accepted connection, decoded packages are forwarded to the
 * server's received queue, and Close removes the connection from the server's lists.
 */
using System;
using System.Net.Sockets;
using System.Runtime.CompilerServices;

namespace BridaLio.TeltaDor.DataLink
{
    public class NetworkDataLinkClient : SLedDefaultFramingDataLink
    {
        TcpClient tcpClient;
        NetworkDataLinkServer parentServer;

        public NetworkDataLinkClient(string hostname, int port)
        {
            // The TcpClient constructor connects synchronously, so this constructor throws if the
            // host cannot be reached.
            tcpClient = new TcpClient(hostname, port);
            InitializeTcpClient();
        }

        internal NetworkDataLinkClient(TcpClient tcpClient, NetworkDataLinkServer parentServer)
        {
            this.tcpClient = tcpClient;
            this.parentServer = parentServer;
            // Only server-side connections subscribe here. Their packages therefore reach the
            // subscribers of the server, not those of this object.
            this.OnPackageReceived += new DataLinkPackageReceivedDelegate(NetworkDataLinkClient_OnPackageReceived);
            InitializeTcpClient();
        }

        void NetworkDataLinkClient_OnPackageReceived(ISLedDataLink sender, Package package)
        {
            parentServer.ClientEnqueueReceivedPackage(package);
        }

        NetworkStream stream;
        byte[] readBuffer;
        /// <summary>
        /// Set by Close so that IsOpen turns false at once, even before the socket reports a
        /// disconnect. A pending read callback then returns without re-arming.
        /// </summary>
        bool isClosing;

        void InitializeTcpClient()
        {
            stream = tcpClient.GetStream();
            readBuffer = new byte[128];
            // Starts the read chain as soon as the object is built. The buffer is reused for every
            // read, because ProcessReceivedData copies the bytes into its frame buffer before the
            // next BeginRead.
            stream.BeginRead(readBuffer, 0, readBuffer.Length, ReadAsyncCallback, null);
        }

        void ReadAsyncCallback(IAsyncResult ar)
        {
            try
            {
                if (!IsOpen) return;
                int readCount = stream.EndRead(ar);
                // A read of 0 bytes means the peer closed: the link closes and no further read is
                // issued.
                if (readCount == 0) { Close(); return; }
                ProcessReceivedData(readBuffer, 0, readCount);

                if (IsOpen)
                    stream.BeginRead(readBuffer, 0, readBuffer.Length, ReadAsyncCallback, null);
            }
            catch (Exception ex)
            {
                // No new BeginRead is issued after an exception, so receiving on this connection
                // stops here.
                Logging.Log.Exception($"NetworkDataLink.{nameof(ReadAsyncCallback)}()", ex);
            }

        }

        public override bool IsOpen
        {
            get
            {
                return tcpClient.Connected && !isClosing;
            }
        }

        public override void Close()
        {
            isClosing = true;
            // A server-side connection leaves its server's lists, so sends no longer target it.
            parentServer?.RemoveClient(this, tcpClient);
            tcpClient.Close();
            base.Close();
        }

        protected override void SendFrame(byte[] frame)
        {
            // Writes synchronously. Calls through SendPackage are serialized by the base lock,
            // while server broadcasts arrive through InternalSendFrame under the server's clients
            // lock.
            stream.Write(frame, 0, frame.Length);
        }

        internal void InternalSendFrame(byte[] frame)
        {
            SendFrame(frame);
        }

    }
}
