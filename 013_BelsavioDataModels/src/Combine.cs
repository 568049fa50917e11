/*
 * Defines three serializable message records: two responses that carry inventory sync differences,
 * and one request that carries an integer id. Each record registers its field layout with
 * TypeRepository from its static constructor. Generic code reads and writes fields by index
 * through IRecordAccessor and IRecordNumberAccessor, so each switch case must use the index given
 * in the matching RecordFieldInfo. Both responses pass repositories down to their Sync value and
 * expose its difference items through ISyncDifferenceResponse.
 */
using GeneratedCommon.Repository;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System.Collections.Generic;
namespace Belsavio.DataModels
{
    public class CombineMaterialResponse
        : IRecordAccessor
        , IRecordNumberAccessor
        , IDependent<SyncRepository>
        , IDependent<MasterRepository>
        , ISyncDifferenceResponse
    {
        /// <summary>
        /// Both fields stay null until the matching IDependent SetRepository call stores a
        /// repository.
        /// </summary>
        protected SyncRepository _inventories;
        protected MasterRepository _masters;

        /// <summary>
        /// 在庫情報同期差分
        /// </summary>
        public Belsavio.DataModels.SyncDifferences Sync { get; set; }

        public CombineMaterialResponse()
        {
        }

        public CombineMaterialResponse(Belsavio.DataModels.SyncDifferences sync)
        {
            Sync = sync;
        }

        static CombineMaterialResponse()
        {
            // This runs on first use of the type, so the layout is registered only after the type
            // has been touched. Field "sync" sits at index 0, matching case 0 in Get and Set, and
            // the factory yields an instance whose Sync is null.
            TypeRepository.Register(typeof(CombineMaterialResponse), new ComplexTypeInfo(
                typeof(CombineMaterialResponse),
                new RecordFieldInfo[] { new RecordFieldInfo(typeof(Belsavio.DataModels.SyncDifferences), "sync", 0, false) },
                1927395197,
                () => new CombineMaterialResponse(),
                null));
        }

        /// <summary>
        /// Any index other than 0 gives null rather than throwing.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Sync;
            }
            return null;
        }

        /// <summary>
        /// No field is numeric, so every index gives default(Number), and SetNumber below ignores
        /// its input.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }

        /// <summary>
        /// Unknown indexes are ignored. A value that is not a SyncDifferences throws
        /// InvalidCastException, while null clears Sync.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Sync = (Belsavio.DataModels.SyncDifferences)value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            // Only the Sync present at this moment receives the repository. A Sync assigned later
            // through Set or the property gets it only if SetRepository is called again.
            if (Sync != null) DependentExtensions.SetRepository<SyncRepository>(Sync, repository);
        }

        private MasterRepository MasterRepository => _masters;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Sync != null) DependentExtensions.SetRepository<MasterRepository>(Sync, repository);
        }

        /// <summary>
        /// Because this is an iterator, the null check runs when enumeration starts, not when the
        /// property is read. With no Sync the sequence is empty.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if (Sync != null)
                {
                    foreach (var item in ((ISyncDifferenceResponse)Sync).GetSyncDifferenceItems())
                    {
                        yield return item;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Has the same field layout as CombineMaterialResponse, but as a struct it keeps no repository
    /// fields. SetRepository only forwards to Sync, so nothing is retained if Sync is null at that
    /// moment.
    /// </summary>
    public struct CompleteJobInstantlyResponse
        : IRecordAccessor
        , IRecordNumberAccessor
        , IDependent<SyncRepository>
        , IDependent<MasterRepository>
        , ISyncDifferenceResponse
    {
        public Belsavio.DataModels.SyncDifferences Sync { get; set; }

        public CompleteJobInstantlyResponse(Belsavio.DataModels.SyncDifferences sync)
        {
            Sync = sync;
        }

        static CompleteJobInstantlyResponse()
        {
            // The factory returns the default struct, so a freshly built instance has Sync null
            // until index 0 is set.
            TypeRepository.Register(typeof(CompleteJobInstantlyResponse), new ComplexTypeInfo(
                typeof(CompleteJobInstantlyResponse),
                new RecordFieldInfo[] { new RecordFieldInfo(typeof(Belsavio.DataModels.SyncDifferences), "sync", 0, false) },
                589597031,
                () => default(CompleteJobInstantlyResponse),
                null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Sync;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Sync = (Belsavio.DataModels.SyncDifferences)value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }

        /// <summary>
        /// Nothing is written to the struct itself, so it makes no difference that an interface
        /// call runs on a boxed copy.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if (Sync != null) DependentExtensions.SetRepository<SyncRepository>(Sync, repository);
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (Sync != null) DependentExtensions.SetRepository<MasterRepository>(Sync, repository);
        }

        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if (Sync != null)
                {
                    foreach (var item in ((ISyncDifferenceResponse)Sync).GetSyncDifferenceItems())
                    {
                        yield return item;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Request whose only field is Id at index 0, readable both as an object and as a Number.
    /// </summary>
    public struct CompleteJobInstantlyRequest
        : IRecordAccessor
        , IRecordNumberAccessor
    {
        public int Id { get; set; }

        public CompleteJobInstantlyRequest(int id)
        {
            Id = id;
        }

        static CompleteJobInstantlyRequest()
        {
            TypeRepository.Register(typeof(CompleteJobInstantlyRequest), new ComplexTypeInfo(
                typeof(CompleteJobInstantlyRequest),
                new RecordFieldInfo[] { new RecordFieldInfo(typeof(int), "id", 0, true) },
                -756076516,
                () => default(CompleteJobInstantlyRequest),
                null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return (Number)Id;
            }
            return default(Number);
        }

        /// <summary>
        /// The value must be a boxed int. A boxed long throws InvalidCastException, and null throws
        /// NullReferenceException when unboxed.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
            }
        }

        /// <summary>
        /// Uses Number's explicit conversion to int, unlike Set, which unboxes.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
            }
        }
    }
}
