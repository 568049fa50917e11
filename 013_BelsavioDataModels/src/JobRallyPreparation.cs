/*
 * Holds one rally-preparation job, which ties a user's outline, valiant info and soldiers to a
 * rally attack by id. The attack itself is not stored: RallyAttack resolves RallyAttackId against
 * the sync repository's RallyAttacks on every read. GetPosition, Destination and IsPromoters all
 * read through it and fall back to Invalid or false when the attack is missing. The two
 * SetRepository methods pass repositories down only to child records that are non-null at that
 * moment, so assign the children first. The static registration and the four index switches share
 * one field numbering.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon.Serialization;
using System.Runtime.CompilerServices;

using WelneLio.Inventories;
using GeneratedCommon.Dependency;

using GeneratedCommon.Reflection;
using GeneratedCommon;

namespace Belsavio.DataModels
{
	public class JobRallyPreparation : Job, IOperationalJob, IBattleJob, IExpiration, IJobSoldier, IIdentifiable, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
            /// <summary>
            /// The battle-job user is the stored outline, so IsPlayers on this job checks
            /// UserOutline's relationship.
            /// </summary>
            IUser IBattleJob.User => UserOutline;

            ValiantInfo IBattleJob.GetValiant() => ValiantInfo;

            /// <summary>
            /// Uses the promoter's position, not this user's; when no attack is found, the Invalid
            /// index is converted instead.
            /// </summary>
            public PositionVector GetPosition()
                => CellExtensions.AsVector(RallyAttack.Item?.Promoter.Position ?? PositionIndex.Invalid);

            public PositionIndex Destination
                => RallyAttack.Item?.Destination?.Position ?? PositionIndex.Invalid;

            /// <summary>
            /// Compares the promoter's owner with this job's user. When the attack is missing, the
            /// left side is a null int?, and null == id is false, so the result is false.
            /// </summary>
            public bool IsPromoters
                => RallyAttack.Item?.Promoter.Owner.Id == UserOutline.Id;

            public OperationType OperationType => OperationType.RallyPreparation;

            /// <summary>
            /// Returns the array itself, so a null Soldiers gives a null sequence here.
            /// </summary>
            IEnumerable<Soldier> IJobSoldier.Soldiers => Soldiers;

            public override JobType Discriminator => JobType.RallyPreparation;

            /// <summary>
            /// Key into the sync repository's RallyAttacks; it is also matched against
            /// JobMarch.RallyAttackId to find the march.
            /// </summary>
            public int RallyAttackId { get; set; }
            public UserOutline UserOutline { get; set; }
            public ValiantInfo ValiantInfo { get; set; }
            public Soldier[] Soldiers { get; set; }

            public JobRallyPreparation()
            {
            }

            public JobRallyPreparation(int originalId, DateTimeOffset startDate, DateTimeOffset finishDate, DateTimeOffset? originalFinishDate, JobCancelType? cancelTypeInternal, bool? canHelpRequest, AllianceHelpInfo helpInfo, int rallyAttackId, UserOutline userOutline, ValiantInfo valiantInfo, Soldier[] soldiers)
            {
                OriginalId = originalId;
                StartDate = startDate;
                FinishDate = finishDate;
                OriginalFinishDate = originalFinishDate;
                CancelTypeInternal = cancelTypeInternal;
                CanHelpRequest = canHelpRequest;
                HelpInfo = helpInfo;
                RallyAttackId = rallyAttackId;
                UserOutline = userOutline;
                ValiantInfo = valiantInfo;
                Soldiers = soldiers;
            }

            static JobRallyPreparation()
            {
                // The flags mark indices 0, 4, 5 and 7 as the ones GetNumber and SetNumber handle;
                // the object fields at indices 8 to 10 go only through Get and Set.
                TypeRepository.Register(typeof(JobRallyPreparation), new MergedChildTypeInfo(
                    typeof(JobRallyPreparation),
                    new[]
                    {
                        new RecordFieldInfo(typeof(int), "id", 0, true),
                        new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1, false),
                        new RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 2, false),
                        new RecordFieldInfo(typeof(DateTimeOffset?), "original_finish_date", 3, false),
                        new RecordFieldInfo(typeof(JobCancelType?), "cancel_type", 4, true),
                        new RecordFieldInfo(typeof(bool?), "can_help_request", 5, true),
                        new RecordFieldInfo(typeof(AllianceHelpInfo), "help_info", 6, false),
                        new RecordFieldInfo(typeof(int), "rally_attack_id", 7, true),
                        new RecordFieldInfo(typeof(UserOutline), "user_outline", 8, false),
                        new RecordFieldInfo(typeof(ValiantInfo), "valiant_info", 9, false),
                        new RecordFieldInfo(typeof(Soldier[]), "soldiers", 10, false),
                    },
                    -611582816,
                    () => new JobRallyPreparation(),
                    15,
                    (Func<object, IRecordAccessor>)null));
            }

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
            /// RallyAttackId is the only numeric field beyond the shared job fields; UserOutline,
            /// ValiantInfo and Soldiers fall through to default(Number).
            /// </summary>
            Number IRecordNumberAccessor.GetNumber(int index)
            {
                switch (index)
                {
                    case 0: return (Number)OriginalId;
                    case 4: return (Number)(int?)CancelTypeInternal;
                    case 5: return (Number)CanHelpRequest;
                    case 7: return (Number)RallyAttackId;
                    default: return default(Number);
                }
            }

            /// <summary>
            /// Assigning UserOutline, ValiantInfo or Soldiers here does not give them repositories;
            /// that happens only in SetRepository, so set these before the repositories are
            /// injected.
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

            void IRecordNumberAccessor.SetNumber(int index, Number value)
            {
                switch (index)
                {
                    case 0: OriginalId = (int)value; break;
                    case 4: CancelTypeInternal = (JobCancelType?)(int?)value; break;
                    case 5: CanHelpRequest = (bool?)value; break;
                    case 7: RallyAttackId = (int)value; break;
                }
            }

            /// <summary>
            /// Soldiers gets the repository through the array overload, which takes the whole
            /// array. ValiantInfo is not passed the sync repository, only the master one.
            /// </summary>
            void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
            {
                _inventories = repository;
                if (UserOutline != null) DependentExtensions.SetRepository<SyncRepository>(UserOutline, repository);
                if (Soldiers != null) DependentExtensions.SetRepository<Soldier, SyncRepository>(Soldiers, repository);
            }

            /// <summary>
            /// Looked up anew on each access from _inventories, which the SyncRepository overload
            /// of SetRepository assigns. Callers above treat a null Item as a missing attack.
            /// </summary>
            public InventoryItemHolder<RallyAttackInfo> RallyAttack
                => InventoryItemHolder.GetItemHolder<RallyAttackInfo>(_inventories.RallyAttacks, (int?)RallyAttackId);

            /// <summary>
            /// Passes the master repository to each of the three child records that is present; a
            /// null child is skipped, not created.
            /// </summary>
            void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
            {
                _masters = repository;
                if (UserOutline != null) DependentExtensions.SetRepository<MasterRepository>(UserOutline, repository);
                if (ValiantInfo != null) DependentExtensions.SetRepository<MasterRepository>(ValiantInfo, repository);
                if (Soldiers != null) DependentExtensions.SetRepository<Soldier, MasterRepository>(Soldiers, repository);
            }

            /// <summary>
            /// The march of this rally once it has set off; null before.
            /// </summary>
            public JobMarch RallyMarch
                => System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.OfType<JobMarch>(_inventories.Jobs.Items), x => x.RallyAttackId == RallyAttackId);
	}
}
