/*
 * Holds a summoner's outline, their alliance and a protection end date, registered as three
 * indexed fields for IRecordAccessor. Remaining protection and the relationship to the current
 * user are computed on each read from SyncRepository. The SyncRepository must therefore be set
 * before RemainderProtectionTime, IsProtected or GetRelationship is used. Both SetRepository calls
 * also pass the repository on to Summoner.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class SummonerInfo
        : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        private SyncTime Time => _inventories.Time;
        /// <summary>
        /// Gives ProtectionEndDate minus the current server time, clamped at zero. For example, an
        /// end at 10:00 gives 15 minutes at 09:45 and zero at 10:05.
        /// </summary>
        public TimeSpan RemainderProtectionTime {get {TimeSpan data = ProtectionEndDate - Time.CurrentServerTime; if(data.Ticks > 0) {return data;} return TimeSpan.Zero;} }
        /// <summary>
        /// True only while the end date is still ahead of server time.
        /// </summary>
        public bool IsProtected { get { return RemainderProtectionTime != TimeSpan.Zero; } }

        public UserRelationship GetRelationship()
        {
            User user = _inventories.User.Item;
            // Self is checked first, so a summoner who is the user stays Self even if the alliance
            // also matches. A null Summoner skips straight to the alliance check.
            if(Summoner != null && Summoner.GetRelationship(user) == UserRelationship.Self) return UserRelationship.Self;
            // Allied only when the user has an alliance whose id equals SummonerAlliance's. A null
            // SummonerAlliance falls through to Other.
            if(user.HasAlliance && SummonerAlliance?.Id == user.Alliance.Id) return UserRelationship.Allied;
            return UserRelationship.Other;
        }

        public UserOutline Summoner { get; set; }
        public AllianceSummary SummonerAlliance { get; set; }
        public DateTimeOffset ProtectionEndDate { get; set; }

        public SummonerInfo()
        {
        }

        public SummonerInfo(UserOutline summoner, AllianceSummary summonerAlliance, DateTimeOffset protectionEndDate)
        {
            // Both objects are deep-cloned so this record owns its copies. The Set method below
            // assigns without cloning.
            if(summoner != null) Summoner = summoner.DeepClone<UserOutline>();
            if(summonerAlliance != null) SummonerAlliance = summonerAlliance.DeepClone<AllianceSummary>();
            this.ProtectionEndDate = protectionEndDate;
        }

        public SummonerInfo(SummonerInfo x) :
            this(x.Summoner, x.SummonerAlliance, x.ProtectionEndDate)
        {}

        static SummonerInfo()
        {
            TypeRepository.Register(typeof(SummonerInfo), new ComplexTypeInfo(typeof(SummonerInfo), new[]
            {
                new RecordFieldInfo(typeof(UserOutline), "summoner", 0),
                new RecordFieldInfo(typeof(AllianceSummary), "summoner_alliance", 1),
                new RecordFieldInfo(typeof(DateTimeOffset), "protection_end_date", 2),
            }, -1849428206, New, (Func<object, IRecordAccessor>)null));
        }

        private static SummonerInfo New() { return new SummonerInfo(); }

        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0: return Summoner;
                case 1: return SummonerAlliance;
                case 2: return ProtectionEndDate;
                // Unknown indices read as null, and Set ignores them.
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                case 0: Summoner = (UserOutline)value; break;
                case 1: SummonerAlliance = (AllianceSummary)value; break;
                case 2: ProtectionEndDate = (DateTimeOffset)value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if(Summoner != null) DependentExtensions.SetRepository<MasterRepository>(Summoner, repository);
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if(Summoner != null) DependentExtensions.SetRepository<SyncRepository>(Summoner, repository);
        }
    }
}
