/*
 * Response record wrapping a single SyncDifferences value, with index-based accessors for a
 * reflection-driven serializer. Repositories passed in are forwarded to that value. Items passes
 * through the sync items it produces unchanged, so this type adds no items of its own.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using System.Collections.Generic;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    #region Response

    public struct UpgradeBuildingResponse : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, GeneratedCommon.IDependent<SyncRepository>, GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.Repository.ISyncDifferenceResponse
    {

        /// <summary>
        /// SyncDifferences
        /// </summary>
        public SyncDifferences Sync { get; set; }
        public UpgradeBuildingResponse(SyncDifferences sync)
        {
            this.Sync = sync;
        }
        static UpgradeBuildingResponse()
        {
            // Registers sync at index 0. The parameterless factory produces a struct whose Sync
            // stays null until Set fills it.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(UpgradeBuildingResponse), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(UpgradeBuildingResponse), new GeneratedCommon.Reflection.RecordFieldInfo[]{
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(SyncDifferences), "sync", 0, false)
			}
, 411089085, ()=>new UpgradeBuildingResponse(), null));
        }
        #region IRecordAccessor implementations
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Sync;
            }
            return null;
        }

        /// <summary>
        /// There are no numeric fields, so every index yields default(Number), and SetNumber below
        /// ignores its input.
        /// </summary>
        Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            }
            return default(Number);
        }
        /// <summary>
        /// Through the interface this writes into a boxed copy of the struct, so the caller must
        /// keep using that box to see Sync.
        /// </summary>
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
        /// A null Sync is skipped, so the call is harmless before the payload is set. A Sync
        /// assigned afterwards does not receive this repository.
        /// </summary>
        void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if (Sync != null) Sync.SetRepository(repository);
        }

        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (Sync != null) Sync.SetRepository(repository);
        }

        /// <summary>
        /// Flattens Sync.GetSyncDifferenceItems lazily, and nothing is asked of Sync until
        /// enumeration starts. The sequence is empty when Sync is null.
        /// </summary>
        IEnumerable<GeneratedCommon.Repository.SyncDifferenceItem> GeneratedCommon.Repository.ISyncDifferenceResponse.Items
        {get{
            if (Sync != null) foreach (var f in Sync.GetSyncDifferenceItems()) yield return f;
        }
        }
    }
    #endregion
}
