/*
 * Holds a user's profile as a response record. It carries the user record, an optional VIP rank,
 * two achievement rankings, four soldier kill counters, the time titles were last aggregated, and
 * whether a new memorial title exists. The static constructor registers all ten fields with
 * TypeRepository under indexes 0 to 9, which every accessor switch must follow. Six numeric fields
 * are also reachable as Number values. Both the SyncRepository and the MasterRepository handed to
 * SetRepository are forwarded to the User record alone.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    [Record]
    public struct GetUserForProfileResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        /// <summary>
        /// Reference field at index 0; both SetRepository methods forward to it and do nothing
        /// while it is null.
        /// </summary>
        public User User { get; set; }

        public int? UserVipRank { get; set; }

        /// <summary>
        /// Not numeric, so only Get and Set reach it, at index 2; the same holds for
        /// FieldBossKillsAchievement at index 3.
        /// </summary>
        public AchievementRanking PowerAchievement { get; set; }

        public AchievementRanking FieldBossKillsAchievement { get; set; }

        /// <summary>
        /// The four long counters at indexes 4 to 7 are reachable through both accessor pairs; an
        /// unset counter reads as 0.
        /// </summary>
        public long SoldierKillsAchievementByAttack { get; set; }

        public long SoldierKillsAchievementByDefense { get; set; }

        public long SoldierKillsAchievementByAttackAtLightMode { get; set; }

        public long SoldierKillsAchievementByDefenceAtLightMode { get; set; }

        /// <summary>称号最終集計日時 (JST)</summary>
        public DateTimeOffset LastAggregateDateTime { get; set; }

        /// <summary>新規獲得した称号があるか</summary>
        public bool? HasNewMemorialTitle { get; set; }

        public GetUserForProfileResponse(User user, int? userVipRank, AchievementRanking powerAchievement, AchievementRanking fieldBossKillsAchievement, long soldierKillsAchievementByAttack, long soldierKillsAchievementByDefense, long soldierKillsAchievementByAttackAtLightMode, long soldierKillsAchievementByDefenceAtLightMode, DateTimeOffset lastAggregateDateTime, bool? hasNewMemorialTitle)
        {
            User = user;
            UserVipRank = userVipRank;
            PowerAchievement = powerAchievement;
            FieldBossKillsAchievement = fieldBossKillsAchievement;
            SoldierKillsAchievementByAttack = soldierKillsAchievementByAttack;
            SoldierKillsAchievementByDefense = soldierKillsAchievementByDefense;
            SoldierKillsAchievementByAttackAtLightMode = soldierKillsAchievementByAttackAtLightMode;
            SoldierKillsAchievementByDefenceAtLightMode = soldierKillsAchievementByDefenceAtLightMode;
            LastAggregateDateTime = lastAggregateDateTime;
            HasNewMemorialTitle = hasNewMemorialTitle;
        }

        static GetUserForProfileResponse()
        {
            // The true flag is set exactly for indexes 1, 4, 5, 6, 7 and 9, the same indexes
            // GetNumber and SetNumber switch on; adding a numeric field means updating the
            // registration and both switches together.
            var fields = new[]
            {
                new RecordFieldInfo(typeof(User), "user", 0, false),
                new RecordFieldInfo(typeof(int?), "user_vip_rank", 1, true),
                new RecordFieldInfo(typeof(AchievementRanking), "power_achievement", 2, false),
                new RecordFieldInfo(typeof(AchievementRanking), "field_boss_kills_achievement", 3, false),
                new RecordFieldInfo(typeof(long), "soldier_kills_achievement_by_attack", 4, true),
                new RecordFieldInfo(typeof(long), "soldier_kills_achievement_by_defense", 5, true),
                new RecordFieldInfo(typeof(long), "soldier_kills_achievement_by_attack_at_light_mode", 6, true),
                new RecordFieldInfo(typeof(long), "soldier_kills_achievement_by_defence_at_light_mode", 7, true),
                new RecordFieldInfo(typeof(DateTimeOffset), "last_aggregate_date_time", 8, false),
                new RecordFieldInfo(typeof(bool?), "has_new_memorial_title", 9, true),
            };
            TypeRepository.Register(typeof(GetUserForProfileResponse),
                new ComplexTypeInfo(typeof(GetUserForProfileResponse), fields, -1194311675,
                    () => default(GetUserForProfileResponse), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return User;
                // Value-type fields come back boxed, so an unset UserVipRank yields null while an
                // unset counter at indexes 4 to 7 yields a boxed 0.
                case 1: return UserVipRank;
                case 2: return PowerAchievement;
                case 3: return FieldBossKillsAchievement;
                case 4: return SoldierKillsAchievementByAttack;
                case 5: return SoldierKillsAchievementByDefense;
                case 6: return SoldierKillsAchievementByAttackAtLightMode;
                case 7: return SoldierKillsAchievementByDefenceAtLightMode;
                case 8: return LastAggregateDateTime;
                case 9: return HasNewMemorialTitle;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // A null value leaves User null, which the SetRepository methods then skip.
                case 0: User = (User)value; break;
                case 1: UserVipRank = (int?)value; break;
                case 2: PowerAchievement = (AchievementRanking)value; break;
                case 3: FieldBossKillsAchievement = (AchievementRanking)value; break;
                // Unboxing null into a long throws NullReferenceException, so the counters need a
                // value; a boxed int throws InvalidCastException, because unboxing needs the exact
                // type.
                case 4: SoldierKillsAchievementByAttack = (long)value; break;
                case 5: SoldierKillsAchievementByDefense = (long)value; break;
                case 6: SoldierKillsAchievementByAttackAtLightMode = (long)value; break;
                case 7: SoldierKillsAchievementByDefenceAtLightMode = (long)value; break;
                // DateTimeOffset is a non-nullable struct, so a null value throws here, unlike the
                // nullable fields at indexes 1 and 9.
                case 8: LastAggregateDateTime = (DateTimeOffset)value; break;
                case 9: HasNewMemorialTitle = (bool?)value; break;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 1: return (Number)UserVipRank;
                case 4: return (Number)SoldierKillsAchievementByAttack;
                case 5: return (Number)SoldierKillsAchievementByDefense;
                case 6: return (Number)SoldierKillsAchievementByAttackAtLightMode;
                case 7: return (Number)SoldierKillsAchievementByDefenceAtLightMode;
                // The nullable flag goes through Number's explicit conversion from bool?, so it
                // can be carried as a Number like the counters.
                case 9: return (Number)HasNewMemorialTitle;
                // Indexes 0, 2, 3 and 8 hold a record, the rankings and a timestamp with no Number
                // form, so they reach this default along with unknown indexes.
                default: return default(Number);
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                // Indexes without a Number form are ignored here; they can only be written through
                // Set.
                case 1: UserVipRank = (int?)value; break;
                case 4: SoldierKillsAchievementByAttack = (long)value; break;
                case 5: SoldierKillsAchievementByDefense = (long)value; break;
                case 6: SoldierKillsAchievementByAttackAtLightMode = (long)value; break;
                case 7: SoldierKillsAchievementByDefenceAtLightMode = (long)value; break;
                case 9: HasNewMemorialTitle = (bool?)value; break;
            }
        }

        /// <summary>
        /// User is the only field given the SyncRepository; the rankings and counters receive
        /// nothing.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if (User != null)
                DependentExtensions.SetRepository<SyncRepository>(User, repository);
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // The same User instance also receives the MasterRepository, so it takes part in both
            // dependencies, each guarded against null.
            if (User != null)
                DependentExtensions.SetRepository<MasterRepository>(User, repository);
        }
    }
}
