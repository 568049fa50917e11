/*
 * Represents one row of an event ranking that stands for either a user or that user's alliance,
 * depending on IsAlliance. The IRanking members read name, icon and ownership from the user
 * outline or from its alliance summary, and they read the point text and the suffix flag from the
 * record. Rank, record and user are registered at indices 0–2 with TypeRepository and are mapped
 * by the accessors. IsAlliance is not among them, so after deserialization it keeps its default
 * false until code in the assembly sets it. Both repositories must be injected before IsSelf is
 * read, and each one is forwarded to the user outline.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
    public class RankingEventRank : IRanking, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        protected SyncRepository _inventories;
        protected MasterRepository _masters;

        #region Property
        /// <summary>
        /// Chooses which identity the IRanking view shows: true uses User.AllianceSummary, false
        /// uses User itself.
        /// </summary>
        internal bool IsAlliance { get; set; }

        public int Rank { get; set; }
        public RankingEventRankRecord Record { get; set; }
        public UserOutline User { get; set; }

        private MasterRepository MasterRepository => _masters;
        #endregion

        #region IRanking
        AllianceSummary IRanking.Alliance => User?.AllianceSummary;
        int? IRanking.ImageId => IsAlliance ? User.AllianceSummary.IconImageId : User.ImageId;
        /// <summary>
        /// A missing User gives false. In alliance mode the row counts as self when the current
        /// user's alliance Id equals the row user's alliance Id; otherwise the two user Ids are
        /// compared.
        /// </summary>
        bool IRanking.IsSelf => User == null ? false :
                                     IsAlliance
                                         ? _inventories.User.Item.Alliance != null && User.AllianceSummary?.Id == _inventories.User.Item.Alliance.Id
                                         : User.Id == _inventories.User.Item.Id;
        string IRanking.Name => IsAlliance ? User.AllianceSummary.Name : User.Name;
        int IRanking.Rank => Rank;
        /// <summary>
        /// The interface exposes the record's display string, while the public Point below exposes
        /// its numeric milestone value.
        /// </summary>
        string IRanking.Point => Record.RecordString;
        RankingType IRanking.Type => IsAlliance ? RankingType.Alliance : RankingType.User;
        bool IRanking.HasPointSuffix => Record.HasSuffix;
        IUser IRanking.User => User;
        #endregion

        public RankingEventRank()
        {
        }

        public RankingEventRank(int rank, RankingEventRankRecord record, UserOutline user)
        {
            Rank = rank;
            Record = record;
            User = user;
        }

        static RankingEventRank()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(int), "rank", 0, true),
                new RecordFieldInfo(typeof(RankingEventRankRecord), "record", 1, false),
                new RecordFieldInfo(typeof(UserOutline), "user", 2, false),
            };
            TypeRepository.Register(typeof(RankingEventRank),
                new ComplexTypeInfo(typeof(RankingEventRank), fields, 351605744, () => new RankingEventRank(), (Func<object, IRecordAccessor>)null));
        }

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

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            if (index == 0) return (Number)Rank;
            return default(Number);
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

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            if (index != 0) return;
            Rank = (int)value;
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            // The repository is forwarded only if User is already set, so assign User before
            // injecting.
            if (User != null) DependentExtensions.SetRepository<SyncRepository>(User, repository);
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // The same ordering applies here: a User assigned after this call does not receive the
            // MasterRepository.
            if (User != null) DependentExtensions.SetRepository<MasterRepository>(User, repository);
        }

        /// <summary>
        /// The row's point, as the record's milestones count it.
        /// </summary>
        public long Point => Record.MilestonePoint;
    }
}
