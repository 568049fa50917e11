/*
 * Carries a batch of soldiers and two flags as a request record. The static constructor registers
 * soldiers at index 0 and the flags at 1 and 2. The object accessor covers all three fields, while
 * the Number accessor covers only the two flags. Repository injection is forwarded to the soldier
 * array.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
namespace Belsavio.DataModels
{
    public struct HealSoldierRequest : IDependent<SyncRepository>, IDependent<MasterRepository>, IRecordAccessor, IRecordNumberAccessor
    {
        public Soldier[] Soldiers { get; set; }
        public bool Instantly { get; set; }
        public bool IsLightMode { get; set; }
        
        public HealSoldierRequest(
            Soldier[] soldiers,
            bool instantly,
            bool isLightMode)
        {
            Soldiers = soldiers;
            Instantly = instantly;
            IsLightMode = isLightMode;
        }
        
        static HealSoldierRequest()
        {
            TypeRepository.Register(typeof(HealSoldierRequest), new ComplexTypeInfo(typeof(HealSoldierRequest), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(Soldier[]), "soldiers", 0, false),
                new RecordFieldInfo(typeof(bool), "instantly", 1, true),
                new RecordFieldInfo(typeof(bool), "is_light_mode", 2, true),
            }, -176356881, () => new HealSoldierRequest(), null));
        }
        
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0: return Soldiers;
                case 1: return Instantly;
                case 2: return IsLightMode;
            }
            return null;
        }
        
        /// <summary>
        /// Index 0 and unknown indices return default. When Instantly is true, GetNumber(1) returns
        /// the Number converted from true.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch(index)
            {
                case 1: return (Number)Instantly;
                case 2: return (Number)IsLightMode;
            }
            return default;
        }
        
        /// <summary>
        /// Assigning null at index 1 or 2 throws NullReferenceException when unboxing to bool, but
        /// null is accepted for the array at index 0.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                case 0: Soldiers = (Soldier[])value; break;
                case 1: Instantly = (bool)value; break;
                case 2: IsLightMode = (bool)value; break;
            }
        }
        
        /// <summary>
        /// Writing index 0 here does nothing, so the soldier array can only be replaced through
        /// IRecordAccessor.Set.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch(index)
            {
                case 1: Instantly = (bool)value; break;
                case 2: IsLightMode = (bool)value; break;
            }
        }
        
        /// <summary>
        /// A null Soldiers array is skipped, and the MasterRepository overload follows the same
        /// path.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if(Soldiers != null) Soldiers.SetRepository(repository);
        }
        
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if(Soldiers != null) Soldiers.SetRepository(repository);
        }
    }
}
