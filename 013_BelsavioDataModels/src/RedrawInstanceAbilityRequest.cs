/*
 * A request record holding a single equipment id, registered with TypeRepository as field 0 under
 * the name equipment_id. It is a class with a parameterless constructor, so the registered factory
 * can create it empty and it can be filled afterwards through Set or SetNumber.
 */
namespace Belsavio.DataModels
{
	using global::GeneratedCommon.Dependency;
	using global::GeneratedCommon.Repository;
	using global::GeneratedCommon.Reflection;
	using global::GeneratedCommon.Serialization;
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Diagnostics.CodeAnalysis;
	
	// RedrawInstanceAbilityRequest
	public class RedrawInstanceAbilityRequest
		: global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
	{
		// EquipmentId
		public int EquipmentId { get; set; }
	
		// コンストラクタ
		public RedrawInstanceAbilityRequest()
		{
		}
	
		// コンストラクタ
		public RedrawInstanceAbilityRequest(int equipmentId)
		{
			EquipmentId = equipmentId;
		}
	
		// static
		static RedrawInstanceAbilityRequest()
		{
			// The true flag marks equipment_id as numeric, which is why GetNumber and SetNumber
			// handle index 0.
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.RedrawInstanceAbilityRequest), new global::GeneratedCommon.Reflection.ComplexTypeInfo(
				typeof(global::Belsavio.DataModels.RedrawInstanceAbilityRequest),
				new RecordFieldInfo[]
				{
					new RecordFieldInfo(typeof(int), "equipment_id", 0, true),
				},
				-1592811824, 
				() => new RedrawInstanceAbilityRequest(),
				null
			));
		}
		
		// IRecordAccessor
		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			// Index 0 returns the id boxed, and any other index gives null.
			switch (index)
			{
				case 0: return this.EquipmentId;
			}
			return null;
		}

        // IRecordNumberAccessor
        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            // Any other index returns the default Number instead of throwing.
            switch (index)
            {
                case 0: return (global::GeneratedCommon.Serialization.Number)EquipmentId;
            }
            return default(global::GeneratedCommon.Serialization.Number);
        }

		// IRecordAccessor
		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			// The unboxing cast needs a boxed int, so null or another numeric type throws. Indexes
			// other than 0 are ignored and leave EquipmentId unchanged.
			switch(index)
			{
				case 0: this.EquipmentId = (int)value; break;
			}
					}

        // IRecordNumberAccessor
        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
                case 0: this.EquipmentId = (int)value; break;
            }
                    }
    }
}
