/*
 * Defines serializable request and response records for several game actions, and registers each
 * with TypeRepository from its static constructor. Each registration lists the wire field names,
 * the field types and their indexes, plus a factory method. IRecordAccessor reads and writes
 * properties by those same indexes. The response types also implement two IDependent interfaces,
 * which hand a MasterRepository or SyncRepository down to their nested values, and
 * ISyncDifferenceResponse, which lists the sync differences they carry as named items.
 */
using GeneratedCommon.Reflection;
using System.Collections.Generic;

using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using GeneratedCommon;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Response that carries a single sync difference of Job records; it has no other payload.
    /// </summary>
    public class RequestAllianceHelpResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
    {
        #region Properties
        /// <summary>
        /// These hold the last repositories passed to the matching SetRepository calls; they stay
        /// null until then.
        /// </summary>
        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        #endregion

        #region Constructors
        /// <summary>
        /// Exposed under the wire name "jobs" at index 0 in the registered descriptor; it may be
        /// null when no difference was sent.
        /// </summary>
        public SyncDifference<global::Belsavio.DataModels.Job> Jobs
        {
            get;
            set;
        }

        public RequestAllianceHelpResponse ()
        {
        }

        /// <summary>
        /// Stores the result of DeepClone instead of the argument itself; a null argument leaves
        /// Jobs null rather than throwing.
        /// </summary>
        public RequestAllianceHelpResponse (SyncDifference<global::Belsavio.DataModels.Job> jobs)
        {
            if (jobs != null) this.Jobs = jobs.DeepClone();
        }

        /// <summary>
        /// Copies by passing x.Jobs to the constructor above, so x must not be null or this throws
        /// NullReferenceException.
        /// </summary>
        public RequestAllianceHelpResponse (RequestAllianceHelpResponse x) : this(x.Jobs)
        {
        }

        /// <summary>
        /// The runtime runs this once, before the first instance is created or any static member is
        /// used, so the type is registered only after the class is first touched.
        /// </summary>
        static RequestAllianceHelpResponse ()
        {
            TypeRepository.Register(typeof(RequestAllianceHelpResponse), () => new ComplexTypeInfo (typeof(RequestAllianceHelpResponse), new RecordFieldInfo[]
            {
                new RecordFieldInfo (typeof (SyncDifference<global::Belsavio.DataModels.Job>), "jobs", 0)
            }
, 580198625, New, null));
        }

        /// <summary>
        /// Passed as the factory delegate in the registration, so the type repository can build an
        /// empty instance and then fill it through IRecordAccessor.Set.
        /// </summary>
        private static RequestAllianceHelpResponse New ()
        {
            return new RequestAllianceHelpResponse ();
        }

        /// <summary>
        /// The indexes here must match the indexes given to each RecordFieldInfo in the static
        /// constructor; any other index returns null.
        /// </summary>
        object IRecordAccessor.Get (int index)
        {
            switch (index)
            {
                case 0:
                    return this.Jobs;

                default:
                    return null;
            }
        }

        /// <summary>
        /// An unknown index is ignored without error; a value of the wrong type for index 0 throws
        /// InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set (int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.Jobs = (SyncDifference<global::Belsavio.DataModels.Job>) value;
                    break;
            }

        }

        #endregion

        #region Methods
        /// <summary>
        /// Keeps the repository and forwards it to Jobs when present, so nested data resolves
        /// against the same repository as the response.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository (MasterRepository repository)
        {
            _masters = repository;

            if (this.Jobs != null)
                this.Jobs.SetRepository(repository);

        }

        void IDependent<SyncRepository>.SetRepository (SyncRepository repository)
        {
            _inventories = repository;

            if (this.Jobs != null)
                this.Jobs.SetRepository(repository);

        }

        /// <summary>
        /// Yields one item named "Jobs" when Jobs is set, and an empty sequence when it is null.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if (this.Jobs != null)
                    yield return new SyncDifferenceItem ("Jobs", this.Jobs);
            }
        }
        #endregion

    }

    /// <summary>
    /// Request with an id and a free-text message, registered as "id" at index 0 and "message" at
    /// index 1.
    /// </summary>
    public class RequestFieldBossHelpRequest : IRecordAccessor
    {
        #region Constructors
        public int Id
        {
            get;
            set;
        }

        public string Message
        {
            get;
            set;
        }

        public RequestFieldBossHelpRequest ()
        {
        }

        public RequestFieldBossHelpRequest (int id, string message)
        {
            this.Id = id;
            this.Message = message;
        }

        /// <summary>
        /// As with the other copy constructors, x must not be null.
        /// </summary>
        public RequestFieldBossHelpRequest (RequestFieldBossHelpRequest x) : this(x.Id, x.Message)
        {
        }

        static RequestFieldBossHelpRequest ()
        {
            TypeRepository.Register(typeof(RequestFieldBossHelpRequest), () => new ComplexTypeInfo (typeof(RequestFieldBossHelpRequest), new RecordFieldInfo[]
            {
                new RecordFieldInfo (typeof (int), "id", 0),
                new RecordFieldInfo (typeof (string), "message", 1)
            }
, -321356548, New, null));
        }

        private static RequestFieldBossHelpRequest New ()
        {
            return new RequestFieldBossHelpRequest ();
        }

        object IRecordAccessor.Get (int index)
        {
            switch (index)
            {
                case 0:
                    return this.Id;
                case 1:
                    return this.Message;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Unboxing a null value into Id throws NullReferenceException, while a null Message is
        /// accepted and stored as null.
        /// </summary>
        void IRecordAccessor.Set (int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.Id = (int) value;
                    break;
                case 1:
                    this.Message = (string) value;
                    break;
            }

        }

        #endregion

    }

    /// <summary>
    /// Request with only the alliance id, registered under the snake_case wire name "alliance_id".
    /// </summary>
    public class RequestJoinAllianceRequest : IRecordAccessor
    {
        #region Constructors
        public int AllianceId
        {
            get;
            set;
        }

        public RequestJoinAllianceRequest ()
        {
        }

        public RequestJoinAllianceRequest (int allianceId)
        {
            this.AllianceId = allianceId;
        }

        public RequestJoinAllianceRequest (RequestJoinAllianceRequest x) : this(x.AllianceId)
        {
        }

        static RequestJoinAllianceRequest ()
        {
            // The wire name passed here differs in form from the property name; serialized data
            // uses "alliance_id", not "AllianceId".
            TypeRepository.Register(typeof(RequestJoinAllianceRequest), () => new ComplexTypeInfo (typeof(RequestJoinAllianceRequest), new RecordFieldInfo[]
            {
                new RecordFieldInfo (typeof (int), "alliance_id", 0)
            }
, -8964093, New, null));
        }

        private static RequestJoinAllianceRequest New ()
        {
            return new RequestJoinAllianceRequest ();
        }

        object IRecordAccessor.Get (int index)
        {
            switch (index)
            {
                case 0:
                    return this.AllianceId;

                default:
                    return null;
            }
        }

        /// <summary>
        /// A null or non-int value for index 0 throws, because the cast unboxes to int.
        /// </summary>
        void IRecordAccessor.Set (int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.AllianceId = (int) value;
                    break;
            }

        }
        #endregion

    }

    // response for join alliance request
    public class RequestJoinAllianceResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
    {

        #region Properties
        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        #endregion

        #region Constructors
        /// <summary>
        /// Registered at index 0 as "detail"; it is not a sync difference, so Items never yields
        /// it.
        /// </summary>
        public AllianceDetail Detail
        {
            get;
            set;
        }

        /// <summary>
        /// Registered at index 1 as "sync"; it groups several differences, and Items flattens them.
        /// </summary>
        public SyncDifferences Sync
        {
            get;
            set;
        }

        public RequestJoinAllianceResponse ()
        {
        }

        /// <summary>
        /// Each argument is stored through DeepClone only when non-null, so either property can
        /// stay null independently.
        /// </summary>
        public RequestJoinAllianceResponse (AllianceDetail detail, SyncDifferences sync)
        {
            if (detail != null) this.Detail = detail.DeepClone();
            if (sync != null) this.Sync = sync.DeepClone();
        }

        public RequestJoinAllianceResponse (RequestJoinAllianceResponse x) : this(x.Detail, x.Sync)
        {
        }

        static RequestJoinAllianceResponse ()
        {
            TypeRepository.Register(typeof(RequestJoinAllianceResponse), () => new ComplexTypeInfo (typeof(RequestJoinAllianceResponse), new RecordFieldInfo[]
            {
                new RecordFieldInfo (typeof (AllianceDetail), "detail", 0),
                new RecordFieldInfo (typeof (SyncDifferences), "sync", 1)
            }
, 239484008, New, null));
        }

        private static RequestJoinAllianceResponse New ()
        {
            return new RequestJoinAllianceResponse ();
        }

        object IRecordAccessor.Get (int index)
        {
            switch (index)
            {
                case 0:
                    return this.Detail;
                case 1:
                    return this.Sync;

                default:
                    return null;
            }
        }

        void IRecordAccessor.Set (int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.Detail = (AllianceDetail) value;
                    break;
                case 1:
                    this.Sync = (SyncDifferences) value;
                    break;
            }

        }

        #endregion

        #region Methods
        /// <summary>
        /// Both nested values get the repository when present; Detail comes first, then Sync, and
        /// each null check skips a missing one.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository (MasterRepository repository)
        {
            _masters = repository;

            if (this.Detail != null)
                this.Detail.SetRepository (repository);

            if (this.Sync != null)
                this.Sync.SetRepository (repository);

        }

        void IDependent<SyncRepository>.SetRepository (SyncRepository repository)
        {
            _inventories = repository;

            if (this.Detail != null)
                this.Detail.SetRepository (repository);

            if (this.Sync != null)
                this.Sync.SetRepository (repository);

        }

        /// <summary>
        /// Passes on the items of the nested Sync by casting it to ISyncDifferenceResponse, so the
        /// caller sees one flat sequence rather than a wrapper item.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if (this.Sync != null)
                    foreach (var v in ((ISyncDifferenceResponse) this.Sync).Items)
                        yield return v;
            }
        }
        #endregion

    }

    // response for request_return_from_colosseum
    public class ReturnFromColosseumResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
    {
        #region Properties
        /// <summary>
        /// Response that carries a ColosseumInfo sync difference next to a general group of sync
        /// differences.
        /// </summary>
        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        #endregion

        #region Constructors
        /// <summary>
        /// Registered at index 0 under the wire name "colosseum_info".
        /// </summary>
        public SyncDifference<global::Belsavio.DataModels.ColosseumInfo> ColosseumInfo
        {
            get;
            set;
        }

        public SyncDifferences Sync
        {
            get;
            set;
        }

        public ReturnFromColosseumResponse ()
        {
        }

        public ReturnFromColosseumResponse (SyncDifference<global::Belsavio.DataModels.ColosseumInfo> colosseumInfo, SyncDifferences sync)
        {
            // The same null-tolerant DeepClone pattern as the other response constructors; a null
            // argument leaves that property null.
            if (colosseumInfo != null) this.ColosseumInfo = colosseumInfo.DeepClone();
            if (sync != null) this.Sync = sync.DeepClone();
        }

        public ReturnFromColosseumResponse (ReturnFromColosseumResponse x) : this(x.ColosseumInfo, x.Sync)
        {
        }

        /// <summary>
        /// This descriptor lists two fields, so Get and Set below accept only indexes 0 and 1.
        /// </summary>
        static ReturnFromColosseumResponse ()
        {
            TypeRepository.Register(typeof(ReturnFromColosseumResponse), () => new ComplexTypeInfo (typeof(ReturnFromColosseumResponse), new RecordFieldInfo[]
            {
                new RecordFieldInfo (typeof (SyncDifference<global::Belsavio.DataModels.ColosseumInfo>), "colosseum_info", 0),
                new RecordFieldInfo (typeof (SyncDifferences), "sync", 1)
            }
, -858843795, New, null));
        }

        private static ReturnFromColosseumResponse New ()
        {
            return new ReturnFromColosseumResponse ();
        }

        object IRecordAccessor.Get (int index)
        {
            switch (index)
            {
                case 0:
                    return this.ColosseumInfo;
                case 1:
                    return this.Sync;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Index 0 takes a ColosseumInfo difference and index 1 a SyncDifferences; any other index
        /// is ignored.
        /// </summary>
        void IRecordAccessor.Set (int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.ColosseumInfo = (SyncDifference<global::Belsavio.DataModels.ColosseumInfo>) value;
                    break;
                case 1:
                    this.Sync = (SyncDifferences) value;
                    break;
            }

        }

        #endregion

        #region Methods
        void IDependent<MasterRepository>.SetRepository (MasterRepository repository)
        {
            _masters = repository;

            if (this.Sync != null)
                this.Sync.SetRepository (repository);

        }

        /// <summary>
        /// ColosseumInfo is handled before Sync, and each is skipped when null.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository (SyncRepository repository)
        {
            _inventories = repository;

            if (this.ColosseumInfo != null)
                this.ColosseumInfo.SetRepository(repository);

            if (this.Sync != null)
                this.Sync.SetRepository (repository);

        }

        /// <summary>
        /// When both are present, the order is fixed: the "ColosseumInfo" item comes first, then
        /// every item of Sync; if both are null, the sequence is empty.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if (this.ColosseumInfo != null)
                    yield return new SyncDifferenceItem ("ColosseumInfo", this.ColosseumInfo);
                if (this.Sync != null)
                    foreach (var v in ((ISyncDifferenceResponse) this.Sync).Items)
                        yield return v;
            }
        }
        #endregion

    }
}
