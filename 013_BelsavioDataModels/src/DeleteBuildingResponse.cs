/*
 * Carries the result of a building deletion as one SyncDifferences value and makes it usable by
 * the generated serialization layer. The static constructor registers the field layout with
 * TypeRepository, and the explicit accessor methods read and write that field by its registered
 * index. The SetRepository methods pass a repository down to it, and Items flattens its
 * differences for ISyncDifferenceResponse consumers. A null Sync is skipped by every member that
 * forwards to it.
 */
#region Using Directives

using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;
using Belsavio.DataModels;

#endregion

// ReSharper disable once CheckNamespace

namespace Belsavio.DataModels
{
    public partial struct DeleteBuildingResponse
    : IRecordAccessor,
      IRecordNumberAccessor,
      IDependent<SyncRepository>,
      IDependent<MasterRepository>,
      ISyncDifferenceResponse
    {
        /// <summary>
        /// Registered as field sync at index 0. Null is allowed, and the repository and Items
        /// members check for it before use.
        /// </summary>
        public SyncDifferences Sync { get; set; }
    }

    // BOILERPLATE

    #region Factory

    public partial struct DeleteBuildingResponse
    {
        static DeleteBuildingResponse()
        {
            // Registers the layout: one field of type SyncDifferences named sync at index 0, and a
            // factory returning default(DeleteBuildingResponse), whose Sync is null. The index
            // here must match the case labels in Get and Set.
            TypeRepository.Register(typeof(DeleteBuildingResponse), new ComplexTypeInfo(
                                                                        typeof(DeleteBuildingResponse),
                                                                        new RecordFieldInfo[]
                                                                        {
                                                                            new RecordFieldInfo(
                                                                                typeof(SyncDifferences),
                                                                                "sync", 0, false)
                                                                        },
                                                                        -566220664,
                                                                        () => default(DeleteBuildingResponse),
                                                                        null));
        }

        public DeleteBuildingResponse(SyncDifferences sync)
        {
            Sync = sync;
        }
    }

    #endregion

    #region Accessor

    public partial struct DeleteBuildingResponse
    {
        /// <summary>
        /// Returns Sync for index 0 and null for any other index, so an unknown index cannot be
        /// told apart from a null Sync.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Sync;
                default:
                    return null;
            }
        }

        /// <summary>
        /// No field is numeric, so every index yields default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default:
                    return default(Number);
            }
        }

        /// <summary>
        /// Reached only through the interface, which boxes the struct, so the assignment changes
        /// that box and not a caller's unboxed variable. Index 0 casts value to SyncDifferences and
        /// throws InvalidCastException for another type; other indexes are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Sync = (SyncDifferences) value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }
    }

    #endregion

    #region Dependencies

    public partial struct DeleteBuildingResponse
    {
        /// <summary>
        /// Forwards the repository into Sync when present; with Sync null the call does nothing.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if (Sync != null) Sync.SetRepository(repository);
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (Sync != null) Sync.SetRepository(repository);
        }
    }

    #endregion

    #region Sync Differences

    public partial struct DeleteBuildingResponse
    {
        /// <summary>
        /// Lazily yields Sync's own difference items rather than wrapping Sync as one item. The
        /// iterator works on a copy of the struct taken when Items is read. A null Sync gives an
        /// empty sequence.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if (Sync != null)
                    foreach (var item in Sync.GetSyncDifferenceItems())
                        yield return item;
            }
        }
    }

    #endregion
}
