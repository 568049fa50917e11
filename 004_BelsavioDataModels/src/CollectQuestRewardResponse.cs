/*
 * Carries the quests returned when a quest reward is collected, together with the sync
 * differences, and lets a generic record layer read and write both by index. The static
 * constructor registers the field layout with TypeRepository and gives New as the factory. Get and
 * Set use the same indices as that registration. The SetRepository methods push repositories down
 * into the children, and Items exposes the entries of Sync.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
	/// <summary>
	/// クエスト達成の報酬受け取り（持続型クエスト）
	/// </summary>
	public class CollectQuestRewardResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
	{
		protected MasterRepository _masters;
		protected SyncRepository _inventories;

		/// <summary>
		/// 取得したクエスト報酬
		/// </summary>
		public Quest[] Quests { get; set; }

		/// <summary>
		/// 同期差分情報
		/// </summary>
		public SyncDifferences Sync { get; set; }

		public CollectQuestRewardResponse()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CollectQuestRewardResponse"/> class.
		/// </summary>
		/// <param name="quests">取得したクエスト報酬</param>
		/// <param name="sync">同期差分情報</param>
		public CollectQuestRewardResponse(IEnumerable<Quest> quests, SyncDifferences sync)
		{
			// Null arguments leave the property null; otherwise each quest is stored as its
			// DeepClone result rather than as the caller's object.
			if (quests != null) Quests = quests.Select(a => a.DeepClone()).ToArray();
			if (sync != null) Sync = sync.DeepClone();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CollectQuestRewardResponse"/> class.
		/// </summary>
		public CollectQuestRewardResponse(CollectQuestRewardResponse x)
			: this(x.Quests, x.Sync)
		{
		}

		static CollectQuestRewardResponse()
		{
			// Indices 0 and 1 here must match the switch cases in Get and Set, since the record
			// layer addresses fields by these positions.
			TypeRepository.Register(typeof(CollectQuestRewardResponse), new ComplexTypeInfo(typeof(CollectQuestRewardResponse), new[] { new RecordFieldInfo(typeof(Quest[]), "quests", 0),
			                                                                                                                             new RecordFieldInfo(typeof(SyncDifferences), "sync", 1) }, 666817809, New, null));
		}

		private static CollectQuestRewardResponse New() => new CollectQuestRewardResponse();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Quests;
				case 1: return Sync;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				// value must be a Quest[] or null, or the cast throws InvalidCastException;
				// indices other than 0 and 1 are ignored.
				case 0: Quests = (Quest[])value; break;
				case 1: Sync = (SyncDifferences)value; break;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Quests != null) ((IEnumerable<Quest>)Quests).SetRepository(repository);
			if (Sync != null) Sync.SetRepository(repository);
		}

		/// <summary>
		/// Only Sync receives the sync repository; the quests are given only the master repository.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (Sync != null) Sync.SetRepository(repository);
		}

		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				if (Sync != null)
				{
					foreach (var item in ((ISyncDifferenceResponse)Sync).Items)
						yield return item;
				}
			}
		}
	}
}
