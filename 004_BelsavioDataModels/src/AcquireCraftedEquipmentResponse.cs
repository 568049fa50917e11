/*
 * Response record holding one SyncDifferences value, registered with TypeRepository so generic
 * code can create it through New and read or write its single "sync" field as index 0 via
 * IRecordAccessor. Setting either repository through IDependent stores it and forwards it to Sync,
 * so Sync must be assigned first; a Sync set afterwards does not receive the repositories. The
 * ISyncDifferenceResponse Items view yields Sync's own items, or nothing when Sync is null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
	public	class	AcquireCraftedEquipmentResponse
		: IRecordAccessor
		, IDependent<MasterRepository>
		, IDependent<SyncRepository>
		, ISyncDifferenceResponse
	{
		protected	MasterRepository	_masters;
		protected	SyncRepository	_inventories;
		public	SyncDifferences	Sync { get; set; }
		public	AcquireCraftedEquipmentResponse()
		{
		}
		/// <summary>
		/// Throws ArgumentNullException on null; the stored value is a deep clone, not the caller's
		/// object.
		/// </summary>
		public	AcquireCraftedEquipmentResponse(SyncDifferences sync)
		{
			if (sync == null) throw new System.ArgumentNullException("sync");
			if (sync != null) this.Sync = sync.DeepClone();
		}
		/// <summary>
		/// Chains to the checked constructor, so a source whose Sync is null throws.
		/// </summary>
		public	AcquireCraftedEquipmentResponse(AcquireCraftedEquipmentResponse x) : this(x.Sync)
		{
		}
		static	AcquireCraftedEquipmentResponse()
		{
			TypeRepository.Register(
				typeof(AcquireCraftedEquipmentResponse),
				new ComplexTypeInfo(typeof(AcquireCraftedEquipmentResponse), new RecordFieldInfo[]
				{
					new RecordFieldInfo(
						typeof(SyncDifferences),
						"sync",
						RecordFieldFlags.None)
				}, 1413178952, New, null));
		}
		private	static	AcquireCraftedEquipmentResponse	New()
		{
			return new AcquireCraftedEquipmentResponse();
		}
		/// <summary>
		/// Index 0 maps to the "sync" field; any other index returns null.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
			case 0:
				return Sync;
			}
			return null;
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
			case 0:
				Sync = (SyncDifferences)value;
				return;
			}
		}
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
			if (this.Sync != null) this.Sync.SetRepository(repository);
		}
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			this._inventories = repository;
			if (this.Sync != null) this.Sync.SetRepository(repository);
		}
		#region ISyncDifferenceResponse
		IEnumerable<SyncDifferenceItem>	ISyncDifferenceResponse.Items
		{
			get {
				if (this.Sync == null) yield break;
				foreach (var item in ((ISyncDifferenceResponse)this.Sync).Items) yield return item;
			}
		}
		#endregion
	}
}
