/*
 * One accepted connection of a Server. On construction it registers itself as the connection's
 * native callback handler. It then forwards disconnects and received records to its server, and
 * disposes itself once disconnected.
 */
using System.Runtime.InteropServices;

namespace LibMrs
{
    public class ServerConnection<TConnectionData> : Connection<TConnectionData>, IDisconnectCallback, IReadRecordCallback
    {
        readonly Server<TConnectionData> _server;
        GCHandle _gcHandle;

        internal ServerConnection(Server<TConnectionData> server, ConnectionHandle handle, Manager manager, TConnectionData data)
            : base(manager, data)
        {
            _server = server;
            Handle = handle;
            // Reading handler.GCHandle inside SetCallbackHandler is what allocates this object's
            // handle, so registration happens exactly once, here.
            Interop.SetCallbackHandler(handle, this);
        }

        /// <summary>
        /// Allocated on first read and reused after that. A Normal handle keeps this object
        /// reachable, so GCHandle.FromIntPtr in the callbacks can find it.
        /// </summary>
        GCHandle ICallback.GCHandle => _gcHandle.IsAllocated ? _gcHandle : _gcHandle = GCHandle.Alloc(this, GCHandleType.Normal);

        void IDisconnectCallback.OnMrsDisconnectCallback()
        {
            // The server is told about the disconnect, with the handle, before the connection
            // disposes itself.
            _server.OnDisconnected(Handle);
            Dispose();
        }

        /// <summary>
        /// The record reaches the server with this connection as sender; its payload is valid only
        /// during this call.
        /// </summary>
        void IReadRecordCallback.OnMrsReadRecordCallback(uint seqnum, MrsRecordOption options, PayloadType payload_type, Span payload) =>
            _server.OnRecordReceived(new RecordEvent<TConnectionData>(this, seqnum, options, payload_type, payload));
    }
}
