/*
 * Response record holding an array of CraftedEquipment, registered with TypeRepository under the
 * field name "crafted_equipments" so generic code can create it through New and reach the array as
 * field 0 via IRecordAccessor. Both constructors that take data deep-clone each element into a new
 * array, so later changes to the source elements do not reach this object. Setting either
 * repository stores it and passes it on through a SetRepository call on the array itself, which is
 * skipped while the array is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
	public	class	GetCraftedEquipmentHistoryResponse
		: IRecordAccessor
		, IDependent<MasterRepository>
		, IDependent<SyncRepository>
	{
		protected	MasterRepository	_masters;
		protected	SyncRepository	_inventories;
		public	CraftedEquipment[]	CraftedEquipments { get; set; }
		public	GetCraftedEquipmentHistoryResponse()
		{
		}
		/// <summary>
		/// Throws ArgumentNullException on null; an empty sequence yields an empty array, not null.
		/// </summary>
		public	GetCraftedEquipmentHistoryResponse(IEnumerable<CraftedEquipment> craftedEquipments)
		{
			if (craftedEquipments == null) throw new System.ArgumentNullException("craftedEquipments");
			if (craftedEquipments != null) this.CraftedEquipments = craftedEquipments.Select(a => a.DeepClone()).ToArray();
		}
		/// <summary>
		/// Copy constructor: a null array on the source gives a copy with a null array.
		/// </summary>
		public	GetCraftedEquipmentHistoryResponse(GetCraftedEquipmentHistoryResponse x) : this()
		{
			if (x.CraftedEquipments != null) this.CraftedEquipments = x.CraftedEquipments.Select(a => a.DeepClone()).ToArray();
		}
		static	GetCraftedEquipmentHistoryResponse()
		{
			TypeRepository.Register(
				typeof(GetCraftedEquipmentHistoryResponse),
				new ComplexTypeInfo(typeof(GetCraftedEquipmentHistoryResponse), new RecordFieldInfo[]
				{
					new RecordFieldInfo(
						typeof(CraftedEquipment[]),
						"crafted_equipments",
						RecordFieldFlags.None)
				}, 1223900069, New, null));
		}
		private	static	GetCraftedEquipmentHistoryResponse	New()
		{
			return new GetCraftedEquipmentHistoryResponse();
		}
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
			case 0:
				return CraftedEquipments;
			}
			return null;
		}
		/// <summary>
		/// Index 0 stores the given array as is, without cloning; other indices are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
			case 0:
				CraftedEquipments = (CraftedEquipment[])value;
				return;
			}
		}
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
			if (this.CraftedEquipments != null) this.CraftedEquipments.SetRepository(repository);
		}
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			this._inventories = repository;
			if (this.CraftedEquipments != null) this.CraftedEquipments.SetRepository(repository);
		}
	}
}
