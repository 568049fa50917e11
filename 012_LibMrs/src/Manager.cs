using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace LibMrs
{
    /// <summary>
    /// Runs the MRS library on a thread of its own: posted work and the library's callbacks all run there.
    /// </summary>
    public sealed class Manager : SynchronizationContext, IDisposable
    {
        public static Manager Instance { get; } = new Manager();

        readonly BlockingCollection<Action> _posted = new BlockingCollection<Action>();
        CancellationTokenSource _stop;
        Task _loop;

        public bool IsRunning => _stop != null;

        /// <summary>Starts the loop unless it runs; the task ends when Dispose stops it.</summary>
        public Task Start()
        {
            lock (_posted)
            {
                if (_stop != null) return _loop;
                var stop = _stop = new CancellationTokenSource();
                return _loop = Task.Factory.StartNew(() => Run(stop.Token), TaskCreationOptions.LongRunning);
            }
        }

        void Run(CancellationToken stop)
        {
            SetSynchronizationContext(this);
            while (!stop.IsCancellationRequested)
            {
                try
                {
                    if (_posted.TryTake(out var action, 1)) action();
                    Interop.mrs_update();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                }
            }
        }

        public override void Post(SendOrPostCallback d, object state) => _posted.Add(() => d(state));

        public ClientConnection<T> CreateClient<T>(T data) => new ClientConnection<T>(this, data);

        /// <summary>Call it in the Manager's context, so that no new connection comes before its callback is set.</summary>
        public Server<T> CreateServer<T>(string address, ushort port, int backLog, Func<ConnectionHandle, T> createConnectionData,
            MrsCipherType cipherType = MrsCipherType.ECDH) =>
            new Server<T>(this, address, port, backLog, createConnectionData, MrsConnectionType.TCP, cipherType);

        public void Dispose()
        {
            lock (_posted)
            {
                _stop?.Cancel();
                _stop = null;
            }
        }
    }
}
