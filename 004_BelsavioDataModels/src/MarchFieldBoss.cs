using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
	/// <summary>
	/// Request to send a group of units to a field boss at a destination position.
	/// </summary>
	public class MarchFieldBossRequest : IRecordAccessor
	{
		public int[] ValiantIds { get; set; }
		public Belsavio.DataModels.PositionIndex Destination { get; set; }
		public bool WithAdditional { get; set; }

		public MarchFieldBossRequest()
		{
		}

		public MarchFieldBossRequest(IEnumerable<int> valiantIds, Belsavio.DataModels.PositionIndex destination, bool withAdditional)
		{
			// ToArray copies the sequence, so the request holds its own array; a null sequence
			// leaves ValiantIds null, and an empty one gives an empty array.
			if (valiantIds != null) this.ValiantIds = valiantIds.ToArray();
			this.Destination = destination;
			this.WithAdditional = withAdditional;
		}

		/// <summary>
		/// The copy constructor passes the source's array through ToArray, so the two requests do
		/// not share one array.
		/// </summary>
		public MarchFieldBossRequest(MarchFieldBossRequest x) : this(x.ValiantIds, x.Destination, x.WithAdditional) { }

		static MarchFieldBossRequest()
		{
			TypeRepository.Register(typeof(MarchFieldBossRequest), new ComplexTypeInfo(typeof(MarchFieldBossRequest), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(int[]), "valiant_ids", 0),
				new RecordFieldInfo(typeof(Belsavio.DataModels.PositionIndex), "destination", 1),
				new RecordFieldInfo(typeof(bool), "with_additional", 2),
			}, -872903077, () => new MarchFieldBossRequest(), null));
		}

		private static MarchFieldBossRequest New()
		{
			return new MarchFieldBossRequest();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.ValiantIds;
				case 1: return this.Destination;
				case 2: return this.WithAdditional;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.ValiantIds = (int[])value; break;
				case 1: this.Destination = (Belsavio.DataModels.PositionIndex)value; break;
				case 2: this.WithAdditional = (bool)value; break;
			}
		}
	}

	/// <summary>
	/// Response to a field-boss march; it carries inventory sync changes and forwards repositories
	/// and sync items to them.
	/// </summary>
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
			// Sync is deep-cloned when given; a null sync leaves the property null.
			if (sync != null) this.Sync = sync.DeepClone();
		}

		public MarchFieldBossResponse(MarchFieldBossResponse x) : this(x.Sync) { }

		static MarchFieldBossResponse()
		{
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
				case 0: this.Sync = (Belsavio.DataModels.SyncDifferences)value; break;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			// The repository is forwarded to Sync only when it is present, so a response without
			// sync changes still accepts a repository.
			if (this.Sync != null) ((object)this.Sync).SetRepository(repository);
		}

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			// The inventory repository is passed on the same way, and only when Sync is non-null.
			if (this.Sync != null) ((object)this.Sync).SetRepository(repository);
		}

		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				// With no Sync the sequence is empty rather than null; items are yielded lazily
				// from Sync's own item list.
				if (this.Sync != null) foreach (var item in ((ISyncDifferenceResponse)this.Sync).Items) yield return item;
			}
		}
	}
}
