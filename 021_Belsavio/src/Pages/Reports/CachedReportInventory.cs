/*
 * Keeps reports in memory, one cache and one cursor per box, with entries ordered by Order
 * ascending and then SubOrder descending. GetOutlinesAsync fills a box and makes it current.
 * SetIndexAsync, MoveNext, MovePrevious and SelectReportAsync move the cursor and then call
 * InvalidateAsync. InvalidateAsync publishes the cached full report, or, for an outline or null
 * entry, first fetches up to MaxPreloadCount reports from the model in the preloading direction.
 * Reports are routed to boxes by key source, and copies held in the Protected box are updated on
 * fetch and removed on delete.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Collections.Generic;
using Belsavio.DataModels;
using Belsavio.Models;
using System;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Reports
{
	public class CachedReportInventory
	{
		public enum Direction
		{
			Next,
			Previous
		}

		/// <summary>
		/// Upper bound on keys sent in one GetReportsAsync call while preloading.
		/// </summary>
		public const int MaxPreloadCount = 5;

		private ReportModel _model;
		private ChatModel _chatModel;
		private IDictionary<ViewReportboxType, Dictionary<ReportReferenceKey, Report>> _caches = new Dictionary<ViewReportboxType, Dictionary<ReportReferenceKey, Report>>();
		/// <summary>
		/// Cursor per box, starting at 0; -1 marks a box emptied by delete or a selection that
		/// matched nothing.
		/// </summary>
		private IDictionary<ViewReportboxType, int> _indexes = new Dictionary<ViewReportboxType, int>();
		private ViewReportboxType _reportBoxType;
		private Report _item;
		public Subject<Report> _itemChanged = new Subject<Report>();

		public CachedReportInventory(ReportModel model, ChatModel chatModel)
		{
			_model = model;
			_chatModel = chatModel;

			PreloadingDirection = Direction.Next;

			// Every enum value gets an entry, so lookups by box never miss.
			foreach(ViewReportboxType type in System.Enum.GetValues(typeof(ViewReportboxType)))
			{
				_caches.Add(type, new Dictionary<ReportReferenceKey, Report>());
				_indexes.Add(type, 0);
			}
		}

		public ViewReportboxType ReportboxType 
		{ 
			get => _reportBoxType;
			set
			{
				_reportBoxType = value;
				// Assigns the field directly, so switching boxes never raises ItemChanged; the new
				// box's saved cursor picks the item.
				_item = Index >= 0 && _cache.Count > Index ? Items.ElementAt<Report>(Index) : null;
			}
		}

		public int Index => _indexes[_reportBoxType];

		/// <summary>
		/// Gives default when the cursor is out of range, such as -1 after the box was emptied.
		/// </summary>
		public ReportReferenceKey Key => Index >= 0 && _cache.Count > Index ? _cache.Keys.OrderBy<ReportReferenceKey, long>(x => x.Order).ThenByDescending<ReportReferenceKey, ulong>(x => x.SubOrder).ElementAt<ReportReferenceKey>(Index) : default(ReportReferenceKey);

		public Report Item
		{
			get => _item;
			private set
			{
				// Notifies only on a differing value, so selecting the same report again emits
				// nothing.
				if(_item != value)
				{
					_item = value;
					_itemChanged.OnNext(value);
				}
			}
		}

		public IObservable<Report> ItemChanged => _itemChanged;

		public IEnumerable<Report> Items => _caches[_reportBoxType].OrderBy(x => x.Key.Order).ThenByDescending(x => x.Key.SubOrder).Select(x => x.Value);

		IDictionary<ReportReferenceKey, Report> _cache => _caches[_reportBoxType];

		public Direction PreloadingDirection { get; private set; }

		/// <summary>
		/// Clamps into the box's range: with 3 items, 5 gives 2 and -1 gives 0; on an empty box a
		/// non-negative index gives -1, which InvalidateAsync treats as out of range.
		/// </summary>
		int CapIndex(int index) => index < 0 ? 0 : index >= _cache.Count ? _cache.Count - 1 : index;

		public Task SetIndexAsync(int value, CancellationToken ct)
		{
			_indexes[_reportBoxType] = CapIndex(value);

			return InvalidateAsync(ct);
		}

		public Task InvalidateAsync(CancellationToken ct)
		{
			if(Index < 0 || _cache.Count <= Index)
			{
				return Task.CompletedTask;
			}

			var current = _cache.OrderBy(x => x.Key.Order).ThenByDescending(x => x.Key.SubOrder).ElementAt(Index);
			// A full report is used as it is; a null entry or an outline needs a fetch first.
			if(current.Value != default(Report) && current.Value?.Discriminator != ReportType.Outline)
			{
				Item = current.Value;
				return Task.CompletedTask;
			}

			// Item is read again after the fetch because UpdateCaches replaces dictionary entries.
			return UpdateCaches(current.Key, ct)
				.OnSuccess(() => Item = Items.ElementAt(Index));
		}

		public bool HasNext()
		{
			return Index < _cache.Count - 1;
		}
		public bool HasPrevious()
		{
			return Index > 0;
		}

		public void MoveNext()
		{
			PreloadingDirection = Direction.Next;
			// Direction is set before the move so any fetch it triggers preloads ahead of the
			// cursor.
			SetIndexAsync(Index + 1, CancellationToken.None).FireAndForget();
		}

		public void MovePrevious()
		{
			PreloadingDirection = Direction.Previous;
			SetIndexAsync(Index - 1, CancellationToken.None).FireAndForget();
		}

		public void Add(ReportReferenceKey key, Report report)
		{
			IDictionary<ReportReferenceKey, Report> dataSource = GetDataSource(key);

			// Inserts or overwrites; a key GetDataSource cannot route goes into a throwaway
			// dictionary and is dropped.
			if(!dataSource.ContainsKey(key))
			{
				dataSource.Add(key, report);
			}
            else
			{
				dataSource[key] = report;
			}
		}
		
		public Task DeleteAsync(ReportReferenceKey key, CancellationToken ct)
        {
			return DeleteAsync(new ReportReferenceKey[]{ key }, ct);
        }

		public Task DeleteAsync(IEnumerable<ReportReferenceKey> keys, CancellationToken ct)
        {
			foreach(ReportReferenceKey key in keys)
            {
				GetDataSource(key).Remove(key);

				// The same key may also sit in the Protected box, so it is removed there too.
				if(_caches[ViewReportboxType.Protected].ContainsKey(key))
                {
					_caches[ViewReportboxType.Protected].Remove(key);
                }
			}

			if(!_cache.Any<KeyValuePair<ReportReferenceKey, Report>>())
			{
				_indexes[_reportBoxType] = -1;
				Item = null;
				return Task.CompletedTask;
			}

			_indexes[_reportBoxType] = CapIndex(Index);
			PreloadingDirection = _cache.Count > Index ? Direction.Next : Direction.Previous;

			return InvalidateAsync(ct);
		}

		IDictionary<ReportReferenceKey, Report> GetDataSource(ReportReferenceKey key)
		{
			// ChatId keys map to the shared box, and ReportId keys to the box whose value equals
			// the id's Type; any other key gets a new dictionary kept nowhere.
			if(key.Id.HasValue)
			{
				switch(key.Source)
				{
					case ReportReferenceKey.SourceType.ChatId:
						return _caches[ViewReportboxType.SharedReport];
						
					case ReportReferenceKey.SourceType.ReportId:
						ReportId reportId = (ReportId)key.Id.Key;
						return _caches[(ViewReportboxType)reportId.Type];
				}
			}

			return new Dictionary<ReportReferenceKey, Report>();
		}

        public Report GetItem(ReportReferenceKey key)
        {
            return _cache.ContainsKey(key) ? _cache[key] : null;
        }

		public Task SelectReportAsync(ReportReferenceKey key, CancellationToken ct)
		{
			if(!_cache.ContainsKey(key))
			{
				_indexes[_reportBoxType] = -1;
				Item = null;
				return Task.CompletedTask;
			}

			// The position is taken in the same sorted order that Items and Key use.
			return SetIndexAsync
			(
				_cache.Keys.OrderBy<ReportReferenceKey, long>(x => x.Order).ThenByDescending<ReportReferenceKey, ulong>(x => x.SubOrder)
					.ToList<ReportReferenceKey>().IndexOf(key),
				ct
			);
		}

		Task UpdateCaches(ReportReferenceKey key, CancellationToken ct)
		{
			IEnumerable<ReportReferenceKey> next;

			// Previous takes keys from the first through the current and reverses them, so Index 3
			// yields 3, 2, 1, 0; Next starts at the current key.
			if(PreloadingDirection == Direction.Previous)
			{
				// preloading cache from the index of the inventory item
				IEnumerable<ReportReferenceKey> enumerable = _cache.Keys.OrderBy(x => x.Order).ThenByDescending(x => x.SubOrder).Take(Index + 1).Reverse();
				next = enumerable;
			}
			else
			{
				next = _cache.Keys.OrderBy(x => x.Order).ThenByDescending(x => x.SubOrder).Skip(Index);
			}

			switch(key.Source)
			{
				case ReportReferenceKey.SourceType.ReportId:
					// The current key plus up to four more in the chosen direction.
					var keys = next.Take(MaxPreloadCount).ToArray();

					return _model.GetReportsAsync
					(
						keys.Select(x => (ReportId)x.Id.Key).ToArray(),
						ct
					)
					.OnSuccess(r =>
					{
						foreach(Report item in r.Reports)
						{
							// Each fetched report is stored under a key built from its id, routed
							// by GetDataSource, and copied into the Protected box only where that
							// key already exists.
							ReportReferenceKey reportKey = new ReportReferenceKey(item.ReportId, null);
							IDictionary<ReportReferenceKey, Report> dataSource = GetDataSource(reportKey);

							dataSource[reportKey] = item;

							if(_caches[ViewReportboxType.Protected].ContainsKey(reportKey))
							{
								_caches[ViewReportboxType.Protected][reportKey] = item;
							}
						}
					});

				case ReportReferenceKey.SourceType.ChatId:
					// Only the current shared report is fetched; chat keys are not preloaded.
					var chatId = (ChatId)(next.ElementAt(0).Id.Key);

					return _model.GetSharedReport
					(
						chatId,
						ct
					)
					.OnSuccess(r => Add(new ReportReferenceKey(chatId, null), r.Report));
			}

			return Task.CompletedTask;
        }

		/// <summary>
		/// Makes the box the current one and gives its outlines. The shared box is filled by Add
		/// and asks the server nothing; the protected box asks for the protected reports of every
		/// box.
		/// </summary>
		public Task<IEnumerable<Report>> GetOutlinesAsync(ViewReportboxType type, CancellationToken ct)
		{
			if(type == ViewReportboxType.SharedReport)
			{
				ReportboxType = type;
				return Task.FromResult(Items);
			}

			var isProtected = type == ViewReportboxType.Protected;
			// The protected request passes no box and a true flag; every other box passes itself
			// and no flag.
			return _model.GetReportOutlinesAsync(isProtected ? (ReportboxType?)null : type.ToReportBoxType(), isProtected ? true : (bool?)null, ct)
				.OnSuccess(r =>
				{
					var cache = _caches[type];
					// The box is rebuilt from the reply, so full reports cached there earlier are
					// replaced by outlines.
					cache.Clear();
					foreach(Report outline in r.Outlines)
					{
						cache[new ReportReferenceKey(outline.ReportId, outline.Date)] = outline;
					}
					// Set after filling, so the setter resolves Item from the new contents.
					ReportboxType = type;
					return Items;
				});
		}
	}
}
