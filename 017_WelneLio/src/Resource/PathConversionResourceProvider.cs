using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelneLio.Resource
{
    /// <summary>
    /// Path converting data resource provider.
    /// </summary>
    public class PathConversionResourceProvider : FilterResourceProvider
    {
        /// <summary>
        /// Must return a non-null path for every input it is given; it runs on every call, with no
        /// caching.
        /// </summary>
        Func<string, string> _converter;

        /// <summary>
        /// Initialize new filter.
        /// </summary>
        /// <param name="provider">Inner data resource provider.</param>
        /// <param name="converter">Path converter.</param>
        public PathConversionResourceProvider(IResourceProvider provider, Func<string, string> converter)
            : base(provider)
        {
            _converter = converter;
        }

        /// <summary>
        /// Load resource.
        /// </summary>
        /// <typeparam name="T">Type of each item.</typeparam>
        /// <param name="path">Load path.</param>
        /// <returns>Loaded resource container.</returns>
        public override Task<T> LoadAsync<T>(string path) => base.LoadAsync<T>(_converter(path));

        /// <summary>
        /// Load all resource.
        /// </summary>
        /// <typeparam name="T">Type of each items</typeparam>
        /// <param name="path">load path</param>
        /// <returns>Loaded resource container</returns>
        public override Task<IEnumerable<T>> LoadAllAsync<T>(string path) => base.LoadAllAsync<T>(_converter(path));
    }
}
