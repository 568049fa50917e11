/*
 * Opens a client connection through the native library on the manager, optionally negotiates a
 * cipher, and then routes native error, disconnect and record callbacks to this object. During
 * setup, a nested context object receives the connect, key-exchange, error and disconnect events.
 * It detaches itself, frees its GC handle, and reports either a handle or an exception through a
 * delegate. That delegate completes a TaskCompletionSource after switching callbacks to the
 * connection, so ConnectAsync awaits the posted work and then that task before storing Handle.
 * Each object allocates a Normal GC handle lazily on first read, and frees it when its callbacks
 * are detached.
 */
using System;
using System.Reactive.Subjects;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using LibMrs.Extensions;

namespace LibMrs
{
    public class ClientConnection<TConnectionData> : Connection<TConnectionData>, IDisconnectCallback, IErrorCallback, IReadRecordCallback
    {
        /// <summary>
        /// Lives only from the connect call until the first outcome; every outcome callback calls
        /// Dispose before invoking the delegate, so the context is detached before the connection
        /// is registered.
        /// </summary>
        class InitializationContext : IConnectCallback, IDisconnectCallback, IKeyExchangeCallback, IErrorCallback
        {
            GCHandle _gcHandle;

            readonly ConnectionHandle _connectionHandle;
            readonly MrsCipherType _cipherType;
            readonly Action<ConnectionHandle, MrsErrorException> _onConnected;

            /// <summary>
            /// Allocated on first read and reused until Dispose frees it; the Normal handle keeps
            /// this object reachable while only native code refers to it.
            /// </summary>
            GCHandle ICallback.GCHandle => _gcHandle.IsAllocated ? _gcHandle : _gcHandle = GCHandle.Alloc(this, GCHandleType.Normal);

            public InitializationContext(ConnectionHandle connectionHandle, MrsCipherType cipherType, Action<ConnectionHandle, MrsErrorException> onConnected)
            {
                _connectionHandle = connectionHandle;
                _cipherType = cipherType;
                _onConnected = onConnected;
            }

            public void SetCallbackHandler() => Interop.SetCallbackHandler(_connectionHandle, this);

            void UnsetCallbackHandler() => Interop.SetCallbackHandler(_connectionHandle, null);

            public void Dispose()
            {
                UnsetCallbackHandler();
                if (_gcHandle.IsAllocated) _gcHandle.Free();
                _gcHandle = default(GCHandle);
            }

            void IConnectCallback.OnMrsConnectCallback()
            {
                // With a cipher, setup completes in the key exchange callback; with NONE, the
                // connect callback itself reports success.
                if (_cipherType != MrsCipherType.NONE)
                {
                    Interop.mrs_set_cipher(_connectionHandle, Interop.mrs_cipher_create(_cipherType));
                    Interop.mrs_key_exchange(_connectionHandle);
                }
                else
                {
                    Dispose();
                    _onConnected(_connectionHandle, null);
                }
            }

            void IKeyExchangeCallback.OnMrsKeyExchangeCallback()
            {
                Dispose();
                _onConnected(_connectionHandle, null);
            }

            void IErrorCallback.OnMrsErrorCallback(MrsConnectionError e)
            {
                Dispose();
                // Failures pass a default handle, so the delegate relies only on the exception.
                _onConnected(default(ConnectionHandle), new MrsErrorException(e));
            }

            void IDisconnectCallback.OnMrsDisconnectCallback()
            {
                Dispose();
                _onConnected(default(ConnectionHandle), new MrsErrorException("Disconnected"));
            }
        }

        GCHandle _gcHandle;

        readonly Subject<MrsErrorException> _error = new Subject<MrsErrorException>();

        internal ClientConnection(Manager manager, TConnectionData data)
            : base(manager, data)
        {
        }

        public async Task ConnectAsync(string address, ushort port, TimeSpan timeout = default(TimeSpan),
            MrsConnectionType connectionType = MrsConnectionType.TCP,
            MrsCipherType cipherType = MrsCipherType.ECDH,
            uint? readBufferMaxSize = null)
        {
            // A default (zero) timeout becomes 10 seconds, passed as 10000 milliseconds to
            // Interop.Connect.
            if (timeout == default(TimeSpan))
            {
                timeout = TimeSpan.FromSeconds(10);
            }

            // The outer await waits for the posted lambda to run on the manager; the inner await
            // waits for the task it returns, which completes only when a context callback reports
            // the outcome.
            ConnectionHandle connectionHandle = await await _manager.PostIfNotCurrentAsync(() =>
            {
                var handle = Interop.Connect(connectionType, address, port, (uint)timeout.TotalMilliseconds);
                // An invalid handle fails at once with the library's last error, thrown inside the
                // posted lambda so the outer task faults.
                if (handle.IsInvalid)
                {
                    MrsError error = Interop.mrs_get_last_error();
                    throw new MrsErrorException(error);
                }

                var tcs = new TaskCompletionSource<ConnectionHandle>();
                var initializationContext = new InitializationContext(handle, cipherType, (h, e) =>
                {
                    if (e != null)
                    {
                        tcs.TrySetException(e);
                    }
                    else
                    {
                        // Callbacks move from the context, already detached by its Dispose, to
                        // this connection before the task completes, so later events reach this
                        // object.
                        Interop.SetCallbackHandler(h, this);
                        tcs.TrySetResult(h);
                    }
                });
                // Makes the context the receiver of this handle's events until one outcome
                // callback fires.
                initializationContext.SetCallbackHandler();

                if (readBufferMaxSize != null)
                {
                    Interop.mrs_connection_set_readbuf_max_size(handle, (uint)readBufferMaxSize);
                }

                return tcs.Task;
            }).ConfigureAwait(false);
            Handle = connectionHandle;
        }

        GCHandle ICallback.GCHandle => _gcHandle.IsAllocated ? _gcHandle : _gcHandle = GCHandle.Alloc(this, GCHandleType.Normal);

        /// <summary>
        /// On the manager, before the close, the callbacks stop and the handle that kept this
        /// connection alive for them is freed.
        /// </summary>
        protected override void Dispose(bool isDisposing)
        {
            // Runs only when a GC handle was allocated; the handle and GC handle are captured as a
            // tuple because the field is reset on the next line before the posted work may run.
            if (_gcHandle.IsAllocated)
                _manager.PostIfNotCurrent(x => { Interop.SetCallbackHandler(x.Handle, null); x.GCHandle.Free(); }, (Handle: Handle, GCHandle: _gcHandle));
            _gcHandle = default(GCHandle);
            base.Dispose(isDisposing);
        }

        public IObservable<MrsErrorException> Error => _error;

        void IErrorCallback.OnMrsErrorCallback(MrsConnectionError e)
        {
            // Errors after setup are published to subscribers instead of being thrown.
            _error.OnNext(new MrsErrorException(e));
        }

        void IDisconnectCallback.OnMrsDisconnectCallback()
        {
            // A disconnect disposes the connection, which detaches callbacks and frees the GC
            // handle on the manager.
            Dispose();
        }

        void IReadRecordCallback.OnMrsReadRecordCallback(uint seqnum, MrsRecordOption options, PayloadType payload_type, Span payload)
        {
            // Passes each record to the base class unchanged.
            OnRecordReceived(seqnum, options, payload_type, payload);
        }
    }
}
