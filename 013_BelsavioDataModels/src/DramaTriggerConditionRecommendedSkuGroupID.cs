/*
 * Defines the recommended Sku group trigger condition, holding one integer group id beside the
 * inherited IsPositive flag. The static constructor registers two fields with TypeRepository. Both
 * accessor pairs map index 0 to IsPositive and index 1 to SkuGroupID. The class also takes a
 * MasterRepository through IDependent and keeps it in _masters.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels {
    public class DramaTriggerConditionRecommendedSkuGroupID : DramaTriggerCondition, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository> {
        public override DramaTriggerConditionType Discriminator => DramaTriggerConditionType.RecommendedSkuGroupID;

        public int SkuGroupID { get; set; }

        public DramaTriggerConditionRecommendedSkuGroupID() {
        }

        public DramaTriggerConditionRecommendedSkuGroupID(bool isPositive, int skuGroupID) {
            IsPositive = isPositive;
            SkuGroupID = skuGroupID;
        }

        /// <summary>
        /// The registered name for field 1 is "sku_group_i_d", with ID split into two letters. The
        /// property name alone does not give this spelling.
        /// </summary>
        static DramaTriggerConditionRecommendedSkuGroupID() {
            TypeRepository.Register(
                typeof(DramaTriggerConditionRecommendedSkuGroupID),
                new MergedChildTypeInfo(
                    typeof(DramaTriggerConditionRecommendedSkuGroupID),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(bool), "exists", 0, true),
                        new RecordFieldInfo(typeof(int), "sku_group_i_d", 1, true),
                    },
                    1730886354,
                    () => new DramaTriggerConditionRecommendedSkuGroupID(),
                    baseTypeAlign: 12,
                    parentAccessorFactory: null
                )
            );
        }

        Object IRecordAccessor.Get(int index) {
            switch ( index ) {
                case 0: return IsPositive;
                case 1: return SkuGroupID;
            }
            return null;
        }

        /// <summary>
        /// SkuGroupID is a plain int, so GetNumber(1) returns it. Unknown indexes yield
        /// default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index) {
            switch ( index ) {
                case 0: return IsPositive;
                case 1: return SkuGroupID;
            }
            return default;
        }

        /// <summary>
        /// Index 1 needs a boxed int, and null throws when unboxed. Other indexes are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, Object value) {
            switch ( index ) {
                case 0: IsPositive = (bool)value; break;
                case 1: SkuGroupID = (int)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            switch ( index ) {
                case 0: IsPositive = (bool)(Number)value; break;
                case 1: SkuGroupID = (int)(Number)value; break;
            }
        }

        /// <summary>
        /// Stores the repository passed in by the caller in _masters, replacing any earlier
        /// reference.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {   _masters = repository;   }
    }
}
