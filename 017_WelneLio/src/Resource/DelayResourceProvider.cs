using System.Threading.Tasks;

namespace WelneLio.Resource
{
    /// <summary>
    /// Test resource provider. it add delay before resource provider loading actually.
    /// </summary>
    public class DelayResourceProvider : FilterResourceProvider
    {
        /// <summary>
        /// Read on each load, so a change affects the next load.
        /// </summary>
        public int DelayMilliseconds { get; set; }

        /// <summary>
        /// Initiailze delayed resource provider.
        /// </summary>
        /// <param name="provider">Inner data resource provider.</param>
        public DelayResourceProvider(IResourceProvider provider)
            : this(provider, 1)
        {
        }

        /// <summary>
        /// Initiailze delayed resource provider with specified delay time.
        /// </summary>
        /// <param name="provider">Inner data resource provider.</param>
        /// <param name="delay">Delay as millisec.</param>
        public DelayResourceProvider(IResourceProvider provider, int delay)
            : base(provider)
        {
            DelayMilliseconds = delay;
        }

        /// <summary>
        /// Delays every load, cache hits included when stacked above BufferedResourceProvider.
        /// Task.Delay throws for values below -1, and -1 waits forever.
        /// </summary>
        protected override Task BeginLoad(string path) => Task.Delay(DelayMilliseconds);
    }
}
