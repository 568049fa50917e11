/*
 * Models a hero-type valiant as a serializable record. The static constructor registers seven
 * indexed fields, and the IRecordAccessor switches read and write them by those same indices. The
 * two SetRepository methods store the master and sync repositories and forward them to the nested
 * Info and increment sets. Expiry and the dummy copy both read through the stored repositories. A
 * dead hero reports an expiry that keeps moving with server time, and any other status never
 * expires.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels.Internal;
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class ValiantHero : Valiant, IExpiration, IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        /// <summary>
        /// This is recomputed on every read, so for a Dead hero the date is always the current
        /// server time plus Life.RecoveryTime. The sync repository must be set before this is read,
        /// because _inventories is dereferenced here.
        /// </summary>
        DateTimeOffset IExpiration.ExpiredDate => StatusType == HeroStatusType.Dead
            ? _inventories.Time.CurrentServerTime + Life.RecoveryTime
            : ExpirationExtensions.Eternal;

        public bool IsMissing => StatusType == HeroStatusType.Captured || StatusType == HeroStatusType.Sealed;

        /// <summary>
        /// Builds an Active hero that keeps Info, EquipmentSuiteId and Skills and has no friendship
        /// points. Its increment sets hold one Life value and one Energy value, each built from 1,
        /// 1, 1. Both sets are stamped with the current server time, so the sync repository must
        /// already be set before this is called.
        /// </summary>
        public ValiantHero CreateDummyValiantHero()
        {
            var now = _inventories.Time.CurrentServerTime;
            var dummy = new ValiantHero(
                info: Info,
                equipmentSuiteId: EquipmentSuiteId,
                battleIncrements: new RecoverableValueSet(now, new[] { new RecoverableValue(ParameterCode.Life, 1, 1, 1) }),
                bossIncrements: new RecoverableValueSet(now, new[] { new RecoverableValue(ParameterCode.Energy, 1, 1, 1) }),
                skills: Skills,
                friendshipPoints: Enumerable.Empty<ValiantFriendshipPoint>(),
                statusType: HeroStatusType.Active);
            // The constructor sets no repositories, so With is called with this hero's master and
            // sync repositories before the dummy is returned.
            dummy.With(_masters);
            dummy.With(_inventories);
            return dummy;
        }

        public override ValiantType Discriminator => ValiantType.Hero;

        public HeroStatusType StatusType { get; set; }

        public ValiantHero()
        {
        }

        /// <summary>
        /// Each non-null reference argument is passed through DeepClone before it is stored, and a
        /// null argument leaves that property at its default. Repositories are not set here; they
        /// arrive only through SetRepository.
        /// </summary>
        public ValiantHero(ValiantInfo info, int equipmentSuiteId, RecoverableValueSet battleIncrements, RecoverableValueSet bossIncrements, IEnumerable<AbilityLearning> skills, IEnumerable<ValiantFriendshipPoint> friendshipPoints, HeroStatusType statusType)
        {
            if (info != null) Info = info.DeepClone();
            EquipmentSuiteId = equipmentSuiteId;
            if (battleIncrements != null) BattleIncrements = battleIncrements.DeepClone();
            if (bossIncrements != null) BossIncrements = bossIncrements.DeepClone();
            if (skills != null) Skills = skills.Select(a => a.DeepClone()).ToArray();
            if (friendshipPoints != null) FriendshipPoints = friendshipPoints.Select(a => a.DeepClone()).ToArray();
            StatusType = statusType;
        }

        /// <summary>
        /// Goes through the main constructor, so the new hero gets DeepClone results of x's fields
        /// but none of x's repositories.
        /// </summary>
        public ValiantHero(ValiantHero x)
            : this(x.Info, x.EquipmentSuiteId, x.BattleIncrements, x.BossIncrements, x.Skills, x.FriendshipPoints, x.StatusType)
        {
        }

        static ValiantHero()
        {
            // Field indices 0 to 6 here are the same numbers the Get and Set switches use.
            // Changing a name, type or index in one place without the others misaligns reading and
            // writing.
            TypeRepository.Register(typeof(ValiantHero), new MergedChildTypeInfo(typeof(ValiantHero), new[]
            {
                new RecordFieldInfo(typeof(ValiantInfo), "info", 0),
                new RecordFieldInfo(typeof(int), "equipment_suite_id", 1),
                new RecordFieldInfo(typeof(RecoverableValueSet), "battle_increments", 2),
                new RecordFieldInfo(typeof(RecoverableValueSet), "boss_increments", 3),
                new RecordFieldInfo(typeof(AbilityLearning[]), "skills", 4),
                new RecordFieldInfo(typeof(ValiantFriendshipPoint[]), "friendship_points", 5),
                new RecordFieldInfo(typeof(HeroStatusType), "status_type", 6),
            }, -1335568260, New, 1, null));
        }

        private static ValiantHero New() => new ValiantHero();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Info;
                case 1: return EquipmentSuiteId;
                case 2: return BattleIncrements;
                case 3: return BossIncrements;
                case 4: return Skills;
                case 5: return FriendshipPoints;
                case 6: return StatusType;
                default: return null;
            }
        }

        /// <summary>
        /// Unknown indices are ignored. Each cast throws if the value has the wrong type, and a
        /// null value for index 1 or 6 fails to unbox.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Info = (ValiantInfo)value; break;
                case 1: EquipmentSuiteId = (int)value; break;
                case 2: BattleIncrements = (RecoverableValueSet)value; break;
                case 3: BossIncrements = (RecoverableValueSet)value; break;
                case 4: Skills = (AbilityLearning[])value; break;
                case 5: FriendshipPoints = (ValiantFriendshipPoint[])value; break;
                case 6: StatusType = (HeroStatusType)value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Only Info is forwarded the master repository; the increment sets receive only the
            // sync repository.
            if (Info != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository<MasterRepository>(Info, repository);
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (BattleIncrements != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository<SyncRepository>(BattleIncrements, repository);
            if (BossIncrements != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository<SyncRepository>(BossIncrements, repository);
        }
    }
}
