/*
 * Describes a disposable link that carries Package objects: a caller opens it and sends packages,
 * and the link hands back received packages, raw bytes for framing errors, and debug byte arrays
 * through its events.
 */
using System;

namespace BridaLio.TeltaDor.DataLink
{
    public delegate void DataLinkPackageReceivedDelegate(ISLedDataLink sender, Package package);
    public delegate void DataLinkNotifyDebugData(bool send, byte[] data);
    public delegate void DataLinkPackageFramingError(ISLedDataLink sender, byte[] data);
    

    public interface ISLedDataLink: IDisposable
    {
        void SendPackage(Package package);
        event DataLinkPackageReceivedDelegate OnPackageReceived;
        event DataLinkNotifyDebugData OnNotifyDebugData;
        event DataLinkPackageFramingError OnPackageFramingError; 

        void Open();
        void Close();

        bool IsOpen { get; }
    }
}
