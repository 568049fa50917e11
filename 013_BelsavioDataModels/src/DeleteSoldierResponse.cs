/*
 * Holds the outcome of deleting a soldier as two sync differences, one for soldiers and one for
 * RecoverableValueSet resources. The static constructor registers them as fields 0 and 1, and the
 * explicit accessors get and set them by those indexes. Items reports each non-null field as a
 * named SyncDifferenceItem. The two SetRepository methods treat the fields differently: the sync
 * repository reaches both fields, and the master repository reaches only Soldiers.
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
    public partial struct DeleteSoldierResponse
    : IRecordAccessor,
      IRecordNumberAccessor,
      IDependent<SyncRepository>,
      IDependent<MasterRepository>,
      ISyncDifferenceResponse
    {
        /// <summary>
        /// Field 0, soldiers; Items reports it under the label Soldiers.
        /// </summary>
        public SyncDifference<Soldier> Soldiers { get; set; }
        /// <summary>
        /// Field 1, resources; the master-repository overload below does not touch it.
        /// </summary>
        public SyncDifference<RecoverableValueSet> Resources { get; set; }
    }

    // BOILERPLATE

    #region Factory

    public partial struct DeleteSoldierResponse
    {
        static DeleteSoldierResponse()
        {
            // Field indexes 0 and 1 here must match the case labels in Get and Set. The factory
            // returns a value with both differences null.
            TypeRepository.Register(typeof(DeleteSoldierResponse), new ComplexTypeInfo(
                                                                       typeof(DeleteSoldierResponse),
                                                                       new RecordFieldInfo[]
                                                                       {
                                                                           new RecordFieldInfo(
                                                                               typeof(SyncDifference<Soldier>),
                                                                               "soldiers", 0, false),
                                                                           new RecordFieldInfo(
                                                                               typeof(SyncDifference<RecoverableValueSet>),
                                                                               "resources", 1, false)
                                                                       },
                                                                       281766786,
                                                                       () => default(DeleteSoldierResponse),
                                                                       null));
        }

        public DeleteSoldierResponse(
            SyncDifference<Soldier> soldiers,
            SyncDifference<RecoverableValueSet> resources)
        {
            Soldiers = soldiers;
            Resources = resources;
        }
    }

    #endregion

    #region Accessor

    public partial struct DeleteSoldierResponse
    {
        /// <summary>
        /// Index 1 returns Resources. Index 2 returns null, the same result as a null field.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Soldiers;
                case 1:
                    return Resources;
                default:
                    return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default:
                    return default(Number);
            }
        }

        /// <summary>
        /// Each case casts to that field's exact type: a mismatched value throws
        /// InvalidCastException, null clears the field, and indexes other than 0 and 1 are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Soldiers = (SyncDifference<Soldier>) value;
                    break;
                case 1:
                    Resources = (SyncDifference<RecoverableValueSet>) value;
                    break;
            }
        }

        /// <summary>
        /// Neither field is numeric, so every number write is dropped.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }
    }

    #endregion

    #region Dependencies

    public partial struct DeleteSoldierResponse
    {
        /// <summary>
        /// The sync repository goes to each non-null difference.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if (Soldiers != null) Soldiers.SetRepository(repository);
            if (Resources != null) Resources.SetRepository(repository);
        }

        /// <summary>
        /// Only Soldiers is passed the master repository; Resources is not touched here.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (Soldiers != null) Soldiers.SetRepository(repository);
        }
    }

    #endregion

    #region Sync Differences

    public partial struct DeleteSoldierResponse
    {
        /// <summary>
        /// Yields at most two items, Soldiers then Resources, each wrapped whole under a fixed
        /// label rather than flattened. With both fields null the sequence is empty.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if (Soldiers != null) yield return new SyncDifferenceItem("Soldiers", Soldiers);
                if (Resources != null) yield return new SyncDifferenceItem("Resources", Resources);
            }
        }
    }

    #endregion
}
