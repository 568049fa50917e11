/*
 * Loads every resource that is not yet cached, one at a time and in constructor order, through
 * byte loaders that store what they fetch. The constructor builds a queue of those loaders and
 * fixes the total. The preload method works on the head of the queue, removes it only after it
 * loads, and updates the shared LoadingInfo fraction each time. Failed loads are retried
 * automatically, then by asking the caller, and a refusal ends the run with an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Api;
using WelneLio.Common;
using WelneLio.Inventories;
using WelneLio.Storage;
using System.Threading;
using System.Threading.Tasks;

namespace WelneLio.Loader
{
	public class AssetBundlePreloader
	{
		private static readonly TimeSpan Timeout = TimeSpan.FromMilliseconds( 10000 );

		private ItemHolder<Fraction<int>> _loadingInfo;

		/// <summary>
		/// ロードの進捗情報。
		/// </summary>
		public INotifyItemChangedItem<Fraction<int>> LoadingInfo => _loadingInfo;

		/// <summary>
		/// まだロード中または失敗したローダー。
		/// </summary>
		private Queue<IResourceLoader<byte[]>> Loadings { get; }

		/// <summary>
		/// ロード対象の最大数。
		/// </summary>
		private int MaxLoadingCount { get; }

		/// <summary>
		/// Derived from the queue: with 5 loaders at the start and 2 still queued, this gives 3.
		/// </summary>
		private int LoadedCount => MaxLoadingCount - Loadings.Count();

		public AssetBundlePreloader( IEnumerable<IResourceInfo> resourceInfos, IStorage storage )
		{
			Loadings = new Queue<IResourceLoader<byte[]>>();

			foreach( IResourceInfo info in resourceInfos )
			{
				// Cached resources are left out of both the queue and the total.
				if( info.IsCached( storage ) )
				{
					continue;
				}

				IResourceLoader<byte[]> loader = WelneLio.Loader.Unity.ResourceInfoExtensions.GetBytesLoader( info, storage );
				if( loader != null )
				{
					Loadings.Enqueue( loader );
				}
			}

			MaxLoadingCount = Loadings.Count();
			_loadingInfo = new ItemHolder<Fraction<int>>( new Fraction<int>( 0, MaxLoadingCount ), true );
		}

		/// <summary>
		/// キャッシュされていないファイルを全部ロードする。
		/// </summary>
		public Task PreloadAllAsync( int autoRetryCount, Func<ConfirmRetryArg, Task<bool>> confirmRetryAsync,
			IProgress<float> progressUpdated = null )
		{
			return PreloadAllAsync( autoRetryCount, confirmRetryAsync, CancellationToken.None, progressUpdated );
		}

		/// <summary>
		/// キャッシュされていないファイルを全部ロードする。
		/// </summary>
		public Task PreloadAllAsync( int autoRetryCount, Func<ConfirmRetryArg, Task<bool>> confirmRetryAsync,
			CancellationToken ct, IProgress<float> progressUpdated = null )
		{
			// Both public overloads work on the same queue, so after a cancelled or failed run the
			// unloaded loaders stay queued and a later call resumes with them.
			return PreloadAllAsync( Loadings, autoRetryCount, confirmRetryAsync, ct, progressUpdated );
		}

		private async Task PreloadAllAsync( Queue<IResourceLoader<byte[]>> loaders, int autoRetryCount,
			Func<ConfirmRetryArg, Task<bool>> confirmRetryAsync, CancellationToken cancelToken, IProgress<float> progressUpdated )
		{
			var errors = new List<Exception>();

			//進捗更新用
			int max = loaders.Count;
			int i = 0;

			while( loaders.Any() && !cancelToken.IsCancellationRequested )
			{
				var loader = loaders.Peek();

				int retryCount = 0;
				while( !cancelToken.IsCancellationRequested )
				{
					try
					{
						GC.Collect();
						await loader.LoadAsync();

						// Dequeued only after success, so a failing loader stays at the head and
						// is tried again.
						loaders.Dequeue();
						_loadingInfo.Update( new Fraction<int>( LoadedCount, MaxLoadingCount ), false );
						break;
					}
					catch( Exception ex )
					{
						errors.Add( ex );

						// Failures count up across attempts of one loader. With autoRetryCount 3,
						// the first two failures retry at once and the third goes to
						// confirmRetryAsync. With 1 or less, every failure asks.
						if( errors.Count < autoRetryCount )
						{
							//自動再試行
							continue;
						}

						if( confirmRetryAsync != null )
						{
							if( await confirmRetryAsync( new ConfirmRetryArg( ex, loader.ResourceInfo.Url, null, ++retryCount ) ) )
							{
								// Clearing restarts the automatic retries after each confirmation,
								// while retryCount keeps counting confirmations for this loader.
								errors.Clear();
								continue;
							}
						}

						//再試行しない
						throw new ResourceLoaderException( ex.Message, loader.ResourceInfo.Url, ex );
					}
				}

				errors.Clear();

				progressUpdated?.Report( ( float )i / ( float )max );
				i++;
			}

			// Cancellation is checked only between attempts and between loaders; this call then
			// turns it into an OperationCanceledException instead of a normal return.
			cancelToken.ThrowIfCancellationRequested();
		}
	}
}
