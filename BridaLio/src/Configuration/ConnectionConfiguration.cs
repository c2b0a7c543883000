using System;

namespace BridaLio.Configuration
{
    /// <summary>
    /// Hold configuration of a connection.
    /// </summary>
    [Serializable]
    public class ConnectionConfiguration
    {
        /// <summary>
        /// The supported connection types.
        /// </summary>
        public enum ConnectionTypes { 
            /// <summary>
            /// Serial connection. The connection string contains the port and the baudrate.
            /// </summary>
            Serial, 
            /// <summary>
            /// Network connection via device servers. The connection string contains the Host and Port number of the gateway.
            /// </summary>
            Network
        };

        /// <summary>
        /// Type of the connection.
        /// </summary>
        public ConnectionTypes ConnectionType { get; set; }
        /// <summary>
        /// The COM port of the gateway.
        /// </summary>
        public String ComPort { get; set; }
        /// <summary>
        /// The baudrate of the gateway.
        /// </summary>
        public Nullable<int> Baudrate { get; set; }
        /// <summary>
        /// The network host.
        /// </summary>
        public String NetworkHost { get; set; }
        /// <summary>
        /// The network port.
        /// </summary>
        public Nullable<int> NetworkPort { get; set; }
    }
}
