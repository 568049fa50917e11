/*
 * Base for filter loaders that can remove a resource's stored copy, through a deleter built from
 * the same resource info and storage.
 */
using GeneratedCommon;
using WelneLio.Storage;

namespace WelneLio.Loader.Unity
{
	public abstract class DeletableFilterResourceLoader<TIn, TOut> : FilterResourceLoader<TIn, TOut>
	{
		protected StoragedResourceDeleter Deleter { get; }

		public DeletableFilterResourceLoader( IResourceLoader<TIn> loader, IResourceInfo info, IStorage storage )
			: base( loader )
		{
			Deleter = new StoragedResourceDeleter( info, storage );
		}
	}
}
