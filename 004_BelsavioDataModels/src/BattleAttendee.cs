/*
 * Carries one participant of a rally attack (its battle type, id, time span, user, valiant and
 * soldiers) as a serializable record, and turns it back into a display job with ToJob. The static
 * constructor registers the seven record fields with TypeRepository, and the explicit
 * IRecordAccessor Get and Set read and write those fields by the same indices. The two
 * SetRepository methods store the master and sync repositories and push them down to the nested
 * objects. ToJob later hands the stored repositories to the job it builds, so they are null there
 * unless SetRepository ran first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    //7.0 RallyAttackのユーザー表示部分（Marshal,Preparation）を全てこのクラスを使用して表示するようにしてください。
    public class BattleAttendee : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, IIdentifiable
    {

        /// <summary>
        /// Set only by the IDependent&lt;MasterRepository&gt; implementation below, and passed on
        /// to every job built by ToJob.
        /// </summary>
        protected MasterRepository _masters;
        /// <summary>
        /// Sync counterpart of _masters, stored by the other SetRepository.
        /// </summary>
        protected SyncRepository _inventories;
        /// <summary>
        /// Builds the job for this attendee from Type. isPromoters says whether the viewing side is
        /// the rally's promoter, and userId is compared with UserOutline.Id to decide whether this
        /// attendee is the viewer; the three cases differ mainly in the cancel type they pass.
        /// </summary>
        public Job ToJob(bool isPromoters, int userId, RallyAttackInfo ralyAttackInfo)
        {
            Job job = null;
            bool isMine = UserOutline.Id == userId;

            switch (Type)
            {
                case BattleType.RallyMarshal:
                    {
                        // A promoter view gets no cancel type; otherwise the viewer's own march is
                        // Cancellable and others are Impossible. Example: isPromoters false and
                        // userId equal to UserOutline.Id gives Cancellable.
                        var cancel = isPromoters ? null : (JobCancelType?)(isMine ? JobCancelType.Cancellable : JobCancelType.Impossible);
                        // A marshal march is shown as heading to the promoter's user, with
                        // alliance tag and name; a user without an alliance leaves the tag null.
                        var dest = ralyAttackInfo.Promoter.User;
                        var info = new Belsavio.DataModels.FieldDestinationInfoUser(dest.AllianceSummary?.Tag, dest.Name);
                        job = new JobMarch(OriginalId, StartDate, FinishDate, null, cancel, null, null, PositionIndex.Invalid, PositionIndex.Invalid, UserOutline, ValiantInfo, Soldiers, 0, MarchType.RallyMarshal, null, null, info, null, null, ralyAttackInfo.Id, false);
                    }
                    break;
                case BattleType.RallyPreparation:
                    {
                        // This is the reverse of the marshal case: a promoter view or the viewer's
                        // own preparation gives null, and only another user's preparation seen by
                        // a non-promoter is Impossible.
                        var cancel = isPromoters ? null : !isMine ? (JobCancelType?)JobCancelType.Impossible : null;
                        job = new JobRallyPreparation(OriginalId, StartDate, FinishDate, null, cancel, null, null, ralyAttackInfo.Id, UserOutline, ValiantInfo, Soldiers);
                    }
                    break;
                case BattleType.RallyAttack:
                    {
                        // Only the promoter viewing its own attack gets Cancellable; every other
                        // combination is Impossible, never null.
                        var cancel = isPromoters && isMine ? JobCancelType.Cancellable : JobCancelType.Impossible;
                        FieldDestinationInfo dest = null;
                        // A destination is built only for Empire and CrystalCastle targets; any
                        // other discriminator leaves dest null in the march.
                        if (ralyAttackInfo.Destination.Discriminator == FieldDetailType.Empire)
                        {
                            var user = ralyAttackInfo.Destination.User;
                            dest = new Belsavio.DataModels.FieldDestinationInfoUser(user.AllianceSummary?.Tag, user.Name);
                        }
                        else if (ralyAttackInfo.Destination.Discriminator == FieldDetailType.CrystalCastle)
                        {
                            var user = ralyAttackInfo.Destination.User;
                            dest = new Belsavio.DataModels.FieldDestinationInfoCrystalCastle(user.AllianceSummary?.Tag, user.Name);
                        }
                        job = new JobMarch(OriginalId, StartDate, FinishDate, null, cancel, null, null, PositionIndex.Invalid, PositionIndex.Invalid, UserOutline, ValiantInfo, Soldiers, 0, MarchType.RallyAttack, null, null, dest, null, null, ralyAttackInfo.Id, false);
                    }
                    break;
                default:
                    // Any BattleType outside the three rally kinds cannot become a job.
                    throw new InvalidOperationException();
            }

            job.With(_inventories).With(_masters);
            return job;
        }

        public BattleType Type { get; set; }

        public int OriginalId { get; set; }

        public DateTimeOffset StartDate { get; set; }

        public DateTimeOffset FinishDate { get; set; }

        public UserOutline UserOutline { get; set; }

        public ValiantInfo ValiantInfo { get; set; }

        public Soldier[] Soldiers { get; set; }

        public BattleAttendee()
        {
        }

        /// <summary>
        /// Nested objects are deep-cloned so the attendee shares no mutable state with the job or
        /// record it came from; null arguments leave the matching property null.
        /// </summary>
        public BattleAttendee(BattleType type, int originalId, DateTimeOffset startDate, DateTimeOffset finishDate, UserOutline userOutline, ValiantInfo valiantInfo, IEnumerable<Soldier> soldiers)
        {
            Type = type;
            OriginalId = originalId;
            StartDate = startDate;
            FinishDate = finishDate;
            if (userOutline != null)
                UserOutline = userOutline.DeepClone();
            if (valiantInfo != null)
                ValiantInfo = valiantInfo.DeepClone();
            if (soldiers != null)
                Soldiers = soldiers.Select(s => s.DeepClone()).ToArray();
        }

        /// <summary>
        /// Goes through the main constructor, so the copy is deep as well.
        /// </summary>
        public BattleAttendee(BattleAttendee source)
            : this(source.Type, source.OriginalId, source.StartDate, source.FinishDate, source.UserOutline, source.ValiantInfo, source.Soldiers)
        {
        }

        static BattleAttendee()
        {
            // Indices 0 to 6 here must match the cases in Get and Set, and the names are the
            // record keys; New serves as the parameterless factory.
            TypeRepository.Register(typeof(BattleAttendee), new ComplexTypeInfo(typeof(BattleAttendee), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(BattleType), "type", 0),
                new RecordFieldInfo(typeof(int), "id", 1),
                new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 2),
                new RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 3),
                new RecordFieldInfo(typeof(UserOutline), "user_outline", 4),
                new RecordFieldInfo(typeof(ValiantInfo), "valiant_info", 5),
                new RecordFieldInfo(typeof(Soldier[]), "soldiers", 6),
            }, -1101250141, New, null));
        }

        private static BattleAttendee New() => new BattleAttendee();

        /// <summary>
        /// Unknown indices return null rather than throwing.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Type;
                case 1: return OriginalId;
                case 2: return StartDate;
                case 3: return FinishDate;
                case 4: return UserOutline;
                case 5: return ValiantInfo;
                case 6: return Soldiers;
                default: return null;
            }
        }

        /// <summary>
        /// Unknown indices are ignored; value must already have the field's exact type, since each
        /// case casts it directly.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Type = (BattleType)value; break;
                case 1: OriginalId = (int)value; break;
                case 2: StartDate = (DateTimeOffset)value; break;
                case 3: FinishDate = (DateTimeOffset)value; break;
                case 4: UserOutline = (UserOutline)value; break;
                case 5: ValiantInfo = (ValiantInfo)value; break;
                case 6: Soldiers = (Soldier[])value; break;
            }
        }

        /// <summary>
        /// Stores the repository for ToJob and forwards it to UserOutline, ValiantInfo and every
        /// soldier, skipping whichever is null.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (UserOutline != null)
                GeneratedCommon.Dependency.DependentExtensions.SetRepository<MasterRepository>(UserOutline, repository);
            if (ValiantInfo != null)
                GeneratedCommon.Dependency.DependentExtensions.SetRepository<MasterRepository>(ValiantInfo, repository);
            if (Soldiers != null)
                GeneratedCommon.Dependency.DependentExtensions.SetRepository<Soldier, MasterRepository>(Soldiers, repository);
        }

        /// <summary>
        /// Unlike the master version, ValiantInfo is not given the sync repository; only
        /// UserOutline and the soldiers are.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (UserOutline != null)
                GeneratedCommon.Dependency.DependentExtensions.SetRepository<SyncRepository>(UserOutline, repository);
            if (Soldiers != null)
                GeneratedCommon.Dependency.DependentExtensions.SetRepository<Soldier, SyncRepository>(Soldiers, repository);
        }

        /// <summary>
        /// The identity is the record id, OriginalId.
        /// </summary>
        Identity IIdentifiable.Id => (Identity)OriginalId;
    }
}
