/*
 * Defines a collection job with start and finish times, a target position, a starting resource
 * amount and a quantity, plus an attached user, valiant and soldiers. GetCollectedResource scales
 * Quantity by where the current server time falls between the start date and the end bound.
 * GetRemainderResource and EndResource are both derived from StartResource. A static constructor
 * registers a field table with TypeRepository, and the IRecordAccessor Get and Set switches read
 * and write the same fields by that table's indices. The two SetRepository methods store the
 * master and sync repositories and pass them to child objects, and the sync repository must be set
 * before any resource value is read.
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
    public class JobCollection : Job, IOperationalJob, IBattleJob, IExpiration, IJobSoldier, IIdentifiable,
                                 IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        /// <summary>
        /// Destination returns Position unchanged, and GetPosition below converts the same value to
        /// a vector.
        /// </summary>
        public PositionIndex Destination => Position;

        PositionVector IOperationalJob.GetPosition() => Position.AsVector();

        public ValiantInfo GetValiant() => ValiantInfo;
        /// <summary>
        /// Subtracts the amount collected so far from StartResource.Value, so the result shrinks as
        /// server time advances. For example, a StartResource.Value of 5000 with 250 collected
        /// gives 4750.
        /// </summary>
        public long GetRemainderResource()
        {
            return StartResource.Value - GetCollectedResource();
        }

        /// <summary>
        /// Multiplies Quantity by MyMath.Normalize of the current server time against StartDate and
        /// the end bound, then truncates to int. With Quantity 1000 and a Normalize result of 0.25,
        /// the result is 250. The end bound is OriginalFinishDate when it has a value and
        /// FinishDate otherwise. This reads _inventories, so the sync repository must be set first.
        /// </summary>
        public int GetCollectedResource()
        {
            return (int)(Quantity * MyMath.Normalize(_inventories.Time.CurrentServerTime,
                                                     StartDate, OriginalFinishDate ?? FinishDate));
        }

        /// <summary>
        /// Resource left once the whole Quantity is taken, for example 5000 - 1000 = 4000. Unlike
        /// GetRemainderResource, it does not depend on the server time.
        /// </summary>
        public long EndResource => StartResource.Value - Quantity;

        IUser IBattleJob.User => UserOutline;

        public OperationType OperationType => OperationType.OnCollection;

        IEnumerable<Soldier> IJobSoldier.Soldiers => Soldiers;

        public override JobType Discriminator => JobType.Collection;

        [SeriesThreshold(SeriesRank.Public)]
        public UserOutline UserOutline { get; set; }

        [Required]
        public PositionIndex Position { get; set; }

        [Required]
        public ParameterIndexedValue StartResource { get; set; }

        [Integer(0), Gteq(0)]
        [SeriesThreshold(SeriesRank.Public)]
        public long Quantity { get; set; }

        public ValiantInfo ValiantInfo { get; set; }

        [SeriesThreshold(SeriesRank.Required)]
        [Required]
        [ArraySize(1)]
        public Soldier[] Soldiers { get; set; }

        /// <summary>
        /// Leaves every property at its default; New calls this constructor and is handed to
        /// TypeRepository as the factory.
        /// </summary>
        public JobCollection() { }

        /// <summary>
        /// Each non-null reference argument is passed through DeepClone before it is stored, and
        /// soldiers are cloned one by one into a new array. A null argument leaves its property
        /// null. Position and the scalar arguments are assigned as given.
        /// </summary>
        public JobCollection(int originalId, DateTimeOffset startDate, DateTimeOffset finishDate,
                             DateTimeOffset? originalFinishDate, JobCancelType? cancelTypeInternal,
                             bool? canHelpRequest, AllianceHelpInfo helpInfo, UserOutline userOutline,
                             PositionIndex position, ParameterIndexedValue startResource, long quantity,
                             ValiantInfo valiantInfo, IEnumerable<Soldier> soldiers)
        {
            OriginalId = originalId;
            StartDate = startDate;
            FinishDate = finishDate;
            OriginalFinishDate = originalFinishDate;
            CancelTypeInternal = cancelTypeInternal;
            CanHelpRequest = canHelpRequest;
            if (helpInfo != null) HelpInfo = helpInfo.DeepClone();
            if (userOutline != null) UserOutline = userOutline.DeepClone();
            Position = position;
            if (startResource != null) StartResource = startResource.DeepClone();
            Quantity = quantity;
            if (valiantInfo != null) ValiantInfo = valiantInfo.DeepClone();
            if (soldiers != null) Soldiers = soldiers.Select(s => s.DeepClone()).ToArray();
        }

        /// <summary>
        /// Forwards every field of x to the main constructor, so the copy gets the same DeepClone
        /// handling of its child objects. Reading x's fields means x must not be null.
        /// </summary>
        public JobCollection(JobCollection x)
            : this(x.OriginalId, x.StartDate, x.FinishDate, x.OriginalFinishDate, x.CancelTypeInternal,
                   x.CanHelpRequest, x.HelpInfo, x.UserOutline, x.Position, x.StartResource, x.Quantity,
                   x.ValiantInfo, x.Soldiers)
        {
        }

        /// <summary>
        /// Runs once, before the type is first used. The names and indices here must match the Get
        /// and Set switches and the constructor parameters, so a new field needs the next index in
        /// all of them.
        /// </summary>
        static JobCollection()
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
                new RecordFieldInfo(typeof(UserOutline), "user_outline", 7),
                new RecordFieldInfo(typeof(PositionIndex), "position", 8),
                new RecordFieldInfo(typeof(ParameterIndexedValue), "start_resource", 9),
                new RecordFieldInfo(typeof(long), "quantity", 10),
                new RecordFieldInfo(typeof(ValiantInfo), "valiant_info", 11),
                new RecordFieldInfo(typeof(Soldier[]), "soldiers", 12),
            };
            // Registration happens only here, so TypeRepository knows this type only after the
            // static constructor has run.
            TypeRepository.Register(typeof(JobCollection),
                new MergedChildTypeInfo(typeof(JobCollection), fields, -1819118484,
                                        New, 2, (Func<object, IRecordAccessor>)null));
        }

        private static JobCollection New() => new JobCollection();

        /// <summary>
        /// Returns the field at the given table index, boxing value types. Any index outside 0 to
        /// 12 returns null rather than throwing.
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
                case 7: return UserOutline;
                case 8: return Position;
                case 9: return StartResource;
                case 10: return Quantity;
                case 11: return ValiantInfo;
                case 12: return Soldiers;
                default: return null;
            }
        }

        /// <summary>
        /// Writes a field by table index and ignores unknown indices. Unboxing needs the exact
        /// boxed type, so a boxed int for index 10, or null for index 0, throws. Values are stored
        /// as passed, without the DeepClone the constructor applies.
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
                case 7: UserOutline = (UserOutline)value; break;
                case 8: Position = (PositionIndex)value; break;
                case 9: StartResource = (ParameterIndexedValue)value; break;
                case 10: Quantity = (long)value; break;
                case 11: ValiantInfo = (ValiantInfo)value; break;
                case 12: Soldiers = (Soldier[])value; break;
            }
        }

        /// <summary>
        /// Stores the master repository and passes it to UserOutline, ValiantInfo and the soldier
        /// array when each is present. Children assigned after this call, through Set or a property
        /// setter, do not receive it unless this method runs again.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (UserOutline != null) DependentExtensions.SetRepository<MasterRepository>(UserOutline, repository);
            if (ValiantInfo != null) DependentExtensions.SetRepository<MasterRepository>(ValiantInfo, repository);
            if (Soldiers != null) DependentExtensions.SetRepository<Soldier, MasterRepository>(Soldiers, repository);
        }

        /// <summary>
        /// Stores the sync repository that GetCollectedResource reads for server time. It is passed
        /// on here only to UserOutline and the soldier array.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (UserOutline != null) DependentExtensions.SetRepository<SyncRepository>(UserOutline, repository);
            if (Soldiers != null) DependentExtensions.SetRepository<Soldier, SyncRepository>(Soldiers, repository);
        }
    }
}
