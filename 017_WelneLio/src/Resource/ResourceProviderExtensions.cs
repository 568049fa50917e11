/*
 * Wraps a load function so that callers see a single exception type. A null task, or any failure
 * while starting or awaiting the load, surfaces as ResourceLoaderException carrying the path.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WelneLio.Loader;
using GeneratedCommon;
using System.Collections.Concurrent;

namespace WelneLio.Resource
{
	public static class ResourceProviderExtensions
	{
		private static Task<T> LoadAsync<T>(this IResourceProvider provider, string path)
			 where T : class
			 => LoadAsync<T>(path, provider.LoadAsync<T>);

		private static Task<IEnumerable<T>> LoadAllAsync<T>(this IResourceProvider provider, string path)
			=> LoadAsync<IEnumerable<T>>(path, provider.LoadAllAsync<T>);

		
		/// <summary>
		/// 非同期にデータを読み込みます。
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="path"></param>
		/// <param name="loadAsync"></param>
		/// <returns></returns>
		/// <exception cref="ResourceLoaderException"></exception>
		public static async Task<T> LoadAsync<T>(string path, Func<string, Task<T>> loadAsync)
			where T : class
		{
			Exception exception = null;

			try
			{
				var task = loadAsync(path);
				// A provider that returns no task has no such resource. This exception is thrown
				// after the try block, so the catch does not wrap it a second time.
				if (task == null)
				{
					exception = new ResourceLoaderException("リソースが見つかりませんでした。", path);
				}
				else
				{
					var data = await task; // ロードされるまで待つ
					return data;
				}
			}
			catch (Exception ex)
			{
				// The original exception becomes the inner exception, and its message is reused.
				exception = ex;
				// 読み込み中のエラーをラップする
				throw exception = new ResourceLoaderException(exception.Message, path, exception);
			}

			if (exception != null)
				throw exception;

			return default(T);
		}
	}

}
