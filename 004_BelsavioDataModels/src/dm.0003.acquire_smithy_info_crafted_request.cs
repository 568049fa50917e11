/*
 * Carries a single equipment id as a request record and registers its one-field layout with
 * TypeRepository. New is the factory for empty instances, and IRecordAccessor.Get and Set map
 * index 0 to EquipmentId.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>?? smithy_info/crafted</summary>
    public class AcquireSmithyInfoCraftedRequest : IRecordAccessor
    {
        /// <summary>装備id</summary>
        public int EquipmentId { get; set; }
        
        /// <summary>新しい<see cref="AcquireSmithyInfoCraftedRequest"/>のインスタンスを初期化します。</summary>
        public AcquireSmithyInfoCraftedRequest()
        {
        }
        
        /// <summary>新しい<see cref="AcquireSmithyInfoCraftedRequest"/>のインスタンスを初期化します。</summary>
        public AcquireSmithyInfoCraftedRequest(int equipmentId)
        {
            EquipmentId = equipmentId;
        }
        
        /// <summary>別の<see cref="AcquireSmithyInfoCraftedRequest"/>の値を利用して<see cref="AcquireSmithyInfoCraftedRequest"/>の新しいインスタンスを初期化します。</summary>
        public AcquireSmithyInfoCraftedRequest(AcquireSmithyInfoCraftedRequest x)
            : this(x.EquipmentId)
        {
        }
        
        /// <summary>
        /// This runs once, before the type is first used. The index 0 given to "equipment_id" here
        /// is the same index that Get and Set switch on.
        /// </summary>
        static AcquireSmithyInfoCraftedRequest()
        {
            TypeRepository.Register(typeof(AcquireSmithyInfoCraftedRequest), new ComplexTypeInfo(
                typeof(AcquireSmithyInfoCraftedRequest),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(int), "equipment_id", 0),
                },
                -63759570,
                New,
                null));
        }
        
        private static AcquireSmithyInfoCraftedRequest New()
        {
            return new AcquireSmithyInfoCraftedRequest();
        }
        
        /// <summary>
        /// EquipmentId is returned boxed, and any index other than 0 yields null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
            case 0:
                return EquipmentId;
            }
            return null;
        }
        
        void IRecordAccessor.Set(int index, object value)
        {
            // The (int) unbox throws if value is null or not an int. Any other index leaves the
            // object unchanged.
            switch(index)
            {
            case 0:
                EquipmentId = (int)value;
                break;
            }
        }
    }
}
