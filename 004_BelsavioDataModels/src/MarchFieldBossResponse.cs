/*
 * Carries one set of sync differences as a response record. The static constructor registers its
 * single field with TypeRepository along with a factory, so a reader can create an empty instance
 * and fill it by index through IRecordAccessor. When a repository is handed in, it is kept and
 * passed on to Sync. Items yields Sync's items, or nothing while Sync is null.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
	public class MarchFieldBossResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
	{
		public Belsavio.DataModels.SyncDifferences Sync { get; set; }
		protected MasterRepository _masters;
		protected SyncRepository _inventories;

		public MarchFieldBossResponse()
		{
		}

		public MarchFieldBossResponse(Belsavio.DataModels.SyncDifferences sync)
		{
			// Sync is deep-cloned so the response never shares the caller's object; a null
			// argument leaves Sync null.
			if (sync != null) this.Sync = sync.DeepClone();
		}

		public MarchFieldBossResponse(MarchFieldBossResponse x) : this(x.Sync) { }

		static MarchFieldBossResponse()
		{
			// Field "sync" at index 0 must match case 0 in Get and Set.
			TypeRepository.Register(typeof(MarchFieldBossResponse), new ComplexTypeInfo(typeof(MarchFieldBossResponse), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(Belsavio.DataModels.SyncDifferences), "sync", 0),
			}, -400840054, () => new MarchFieldBossResponse(), null));
		}

		private static MarchFieldBossResponse New()
		{
			return new MarchFieldBossResponse();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Sync;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				// Any other index is ignored; a value that is not SyncDifferences makes the cast
				// throw.
				case 0: this.Sync = (Belsavio.DataModels.SyncDifferences)value; break;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (this.Sync != null) ((object)this.Sync).SetRepository(repository);
		}

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (this.Sync != null) ((object)this.Sync).SetRepository(repository);
		}

		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				if (this.Sync != null) foreach (var item in ((ISyncDifferenceResponse)this.Sync).Items) yield return item;
			}
		}
	}
}
