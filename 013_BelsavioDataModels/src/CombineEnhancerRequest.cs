/*
 * Carries an Enhancer and an optional EquipmentId, exposes them by position to the GeneratedCommon
 * reflection and serialization layer, and accepts sync and master repositories. Each SetRepository
 * call stores its repository in a protected field and hands it to the current Enhancer.
 * Repositories should therefore be set after Enhancer is filled, because an Enhancer assigned
 * later through Set or the property does not receive them.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon.Repository;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class CombineEnhancerRequest : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, GeneratedCommon.IDependent<SyncRepository>, GeneratedCommon.IDependent<MasterRepository>
    {
        public Enhancer Enhancer { get; set; }

        public int? EquipmentId { get; set; }

        public CombineEnhancerRequest()
        {
        }

        public CombineEnhancerRequest(Belsavio.DataModels.Enhancer enhancer, int? equipmentId)
        {
            this.Enhancer = enhancer;
            this.EquipmentId = equipmentId;
        }

        static CombineEnhancerRequest()
        {
            // Only equipment_id carries true, which matches the single case in GetNumber and
            // SetNumber.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(Belsavio.DataModels.CombineEnhancerRequest), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(Belsavio.DataModels.CombineEnhancerRequest), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(Belsavio.DataModels.Enhancer), "enhancer", 0, false), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int?), "equipment_id", 1, true) }, -2098286389, () => new Belsavio.DataModels.CombineEnhancerRequest(), null));
        }

        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0:
                    return this.Enhancer;
                case 1:
                    return this.EquipmentId;
            }
            return null;
        }

        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch(index)
            {
                case 1:
                    // The nullable id goes through an explicit conversion from int? to Number,
                    // while index 0 and unknown indexes return the default Number.
                    return (global::GeneratedCommon.Serialization.Number)(this.EquipmentId);
            }
            return default(global::GeneratedCommon.Serialization.Number);
        }

        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                case 0:
                    this.Enhancer = (global::Belsavio.DataModels.Enhancer)value;
                    break;
                case 1:
                    // A null value clears EquipmentId, and a boxed value of another type throws
                    // InvalidCastException.
                    this.EquipmentId = (int?)value;
                    break;
            }
        }

        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
        {
            switch(index)
            {
                case 1:
                    this.EquipmentId = (int?)value;
                    break;
            }
        }

        /// <summary>
        /// This field stays null until the sync repository is injected, and each later call
        /// replaces the previous value.
        /// </summary>
        protected SyncRepository _inventories;

        void global::GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            this._inventories = repository;
            // A null Enhancer is skipped without error, and the repository is still kept in
            // _inventories.
            if(this.Enhancer!=null)this.Enhancer.SetRepository(repository);
        }

        protected MasterRepository _masters;

        /// <summary>
        /// Gives read-only access to _masters, which is null until the master repository is
        /// injected.
        /// </summary>
        private MasterRepository MasterRepository => this._masters;

        void global::GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            if(this.Enhancer!=null)this.Enhancer.SetRepository(repository);
        }
    }
}
