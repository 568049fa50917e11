using System.Threading.Tasks;

namespace WelneLio.Resource
{
    /// <summary>
    /// Test resource provider. it add random delay before resource provider loading actually.
    /// </summary>
    public class RandomDelayResourceProvider : FilterResourceProvider
    {
        public int MinDelayMilliseconds { get; set; }
        public int MaxDelayMilliseconds { get; set; }

        /// <summary>
        /// Initiailze delayed resource provider.
        /// </summary>
        /// <param name="provider">Inner data resource provider.</param>
        public RandomDelayResourceProvider(IResourceProvider provider)
           : this(provider, 0, 1)
        {
        }

        /// <summary>
        /// Random is not thread-safe, so concurrent loads may corrupt its state.
        /// </summary>
        System.Random random = new System.Random();

        /// <summary>
        /// Initiailze delayed resource provider with specified random delay time.
        /// </summary>
        /// <param name="provider">Inner data resource provider.</param>
        /// <param name="minDelay">Minimum delay time as millisec.</param>
        /// <param name="maxDelay">Maximum delay time as millisec.</param>
        public RandomDelayResourceProvider(
            IResourceProvider provider,
            int minDelay, int maxDelay)
            : base(provider)
        {
            MinDelayMilliseconds = minDelay;
            MaxDelayMilliseconds = maxDelay;
        }

        protected override Task BeginLoad(string path) => CreateDelayTask();

        Task CreateDelayTask()
        {
            // Gives a delay from Min to Max - 1 ms. Next throws if Max is less than Min, and
            // Task.Delay throws for a negative result below -1.
            return Task.Delay(random.Next(MinDelayMilliseconds, MaxDelayMilliseconds));
        }
    }
}
