/*
 * Wraps one native connection handle owned by a Manager, turning incoming records into an
 * observable stream and sending records through Interop calls. Derived code pushes received
 * records through OnRecordReceived. Writes either run directly or are posted to the Manager
 * context. Queries pair a write with the first incoming record of the same payload type. Disposal
 * closes the handle through the Manager and then announces the connection on Disposed.
 */
using System;
using System.IO;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using LibMrs.Extensions;

namespace LibMrs {
    public class Connection<TConnectionData> : IDisposable {
        protected readonly Manager _manager;
        public ConnectionHandle Handle { get; protected set; }
        public TConnectionData Data { get; }

        private readonly Subject<RecordEvent<TConnectionData>> _recordReceived = new Subject<RecordEvent<TConnectionData>>();

        public IObservable<RecordEvent<TConnectionData>> RecordReceived => _recordReceived;

        protected void OnRecordReceived(uint sequenceNumber, MrsRecordOption options, PayloadType type, Span payload) =>
            _recordReceived.OnNext(new RecordEvent<TConnectionData>(this, sequenceNumber, options, type, payload));

        /// <summary>
        /// Replays the last value to late subscribers, so anything that subscribes to Disposed
        /// after disposal still learns of it.
        /// </summary>
        private readonly ReplaySubject<Connection<TConnectionData>> _disposed = new ReplaySubject<Connection<TConnectionData>>(1);
        public IObservable<Connection<TConnectionData>> Disposed => _disposed;

        internal Connection(Manager manager, TConnectionData data) {
            _manager = manager;
            Data = data;
        }

        public void Dispose() {
            Dispose(true);
            _disposed?.OnNext(this);
            GC.SuppressFinalize(this);
        }

        ~Connection() {
            Dispose(false);
        }

        /// <summary>
        /// Returns early once the handle is invalid, so repeated calls close the native connection
        /// only once; the close is posted to the Manager unless already on its context, and the
        /// handle is then reset to default.
        /// </summary>
        protected virtual void Dispose(bool isDisposing) {
            if (Handle.IsInvalid) return;
            _manager.PostIfNotCurrent(h => Interop.mrs_close(h), Handle);
            Handle = default(ConnectionHandle);
        }

        public unsafe bool Write(ushort type, Span payload, MrsRecordOption options = MrsRecordOption.NONE) {
            return Interop.mrs_write_record(Handle, options, type, (byte*) payload.Pointer, (uint) payload.Length);
        }

        public unsafe bool Write(ushort type, ManagedSpan payload, MrsRecordOption options = MrsRecordOption.NONE) {
            // Pins the managed buffer so the pointer handed to native code stays valid for the
            // duration of the call.
            fixed (byte* p = payload.Buffer)
                return this.Write(type, payload, options, p);
        }

        private unsafe bool Write(ushort type, ManagedSpan payload, MrsRecordOption options, byte* p) {
            // Writes from managed buffers must run on the Manager context; WriteAsync routes them
            // there via PostIfNotCurrentAsync.
            if (SynchronizationContext.Current != _manager) throw new InvalidOperationException("This method must be called in the 'Manager' context");
            return Interop.mrs_write_record(Handle, options, type, p + payload.Offset, (uint) payload.Length);
        }

        public Task<bool> WriteAsync(ushort type, Span payload, MrsRecordOption options = MrsRecordOption.NONE) =>
            _manager.PostIfNotCurrentAsync(() => Write(type, payload, options));

        public Task<bool> WriteAsync(ushort type, ManagedSpan payload, MrsRecordOption options = MrsRecordOption.NONE) =>
            _manager.PostIfNotCurrentAsync(() => Write(type, payload, options));

        public async Task<byte[]> QueryAsync(byte opCode, Span payload, CancellationToken ct = default(CancellationToken)) {
            var payloadType = _payloadTypeFactory.Create(opCode).Value;
            // Subscribes for the reply before sending, so a response arriving right after the
            // write is not missed.
            var task = GetReceivedTask(payloadType, ct);
            await WriteAsync(payloadType, payload);
            return await task;
        }

        public async Task<byte[]> QueryAsync(byte opCode, ManagedSpan payload, CancellationToken ct = default(CancellationToken)) {
            var payloadType = _payloadTypeFactory.Create(opCode).Value;
            var task = GetReceivedTask(payloadType, ct);
            await WriteAsync(payloadType, payload);
            return await task;
        }

        /// <summary>
        /// Completes with the payload bytes of the first received record whose type matches the
        /// requested payload type.
        /// </summary>
        private Task<byte[]> GetReceivedTask(ushort payloadType, CancellationToken ct) {
            return TaskRxInterop.ToFirstTask(RecordReceived
                .Where(x => x.Type.Value == payloadType)
                .Select(x => x.Payload.GetByteArray()), ct, false);
        }

        private PayloadTypeFactory _payloadTypeFactory;
    }
}
