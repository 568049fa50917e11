/*
 * Records which alliance has claimed a time attack on a field boss and when its window begins.
 * GetRelationship, IsProtected and RemainderProtectionTime compare these values against the
 * current user and the server time in the injected SyncRepository, so SetRepository must run
 * before they are read. Equality compares only the alliance id and the begin time.
 */
using System;
using GeneratedCommon.Dependency;

// ReSharper disable once CheckNamespace
namespace Belsavio.DataModels
{
    public class FieldDetailFieldBossTimeAttackInfo : IEquatable<FieldDetailFieldBossTimeAttackInfo>, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<SyncRepository>
    {
        protected SyncRepository _inventories;

        /// <summary>
        /// Requires other and both Alliance values to be non-null, because each one is dereferenced
        /// without a check.
        /// </summary>
        public bool Equals(FieldDetailFieldBossTimeAttackInfo other) => Alliance.Id == other.Alliance.Id &&
                                                                        BeginTime == other.BeginTime;

        /// <summary>
        /// Allied only when the user has an alliance and its id matches the claim's alliance id. A
        /// null Alliance compares as null and gives Other. user.Alliance is read only after
        /// HasAlliance is true.
        /// </summary>
        public UserRelationship GetRelationship()
        {
            var user = _inventories.User.Item;
            return user.HasAlliance && Alliance?.Id == user.Alliance.Id
                ? UserRelationship.Allied
                : UserRelationship.Other;
        }

        /// <summary>
        /// Strictly before BeginTime: at exactly BeginTime the claim is no longer protected.
        /// </summary>
        public bool IsProtected => BeginTime > _inventories.Time.CurrentServerTime;

        public TimeSpan RemainderProtectionTime
        {
            get
            {
                // Negative spans are clamped to zero. Example: BeginTime 10:00 gives 2 minutes at
                // 9:58 and zero at 10:05.
                var ret = BeginTime - _inventories.Time.CurrentServerTime;
                return ret.Ticks > 0 ? ret : TimeSpan.Zero;
            }
        }

        public AllianceSummary Alliance { get; set; }

        public DateTimeOffset BeginTime { get; set; }

        public FieldDetailFieldBossTimeAttackInfo()
        {
        }

        public FieldDetailFieldBossTimeAttackInfo(AllianceSummary alliance, DateTimeOffset beginTime)
        {
            // The alliance summary is deep-cloned so that it is not shared with the caller.
            if (alliance != null) Alliance = alliance.DeepClone<AllianceSummary>();
            BeginTime = beginTime;
        }

        public FieldDetailFieldBossTimeAttackInfo(FieldDetailFieldBossTimeAttackInfo x) :
            this(x.Alliance, x.BeginTime)
        {
        }

        private static FieldDetailFieldBossTimeAttackInfo New()
            => new FieldDetailFieldBossTimeAttackInfo();

        static FieldDetailFieldBossTimeAttackInfo()
        {
            // Registered as a standalone complex type with alliance at index 0 and begin_time at
            // index 1, matching Get and Set.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(FieldDetailFieldBossTimeAttackInfo), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(FieldDetailFieldBossTimeAttackInfo), new GeneratedCommon.Reflection.RecordFieldInfo[]{ new GeneratedCommon.Reflection.RecordFieldInfo(typeof(AllianceSummary), "alliance", 0),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(DateTimeOffset), "begin_time", 1) }, 2028727308, New, null));
        }

        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Alliance;
                case 1: return BeginTime;
                default: return null;
            }
        }

        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Alliance = (AllianceSummary)value; break;
                case 1: BeginTime = (DateTimeOffset)value; break;
            }
        }

        void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
        }
    }
}
