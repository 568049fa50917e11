/*
 * Base for typed loaders: it keeps the resource info given at construction and serves the untyped
 * IResourceLoader.LoadAsync by boxing the typed result.
 */
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
namespace WelneLio.Loader
{
    public abstract class ResourceLoader<T> : IResourceLoader<T>
    {
        public ResourceLoader(GeneratedCommon.IResourceInfo info)
        {
            this.ResourceInfo = info;
        }
        public GeneratedCommon.IResourceInfo ResourceInfo { get; }

        Task<object> IResourceLoader.LoadAsync() => LoadAsync().OnSuccess(r => (object)r);

        public abstract Task<T> LoadAsync();
    }
}
