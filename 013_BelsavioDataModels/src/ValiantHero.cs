/*
 * Represents a hero, the Valiant subtype whose discriminator is ValiantType.Hero, with a status
 * that decides both its expiration date and whether it counts as missing. A Dead hero expires at
 * the current server time plus Life.RecoveryTime; any other status never expires. The static
 * constructor registers seven fields as a merged child type, and the accessors map those indices
 * to properties. One SetRepository wires the inventory repository into the battle and boss
 * increment sets, and the other wires the master repository into Info. ExpiredDate and
 * CreateDummyValiantHero read the inventory clock, so the inventory repository must be set first.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
using System;

namespace Belsavio.DataModels
{
    /// <summary>
	/// 英雄
	/// </summary>
	public class ValiantHero : Valiant,  IExpiration, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        /// <summary>
        /// 離脱可能な期限日時
        /// </summary>
        DateTimeOffset IExpiration.ExpiredDate => StatusType == HeroStatusType.Dead ? _inventories.Time.CurrentServerTime + Life.RecoveryTime : ExpirationExtensions.Eternal;


        /// <summary>
        /// スペアサーバの行方不明時にも非表示にしない。
        /// 捕虜・封印は陣形に組み込み可能のため。
        /// </summary>
        public bool IsMissing => StatusType == HeroStatusType.Captured || StatusType == HeroStatusType.Sealed;


        /// <summary>
        /// ダミー英雄を作成する。
        /// 経験値は元の英雄と同じ。
        /// ステータスなどは存在しない。
        /// ソートキーバグ修正専用。
        /// </summary>
        /// <returns></returns>
        public ValiantHero CreateDummyValiantHero()
        {
            // Both recoverable sets are stamped with this one server time; the read fails if no
            // SyncRepository has been set.
            var now = _inventories.Time.CurrentServerTime;
            // The dummy shares this hero's Info and Skills objects by reference. It gets one Life
            // value and one Energy value, each built from the arguments 1, 1, 1, plus an empty
            // friendship array and Active status; the chained With calls then pass on this hero's
            // two repositories.
            return new ValiantHero(
                Info,
                EquipmentSuiteId,
                battleIncrements: new RecoverableValueSet(now, new[] { new RecoverableValue(ParameterCode.Life, 1, 1, 1) }),
                bossIncrements: new RecoverableValueSet(now, new[] { new RecoverableValue(ParameterCode.Energy, 1, 1, 1) }),
                skills: Skills,
                friendshipPoints: new ValiantFriendshipPoint[0],
                statusType: HeroStatusType.Active).With(_masters).With(_inventories);
        }


        /// <summary>
        /// TypeDiscriminator
        /// </summary>
        public override ValiantType Discriminator => ValiantType.Hero;


        /// <summary>
        /// 状態。
        /// </summary>
        public HeroStatusType StatusType { get; set; }


        /// <summary>
        /// The registered factory uses this constructor; the fields are then filled through Set.
        /// </summary>
        public ValiantHero() { }

        /// <summary>
        /// Assigns the fields only; repositories are supplied afterwards through SetRepository or
        /// With.
        /// </summary>
        public ValiantHero(
            ValiantInfo info,
            int equipmentSuiteId,
            RecoverableValueSet battleIncrements,
            RecoverableValueSet bossIncrements,
            AbilityLearning[] skills,
            ValiantFriendshipPoint[] friendshipPoints,
            HeroStatusType statusType)
        {
            Info = info;
            EquipmentSuiteId = equipmentSuiteId;
            BattleIncrements = battleIncrements;
            BossIncrements = bossIncrements;
            Skills = skills;
            FriendshipPoints = friendshipPoints;
            StatusType = statusType;
        }

        static ValiantHero()
        {
            // The field list fixes indices 0 to 6 for the accessors; equipment_suite_id and
            // status_type are the two entries flagged true, matching the indices that GetNumber
            // and SetNumber accept.
            TypeRepository.Register(typeof(ValiantHero), new MergedChildTypeInfo(typeof(ValiantHero), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(ValiantInfo),"info",0,false),
                new RecordFieldInfo(typeof(int),"equipment_suite_id",1,true),
                new RecordFieldInfo(typeof(RecoverableValueSet),"battle_increments",2,false),
                new RecordFieldInfo(typeof(RecoverableValueSet),"boss_increments",3,false),
                new RecordFieldInfo(typeof(AbilityLearning[]),"skills",4,false),
                new RecordFieldInfo(typeof(ValiantFriendshipPoint[]),"friendship_points",5,false),
                new RecordFieldInfo(typeof(HeroStatusType),"status_type",6,true),
            }, -900788462, () => new ValiantHero(), 1));
        }

        /// <summary>
        /// Values come back boxed, StatusType as a boxed enum; unknown indices give null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Info;
                case 1:
                    return EquipmentSuiteId;
                case 2:
                    return BattleIncrements;
                case 3:
                    return BossIncrements;
                case 4:
                    return Skills;
                case 5:
                    return FriendshipPoints;
                case 6:
                    return StatusType;
            }
            return null;
        }
        /// <summary>
        /// Only indices 1 and 6 are numeric, and StatusType is converted through its int value;
        /// every other index returns default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 1:
                    return EquipmentSuiteId;
                case 6:
                    return (int)StatusType;
            }
            return default(Number);
        }


        /// <summary>
        /// Each cast must match the registered type, for example a boxed int for index 1; indices
        /// outside 0 to 6 are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Info = (ValiantInfo)value;
                    break;
                case 1:
                    EquipmentSuiteId = (int)value;
                    break;
                case 2:
                    BattleIncrements = (RecoverableValueSet)value;
                    break;
                case 3:
                    BossIncrements = (RecoverableValueSet)value;
                    break;
                case 4:
                    Skills = (AbilityLearning[])value;
                    break;
                case 5:
                    FriendshipPoints = (ValiantFriendshipPoint[])value;
                    break;
                case 6:
                    StatusType = (HeroStatusType)value;
                    break;
            }
        }

        /// <summary>
        /// Index 6 goes from Number to int to HeroStatusType without a range check, so any integer
        /// is stored, even one with no named member.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 1:
                    EquipmentSuiteId = value;
                    break;
                case 6:
                    StatusType = (HeroStatusType)(int)value;
                    break;
            }
        }

        #region IDependent

        /// <summary>
        /// Stores the inventory repository that ExpiredDate and CreateDummyValiantHero rely on,
        /// then forwards it to both increment sets when they are present.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            BattleIncrements?.SetRepository(repository);
            BossIncrements?.SetRepository(repository);
        }

        /// <summary>
        /// Forwards the repository only to Info; Skills and FriendshipPoints are not given it here.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            Info?.SetRepository(repository);
        }
        #endregion
    }
}
