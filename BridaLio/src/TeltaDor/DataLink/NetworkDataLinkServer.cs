/*
 * Listens for TCP connections and treats all accepted connections as one link. Each accepted
 * socket is wrapped in a NetworkDataLinkClient, whose decoded packages are queued to this object's
 * subscribers, and each sent frame is written to every connected client. Accepting runs as a chain
 * of BeginAcceptTcpClient callbacks started by Open. The clients and tcpClients lists change
 * together under a lock on clients. Close closes every accepted socket and stops the listener.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

namespace BridaLio.TeltaDor.DataLink
{
    public class NetworkDataLinkServer : SLedDefaultFramingDataLink
    {
        private TcpListener tcpListener;
        private List<NetworkDataLinkClient> clients = new List<NetworkDataLinkClient>();
        private List<TcpClient> tcpClients = new List<TcpClient>();
        /// <summary>
        /// Holds only the most recently accepted socket. Open treats a non-null value as already
        /// open.
        /// </summary>
        TcpClient tcpClient;
        bool isClosing = false;

        public NetworkDataLinkServer(IPAddress localAddress, int port)
        {
            tcpListener = new TcpListener(localAddress, port);
        }

        public NetworkDataLinkServer(int port)
        {
            tcpListener = new TcpListener(IPAddress.Any, port);
        }

        public override void Open()
        {
            // Returns early only after a connection has been accepted and Close has not cleared it
            // yet.
            if (tcpClient != null) return;

            isClosing = false;
            tcpListener.Start();

            tcpListener.BeginAcceptTcpClient(DoAcceptTcpClientCallback, null);

            base.Open();
        }

        private void DoAcceptTcpClientCallback(System.IAsyncResult ar)
        {
            try
            {
                // Keeps only the most recently accepted client in tcpClient; all accepted clients
                // are kept in clients until they close.
                tcpClient = tcpListener.EndAcceptTcpClient(ar);

                // Once Close has begun, the accepted socket is not added and no new accept is
                // started, which ends the accept chain.
                if (isClosing) return;

                if (tcpClient != null)
                {
                    lock (clients)
                    {
                        tcpClients.Add(tcpClient);
                        // The wrapper's constructor starts its read chain at once, and its
                        // received packages come back through ClientEnqueueReceivedPackage.
                        clients.Add(new NetworkDataLinkClient(tcpClient, this));
                    }
                }
                // Re-arming after each accept keeps the server listening for further connections.
                tcpListener.BeginAcceptTcpClient(DoAcceptTcpClientCallback, null);
            }
            catch (System.ObjectDisposedException)
            {
            }
        }

        public override void Close()
        {
            isClosing = true;
            if (tcpClient != null)
            {
                tcpClient.Close();
                tcpClient = null;
            }
            lock (clients)
            {
                // Closes the sockets directly rather than through each wrapper's Close, then
                // empties both lists in one step.
                foreach (TcpClient acceptedClient in tcpClients)
                {
                    acceptedClient.Close();
                }
                tcpClients.Clear();
                clients.Clear();
            }
            // The empty ObjectDisposedException handler in the accept callback covers an accept
            // that this Stop cuts short.
            tcpListener.Stop();
        }

        protected override void SendFrame(byte[] frame)
        {
            lock (clients)
            {
                foreach (NetworkDataLinkClient client in clients)
                {
                    try
                    {
                        // A client that throws is skipped, so one broken connection does not stop
                        // the frame from reaching the others.
                        client.InternalSendFrame(frame);
                    }
                    catch { }
                }
            }
        }

        internal void ClientEnqueueReceivedPackage(Package package)
        {
            // Gives packages from any accepted connection the same dispatch as locally decoded
            // ones: a task on this link's pool that invokes OnPackageReceived.
            EnqueueReceivedPackage(package);
        }

        internal void RemoveClient(NetworkDataLinkClient client, TcpClient clientTcpClient)
        {
            lock (clients)
            {
                // Called from a client's Close. Taking the clients lock keeps the removal from
                // racing with the loop in SendFrame.
                clients.Remove(client);
                tcpClients.Remove(clientTcpClient);
            }
        }


    }
}
