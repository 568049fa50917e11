/*
 * Retries a wrapped provider's loads when they throw, stops early on cancellation, and rethrows
 * the last exception once attempts run out.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;


namespace WelneLio.Resource
{
	/// <summary>
	/// 指定回数 ロードのリトライを行う IResourceProvider を実装します。
	/// </summary>
	public class RetryableResourceProvider : IResourceProvider, IDisposable
	{
		private int _retryMax;

		private readonly IResourceProvider _innerProvider;

		public RetryableResourceProvider(IResourceProvider provider, int retryMax)
		{
			_innerProvider = provider;
			_retryMax = retryMax;
		}

		public async Task<T> LoadAsync<T>(string path)
		{
			Exception exception = null;
			int i = 0;
			do
			{
				try
				{
					var loader = await _innerProvider.LoadAsync<T>(path);
					return loader;
				}
				catch (Exception ex)
				{
					exception = ex;
					// Cancellation is never retried, so a cancelled load fails at once.
					if (ex is OperationCanceledException)
						break;
				}
			}
			while (++i <= _retryMax);
			throw exception;
		}

		public async Task<IEnumerable<T>> LoadAllAsync<T>(string path)
		{
			Exception exception = null;
			int i = 0;
			do
			{
				try
				{
					var loader = await _innerProvider.LoadAllAsync<T>(path);
					return loader;
				}
				catch (Exception ex)
				{
					exception = ex;
					if (ex is OperationCanceledException)
						break;
				}
			}
			while (++i <= _retryMax);

			throw exception;
		}

		public void Dispose()
		{
			this._innerProvider.Dispose ();
		}
	}
}
