/*
 * Describes a rally preparation job that stores only a RallyAttackId plus its user, valiant and
 * soldiers, and takes its positions from the rally record in the sync repository. GetPosition,
 * Destination and IsPromoters all go through RallyAttack, which fetches the holder by id on each
 * access. When the holder has no item, they fall back to PositionIndex.Invalid or false. Field
 * registration, the IRecordAccessor switches and the repository wiring follow the same index
 * pattern as the other job classes. A small extension class adds IsPlayers for any IBattleJob.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelneLio.Inventories;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class JobRallyPreparation : Job, IOperationalJob, IBattleJob, IExpiration, IJobSoldier, IIdentifiable,
                                       IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        IUser IBattleJob.User => UserOutline;

        ValiantInfo IBattleJob.GetValiant() => ValiantInfo;

        /// <summary>
        /// Returns the promoter's position as a vector. When RallyAttack has no item,
        /// PositionIndex.Invalid is converted instead, so the caller still gets a vector.
        /// </summary>
        public PositionVector GetPosition() => (RallyAttack.Item?.Promoter.Position ?? PositionIndex.Invalid).AsVector();
        /// <summary>
        /// Falls back to PositionIndex.Invalid both when there is no item and when the item's
        /// Destination is null.
        /// </summary>
        public PositionIndex Destination => RallyAttack.Item?.Destination?.Position ?? PositionIndex.Invalid;

        /// <summary>
        /// Compares the promoter owner's id with this job's user id. With no item the left side is
        /// null, and the lifted == then yields false.
        /// </summary>
        public bool IsPromoters => RallyAttack.Item?.Promoter.Owner.Id == UserOutline.Id;

        public OperationType OperationType => OperationType.RallyPreparation;

        IEnumerable<Soldier> IJobSoldier.Soldiers => Soldiers;

        public override JobType Discriminator => JobType.RallyPreparation;

        [Traversal(TraversalTypes.Reference, typeof(RallyAttackInfo))]
        [Integer(0), Gteq(1)]
        public int RallyAttackId { get; set; }

        [SeriesThreshold(SeriesRank.Optional)]
        public UserOutline UserOutline { get; set; }

        public ValiantInfo ValiantInfo { get; set; }

        [SeriesThreshold(SeriesRank.Required)]
        [Required]
        [ArraySize(1)]
        public Soldier[] Soldiers { get; set; }

        /// <summary>
        /// Leaves all properties at their defaults; New uses this constructor as the registered
        /// factory.
        /// </summary>
        public JobRallyPreparation() { }

        /// <summary>
        /// Non-null HelpInfo, UserOutline and ValiantInfo are passed through DeepClone, and
        /// soldiers are cloned one by one into a new array. Null arguments leave their properties
        /// null, and RallyAttackId is stored as given.
        /// </summary>
        public JobRallyPreparation(int originalId, DateTimeOffset startDate, DateTimeOffset finishDate,
                                   DateTimeOffset? originalFinishDate, JobCancelType? cancelTypeInternal,
                                   bool? canHelpRequest, AllianceHelpInfo helpInfo, int rallyAttackId,
                                   UserOutline userOutline, ValiantInfo valiantInfo, IEnumerable<Soldier> soldiers)
        {
            OriginalId = originalId;
            StartDate = startDate;
            FinishDate = finishDate;
            OriginalFinishDate = originalFinishDate;
            CancelTypeInternal = cancelTypeInternal;
            CanHelpRequest = canHelpRequest;
            if (helpInfo != null) HelpInfo = helpInfo.DeepClone();
            RallyAttackId = rallyAttackId;
            if (userOutline != null) UserOutline = userOutline.DeepClone();
            if (valiantInfo != null) ValiantInfo = valiantInfo.DeepClone();
            if (soldiers != null) Soldiers = soldiers.Select(s => s.DeepClone()).ToArray();
        }

        /// <summary>
        /// Forwards x's fields to the main constructor, so the copy gets the same DeepClone
        /// handling; x must not be null.
        /// </summary>
        public JobRallyPreparation(JobRallyPreparation x)
            : this(x.OriginalId, x.StartDate, x.FinishDate, x.OriginalFinishDate, x.CancelTypeInternal,
                   x.CanHelpRequest, x.HelpInfo, x.RallyAttackId, x.UserOutline, x.ValiantInfo, x.Soldiers)
        {
        }

        /// <summary>
        /// Index 7 is rally_attack_id, followed by user outline, valiant info and soldiers at
        /// indices 8 to 10, the order the Get and Set switches use.
        /// </summary>
        static JobRallyPreparation()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1),
                new RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 2),
                new RecordFieldInfo(typeof(DateTimeOffset?), "original_finish_date", 3),
                new RecordFieldInfo(typeof(JobCancelType?), "cancel_type", 4),
                new RecordFieldInfo(typeof(bool?), "can_help_request", 5),
                new RecordFieldInfo(typeof(AllianceHelpInfo), "help_info", 6),
                new RecordFieldInfo(typeof(int), "rally_attack_id", 7),
                new RecordFieldInfo(typeof(UserOutline), "user_outline", 8),
                new RecordFieldInfo(typeof(ValiantInfo), "valiant_info", 9),
                new RecordFieldInfo(typeof(Soldier[]), "soldiers", 10),
            };
            TypeRepository.Register(typeof(JobRallyPreparation),
                new MergedChildTypeInfo(typeof(JobRallyPreparation), fields, -92704758,
                                        New, 15, (Func<object, IRecordAccessor>)null));
        }

        private static JobRallyPreparation New() => new JobRallyPreparation();

        /// <summary>
        /// Any index outside 0 to 10 returns null.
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
                case 7: return RallyAttackId;
                case 8: return UserOutline;
                case 9: return ValiantInfo;
                case 10: return Soldiers;
                default: return null;
            }
        }

        /// <summary>
        /// Unboxing requires the exact boxed type, for example an int at index 7 and a Soldier[] at
        /// index 10. Unknown indices are ignored, and values are stored without cloning.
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
                case 7: RallyAttackId = (int)value; break;
                case 8: UserOutline = (UserOutline)value; break;
                case 9: ValiantInfo = (ValiantInfo)value; break;
                case 10: Soldiers = (Soldier[])value; break;
            }
        }

        /// <summary>
        /// Passes the master repository to UserOutline, ValiantInfo and the soldier array when
        /// present. Children assigned after this call do not receive it.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (UserOutline != null) DependentExtensions.SetRepository<MasterRepository>(UserOutline, repository);
            if (ValiantInfo != null) DependentExtensions.SetRepository<MasterRepository>(ValiantInfo, repository);
            if (Soldiers != null) DependentExtensions.SetRepository<Soldier, MasterRepository>(Soldiers, repository);
        }

        /// <summary>
        /// Must run before GetPosition, Destination, IsPromoters or RallyAttack are used, because
        /// they read _inventories.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (UserOutline != null) DependentExtensions.SetRepository<SyncRepository>(UserOutline, repository);
            if (Soldiers != null) DependentExtensions.SetRepository<Soldier, SyncRepository>(Soldiers, repository);
        }

        /// <summary>
        /// Fetched from the rally inventory by RallyAttackId on every access with nothing cached,
        /// so each read reflects the inventory's current state.
        /// </summary>
        public InventoryItemHolder<RallyAttackInfo> RallyAttack
            => _inventories.RallyAttacks.GetItemHolder(RallyAttackId);
    }

    public static class BattleJobExtensions
    {
        /// <summary>
        /// True only when the job's User has the Self relationship. For the battle jobs in this
        /// document, User is their UserOutline.
        /// </summary>
        public static bool IsPlayers(this IBattleJob job)
        {
            return job.User.Relationship == UserRelationship.Self;
        }
    }
}
