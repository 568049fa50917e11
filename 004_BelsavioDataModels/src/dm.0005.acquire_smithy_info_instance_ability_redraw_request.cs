/*
 * Describes a redraw request for an equipment's instance ability, made of the equipment id and an
 * optional candidate set id. The static constructor registers both fields with TypeRepository at
 * indices 0 and 1. IRecordAccessor.Get and Set use those indices to read and write the properties,
 * and New gives the empty instance that Set then fills.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>固有アビリティの振り直し smithy_info/instance_ability_redraw</summary>
    public class AcquireSmithyInfoInstanceAbilityRedrawRequest : IRecordAccessor
    {
        /// <summary>装備id</summary>
        public int EquipmentId { get; set; }
        
        /// <summary>候補セットID</summary>
        public int? InstanceAbilityCandidateId { get; set; }
        
        /// <summary>新しい<see cref="AcquireSmithyInfoInstanceAbilityRedrawRequest"/>のインスタンスを初期化します。</summary>
        public AcquireSmithyInfoInstanceAbilityRedrawRequest()
        {
        }
        
        /// <summary>新しい<see cref="AcquireSmithyInfoInstanceAbilityRedrawRequest"/>のインスタンスを初期化します。</summary>
        public AcquireSmithyInfoInstanceAbilityRedrawRequest(int equipmentId, int? instanceAbilityCandidateId)
        {
            EquipmentId = equipmentId;
            InstanceAbilityCandidateId = instanceAbilityCandidateId;
        }
        
        /// <summary>別の<see cref="AcquireSmithyInfoInstanceAbilityRedrawRequest"/>の値を利用して<see cref="AcquireSmithyInfoInstanceAbilityRedrawRequest"/>の新しいインスタンスを初期化します。</summary>
        public AcquireSmithyInfoInstanceAbilityRedrawRequest(AcquireSmithyInfoInstanceAbilityRedrawRequest x)
            : this(x.EquipmentId, x.InstanceAbilityCandidateId)
        {
        }
        
        static AcquireSmithyInfoInstanceAbilityRedrawRequest()
        {
            // The field type registered for index 1 is int?, matching the nullable property, while
            // index 0 is a plain int.
            TypeRepository.Register(typeof(AcquireSmithyInfoInstanceAbilityRedrawRequest), new ComplexTypeInfo(
                typeof(AcquireSmithyInfoInstanceAbilityRedrawRequest),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(int), "equipment_id", 0),
                    new RecordFieldInfo(typeof(int?), "instance_ability_candidate_id", 1),
                },
                -487117383,
                New,
                null));
        }
        
        private static AcquireSmithyInfoInstanceAbilityRedrawRequest New()
        {
            return new AcquireSmithyInfoInstanceAbilityRedrawRequest();
        }
        
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
            case 0:
                return EquipmentId;
            case 1:
                // A null candidate id comes back as null, which is also the result for an unknown
                // index, so a caller cannot tell the two cases apart from the return value.
                return InstanceAbilityCandidateId;
            }
            return null;
        }
        
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
            case 0:
                EquipmentId = (int)value;
                break;
            case 1:
                // Casting to int? lets a null value through as null, whereas index 0 uses a plain
                // int unbox that throws on null. A boxed int works for either index.
                InstanceAbilityCandidateId = (int?)value;
                break;
            }
        }
    }
}
