/*
 * Carries the equipment id, recipe master id and Instantly flag of an equipment upgrade request,
 * mapped to indices 0, 1 and 2 for a generic record layer. The static constructor registers those
 * indices with snake_case field names and the New factory, so the names, the indices and the
 * switch cases in Get and Set have to stay in step.
 */
using System;
using GeneratedCommon.Repository;
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class UpgradeEquipmentRequest : IRecordAccessor
	{
		
		// System.Int32
		public Int32 EquipmentId { get; set; }
		// System.Int32
		public Int32 EquipmentRecipeMasterId { get; set; }
		// System.Boolean
		public Boolean Instantly { get; set; }
		
		public UpgradeEquipmentRequest() {}
		public UpgradeEquipmentRequest(Int32 equipmentId, Int32 equipmentRecipeMasterId, Boolean instantly)
		{
			this.EquipmentId = equipmentId;
			this.EquipmentRecipeMasterId = equipmentRecipeMasterId;
			this.Instantly = instantly;
		}
		/// <summary>
		/// Copies the three values one field at a time; a null x throws NullReferenceException.
		/// </summary>
		public UpgradeEquipmentRequest(UpgradeEquipmentRequest x) : this(x.EquipmentId, x.EquipmentRecipeMasterId, x.Instantly) { }
		
		static UpgradeEquipmentRequest()
		{
			TypeRepository.Register(typeof(UpgradeEquipmentRequest), new ComplexTypeInfo(typeof(UpgradeEquipmentRequest), new RecordFieldInfo[] { new RecordFieldInfo(typeof(Int32), "equipment_id", 0), new RecordFieldInfo(typeof(Int32), "equipment_recipe_master_id", 1), new RecordFieldInfo(typeof(Boolean), "instantly", 2) }, -1957674009, New));
		}
		private static UpgradeEquipmentRequest New()
		{
			return new UpgradeEquipmentRequest();
		}
		
		/// <summary>
		/// Values are returned boxed, and index 3 or any other unknown index returns null rather
		/// than throwing.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return this.EquipmentId;
				case 1: return this.EquipmentRecipeMasterId;
				case 2: return this.Instantly;
				default: return null;
			}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0: this.EquipmentId = (Int32)value; break;
				case 1: this.EquipmentRecipeMasterId = (Int32)value; break;
				case 2: this.Instantly = (Boolean)value; break;
			}
		}
	}
}
