/*
 * Thin layer over the native MRS functions. It turns typed handles and enums into raw pointers and
 * ints on the way in, and raw values back into handles and structs on the way out. All connections
 * share one set of static callback delegates. The handler of each connection travels as a GCHandle
 * pointer in the connection's data, and each delegate resolves that handler and forwards the event
 * to the callback interface it implements.
 */
using System;
using System.Runtime.InteropServices;
using Mrs;

namespace LibMrs
{
    /// <summary>
    /// The functions of the MRS library. Callbacks reach the ICallback that SetCallbackHandler set on the connection,
    /// through its GCHandle passed as the connection data.
    /// </summary>
    internal static unsafe class Interop
    {
        /// <summary>
        /// The enum is passed to the library as its int value.
        /// </summary>
        public static ConnectionHandle Connect(MrsConnectionType type, string address, ushort port, uint timeoutMsec) =>
            new ConnectionHandle(MrsLibrary.mrs_connect((int)type, address, port, timeoutMsec));

        public static ServerHandle mrs_server_create(MrsConnectionType type, string address, ushort port, int backlog) =>
            new ServerHandle(MrsLibrary.mrs_server_create((int)type, address, port, backlog));

        /// <summary>The holder keeps the callback alive as long as the server that holds it.</summary>
        public static void mrs_server_set_new_connection_callback(ServerHandle server, ref ReferenceHolder holder, MrsNewConnectionCallback callback)
        {
            // The holder is filled before registration, so the managed callback is referenced by
            // then.
            holder = new ReferenceHolder(callback);
            // Zero is passed as the callback data, and the lambda wraps the raw server and
            // connection pointers into handles before calling the managed callback.
            MrsLibrary.mrs_server_set_new_connection_callback(server.Value, IntPtr.Zero,
                (s, data, c) => callback(new ServerHandle(s), data, new ConnectionHandle(c)));
        }

        /// <summary>
        /// payload must point to at least length bytes for the duration of the call. The options
        /// flags are narrowed to a ushort.
        /// </summary>
        public static bool mrs_write_record(ConnectionHandle connection, MrsRecordOption options, ushort payloadType, byte* payload, uint length) =>
            MrsLibrary.mrs_write_record(connection.Value, (ushort)options, payloadType, payload, length);

        public static bool mrs_close(ConnectionHandle connection) => MrsLibrary.mrs_close(connection.Value);

        public static bool mrs_close(ServerHandle server) => MrsLibrary.mrs_close(server.Value);

        public static IntPtr mrs_cipher_create(MrsCipherType type) => MrsLibrary.mrs_cipher_create((int)type);

        public static void mrs_set_cipher(ConnectionHandle connection, IntPtr cipher) => MrsLibrary.mrs_set_cipher(connection.Value, cipher);

        public static bool mrs_key_exchange(ConnectionHandle connection) => MrsLibrary.mrs_key_exchange(connection.Value);

        public static MrsError mrs_get_last_error() => (MrsError)MrsLibrary.mrs_get_last_error();

        public static void mrs_connection_set_readbuf_max_size(ConnectionHandle connection, uint size) =>
            MrsLibrary.mrs_connection_set_readbuf_max_size(connection.Value, size);

        public static void mrs_update() => MrsLibrary.mrs_update();

        /// <summary>A null handler stops the callbacks of the connection.</summary>
        public static void SetCallbackHandler(ConnectionHandle connection, ICallback handler) =>
            MrsLibrary.mrs_set_callbacks(connection.Value, handler == null ? IntPtr.Zero : GCHandle.ToIntPtr(handler.GCHandle),
                OnConnect, OnDisconnect, OnError, OnKeyExchange, OnReadRecord);

        /// <summary>
        /// Gives null for zero data, and also when the handler does not implement T; the ?. in each
        /// delegate then skips that event.
        /// </summary>
        static T Handler<T>(IntPtr data) where T : class => data == IntPtr.Zero ? null : GCHandle.FromIntPtr(data).Target as T;

        /// <summary>
        /// Kept in static readonly fields so the delegates live as long as the class. The native
        /// library holds only their function pointers, and a collected delegate would leave those
        /// pointers invalid.
        /// </summary>
        static readonly Mrs.MrsConnectionCallback OnConnect = (c, data) => Handler<IConnectCallback>(data)?.OnMrsConnectCallback();
        static readonly Mrs.MrsConnectionCallback OnDisconnect = (c, data) => Handler<IDisconnectCallback>(data)?.OnMrsDisconnectCallback();
        static readonly Mrs.MrsConnectionCallback OnKeyExchange = (c, data) => Handler<IKeyExchangeCallback>(data)?.OnMrsKeyExchangeCallback();
        static readonly Mrs.MrsErrorCallback OnError = (c, data, status) => Handler<IErrorCallback>(data)?.OnMrsErrorCallback((MrsConnectionError)status);
        /// <summary>
        /// The Span wraps the native buffer directly and is valid only while this callback runs.
        /// </summary>
        static readonly Mrs.MrsReadRecordCallback OnReadRecord = (c, data, seqnum, options, payloadType, payload, length) =>
            Handler<IReadRecordCallback>(data)?.OnMrsReadRecordCallback(seqnum, (MrsRecordOption)options, new PayloadType(payloadType), new Span(payload, (int)length));
    }
}
