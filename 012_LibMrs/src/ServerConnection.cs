/*
 * A server-side connection that registers itself as the native callback handler for its handle and
 * forwards disconnect and record events to its owning server. A normal GCHandle, allocated on
 * first request, keeps the object reachable for native callbacks, and Dispose hands the
 * unregistration and the freeing of that handle to the manager.
 */
using System.Runtime.InteropServices;
using LibMrs.Extensions;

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
            Interop.SetCallbackHandler(handle, this);
        }

        /// <summary>
        /// Allocated lazily on first read. Later reads return the same handle until Dispose resets
        /// the field.
        /// </summary>
        GCHandle ICallback.GCHandle => _gcHandle.IsAllocated ? _gcHandle : _gcHandle = GCHandle.Alloc(this, GCHandleType.Normal);

        /// <summary>
        /// On the manager, before the close, the callbacks stop and the handle that kept this
        /// connection alive for them is freed.
        /// </summary>
        protected override void Dispose(bool isDisposing)
        {
            // The handle pair is captured in a tuple because _gcHandle is reset on the next line,
            // possibly before the posted action runs.
            if (_gcHandle.IsAllocated)
                _manager.PostIfNotCurrent(x => { Interop.SetCallbackHandler(x.Handle, null); x.GCHandle.Free(); }, (Handle: Handle, GCHandle: _gcHandle));
            _gcHandle = default(GCHandle);
            base.Dispose(isDisposing);
        }

        void IDisconnectCallback.OnMrsDisconnectCallback()
        {
            _server.OnDisconnected(Handle);
            // The server is notified first. Then Dispose unregisters this connection's callbacks.
            Dispose();
        }

        void IReadRecordCallback.OnMrsReadRecordCallback(uint seqnum, MrsRecordOption options, PayloadType payload_type, Span payload) =>
            _server.OnRecordReceived(new RecordEvent<TConnectionData>(this, seqnum, options, payload_type, payload));
    }
}
