/*
 * Models one march on the field map: its route, timing and troops, plus state derived from the
 * player's own data in the sync repository. Position is a linear interpolation between
 * ActualOrigin and Destination over StartDate to FinishDate. When an OriginalJob summary exists,
 * ActualOrigin is moved to where that earlier route stood at this march's StartDate. IsEnemy and
 * IsReinforcementForPlayer are computed once and cached, and JobMarchComparer sorts on them. Both
 * SetRepository calls must run before any member that reads _inventories or _masters.
 * Serialization goes through a registered field table whose indexes match the Get and Set
 * switches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using Belsavio.DataModels;

namespace Belsavio.DataModels
{
    public class JobMarch : Job, IIdentifiable, IOperationalJob, IBattleJob, IExpiration, IJobSoldier, IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        /// <summary>
        /// Added to FinishDate in CreateFillingInJob, so the dummy both starts and finishes this
        /// many seconds after this march arrives.
        /// </summary>
        private const int FieldAttackAnimationTime = 5;	//攻撃開始前にかかる余韻時間（秒）
        
        /// <summary>
        /// Uses ShiftedId of the original job's id only when OriginalJob's UserId equals this
        /// march's user id; in every other case, OriginalId is the identity.
        /// </summary>
        Identity IIdentifiable.Id => (Identity)(OriginalJob?.UserId == UserOutline.Id ? ShiftedId(OriginalJob.OriginalId) : OriginalId);
        
        /// <summary>
        /// IsDummy compares OriginalId against this value, and CreateFillingInJob assigns it.
        /// </summary>
        private const int DummyJobId = -1;
        
        /// <summary>
        /// 行進中のJob.original_job.iが自分の場合、int.maxvalue/2以下のランダム数字。
        /// 同じ人が他の人を攻撃している場合もiが同じになるので、
        /// もし他の人の自分への攻撃がその時間内に返ってくると、ボールのIDが被ってしまう問題がある。
        /// 被らないように元のIDシフトする
        /// </summary>
        public static int ShiftedId(int id) => id + int.MaxValue / 2;

        /// <summary>戻る途中なら Staying, それ意外なら Movingを取得</summary>
        public JobMarchStatusType MarchStatusType
        {
            // Returns Staying only for a GoBack march whose StartDate is still ahead of the
            // current server time. Every other type or time gives Moving, and reading this needs
            // the sync repository.
            get
            {
                if (MarchType == MarchType.GoBack && _inventories.Time.CurrentServerTime < StartDate)
                    return JobMarchStatusType.Staying;
                return JobMarchStatusType.Moving;
            }
        }

        /// <summary>
        /// 行進中ボールのダミーかどうか
        /// </summary>
        public bool IsDummy => OriginalId == DummyJobId;

        /// <summary>
        /// 行進中ボール消えたとき用のダミーを返す
        /// </summary>
        public JobMarch CreateFillingInJob()
        {
            // The dummy has zero duration because its finish equals its start.
            var fillingInJobStartDate = FinishDate.AddSeconds(FieldAttackAnimationTime);
            var fillingInJobFinishDate = fillingInJobStartDate;
            // Go and RallyAttack get a city-attack result built with victory false and the dummy
            // flag true. Every other type gets the field-boss dummy, so ArrivalResult.IsDummy is
            // true in either case.
            var arrivalResult = MarchType == MarchType.Go || MarchType == MarchType.RallyAttack
                ? (MarchArrivalResult) new MarchArrivalResultAttackCity(false, true)
                : new MarchArrivalResultAttackFieldBossDummy();
            // Origin and Destination are swapped and the type is GoBack, so the dummy reads as the
            // return leg. OriginalJob summarises this march, so the dummy's ActualOrigin is
            // derived from this route. The constructor deep-clones the passed objects, and this
            // job's two repositories are then handed to the copy.
            var fillingInJob = new JobMarch(
                originalId: DummyJobId,
                startDate: fillingInJobStartDate,
                finishDate: fillingInJobFinishDate,
                originalFinishDate: null,
                cancelTypeInternal: null,
                canHelpRequest: null,
                helpInfo: null,
                origin: Destination,
                destination: Origin,
                userOutline: UserOutline,
                valiantInfo: ValiantInfo,
                soldiers: Soldiers,
                animationId: AnimationId,
                marchType: MarchType.GoBack,
                resources: Resources,
                originalJob: new JobMarchSummary(OriginalId, UserOutline.Id, StartDate, FinishDate, Origin, Destination, MarchType, DestinationInfo),
                destinationInfo: DestinationInfo,
                arrivalResult: arrivalResult,
                totalSoldiers: null,
                rallyAttackId: null,
                withAdditional: WithAdditional);
            ((IDependent<SyncRepository>)fillingInJob).SetRepository(_inventories);
            ((IDependent<MasterRepository>)fillingInJob).SetRepository(_masters);
            return fillingInJob; 
        }

        /// <summary> 他国による攻撃かどうか </summary>
        public bool IsEnemy
        {
            // The first read stores the answer in _isEnemy. Later changes to MarchType, positions,
            // DestinationInfo or the player's city are not picked up.
            get => _isEnemy ?? (_isEnemy = GetIsEnemy()).Value;
        }
        private bool? _isEnemy;
        /// <summary>
        /// Only the four types accepted by CanBeEnemy, sent by a user whose relationship is Other,
        /// can count as enemy.
        /// </summary>
        private bool GetIsEnemy()
        {
            if (!CanBeEnemy(MarchType))
                return false;
            if (Relationship != UserRelationship.Other)
                return false;
            var city = _inventories.CityPosition.Item;
            // A march heading to the player's own city is always enemy.
            if (Destination == city)
                return true;
            // A march leaving the player's city that carries an arrival result is also enemy, as
            // on the way back from hitting the city.
            if (Origin == city && ArrivalResult != null)
                return true;
            // 敵対同盟による友軍への攻撃であれば
            var attackerTag = _inventories.User.Item.Alliance?.Tag;
            if (string.IsNullOrEmpty(attackerTag))
                return false;
            var targetHolder = DestinationInfo as IAllianceTagHolder;
            // Only destinations that implement IAllianceTagHolder can match. Any other destination
            // type, including a null DestinationInfo, gives false.
            if (targetHolder == null)
                return false;
            return targetHolder.AllianceTag == attackerTag;
        }
        /// <summary>
        /// Go, GoBack, Scout and RallyAttack return true; every other march type returns false.
        /// </summary>
        private static bool CanBeEnemy(MarchType type)
        {
            switch (type)
            {
                case MarchType.Go:
                case MarchType.GoBack:
                case MarchType.Scout:
                case MarchType.RallyAttack:
                    return true;
            }
            return false;
        }
        
        /// <summary> 自国への増援かどうか </summary>
        internal bool IsReinforcementForPlayer
        {
            // Computed once and cached the same way as IsEnemy.
            get => _isReinforcementForPlayer ?? (_isReinforcementForPlayer = GetReinforcementForPlayer()).Value;
        }
        private bool? _isReinforcementForPlayer;
        /// <summary>
        /// All three must hold: the sender is Allied, the type is Reinforcement, and the
        /// destination is the player's city.
        /// </summary>
        private bool GetReinforcementForPlayer()
        {
            return Relationship == UserRelationship.Allied
                && MarchType == MarchType.Reinforcement
                && Destination == _inventories.CityPosition.Item;
        }

        /// <summary>
        /// ラリーでの集結結果を表示する用
        /// </summary>
        public IEnumerable<Soldier> GetTotalSoldiers()
        {
            // Rally attacks use TotalSoldiers, which stays null if the record never supplied it.
            // Every other type falls back to Soldiers.
            return MarchType == MarchType.RallyAttack ? TotalSoldiers : Soldiers;
        }
        
        public MarchTargetType MarchTargetType
        {
            get
            {
                // DestinationInfo is dereferenced without a null check, so it must be set before
                // this is read. Discriminators other than CrystalCastle and User map to None.
                if (DestinationInfo.Discriminator == FieldDestinationInfoType.CrystalCastle)
                {
                    return MarchTargetType.CrystalCastle;
                }
                if (DestinationInfo.Discriminator == FieldDestinationInfoType.User)
                {
                    return MarchTargetType.PlayerEmpire;
                }
                return MarchTargetType.None;
            }
        }

        /// <summary> 行進の出発点を取得 </summary>
        public PositionVector ActualOrigin
        {
            get
            {
                // _start begins as Invalid and is replaced by the first valid start position, so
                // the computation runs once per instance.
                if(!_start.IsValid)
                    _start = GetStartPosition();
                return _start;
            }
        }
        private PositionVector _start = PositionVector.Invalid;
        private PositionVector GetStartPosition()
        {
            // 本来の出発点が追加情報から取得出来ない場合
            if (OriginalJob == null)
                return Origin.AsVector();
            // 作り変えによってずれた出発点座標を作り変え前の到達点から出発したことにする
            var progress = (StartDate.Normalize(OriginalJob.StartDate, OriginalJob.FinishDate));
            // The start point lies on the original route at the fraction Normalize gives for
            // StartDate within the original job's start and finish window.
            return GetPosition(OriginalJob.Origin.AsVector(), OriginalJob.Destination.AsVector(), progress);
        }
        /// <summary> 指定した時刻における行進の位置を取得 </summary>
        public PositionVector GetPosition(DateTimeOffset now)
        {
            // Before departure, the march sits at its start point. After that, the position
            // depends on Normalize over this march's own window.
            if (now < StartDate)
                return ActualOrigin;
            return GetPosition(ActualOrigin, Destination.AsVector(), GetMarchProgress(now));
        }

        private float GetMarchProgress(DateTimeOffset now)
            => now.Normalize(StartDate, FinishDate);

        /// <summary>
        /// Uses the current server time from the sync repository.
        /// </summary>
        public PositionVector GetPosition()
            => this.GetPosition(_inventories.Time.CurrentServerTime);

        /// <summary>
        /// Computes origin plus progress times the route vector. For example, origin (0,0),
        /// destination (10,4) and progress 0.5 give (5,2).
        /// </summary>
        private static PositionVector GetPosition(PositionVector origin, PositionVector destination, float progress)
        {
            // Identical endpoints return the origin directly, whatever the progress.
            if (origin == destination)
                return origin;
            var vec = destination - origin;
            return (progress * vec) + origin;
        }

        public ValiantInfo GetValiant() => ValiantInfo;
        IUser IBattleJob.User => UserOutline;
        /// <summary>
        /// Not a record field and not copied by the copy constructor, so every copy starts false.
        /// </summary>
        public bool IsPlayers { get; set; }
        /// <summary>
        /// Converts by the underlying enum value of MarchType.
        /// </summary>
        public OperationType OperationType => (OperationType)MarchType;
        IEnumerable<Soldier> IJobSoldier.Soldiers => Soldiers;

        public override JobType Discriminator => JobType.March;

        public PositionIndex Origin { get; set; }
        public PositionIndex Destination { get; set; }
        public UserOutline UserOutline { get; set; }
        public ValiantInfo ValiantInfo { get; set; }
        public Soldier[] Soldiers { get; set; }
        public int AnimationId { get; set; }
        public MarchType MarchType { get; set; }
        public ParameterIndexedValue[] Resources { get; set; }
        public JobMarchSummary OriginalJob { get; set; }
        public FieldDestinationInfo DestinationInfo { get; set; }
        public MarchArrivalResult ArrivalResult { get; set; }
        public Soldier[] TotalSoldiers { get; set; }
        public int? RallyAttackId { get; set; }
        public bool? WithAdditional { get; set; }

        /// <summary>
        /// Used by New for record deserialization, and leaves every property at its default.
        /// </summary>
        public JobMarch()
        {
        }

        /// <summary>
        /// Each non-null reference argument is deep-cloned, and each sequence becomes a new array
        /// of clones. A null argument leaves the property unset. Repositories are not set here, so
        /// the caller must call both SetRepository methods.
        /// </summary>
        public JobMarch(int originalId, DateTimeOffset startDate, DateTimeOffset finishDate, DateTimeOffset? originalFinishDate, JobCancelType? cancelTypeInternal, bool? canHelpRequest, AllianceHelpInfo helpInfo, PositionIndex origin, PositionIndex destination, UserOutline userOutline, ValiantInfo valiantInfo, IEnumerable<Soldier> soldiers, int animationId, MarchType marchType, IEnumerable<ParameterIndexedValue> resources, JobMarchSummary originalJob, FieldDestinationInfo destinationInfo, MarchArrivalResult arrivalResult, IEnumerable<Soldier> totalSoldiers, int? rallyAttackId, bool? withAdditional)
        {
            OriginalId = originalId;
            StartDate = startDate;
            FinishDate = finishDate;
            OriginalFinishDate = originalFinishDate;
            CancelTypeInternal = cancelTypeInternal;
            CanHelpRequest = canHelpRequest;
            if (helpInfo != null)
                HelpInfo = ClonerExtensions.DeepClone(helpInfo);
            Origin = origin;
            Destination = destination;
            if (userOutline != null)
                UserOutline = ClonerExtensions.DeepClone(userOutline);
            if (valiantInfo != null)
                ValiantInfo = ClonerExtensions.DeepClone(valiantInfo);
            if (soldiers != null)
                Soldiers = soldiers.Select(soldier => ClonerExtensions.DeepClone(soldier)).ToArray();
            AnimationId = animationId;
            MarchType = marchType;
            if (resources != null)
                Resources = resources.Select(resource => ClonerExtensions.DeepClone(resource)).ToArray();
            if (originalJob != null)
                OriginalJob = ClonerExtensions.DeepClone(originalJob);
            if (destinationInfo != null)
                DestinationInfo = ClonerExtensions.DeepClone(destinationInfo);
            if (arrivalResult != null)
                ArrivalResult = ClonerExtensions.DeepClone(arrivalResult);
            if (totalSoldiers != null)
                TotalSoldiers = totalSoldiers.Select(soldier => ClonerExtensions.DeepClone(soldier)).ToArray();
            RallyAttackId = rallyAttackId;
            WithAdditional = withAdditional;
        }

        /// <summary>
        /// Copies only the record fields, through the cloning constructor. IsPlayers, the cached
        /// flags and the repositories are not carried over.
        /// </summary>
        public JobMarch(JobMarch x)
            : this(x.OriginalId, x.StartDate, x.FinishDate, x.OriginalFinishDate, x.CancelTypeInternal, x.CanHelpRequest, x.HelpInfo, x.Origin, x.Destination, x.UserOutline, x.ValiantInfo, x.Soldiers, x.AnimationId, x.MarchType, x.Resources, x.OriginalJob, x.DestinationInfo, x.ArrivalResult, x.TotalSoldiers, x.RallyAttackId, x.WithAdditional)
        {
        }

        static JobMarch()
        {
            // Each field's index here must match the case with the same number in Get and Set.
            // Adding or reordering a field means changing all three together.
            TypeRepository.Register(typeof(JobMarch), new MergedChildTypeInfo(typeof(JobMarch), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1),
                new RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 2),
                new RecordFieldInfo(typeof(DateTimeOffset?), "original_finish_date", 3),
                new RecordFieldInfo(typeof(JobCancelType?), "cancel_type", 4),
                new RecordFieldInfo(typeof(bool?), "can_help_request", 5),
                new RecordFieldInfo(typeof(AllianceHelpInfo), "help_info", 6),
                new RecordFieldInfo(typeof(PositionIndex), "origin", 7),
                new RecordFieldInfo(typeof(PositionIndex), "destination", 8),
                new RecordFieldInfo(typeof(UserOutline), "user_outline", 9),
                new RecordFieldInfo(typeof(ValiantInfo), "valiant_info", 10),
                new RecordFieldInfo(typeof(Soldier[]), "soldiers", 11),
                new RecordFieldInfo(typeof(int), "animation_id", 12),
                new RecordFieldInfo(typeof(MarchType), "march_type", 13),
                new RecordFieldInfo(typeof(ParameterIndexedValue[]), "resources", 14),
                new RecordFieldInfo(typeof(JobMarchSummary), "original_job", 15),
                new RecordFieldInfo(typeof(FieldDestinationInfo), "destination_info", 16),
                new RecordFieldInfo(typeof(MarchArrivalResult), "arrival_result", 17),
                new RecordFieldInfo(typeof(Soldier[]), "total_soldiers", 18),
                new RecordFieldInfo(typeof(int?), "rally_attack_id", 19),
                new RecordFieldInfo(typeof(bool?), "with_additional", 20),
            }, 1211518318, New, 1, (Func<object, IRecordAccessor>)null));
        }

        private static JobMarch New() => new JobMarch();

        /// <summary>
        /// Index 0 returns OriginalId, registered under "id". An unknown index returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return OriginalId;
                case 1: return StartDate;
                case 2: return FinishDate;
                case 3: return OriginalFinishDate;
                case 4: return CancelTypeInternal;
                case 5: return CanHelpRequest;
                case 6: return HelpInfo;
                case 7: return Origin;
                case 8: return Destination;
                case 9: return UserOutline;
                case 10: return ValiantInfo;
                case 11: return Soldiers;
                case 12: return AnimationId;
                case 13: return MarchType;
                case 14: return Resources;
                case 15: return OriginalJob;
                case 16: return DestinationInfo;
                case 17: return ArrivalResult;
                case 18: return TotalSoldiers;
                case 19: return RallyAttackId;
                case 20: return WithAdditional;
            }
            return null;
        }

        /// <summary>
        /// Each value is cast to the field's exact type, so a value of another type throws. An
        /// unknown index is ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: OriginalId = (int)value; break;
                case 1: StartDate = (DateTimeOffset)value; break;
                case 2: FinishDate = (DateTimeOffset)value; break;
                case 3: OriginalFinishDate = (DateTimeOffset?)value; break;
                case 4: CancelTypeInternal = (JobCancelType?)value; break;
                case 5: CanHelpRequest = (bool?)value; break;
                case 6: HelpInfo = (AllianceHelpInfo)value; break;
                case 7: Origin = (PositionIndex)value; break;
                case 8: Destination = (PositionIndex)value; break;
                case 9: UserOutline = (UserOutline)value; break;
                case 10: ValiantInfo = (ValiantInfo)value; break;
                case 11: Soldiers = (Soldier[])value; break;
                case 12: AnimationId = (int)value; break;
                case 13: MarchType = (MarchType)value; break;
                case 14: Resources = (ParameterIndexedValue[])value; break;
                case 15: OriginalJob = (JobMarchSummary)value; break;
                case 16: DestinationInfo = (FieldDestinationInfo)value; break;
                case 17: ArrivalResult = (MarchArrivalResult)value; break;
                case 18: TotalSoldiers = (Soldier[])value; break;
                case 19: RallyAttackId = (int?)value; break;
                case 20: WithAdditional = (bool?)value; break;
            }
        }

        /// <summary>
        /// Stores the master repository and passes it on to each non-null nested object, including
        /// ValiantInfo and ArrivalResult.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (UserOutline != null)
                DependentExtensions.SetRepository<MasterRepository>(UserOutline, repository);
            if (ValiantInfo != null)
                DependentExtensions.SetRepository<MasterRepository>(ValiantInfo, repository);
            if (Soldiers != null)
                DependentExtensions.SetRepository<Soldier, MasterRepository>(Soldiers, repository);
            if (OriginalJob != null)
                DependentExtensions.SetRepository<MasterRepository>(OriginalJob, repository);
            if (DestinationInfo != null)
                DependentExtensions.SetRepository<MasterRepository>(DestinationInfo, repository);
            if (ArrivalResult != null)
                DependentExtensions.SetRepository<MasterRepository>(ArrivalResult, repository);
            if (TotalSoldiers != null)
                DependentExtensions.SetRepository<Soldier, MasterRepository>(TotalSoldiers, repository);
        }

        /// <summary>
        /// ValiantInfo and ArrivalResult are not given the sync repository here, unlike in the
        /// master cascade.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (UserOutline != null)
                DependentExtensions.SetRepository<SyncRepository>(UserOutline, repository);
            if (Soldiers != null)
                DependentExtensions.SetRepository<Soldier, SyncRepository>(Soldiers, repository);
            if (OriginalJob != null)
                DependentExtensions.SetRepository<SyncRepository>(OriginalJob, repository);
            if (DestinationInfo != null)
                DependentExtensions.SetRepository<SyncRepository>(DestinationInfo, repository);
            if (TotalSoldiers != null)
                DependentExtensions.SetRepository<Soldier, SyncRepository>(TotalSoldiers, repository);
        }

        /// <summary>
        /// Looks up the rally in the sync repository's rally list by RallyAttackId.
        /// </summary>
        public InventoryItemHolder<RallyAttackInfo> RallyAttack
            => InventoryItemHolder.GetItemHolder<RallyAttackInfo>(_inventories.RallyAttacks, RallyAttackId);
    }

    public static class MarchTargetTypeExtensions
    {
        /// <summary>
        /// True only when every bit of target is set in self. For example, self A|B with target A
        /// gives true, while target A|C gives false.
        /// </summary>
        public static bool HasFlag(this MarchTargetType self, MarchTargetType target) => (self & target) == target;
    }

    public class JobMarchComparer : IComparer<JobMarch>
    {
        /// <summary>
        /// Sorts by relationship rank, highest first (j2 is compared against j1). Then outbound
        /// types come before the rest. Then the earlier FinishDate comes first, and finally the
        /// smaller OriginalId.
        /// </summary>
        public int Compare(JobMarch j1, JobMarch j2)
        {
            // ユーザー関係によるソート
            var userRelationShipOrder = GetUserRelationshipOrder(j2).CompareTo(GetUserRelationshipOrder(j1));
            if (userRelationShipOrder != 0)
                return userRelationShipOrder;
            
            // 行進タイプによるソート
            var marchTypeOrder = GetMarchTypeOrder(j2.MarchType).CompareTo(GetMarchTypeOrder(j1.MarchType));
            if (marchTypeOrder != 0)
                return marchTypeOrder;
            
            // 到着時間でのソート
            var dateOrder = j1.FinishDate.Ticks.CompareTo(j2.FinishDate.Ticks);
            if (dateOrder != 0)
                return dateOrder;
            
            // 最終的にID順にする
            return j1.OriginalId.CompareTo(j2.OriginalId);
        }

        /// <summary>
        /// Self is 6, enemy 5, an allied reinforcement to the player 4, allied Go or RallyAttack 3,
        /// other Go or RallyAttack 2, any other allied march 1, and anything else 0. So an enemy
        /// march sorts above a reinforcement to the player.
        /// </summary>
        private static int GetUserRelationshipOrder(JobMarch job)
        {
            var relationship = job.Relationship;
            var isEnemy = job.IsEnemy;
            var isReinforcementForPlayer = job.IsReinforcementForPlayer;
            
            switch (relationship)
            {
                case UserRelationship.Self:
                    return 6;
                case UserRelationship.Other:
                    if(isEnemy)
                        return 5;
                    if (job.MarchType == MarchType.Go || job.MarchType == MarchType.RallyAttack)
                        return 2;
                    return 0;
                case UserRelationship.Allied:
                    if (isReinforcementForPlayer)
                        return 4;
                    if (job.MarchType == MarchType.Go || job.MarchType == MarchType.RallyAttack)
                        return 3;
                    return 1;
            }
            return 0;
        }
        
        /// <summary>
        /// The listed outbound types rank 1. GoBack and any unlisted type rank 0, so they sort
        /// after outbound marches of the same relationship rank.
        /// </summary>
        private static int GetMarchTypeOrder(MarchType type)
        {
            switch (type)
            {
                case MarchType.Go:
                case MarchType.GoFieldBoss:
                case MarchType.Reinforcement:
                case MarchType.Scout:
                case MarchType.Collection:
                case MarchType.Transport:
                case MarchType.RallyMarshal:
                case MarchType.RallyAttack:
                    return 1;
            }
            return 0;
        }
    }
}
