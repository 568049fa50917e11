/*
 * Combines the wrapped loader's result with a second loader's result through a Merge method that
 * subclasses define.
 */
using System.Threading.Tasks;

namespace WelneLio.Loader
{
	/// <summary>
	/// 次のローダの読み込み結果と自身の読み込み結果をまとめるローダです。
	/// </summary>
	public abstract class MergeResourceLoader<T> : FilterResourceLoader<T>
	{
		public IResourceLoader<T> NextLoader { get; }

		public MergeResourceLoader(IResourceLoader<T> loader, IResourceLoader<T> nextLoader)
			 : base(loader)
		{
			this.NextLoader = nextLoader;
		}

		/// <summary>
		/// Both loads are requested before Merge is called, so Merge receives two tasks that may
		/// still be running.
		/// </summary>
		public override Task<T> LoadAsync() =>
			 Merge(base.LoadAsync(), NextLoader.LoadAsync());

		protected abstract Task<T> Merge(Task<T> t1, Task<T> t2);

	}
}
