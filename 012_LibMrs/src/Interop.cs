using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace LibMrs
{
    /// <summary>
    /// Enums here appear in callback signatures shared with the native library, so each member must
    /// keep its number.
    /// </summary>
    public enum MrsCipherType
    {
        NONE = 0x0,
        ECDH = 0x1,
    }

    /// <summary>
    /// No member is zero, so default(MrsConnectionError) is not a named status.
    /// </summary>
    public enum MrsConnectionError
    {
        CONNECT_ERROR = 0x1,
        CONNECT_TIMEOUT = 0x2,
        WRITE_ERROR = 0x3,
        KEY_EXCHANGE_REQUEST_ERROR = 0x4,
        KEY_EXCHANGE_RESPONSE_ERROR = 0x5,
        PEER_CONNECTION_HARD_LIMIT_OVER = 0x6,
        CONNECTION_READBUF_SIZE_OVER = 0x7,
        KEEPALIVE_TIMEOUT = 0x8,
    }

    public enum MrsConnectionType
    {
        NONE = 0x0,
        TCP = 0x1,
        UDP = 0x2,
        WS = 0x3,
        WSS = 0x4,
    }

    /// <summary>
    /// Members below 0xF001 carry errno names. Codes from 0xF001 upward are this library's own and
    /// stay clear of that range.
    /// </summary>
    public enum MrsError
    {
        NO_ERROR = 0,
        ENOMEM = 12,
        EACCES = 13,
        EMFILE = 24,
        EADDRINUSE = 48,
        EADDRNOTAVAIL = 49,
        ENETUNREACH = 51,
        EHOSTUNREACH = 65,
        ECONNECTIONTYPE = 0xF001,
        EBACKLOG = 0xF002,
        ECONNECTIONNUM = 0xF003,
    }

    /// <summary>
    /// Levels follow syslog severities: 0 is most severe and 7 least, so a higher number means more
    /// verbose output.
    /// </summary>
    public enum MrsLogLevel
    {
        EMERG = 0x0,
        ALERT = 0x1,
        CRIT = 0x2,
        ERR = 0x3,
        WARNING = 0x4,
        NOTICE = 0x5,
        INFO = 0x6,
        DEBUG = 0x7,
    }

    /// <summary>
    /// These are 16-bit flags that combine by OR, e.g. ON_CRYPT | UDP_UNRELIABLE is 0x0003.
    /// </summary>
    [Flags]
    public enum MrsRecordOption : System.UInt16
    {
        NONE = 0x0000,
        ON_CRYPT = 0x0001,
        UDP_UNRELIABLE = 0x0002,
        UDP_UNSEQUENCED = 0x0004,
    }

    /// <summary>
    /// Only the bounds 0x00 and 0xFF are named.
    /// </summary>
    public enum MrsPayloadType
    {
        BEGIN = 0x0,
        END = 0xFF,
    }
    /// <summary>
    /// A callback of successful connect.
    /// </summary>
    /// <param name="connection">A connection handle.</param>
    /// <param name="connection_data">The data pointer specified by MrsConnect/MrsListen function.</param>
    public delegate void MrsConnectCallback(ConnectionHandle connection, IntPtr connection_data);

    /// <summary>
    /// A callback of successful disconnect.
    /// </summary>
    /// <param name="connection">A connection handle.</param>
    /// <param name="connection_data">The data pointer specified by MrsConnect function.</param>
    public delegate void MrsDisconnectCallback(ConnectionHandle connection, IntPtr connection_data);

    /// <summary>
    /// A callback on an error.
    /// </summary>
    /// <param name="connection">A connection handle.</param>
    /// <param name="connection_data">The data pointer specified by MrsConnect/MrsListen function.</param>
    /// <param name="status">Callback event status.</param>
    public delegate void MrsErrorCallback(ConnectionHandle connection, IntPtr connection_data, MrsConnectionError status);

    /// <summary>
    /// A callback of successful key exchange.
    /// </summary>
    /// <param name="connection">A connection handle.</param>
    /// <param name="connection_data">The data pointer specified by MrsConnect/MrsListen function.</param>
    public delegate void MrsKeyExchangeCallback(ConnectionHandle connection, IntPtr connection_data);

    /// <summary>
    /// A callback for log output.
    /// </summary>
    /// <param name="level">Log level.</param>
    /// <param name="msg">Log message.</param>
    public delegate void MrsLogOutputCallback(MrsLogLevel level, string msg);

    /// <summary>
    /// A callback of a new client that is allowed to connect to the server.
    /// </summary>
    /// <param name="server">A server handle.</param>
    /// <param name="server_data">The data pointer specifed by MrsListen function.</param>
    /// <param name="client">A client handle. Need to invoke MrsClose function to close.</param>
    public delegate void MrsNewConnectionCallback(ServerHandle server, IntPtr server_data, ConnectionHandle client);

    /// <summary>
    /// A callback of successful record read.
    /// </summary>
    /// <param name="connection">A connection handle.</param>
    /// <param name="connection_data">The data pointer specified by MrsConnect/MrsListen function.</param>
    /// <param name="seqnum">Record sequence number.</param>
    /// <param name="options">Individual record options.</param>
    /// <param name="payload_type">Payload type.</param>
    /// <param name="payload">Payload record data.</param>
    public delegate void MrsReadRecordCallback(ConnectionHandle connection, IntPtr connection_data, UInt32 seqnum, MrsRecordOption options, PayloadType payload_type, Span payload);

    /// <summary>
    /// A GCHandle that is not Weak keeps its target from being collected until Free is called.
    /// </summary>
    internal interface ICallback : IDisposable
    {
        GCHandle GCHandle { get; }
    }

    internal interface IConnectCallback : ICallback
    {
        /// <summary>
        /// Matches MrsConnectCallback without the connection and data pointer arguments.
        /// </summary>
        void OnMrsConnectCallback();
    }

    internal interface IDisconnectCallback : ICallback
    {
        void OnMrsDisconnectCallback();
    }

    internal interface IErrorCallback : ICallback
    {
        void OnMrsErrorCallback(MrsConnectionError status);
    }

    internal interface IKeyExchangeCallback : ICallback
    {
        void OnMrsKeyExchangeCallback();
    }

    internal interface IReadRecordCallback : ICallback
    {
        /// <summary>
        /// Takes the same trailing arguments as MrsReadRecordCallback, after its connection and
        /// data pointer.
        /// </summary>
        void OnMrsReadRecordCallback(UInt32 seqnum, MrsRecordOption options, PayloadType payload_type, Span payload);
    }
}
