using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using GeneratedCommon;

namespace WelneLio.Resource
{
	/// <remarks>
	/// ResourceProvider の設計について
	/// Loader系、Provider系、Resource系（Root系）の三系統のフローに分ける。
	/// Loader系では具体的にリソースがどう読み込まれるかを表現する。
	/// Provider系では、指定したパスからリソースを探し出すフローで使われ、個々のリソースへのアクセス点となる。
	/// Resource系では、入れ子になったリソースを ResourcePackage として定義し、
	/// ResourcePackage で必要なリソースだけを配置することで、必要なリソースをデプロイする（条件分岐しない方法）。
	/// 上記定義が整理されていないので、ファイルの置き場所や名前がおかしくなってます。
	/// </remarks>

	/// <summary>
	/// 子のリソースプロバイダを保持し、すべてに対してリソースの読み込みが可能なプロバイダです。
	/// </summary>
	public class ResourceProviderGroup : IResourceProvider, IDisposable
	{
		/// <summary>
		/// 子のリソースプロバイダを取得します。
		/// </summary>
		public IList<IResourceProvider> Children => this.list;
		/// <summary>
		/// The order of children is the order of lookup.
		/// </summary>
		List<IResourceProvider> list = new List<IResourceProvider>();

		/// <summary>
		/// Children are asked in list order, and the first non-null task is returned. Select is
		/// lazy, so later children are never called. The result is null when no child answers or
		/// the list is empty. A task that later fails does not fall through to the next child.
		/// </summary>
		public Task<T> LoadAsync<T>(string path) => LoadFromChildren<T>(path);

		public Task<IEnumerable<T>> LoadAllAsync<T>(string path) => LoadAllFromChildren<T>(path);

		/// <summary>
		/// すべての子のリソースプロバイダに対して非同期にデータを読み込みます。
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="path"></param>
		/// <returns></returns>
		/// <exception cref="ResourceLoaderException"></exception>
		private Task<T> LoadFromChildren<T>(string path) =>
			 Children
				  .Select(i => i.LoadAsync<T>(path))
				  .FirstOrDefault(result => result != null);

		/// <summary>
		/// すべての子のリソースプロバイダに対して非同期にデータを読み込みます。
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="path"></param>
		/// <returns></returns>
		/// <exception cref="ResourceLoaderException"></exception>
		private Task<IEnumerable<T>> LoadAllFromChildren<T>(string path) =>
			 Children
				  .Select(item => item.LoadAllAsync<T>(path))
				  .FirstOrDefault(result => result != null);

		/// <summary>
		/// Child の Provider をリソースの解放指示をします。
		/// </summary>
		public void Dispose()
		{
			// Every child is disposed, including the providers passed to ResourceFinder.
			foreach (var item in this.Children)
			{
				item.Dispose();
			}
		}
	}
}
