/*
 * Represents one user's entry in a ranking, read through IRanking. Every IRanking member but Type,
 * HasPointSuffix and IsSelf answers from UserOutline, so these need UserOutline set. The static
 * constructor registers three record fields, rank, point and user_outline at indexes 0 to 2, for a
 * reader to fill through Set. Repositories reach it through the two SetRepository calls, and
 * IsSelf depends on the SyncRepository one.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using System;

namespace Belsavio.DataModels
{
    public class RankingUser : Ranking, IRanking, IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        AllianceSummary IRanking.Alliance => UserOutline.AllianceSummary;

        string IRanking.Name => UserOutline.Name;

        int? IRanking.ImageId => UserOutline.ImageId;

        /// <summary>
        /// This compares against the current user in the SyncRepository, so
        /// SetRepository(SyncRepository) must have run first, since that call sets _inventories.
        /// </summary>
        bool IRanking.IsSelf => UserOutline.Id == _inventories.User.Item.Id;

        RankingType IRanking.Type => RankingType.User;

        bool IRanking.HasPointSuffix => true;

        IUser IRanking.User => UserOutline;

        public override RankingType Discriminator => RankingType.User;

        static RankingUser()
        {
            TypeRepository.Register
                ( typeof(RankingUser)
                , new MergedChildTypeInfo
                    ( typeof(RankingUser)
                    , new RecordFieldInfo[]{new RecordFieldInfo(typeof(int), @"rank", 0), new RecordFieldInfo(typeof(string), @"point", 1), new RecordFieldInfo(typeof(UserOutline), @"user_outline", 2)}
                    , -1676211285
                    , New
                    , (int?)1
                    , null
                    )
                );
        }
        private static RankingUser New() => new RankingUser();
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Rank;
                case 1: return Point;
                case 2: return UserOutline;
                default: return null;
            }
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Rank = (int)value; break;
                case 1: Point = (string)value; break;
                // An index outside 0 to 2 is ignored; a value of the wrong type makes the cast
                // throw.
                case 2: UserOutline = (UserOutline)value; break;
            }
        }
        public RankingUser() : base()
        {
        }
        public RankingUser(int rank, string point, UserOutline userOutline) : base()
        {
            this.Rank = rank;
            this.Point = point;
            // UserOutline is deep-cloned while rank and point are copied as they are; a null
            // outline leaves the property null.
            if (userOutline != null) this.UserOutline = userOutline.DeepClone();
        }
        /// <summary>
        /// Copying goes through the three-argument constructor, so the copy gets its own clone of
        /// UserOutline.
        /// </summary>
        public RankingUser(RankingUser x) : this(x.Rank, x.Point, x.UserOutline)
        {
        }
        public UserOutline UserOutline { get; set; }
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // The repository is passed on only when UserOutline is set; one assigned afterwards
            // does not receive it.
            if (UserOutline != null) UserOutline.SetRepository(repository);
        }
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (UserOutline != null) UserOutline.SetRepository(repository);
        }

        /// <summary>
        /// The ranked user's name, read from UserOutline.
        /// </summary>
        public string UserName => UserOutline.Name;
    }
}
