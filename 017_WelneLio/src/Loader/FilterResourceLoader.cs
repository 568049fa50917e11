/*
 * Two abstract loader bases wrap another loader and expose its result through both the typed and
 * the untyped loader interfaces, reusing the wrapped loader's resource info. The one-type form
 * only casts the inner untyped result to T. The two-type form leaves the conversion from TIn to
 * TOut to subclasses.
 */
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Tasks;

namespace WelneLio.Loader
{
	/// <summary>
	/// ロード結果を加工するローダ
	/// </summary>
	public abstract class FilterResourceLoader<T> : IResourceLoader<T>, IResourceLoader
	{
		IResourceLoader Loader { get; }

		public IResourceInfo ResourceInfo => this.Loader.ResourceInfo;

		public FilterResourceLoader(IResourceLoader loader)
		{
			this.Loader = loader;
		}

		/// <summary>
		/// Subclasses override this to post-process the result, and T must match the wrapped
		/// loader's actual result type for the cast to succeed.
		/// </summary>
		public virtual Task<T> LoadAsync() => this.Loader.LoadAsync().OnSuccess(r => (T)r);

		/// <summary>
		/// The non-generic view goes through LoadAsync, so an override of LoadAsync always
		/// applies.
		/// </summary>
		Task<object> IResourceLoader.LoadAsync() => this.LoadAsync().OnSuccess(r => (object)r);
	}


	/// <summary>
	/// ロード結果を加工するローダ
	/// </summary>
	public abstract class FilterResourceLoader<TIn, TOut> : IResourceLoader<TOut>, IResourceLoader
	{
		public abstract Task<TOut> LoadAsync();

		public IResourceInfo ResourceInfo => this.Loader.ResourceInfo;

		protected IResourceLoader<TIn> Loader { get; }

		public FilterResourceLoader(IResourceLoader<TIn> loader)
		{
			this.Loader = loader;
		}

		Task<object> IResourceLoader.LoadAsync() => this.LoadAsync().OnSuccess(r => (object)r);
	}
}
