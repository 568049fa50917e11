/*
 * Wraps the Soldier to be deleted so the generated serialization layer can build, read and write
 * it by field index. The static constructor registers one field, soldier, at index 0, and the
 * accessor members map that index to the Soldier property. The two SetRepository implementations
 * forward a sync or master repository into the Soldier when one is set.
 */
#region Using Directives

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
    public partial struct DeleteSoldierRequest
    : IRecordAccessor,
      IRecordNumberAccessor,
      IDependent<SyncRepository>,
      IDependent<MasterRepository>
    {
        /// <summary>
        /// Registered as field soldier at index 0. Null is allowed, and the SetRepository methods
        /// skip it.
        /// </summary>
        public Soldier Soldier { get; set; }
    }

    // BOILERPLATE

    #region Factory

    public partial struct DeleteSoldierRequest
    {
        static DeleteSoldierRequest()
        {
            // Registers the layout with a factory returning default(DeleteSoldierRequest), whose
            // Soldier stays null until Set or the constructor assigns it. Index 0 here must match
            // the case labels below.
            TypeRepository.Register(typeof(DeleteSoldierRequest), new ComplexTypeInfo(
                                                                      typeof(DeleteSoldierRequest),
                                                                      new RecordFieldInfo[]
                                                                      {
                                                                          new RecordFieldInfo(
                                                                              typeof(Soldier),
                                                                              "soldier", 0, false)
                                                                      },
                                                                      1404184770,
                                                                      () => default(DeleteSoldierRequest),
                                                                      null));
        }

        public DeleteSoldierRequest(Soldier soldier)
        {
            Soldier = soldier;
        }
    }

    #endregion

    #region Accessor

    public partial struct DeleteSoldierRequest
    {
        /// <summary>
        /// Returns Soldier for index 0; any other index returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Soldier;
                default:
                    return null;
            }
        }

        /// <summary>
        /// No numeric fields, so the default Number comes back for every index.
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
        /// At index 0 a value of another type throws InvalidCastException, and unknown indexes
        /// change nothing. Because the struct is boxed when called through the interface, the
        /// change lands on the box.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Soldier = (Soldier) value;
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

    public partial struct DeleteSoldierRequest
    {
        /// <summary>
        /// Both repository kinds are handed to the same Soldier, and only when it is not null.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if (Soldier != null) Soldier.SetRepository(repository);
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (Soldier != null) Soldier.SetRepository(repository);
        }
    }

    #endregion
}
