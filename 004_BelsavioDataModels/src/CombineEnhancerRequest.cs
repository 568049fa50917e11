/*
 * Request for combining an enhancer, carrying the enhancer and an optional equipment id, with
 * index-based access for the generic record layer. The static constructor registers both fields
 * under the names enhancer and equipment_id, and Get and Set address them by the same indices.
 * Both SetRepository methods forward their repository to the enhancer, while EquipmentId needs
 * none.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
	/// <summary>
	/// 強化の凸
	/// </summary>
	public class CombineEnhancerRequest : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
	{
		protected MasterRepository _masters;
		protected SyncRepository _inventories;

		/// <summary>
		/// 凸する強化素材
		/// </summary>
		public Enhancer Enhancer { get; set; }

		/// <summary>
		/// 強化対象の装備ID　null なら持ってない
		/// </summary>
		public Nullable<int> EquipmentId { get; set; }

		public CombineEnhancerRequest()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CombineEnhancerRequest"/> class.
		/// </summary>
		/// <param name="enhancer">凸する強化素材</param>
		/// <param name="equipmentId">強化対象の装備ID　null なら持ってない</param>
		public CombineEnhancerRequest(Enhancer enhancer, Nullable<int> equipmentId)
		{
			if (enhancer != null) this.Enhancer = enhancer.DeepClone();
			// EquipmentId is a plain nullable value and stays null when passed null; only the
			// enhancer goes through DeepClone.
			this.EquipmentId = equipmentId;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CombineEnhancerRequest"/> class.
		/// </summary>
		public CombineEnhancerRequest(CombineEnhancerRequest x)
			: this(x.Enhancer, x.EquipmentId)
		{
		}

		static CombineEnhancerRequest()
		{
			TypeRepository.Register(typeof(CombineEnhancerRequest), new ComplexTypeInfo(typeof(CombineEnhancerRequest), new[] { new RecordFieldInfo(typeof(Enhancer), "enhancer", 0),
			                                                                                                                     new RecordFieldInfo(typeof(Nullable<int>), "equipment_id", 1) }, 2140583716, New, null));
		}

		private static CombineEnhancerRequest New() => new CombineEnhancerRequest();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Enhancer;
				// A null EquipmentId comes back as a null object, and a set value is returned
				// boxed as int.
				case 1: return this.EquipmentId;
				// Indices beyond 1 return null, the same result as an unset property.
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.Enhancer = (Enhancer)value; break;
				// Unboxing accepts null or a boxed int; a value of any other type throws
				// InvalidCastException.
				case 1: this.EquipmentId = (Nullable<int>)value; break;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (this.Enhancer != null) this.Enhancer.SetRepository(repository);
		}

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (this.Enhancer != null) this.Enhancer.SetRepository(repository);
		}
	}
}
