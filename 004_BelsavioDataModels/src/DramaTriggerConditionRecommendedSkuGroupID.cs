/*
 * Represents a trigger condition that names a recommended SKU group by integer id. The static
 * constructor registers exists at index 0 and sku_group_i_d at index 1, and the IRecordAccessor
 * switches read and write those indices.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    [DiscriminatedType(DramaTriggerConditionType.RecommendedSkuGroupID)]
    public class DramaTriggerConditionRecommendedSkuGroupID : DramaTriggerCondition, IRecordAccessor
    {
        public override DramaTriggerConditionType Discriminator => DramaTriggerConditionType.RecommendedSkuGroupID;

        public int SkuGroupID { get; set; }

        public DramaTriggerConditionRecommendedSkuGroupID()
        { // DO NOT USE! This constructor can use only when data is deserialized.
        }

        public DramaTriggerConditionRecommendedSkuGroupID(bool exists, int skuGroupID)
        {
            Exists = exists;
            SkuGroupID = skuGroupID;
        }

        public DramaTriggerConditionRecommendedSkuGroupID(DramaTriggerConditionRecommendedSkuGroupID x) : this(x.Exists, x.SkuGroupID)
        {
        }

        static DramaTriggerConditionRecommendedSkuGroupID()
        {
            // The registered name for SkuGroupID is the literal sku_group_i_d, not derived from
            // the property, so renaming the property leaves it unchanged.
            var fields = new[]
            {
                new RecordFieldInfo(typeof(bool), "exists", 0),
                new RecordFieldInfo(typeof(int), "sku_group_i_d", 1),
            };
            TypeRepository.Register(typeof(DramaTriggerConditionRecommendedSkuGroupID),
                new MergedChildTypeInfo(typeof(DramaTriggerConditionRecommendedSkuGroupID), fields, -1625573476, New, 12, null));
        }

        /// <summary>
        /// Passed to MergedChildTypeInfo so that an empty instance can be made before its fields
        /// are filled with Set.
        /// </summary>
        private static DramaTriggerConditionRecommendedSkuGroupID New() => new DramaTriggerConditionRecommendedSkuGroupID();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Exists;
                case 1: return SkuGroupID;
                default: return null;
            }
        }

        /// <summary>
        /// Unknown indices are ignored, and a non-int value at index 1 makes the unboxing cast
        /// throw.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Exists = (bool)value; break;
                case 1: SkuGroupID = (int)value; break;
            }
        }
    }
}
