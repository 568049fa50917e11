/*
 * Two ranking-row models present alliance and event rankings through the common IRanking view.
 * Each registers its serialized field names and order with TypeRepository in a static constructor.
 * IRecordAccessor.Get and Set read and write the same fields by that index, so the three must stay
 * aligned. IsSelf compares the row against the current user held in the sync repository, and
 * SetRepository forwards repositories into nested outlines once a row is built.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using System;

namespace Belsavio.DataModels
{
    public class RankingAlliance : Ranking, IRanking, IRecordAccessor, IDependent<MasterRepository>
    {
        AllianceSummary IRanking.Alliance => Outline.Summary;

        string IRanking.Name => Outline.Name;

        int? IRanking.ImageId => Outline.IconImageId;

        /// <summary>
        /// True only when the current user belongs to an alliance whose Id equals this row's
        /// outline Id; a user with no alliance gives false.
        /// </summary>
        bool IRanking.IsSelf => _inventories.User.Item.Alliance != null ? Outline.Id == _inventories.User.Item.Alliance.Id : false;

        RankingType IRanking.Type => RankingType.Alliance;

        bool IRanking.HasPointSuffix => true;

        /// <summary>
        /// Alliance rows have no user, so consumers must handle a null IRanking.User.
        /// </summary>
        IUser IRanking.User => null;

        public override RankingType Discriminator => RankingType.Alliance;

        static RankingAlliance()
        {
            // Field indices 0 to 2 here are the indices used by Get and Set below; renaming or
            // reordering one side alone breaks reading records.
            TypeRepository.Register
                ( typeof(RankingAlliance)
                , new MergedChildTypeInfo
                    ( typeof(RankingAlliance)
                    , new RecordFieldInfo[]{new RecordFieldInfo(typeof(int), @"rank", 0), new RecordFieldInfo(typeof(string), @"point", 1), new RecordFieldInfo(typeof(AllianceOutline), @"outline", 2)}
                    , 441816665
                    , New
                    , (int?)2
                    , null
                    )
                );
        }
        private static RankingAlliance New() => new RankingAlliance();
        /// <summary>
        /// Unknown indices return null rather than throwing.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Rank;
                case 1: return Point;
                case 2: return Outline;
                default: return null;
            }
        }
        /// <summary>
        /// Unknown indices are ignored. A value of the wrong type throws on the cast, and null for
        /// index 0 fails when unboxed to int.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Rank = (int)value; break;
                case 1: Point = (string)value; break;
                case 2: Outline = (AllianceOutline)value; break;
            }
        }
        public RankingAlliance() : base()
        {
        }
        /// <summary>
        /// Outline is deep-cloned so the row does not share it with the caller; Point is a string
        /// and is stored as is.
        /// </summary>
        public RankingAlliance(int rank, string point, AllianceOutline outline) : base()
        {
            this.Rank = rank;
            this.Point = point;
            if (outline != null) this.Outline = outline.DeepClone();
        }
        /// <summary>
        /// Copying goes through the value constructor, so the copy gets its own Outline.
        /// </summary>
        public RankingAlliance(RankingAlliance x) : this(x.Rank, x.Point, x.Outline)
        {
        }
        public AllianceOutline Outline { get; set; }
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Outline != null) Outline.SetRepository(repository);
        }
    }
    /// <summary>
    /// Serves either a user or an alliance ranking from the same record shape. IsAlliance picks
    /// whether name, image, type and the self-check come from the user or from the user's alliance
    /// summary.
    /// </summary>
    public class RankingEventRank : IRanking, IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        /// <summary>
        /// Not among the registered record fields, so Set never changes it and it stays false
        /// unless set from within the assembly.
        /// </summary>
        internal bool IsAlliance { get; set; }

        AllianceSummary IRanking.Alliance => User?.AllianceSummary;

        /// <summary>
        /// Reads User without a null check, so User must be set before ImageId or Name is read; in
        /// alliance mode AllianceSummary must be set as well.
        /// </summary>
        int? IRanking.ImageId => IsAlliance ? User.AllianceSummary.IconImageId : User.ImageId;

        bool IRanking.IsSelf
        {
            get
            {
                if (User == null)
                    return false;

                if (IsAlliance)
                {
                    // An entry whose user has no alliance summary yields null on the left and
                    // compares as not equal, so it is never self.
                    return _inventories.User.Item.Alliance != null && (User.AllianceSummary?.Id == _inventories.User.Item.Alliance.Id);
                }
                else
                {
                    return (User.Id == _inventories.User.Item.Id);
                }
            }
        }

        string IRanking.Name
        {
            get
            {
                if (IsAlliance)
                    return User.AllianceSummary.Name;
                else
                    return User.Name;
            }
        }

        /// <summary>
        /// The point text and whether it carries a suffix both come from Record, which must be set.
        /// </summary>
        string IRanking.Point => Record.RecordString;

        int IRanking.Rank => Rank;

        RankingType IRanking.Type => IsAlliance ? RankingType.Alliance : RankingType.User;

        bool IRanking.HasPointSuffix => Record.HasSuffix;

        IUser IRanking.User => User;

        static RankingEventRank()
        {
            // Registered with ComplexTypeInfo rather than the MergedChildTypeInfo used by
            // RankingAlliance, since this class has no base ranking type. Indices 0 to 2 must
            // match Get and Set.
            TypeRepository.Register
                ( typeof(RankingEventRank)
                , new ComplexTypeInfo
                    ( typeof(RankingEventRank)
                    , new RecordFieldInfo[]{new RecordFieldInfo(typeof(int), @"rank", 0), new RecordFieldInfo(typeof(RankingEventRankRecord), @"record", 1), new RecordFieldInfo(typeof(UserOutline), @"user", 2)}
                    , -71541472
                    , New
                    , null
                    )
                );
        }
        private static RankingEventRank New() => new RankingEventRank();
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Rank;
                case 1: return Record;
                case 2: return User;
                default: return null;
            }
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Rank = (int)value; break;
                case 1: Record = (RankingEventRankRecord)value; break;
                case 2: User = (UserOutline)value; break;
            }
        }
        public RankingEventRank() : base()
        {
        }
        /// <summary>
        /// Record and User are deep-cloned when given; nulls leave the properties null.
        /// </summary>
        public RankingEventRank(int rank, RankingEventRankRecord record, UserOutline user) : base()
        {
            this.Rank = rank;
            if (record != null) this.Record = record.DeepClone();
            if (user != null) this.User = user.DeepClone();
        }
        public RankingEventRank(RankingEventRank x) : this(x.Rank, x.Record, x.User)
        {
        }
        public int Rank { get; set; }
        public RankingEventRankRecord Record { get; set; }
        public UserOutline User { get; set; }
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (User != null) User.SetRepository(repository);
        }
        /// <summary>
        /// IsSelf reads _inventories, so this overload must run before IsSelf is used. Both
        /// overloads also forward their repository to User.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (User != null) User.SetRepository(repository);
        }
    }
}
