/*
 * Wraps one SyncData of RecommendedSkuItem and exposes it to the generic record layer as field 0
 * under the key recommended_sku_items. It also exposes it to both repository kinds, and to Items
 * under the name RecommendedSkuItems. When that field is null, Get returns null, both
 * SetRepository overloads do nothing and Items yields an empty sequence.
 */
using System.Collections.Generic;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels {
#line 1 "Belsavio.DataModels/SynchronizeRecommendedLineupResponse.belsavio"
    /// <summary>
    /// Because this is a struct, Set reached through an interface changes the boxed instance it is
    /// called on, not a struct variable that box was copied from.
    /// </summary>
    public struct SynchronizeRecommendedLineupResponse : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>, global::GeneratedCommon.Repository.ISyncDataResponse {
#line 1 "Belsavio.DataModels/SynchronizeRecommendedLineupResponse.belsavio"
        /// <summary>
        /// Index 0 and the only field, so each accessor below switches on a single case.
        /// </summary>
        public global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.RecommendedSkuItem> RecommendedSkuItems { get; set; }
#line 1 "Belsavio.DataModels/SynchronizeRecommendedLineupResponse.belsavio"
        public SynchronizeRecommendedLineupResponse(global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.RecommendedSkuItem> recommendedSkuItems) {
#line default
#line 8 "Belsavio.DataModels/SynchronizeRecommendedLineupResponse.belsavio"
            RecommendedSkuItems = recommendedSkuItems;
#line default
        }
#line default
#line default
        /// <summary>
        /// Registers the one-field table; 0 is the only index that Get and Set act on.
        /// </summary>
        static SynchronizeRecommendedLineupResponse() {
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(SynchronizeRecommendedLineupResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(SynchronizeRecommendedLineupResponse), new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
#line 1 "Belsavio.DataModels/SynchronizeRecommendedLineupResponse.belsavio"
                        new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.RecommendedSkuItem>), "recommended_sku_items", 0, false)
#line 19 "Belsavio.DataModels/SynchronizeRecommendedLineupResponse.belsavio"
                    }, -2055910025, () => new SynchronizeRecommendedLineupResponse(), null));
#line default
        }
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
            switch (index) {
            case 0:
                return this.RecommendedSkuItems;
            // Any index other than 0 returns null, which is also what an unset field returns.
            default:
                return null;
            }
        }
        /// <summary>
        /// There are no numeric fields, so every index returns default(Number).
        /// </summary>
        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index) {
            switch (index) {
            default:
                return default(global::GeneratedCommon.Serialization.Number);
            }
        }
        /// <summary>
        /// Casts to SyncData&lt;RecommendedSkuItem&gt;, and a value of another type throws
        /// InvalidCastException. Any index other than 0 is ignored.
        /// </summary>
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
            switch (index) {
            case 0:
                this.RecommendedSkuItems = (global::Belsavio.DataModels.SyncData<global::Belsavio.DataModels.RecommendedSkuItem>)value;
                break;
            }
        }
        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value) {
            switch (index) {
            }
        }
        /// <summary>
        /// Both overloads pass their repository to the same single field and skip it when it is
        /// null.
        /// </summary>
        void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>.SetRepository(global::Belsavio.DataModels.SyncRepository repository) {
            if (this.RecommendedSkuItems != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.RecommendedSkuItems, repository);
        }
        void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>.SetRepository(global::Belsavio.DataModels.MasterRepository repository) {
            if (this.RecommendedSkuItems != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.RecommendedSkuItems, repository);
        }
        /// <summary>
        /// Yields at most one item, and an empty sequence when RecommendedSkuItems is null. Because
        /// the iterator copies the struct when Items is read, a later Set on the original does not
        /// change that sequence.
        /// </summary>
        System.Collections.Generic.IEnumerable<global::GeneratedCommon.Repository.SyncDataItem> global::GeneratedCommon.Repository.ISyncDataResponse.Items {
            get {
#line 17 "Belsavio.DataModels/SynchronizeRecommendedLineupResponse.belsavio"
                if (this.RecommendedSkuItems != null) yield return new global::GeneratedCommon.Repository.SyncDataItem(
#line 18 "Belsavio.DataModels/SynchronizeRecommendedLineupResponse.belsavio"
                    "RecommendedSkuItems", this.RecommendedSkuItems);
#line 15 "Belsavio.DataModels/SynchronizeRecommendedLineupResponse.belsavio"
            }
#line default
        }
    }
}
