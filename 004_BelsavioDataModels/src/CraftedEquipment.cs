/*
 * Holds an Equipment together with an optional Enhancer, optional RewardPlan array, acquisition
 * date, great-success flag and optional drama master id. The two IDependent setters store the
 * master and sync repositories and pass them down to the nested members; the drama lookups and
 * ResultStatus read those fields later, so the master repository must be set first. A static
 * constructor registers the six record fields with TypeRepository. The deserializer builds an
 * empty record through New and fills it by field index through IRecordAccessor.Set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio;

namespace Belsavio.DataModels
{
	public class CraftedEquipment: IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
	{
		/// <summary>
		/// Throws NullReferenceException when Equipment is null, which the parameterless
		/// constructor and Set can leave it.
		/// </summary>
		public DramaMaster CraftDramaMaster { get { return this.Equipment.CurrentGradeMaster.DramaMaster; } }

		#region IDependent<MasterRepository> Members
		
		protected MasterRepository _masters;
		/// <summary>
		/// Only members already assigned receive the repository; anything assigned after this call
		/// does not get it.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if(this.Equipment != null)
				this.Equipment.SetRepository(repository);
			if(this.Enhancer != null)
				this.Enhancer.SetRepository(repository);
			if(this.Rewards != null)
				this.Rewards.SetRepository(repository);
		}
		
		public DramaMaster GetGreatSuccessDramaMaster()
		{
			// Null and false both give null. Only true reads the smithy master, so _masters must
			// already be set, and a new Random on each call picks the drama.
			return (IsGreatSuccess == true)
				? _masters.GetSmithyBuildingMaster().GreatSuccessDramaMasters.Choose(new System.Random())
				: null;
		}
		
		public DramaMaster GetEnhancerDramaMaster()
		{
			return (Enhancer != null) ? Enhancer.EnhancerMaster.DramaMaster : null;
		}
		
		public DramaMaster InstanceAbilityDramaMaster
		{
			get { return _masters.GetDrama(InstanceAbilityDramaMasterId); }
		}
		
		public CraftedEquipmentSpecialResult ResultStatus
		{
			get
			{
				// Flags combine: with IsGreatSuccess true, an Enhancer set and a null id, the
				// result is GreatSuccess | Enhancer.
				var h = CraftedEquipmentSpecialResult.None;
				if (IsGreatSuccess == true)
					h |= CraftedEquipmentSpecialResult.GreatSuccess;
				if (Enhancer != null)
					h |= CraftedEquipmentSpecialResult.Enhancer;
				if (InstanceAbilityDramaMasterId != null)
					h |= CraftedEquipmentSpecialResult.InstanceAbility;
				return h;
			}
		}
		#endregion
		#region IDependent<SyncRepository> Members
		
		protected SyncRepository _inventories;
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			// Unlike the master setter, this does not pass the repository to Rewards.
			_inventories = repository;
			if(this.Equipment != null)
				this.Equipment.SetRepository(repository);
			if(this.Enhancer != null)
				this.Enhancer.SetRepository(repository);
		}
		#endregion
		#region Properties

		public Equipment Equipment { get; set; }

		public Enhancer Enhancer { get; set; }

		public RewardPlan[] Rewards { get; set; }

		public DateTime? AcquiredDate { get; set; }

		public bool? IsGreatSuccess { get; set; }

		public int? InstanceAbilityDramaMasterId { get; set; }

		#endregion
		#region Constructors

		public CraftedEquipment()
		{
		}

		public CraftedEquipment(
			Equipment equipment,
			Enhancer enhancer,
			IEnumerable<RewardPlan> rewards,
			DateTime? acquiredDate,
			bool? isGreatSuccess,
			int? instanceAbilityDramaMasterId
		)
		{
			// A null equipment is rejected, while a null enhancer or null rewards simply leave
			// those properties null.
			if (equipment == null)
				throw new ArgumentNullException("equipment");
			if (equipment != null)
				this.Equipment = equipment.DeepClone();
			if (enhancer != null)
				this.Enhancer = enhancer.DeepClone();
			if (rewards != null)
				this.Rewards = rewards.Select(a => a.DeepClone()).ToArray();
			this.AcquiredDate = acquiredDate;
			this.IsGreatSuccess = isGreatSuccess;
			this.InstanceAbilityDramaMasterId = instanceAbilityDramaMasterId;
		}

		/// <summary>
		/// Throws NullReferenceException if x is null, and ArgumentNullException if x.Equipment is
		/// null.
		/// </summary>
		public CraftedEquipment(CraftedEquipment x)
			: this(
				x.Equipment,
				x.Enhancer,
				x.Rewards,
				x.AcquiredDate,
				x.IsGreatSuccess,
				x.InstanceAbilityDramaMasterId
			)
		{
		}

		#endregion
		#region Deserializing
		
		static CraftedEquipment()
		{
			// Field indices 0 to 5 here must match the cases in Get and Set; changing one without
			// the others sends values to the wrong property.
			TypeRepository.Register(typeof(CraftedEquipment),
				new ComplexTypeInfo(typeof(CraftedEquipment),
					new[]
					{
						new RecordFieldInfo(typeof(Equipment), "equipment", 0),
						new RecordFieldInfo(typeof(Enhancer), "enhancer", 1),
						new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 2),
						new RecordFieldInfo(typeof(DateTime?), "acquired_date", 3),
						new RecordFieldInfo(typeof(bool?), "is_great_success", 4),
						new RecordFieldInfo(typeof(int?), "instance_ability_drama_master_id", 5)
					},
					2050208310,
					New,
					null
				)
			);
		}
		
		/// <summary>
		/// Instantiate a record for deserializer.
		/// </summary>
		static CraftedEquipment New()
		{
			return new CraftedEquipment();
		}
		
		/// <summary>
		/// An index outside 0 to 5 gives null.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return this.Equipment;
				case 1: return this.Enhancer;
				case 2: return this.Rewards;
				case 3: return this.AcquiredDate;
				case 4: return this.IsGreatSuccess;
				case 5: return this.InstanceAbilityDramaMasterId;
				default: return null;
			}
		}

		/// <summary>
		/// Unknown indices are ignored, and a value whose type does not match the field makes the
		/// cast throw InvalidCastException.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0: this.Equipment = (Equipment)value; break;
				case 1: this.Enhancer = (Enhancer)value; break;
				case 2: this.Rewards = (RewardPlan[])value; break;
				case 3: this.AcquiredDate = (DateTime?)value; break;
				case 4: this.IsGreatSuccess = (bool?)value; break;
				case 5: this.InstanceAbilityDramaMasterId = (int?)value; break;
			}
		}

		#endregion
	}	
}
