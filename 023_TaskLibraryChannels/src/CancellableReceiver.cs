/*
 * Immutable pairing of a receiver that takes and returns Holder-wrapped values with the
 * CancellationToken meant for its calls; both are set once in the constructor.
 */
using System.Threading;
using WelneLio;

namespace TaskLibrary.Channels
{
    public struct CancellableReceiver<TMessage, TResponse>
    {
        public IReceiver<Holder<TMessage>, Holder<TResponse>> Receiver { get; }

        public CancellationToken CancellationToken { get; }

        public CancellableReceiver(IReceiver<Holder<TMessage>, Holder<TResponse>> receiver, CancellationToken cancellationToken)
        {
            Receiver = receiver;
            CancellationToken = cancellationToken;
        }
    }
}
