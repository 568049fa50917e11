/*
 * Reward of an equipment piece with a master id and grade, turned into an Equipment instance on
 * demand. Name, image, rarity and order come from the master found through the repository, which
 * must be attached first.
 */
using System;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;


namespace Belsavio.DataModels
{
	public class RewardPlanEquipment : RewardPlan, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<MasterRepository>
	{
		public override string Name => EquipmentMaster.Info.Name;

		/// <summary>
		/// This class has no QuantityInInventory override, so the inventory count stays the base
		/// null.
		/// </summary>
		public override bool CanPlayEffect() => EquipmentMaster.Rarity >= RarityThresholdValue;

		public int ImageId => EquipmentMaster.Info.ImageId;

		/// <summary>
		/// Creates as many empty enhancer slots as the master defines; for example, EnhancerSlot 2
		/// gives two new EnhancerSlot objects. The equipment id is supplied by the caller.
		/// </summary>
		public Equipment GetEquipment(int id)
		{
			var slots = Enumerable.Range(0, EquipmentMaster.EnhancerSlot).Select(_ => new EnhancerSlot()).ToArray();
			return new Equipment(id, MasterId, Grade, slots, null).With(_masters);
		}

		/// <summary>
		/// Sort order depends on the grade as well as the master, unlike the consumable plan.
		/// </summary>
		public override long Order => EquipmentMaster.GetOrder(Grade);

		public override RewardPlanType Discriminator => RewardPlanType.Equipment;

		public int MasterId { get; set; }

		public int Grade { get; set; }

		public RewardPlanEquipment()
		{
		}

		public RewardPlanEquipment(long quantity, int masterId, int grade)
		{
			Quantity = quantity;
			MasterId = masterId;
			Grade    = grade;
		}

		public RewardPlanEquipment(RewardPlanEquipment x) : this(x.Quantity, x.MasterId, x.Grade)
		{
		}

		static RewardPlanEquipment()
		{
			var fields = new[]
			{
				new RecordFieldInfo(typeof(long), "quantity",  0),
				new RecordFieldInfo(typeof(int),  "master_id", 1),
				new RecordFieldInfo(typeof(int),  "grade",     2),
			};
			TypeRepository.Register(typeof(RewardPlanEquipment), new MergedChildTypeInfo(typeof(RewardPlanEquipment), fields, -2124234432, New, 4, null));
		}

		private static RewardPlanEquipment New() => new RewardPlanEquipment();

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:  return Quantity;
				case 1:  return MasterId;
				case 2:  return Grade;
				default: return null;
			}
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Quantity = (long)value; break;
				case 1: MasterId = (int)value; break;
				case 2: Grade    = (int)value; break;
			}
		}

		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
		}

		/// <summary>
		/// Fetched from the repository on each access, so calling it with no repository attached
		/// throws NullReferenceException.
		/// </summary>
		public EquipmentMaster EquipmentMaster => _masters.GetEquipment(MasterId);
	}
}
