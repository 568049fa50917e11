/*
 * Adapts a caller-supplied async function into a resource loader: each LoadAsync call invokes the
 * function again with this loader's resource info, so nothing is cached here.
 */
using System;
using System.Threading.Tasks;
using GeneratedCommon;

namespace WelneLio.Loader
{
	/// <summary>
	/// 関数をロード処理に使うローダです。
	/// </summary>
	public class DelegateResourceLoader<T> : ResourceLoader<T>
	{
		/// <summary>
		/// ロード処理のための非同期関数を取得します。
		/// </summary>
		public Func<IResourceInfo, Task<T>> LoadAsyncFunc { get; }

		public DelegateResourceLoader(Func<IResourceInfo, Task<T>> loadAsyncFunc)
			: this(loadAsyncFunc, null)
		{ }

		public DelegateResourceLoader(Func<IResourceInfo, Task<T>> loadAsyncFunc, ResourceInfo info)
			: base(info)
		{
			this.LoadAsyncFunc = loadAsyncFunc;
		}

		public override Task<T> LoadAsync() => LoadAsyncFunc(ResourceInfo);
	}
}
