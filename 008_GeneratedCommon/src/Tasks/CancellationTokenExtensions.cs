using System.Threading;

namespace GeneratedCommon.Tasks
{
    public static class CancellationTokenExtensions
    {
        /// <summary>
        /// A source cancelled with the token; cancelling the source leaves the token as it is.
        /// </summary>
        public static CancellationTokenSource ToCancellationTokenSourceOneWay(this CancellationToken ct) => CancellationTokenSource.CreateLinkedTokenSource(ct);
    }
}
