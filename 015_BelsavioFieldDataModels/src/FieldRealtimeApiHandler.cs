/*
 * Connects a realtime field API to its callers. It attaches the difference and whole notification
 * handlers, hands the sync and master repositories to any pushed object that depends on them,
 * forwards update requests, and detaches everything on disposal.
 */
using SystemAsync;
using IAsyncDisposable = SystemAsync.IAsyncDisposable;
using System;
using System.Collections.Generic;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using GeneratedCommon;
using Belsavio.DataModels;
using Laziness;

namespace Belsavio.Field.DataModels
{
	public class FieldRealtimeApiHandler : IAsyncDisposable
	{
		private readonly IFieldRealtimeApi _api;

		private LazyMixin<CompositeDisposable> _subscriptions;
		private CompositeDisposable Subscriptions => _subscriptions.Value;

		public FieldRealtimeApiHandler(IFieldRealtimeApi api, Action<NotifyDifferenceRequest> onDifference, Action<NotifyWholeRequest> onWhole, SyncRepository repository, MasterRepository masters)
		{
			_api = api;

			// Subscribe is an iterator, so each handler is attached only when this loop reaches
			// it, and each disposable is stored right away.
			foreach(var item in Subscribe(api, onDifference, onWhole, repository, masters))
			{
				Subscriptions.Add(item);
			}
		}

		public Task UpdateAsync(PositionIndex position, Boolean isForced, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken))
		{
			return _api.UpdateAsync(new UpdateRequest(position, isForced), ct);
		}

		/// <summary>
		/// リクエストを発行したオブジェクトが、必要なくなったときに呼び出します。
		/// </summary>
		public Task DisposeAsync()
		{
			_subscriptions.Dispose();

			// Subscriptions are released before the API itself is disposed, and the API is
			// disposed only when it supports asynchronous disposal.
			if(_api is IAsyncDisposable async) { return async.DisposeAsync(); }
			else { return Task.CompletedTask; }
		}
		private static IEnumerable<IDisposable> Subscribe(IFieldRealtimeApi api, Action<NotifyDifferenceRequest> onDifference, Action<NotifyWholeRequest> onWhole, SyncRepository repository, MasterRepository masters)
		{
			api.NotifyDifference += onDifference;
			api.NotifyWhole += onWhole;

			// Disposing this detaches both handlers attached just above.
			yield return Disposable.Create(() =>
			{
				api.NotifyDifference -= onDifference;
				api.NotifyWhole -= onWhole;
			});

			yield return api.OnPush.Subscribe(x =>
			{
				// A pushed object may implement both dependency interfaces, and then it receives
				// both repositories.
				if(x is IDependent<SyncRepository> syncRepositoryReceiver) { syncRepositoryReceiver.SetRepository(repository); }
				if(x is IDependent<MasterRepository> mastersReceiver) { mastersReceiver.SetRepository(masters); }
			});

		}


		public IObservable<Object> OnPush => _api.OnPush;
	}

}
