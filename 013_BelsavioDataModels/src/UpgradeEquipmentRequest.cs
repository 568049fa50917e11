/*
 * Request class with an equipment id, a recipe id and an instant flag, accessible by field index
 * both as boxed objects and as Number values. The static constructor registers the three fields
 * and a factory that uses the parameterless constructor. An instance therefore starts from zeros
 * and false, which Set or SetNumber can then fill index by index.
 */
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    #region Request

    public class UpgradeEquipmentRequest : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
    {

        /// <summary>
        /// Int
        /// </summary>
        public int EquipmentId { get; set; }
        /// <summary>
        /// Int
        /// </summary>
        public int EquipmentRecipeMasterId { get; set; }
        /// <summary>
        /// Bool
        /// </summary>
        public bool Instantly { get; set; }
        /// <summary>
        /// Used by the registered factory; leaves both ids at 0 and Instantly false.
        /// </summary>
        public UpgradeEquipmentRequest()
        {
        }
        public UpgradeEquipmentRequest(int equipmentId, int equipmentRecipeMasterId, bool instantly)
        {
            this.EquipmentId = equipmentId;
            this.EquipmentRecipeMasterId = equipmentRecipeMasterId;
            this.Instantly = instantly;
        }
        static UpgradeEquipmentRequest()
        {
            // Indexes 0 to 2 map to equipment_id, equipment_recipe_master_id and instantly. They
            // must match the case numbers in all four accessors.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(UpgradeEquipmentRequest), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(UpgradeEquipmentRequest), new GeneratedCommon.Reflection.RecordFieldInfo[]{
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "equipment_id", 0, true)
				, new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "equipment_recipe_master_id", 1, true)
				, new GeneratedCommon.Reflection.RecordFieldInfo(typeof(bool), "instantly", 2, true)
			}
, 1090884297, ()=>new UpgradeEquipmentRequest(), null));
        }
        #region IRecordAccessor implementations
        /// <summary>
        /// Boxes each value; indexes outside 0 to 2 return null.
        /// </summary>
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return EquipmentId;
                case 1: return EquipmentRecipeMasterId;
                case 2: return Instantly;
            }
            return null;
        }

        Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)EquipmentId;
                case 1: return (Number)EquipmentRecipeMasterId;
                case 2: return (Number)Instantly;
            }
            return default(Number);
        }
        /// <summary>
        /// Being a class, this type is changed directly by Set, unlike the struct records. Each
        /// cast is an unbox, so value must be exactly an int or a bool for its index; null or a
        /// boxed long throws.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: EquipmentId = (int)value; break;
                case 1: EquipmentRecipeMasterId = (int)value; break;
                case 2: Instantly = (bool)value; break;
            }
        }
        /// <summary>
        /// Same index mapping as Set, converting from Number; unknown indexes are ignored without
        /// error.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: EquipmentId = (int)value; break;
                case 1: EquipmentRecipeMasterId = (int)value; break;
                case 2: Instantly = (bool)value; break;
            }
        }
        #endregion
    }
    #endregion
}
