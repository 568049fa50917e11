/*
 * Holds the data of a user's profile response and exposes its first ten properties by position.
 * The static constructor registers a field table with TypeRepository whose indices 0 to 9 match
 * the switch cases in Get and Set, along with the New factory, so these three lists must change in
 * step. The full constructor and the copy constructor pass reference values through DeepClone. The
 * two SetRepository methods store a repository and pass it on to User, so the user receives it
 * only if User is already set.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using System;
namespace Belsavio.DataModels
{
    public class GetUserForProfileResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        public User User { get; set; }

        public int? UserVipRank { get; set; }

        public AchievementRanking PowerAchievement { get; set; }

        public AchievementRanking FieldBossKillsAchievement { get; set; }

        public long SoldierKillsAchievementByAttack { get; set; }

        public long SoldierKillsAchievementByDefense { get; set; }

        public int WinsPoint { get; set; }

        public int LossesPoint { get; set; }

        public DateTimeOffset LastAggregateDateTime { get; set; }

        public bool? HasNewMemorialTitle { get; set; }

        public GetUserForProfileResponse() { }

        public GetUserForProfileResponse(User user, int? userVipRank, AchievementRanking powerAchievement, AchievementRanking fieldBossKillsAchievement, long soldierKillsAchievementByAttack, long soldierKillsAchievementByDefense, int winsPoint, int lossesPoint, DateTimeOffset lastAggregateDateTime, bool? hasNewMemorialTitle)
        {
            // Each reference argument is stored through DeepClone only when it is non-null; a null
            // argument leaves the property null, and value-type arguments are assigned as given.
            if (user != null) User = user.DeepClone();
            UserVipRank = userVipRank;
            if (powerAchievement != null) PowerAchievement = powerAchievement.DeepClone();
            if (fieldBossKillsAchievement != null) FieldBossKillsAchievement = fieldBossKillsAchievement.DeepClone();
            SoldierKillsAchievementByAttack = soldierKillsAchievementByAttack;
            SoldierKillsAchievementByDefense = soldierKillsAchievementByDefense;
            WinsPoint = winsPoint;
            LossesPoint = lossesPoint;
            LastAggregateDateTime = lastAggregateDateTime;
            HasNewMemorialTitle = hasNewMemorialTitle;
        }

        /// <summary>
        /// Passes x's properties through the main constructor, so User and both achievements go
        /// through DeepClone; x must not be null, and the properties declared after the
        /// repositories are not carried over.
        /// </summary>
        public GetUserForProfileResponse(GetUserForProfileResponse x) : this(x.User, x.UserVipRank, x.PowerAchievement, x.FieldBossKillsAchievement, x.SoldierKillsAchievementByAttack, x.SoldierKillsAchievementByDefense, x.WinsPoint, x.LossesPoint, x.LastAggregateDateTime, x.HasNewMemorialTitle)
        { }

        static GetUserForProfileResponse()
        {
            // The names and indices here, 0 to 9, must match the cases in Get and Set; New is the
            // parameterless factory registered with them.
            TypeRepository.Register(typeof(GetUserForProfileResponse), new ComplexTypeInfo(typeof(GetUserForProfileResponse), new[]
            {
                new RecordFieldInfo(typeof(User), "user", 0),
                new RecordFieldInfo(typeof(int?), "user_vip_rank", 1),
                new RecordFieldInfo(typeof(AchievementRanking), "power_achievement", 2),
                new RecordFieldInfo(typeof(AchievementRanking), "field_boss_kills_achievement", 3),
                new RecordFieldInfo(typeof(long), "soldier_kills_achievement_by_attack", 4),
                new RecordFieldInfo(typeof(long), "soldier_kills_achievement_by_defense", 5),
                new RecordFieldInfo(typeof(int), "wins_point", 6),
                new RecordFieldInfo(typeof(int), "losses_point", 7),
                new RecordFieldInfo(typeof(DateTimeOffset), "last_aggregate_date_time", 8),
                new RecordFieldInfo(typeof(bool?), "has_new_memorial_title", 9),
            }, -1258853669, New, null));
        }

        static GetUserForProfileResponse New()
        {
            return new GetUserForProfileResponse();
        }

        object IRecordAccessor.Get(int index)
        {
            // Value-type properties come back boxed, and an index outside 0 to 9 returns null
            // rather than throwing.
            switch (index)
            {
                case 0: return User;
                case 1: return UserVipRank;
                case 2: return PowerAchievement;
                case 3: return FieldBossKillsAchievement;
                case 4: return SoldierKillsAchievementByAttack;
                case 5: return SoldierKillsAchievementByDefense;
                case 6: return WinsPoint;
                case 7: return LossesPoint;
                case 8: return LastAggregateDateTime;
                case 9: return HasNewMemorialTitle;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // Each cast unboxes value to the property's exact type, so a boxed int passed for
            // index 4 throws InvalidCastException, and null for a non-nullable value type throws
            // too; indices outside 0 to 9 are ignored.
            switch (index)
            {
                case 0: User = (User) value; break;
                case 1: UserVipRank = (int?) value; break;
                case 2: PowerAchievement = (AchievementRanking) value; break;
                case 3: FieldBossKillsAchievement = (AchievementRanking) value; break;
                case 4: SoldierKillsAchievementByAttack = (long) value; break;
                case 5: SoldierKillsAchievementByDefense = (long) value; break;
                case 6: WinsPoint = (int) value; break;
                case 7: LossesPoint = (int) value; break;
                case 8: LastAggregateDateTime = (DateTimeOffset) value; break;
                case 9: HasNewMemorialTitle = (bool?) value; break;
            }
        }

        protected MasterRepository _masters;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // The repository is kept and forwarded to User only if User is set at this moment; a
            // User assigned later does not receive it from here.
            _masters = repository;
            if (User != null) User.SetRepository(repository);
        }

        protected SyncRepository _inventories;

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // Same order rule as the master repository: set User before calling this so the user
            // receives the repository too.
            _inventories = repository;
            if (User != null) User.SetRepository(repository);
        }
    
        /// <summary>
        /// This property and the ones below are outside the registered field table and the Get and
        /// Set switches, so index-based access never reads or writes them.
        /// </summary>
        public long SoldierKillsAchievementByAttackAtLightMode { get; set; }

        public long SoldierKillsAchievementByDefenceAtLightMode { get; set; }

        public UserImpression UserImpression { get; set; }

        public bool? UserSubAccounted { get; set; }

        public ValiantOutline PlayableCharacter { get; set; }

        public MemorialTitleOutline Title { get; set; }

        public EffectiveTitleMaster EffectiveTitleMasterDetail { get; set; }

        public bool ShowTrakingBadge { get; set; }

        public RelationContractStatusInfo StatusInfo { get; set; }
    }
}
