/*
 * Gives a message a CancellationToken through which its cancellation can be observed.
 */
using System.Threading;

namespace GeneratedCommon.Rts.Channels {
    public interface ICancellableMessage {
        CancellationToken CancellationToken { get; }
    }
}
