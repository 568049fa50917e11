using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace GeneratedCommon.Tasks
{
    /// <summary>
    /// Several cancellation tokens, each under its reason; the bundle's token is cancelled by any
    /// of them.
    /// </summary>
    public class CancellationTokenBundle<TReason>
    {
        public CancellationTokenBundle(IEnumerable<KeyValuePair<TReason, CancellationToken>> reasons)
        {
            Reasons = reasons.ToArray();
            Token = CancellationTokenSource.CreateLinkedTokenSource(Reasons.Select(x => x.Value).ToArray()).Token;
        }

        public KeyValuePair<TReason, CancellationToken>[] Reasons { get; }

        public CancellationToken Token { get; }
    }
}
