/*
 * Response class wrapping one SyncDifferences value and keeping the sync and master repositories
 * it is given. Each SetRepository call stores its repository in a field, then forwards it to Sync
 * when Sync is present. Items passes through the items Sync produces. The static constructor
 * registers the single field, so an instance can be built with the parameterless constructor and
 * filled by index.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using System.Collections.Generic;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    #region Response

    public class UpgradeEquipmentResponse : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, GeneratedCommon.IDependent<SyncRepository>, GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.Repository.ISyncDifferenceResponse
    {
        /// <summary>
        /// Filled by the SyncRepository overload of SetRepository; null before that runs.
        /// </summary>
        protected SyncRepository _inventories;
        /// <summary>
        /// Filled by the MasterRepository overload of SetRepository; null before that runs.
        /// </summary>
        protected MasterRepository _masters;

        /// <summary>
        /// SyncDifferences
        /// </summary>
        public SyncDifferences Sync { get; set; }
        public UpgradeEquipmentResponse()
        {
        }
        public UpgradeEquipmentResponse(SyncDifferences sync)
        {
            this.Sync = sync;
        }
        static UpgradeEquipmentResponse()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(UpgradeEquipmentResponse), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(UpgradeEquipmentResponse), new GeneratedCommon.Reflection.RecordFieldInfo[]{
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(SyncDifferences), "sync", 0, false)
			}
, -1119023567, ()=>new UpgradeEquipmentResponse(), null));
        }
        #region IRecordAccessor implementations
        /// <summary>
        /// Returns the Sync reference itself; any index other than 0 gives null.
        /// </summary>
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Sync;
            }
            return null;
        }

        Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            }
            return default(Number);
        }
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Sync = (SyncDifferences)value; break;
            }
        }
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }
        #endregion
        /// <summary>
        /// The repository is stored before Sync is checked, so it is kept even when Sync is null. A
        /// Sync assigned later through Set does not receive it from here.
        /// </summary>
        void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (Sync != null) Sync.SetRepository(repository);
        }

        private MasterRepository MasterRepository => _masters;
        /// <summary>
        /// Same order as the sync overload: the field is set first, then a present Sync is given
        /// the master repository.
        /// </summary>
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Sync != null) Sync.SetRepository(repository);
        }

        /// <summary>
        /// Empty when Sync is null; otherwise yields the items of Sync lazily, in the order Sync
        /// returns them.
        /// </summary>
        IEnumerable<GeneratedCommon.Repository.SyncDifferenceItem> GeneratedCommon.Repository.ISyncDifferenceResponse.Items
        {get{
            if (Sync != null) foreach (var f in Sync.GetSyncDifferenceItems()) yield return f;
        }
        }
    }
    #endregion
}
