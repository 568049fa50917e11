/*
 * Folds a sequence of byte loaders into one right-nested chain of SplitedBinaryResourcesLoader, so
 * [a, b, c] becomes Split(a, Split(b, c)) and the parts join in sequence order; an empty sequence
 * throws from First.
 */
using System.Collections.Generic;
using System.Linq;

namespace WelneLio.Loader {
    static public class ResourceLoaderExtensions {
        static public IResourceLoader<byte[]> Merge(this IEnumerable<IResourceLoader<byte[]>> loaders) {
            var loader = loaders.First();
            var rest = loaders.Skip(1);
            return rest.Any() ? loader.Merge(rest) : loader;
        }
        static public IResourceLoader<byte[]> Merge(this IResourceLoader<byte[]> loader, IEnumerable<IResourceLoader<byte[]>> loaders) {
            var nextLoader = loaders.First();
            var nextLoaders = loaders.Skip(1);
            return new SplitedBinaryResourcesLoader(loader, nextLoaders.Any() ? nextLoader.Merge(nextLoaders) : nextLoader);
        }
    }
}
