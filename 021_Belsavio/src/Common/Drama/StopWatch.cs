using System.Threading;

namespace Belsavio.Common.Drama
{
    /// <summary>
    /// Times a drama step: the token that ends it.
    /// </summary>
    public class StopWatch
    {
        protected StopWatch(CancellationToken token)
        {
            Token = token;
        }

        public CancellationToken Token { get; private set; }

        /// <summary>
        /// A stop watch that can be handed across threads.
        /// </summary>
        public class ThreadSafeStopWatch : StopWatch
        {
            private ThreadSafeStopWatch(CancellationToken token) : base(token)
            {
            }

            public static ThreadSafeStopWatch Create(CancellationToken token)
            {
                return new ThreadSafeStopWatch(token);
            }
        }
    }
}
