/*
 * Wraps one end of a named pipe, server or client, as the read/write stream of the stream-based
 * link, so that frames travel over the pipe. Open starts the connect on a thread-pool thread and
 * returns at once. Until a peer connects, IsOpen reports false, so the base read thread just
 * polls. Close shuts the pipe before the base teardown, which ends a connect that is still
 * pending.
 */
using System.IO.Pipes;
using System.Threading;

namespace BridaLio.TeltaDor.DataLink
{
    public class NamedPipeDataLink : StreamDataLink 
    {
        PipeStream pipe;

        public NamedPipeDataLink(string name, bool isServer)
        {
            // The server end waits for a peer. The client end connects to the pipe of this name on
            // the local machine (".").
            if (isServer)
                pipe = new NamedPipeServerStream(name, PipeDirection.InOut);
            else
                pipe = new NamedPipeClientStream(".", name, PipeDirection.InOut);
            Stream = pipe;
        }

        public override bool IsOpen
        {
            get
            {
                return base.IsOpen && pipe.IsConnected;
            }
        }

        public override void Open()
        {
            // Connect and WaitForConnection block, so they run off the caller's thread. base.Open
            // then starts the read thread, which sleeps while IsOpen is false.
            ThreadPool.QueueUserWorkItem(ConnectCallback);
            base.Open();
        }

        private void ConnectCallback(object target)
        {
            try
            {
           if (pipe is NamedPipeClientStream)
            ((NamedPipeClientStream)pipe).Connect();
            else
                ((NamedPipeServerStream)pipe).WaitForConnection();
            }
            catch (System.ObjectDisposedException)
            {
                // The link was closed before a peer connected.
            }
            catch (System.IO.IOException)
            {
                // The link was closed before a peer connected.
            }
        }

        public override void Close()
        {
            // Closing the pipe first makes a pending Connect or WaitForConnection fail, and
            // ConnectCallback swallows that failure.
            pipe.Close();
            base.Close();
        }
    }
}
