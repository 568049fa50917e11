/*
 * Base for API clients that wrap a NetworkClient; DisposeAsync first disposes everything added to
 * Disposables, then the client itself.
 */
using System;
using System.Reactive.Disposables;
using System.Threading;
using System.Threading.Tasks;
using SystemAsync;
using IAsyncDisposable = SystemAsync.IAsyncDisposable;

namespace GeneratedCommon.Rts
{
    public abstract class RtsApiClientBase : IAsyncDisposable
    {
        protected NetworkClient Client { get; }

        protected CompositeDisposable Disposables { get; } = new CompositeDisposable();

        protected RtsApiClientBase(NetworkClient client)
        {
            this.Client = client;
        }

        public async Task DisposeAsync()
        {
            // Done before the client is disposed, so nothing added here outlives it.
            this.Disposables.Dispose();
            (this.Client as IDisposable)?.Dispose();
            // This assignment needs no cast, so the null check only skips a null Client.
            IAsyncDisposable asyncDisposable = this.Client;
            if (asyncDisposable != null)
            {
                await asyncDisposable.DisposeAsync();
            }
        }

        public Task WaitConnectAsync(CancellationToken ct)
        {
            return this.Client.WaitConnectAsync(ct);
        }
    }
}
