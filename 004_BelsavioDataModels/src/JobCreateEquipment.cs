/*
 * Describes an equipment crafting job whose only field beyond the common job fields is the recipe
 * master id. The crafted equipment and its grade are read through EquipmentRecipeMaster, which
 * looks the recipe up in the master repository on every access. SetRepository must therefore run
 * before either value is read. The static constructor registers fields 0 to 7 with TypeRepository,
 * and the Get and Set switches use the same indices.
 */
using System;
using WelneLio.Inventories;
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class JobCreateEquipment : Job, IJobCraftEquipment, IRecordAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// CraftingEquipmentMaster and CraftingEquipmentGrade each trigger a fresh recipe lookup
        /// every time they are read.
        /// </summary>
        public EquipmentMaster CraftingEquipmentMaster => EquipmentRecipeMaster.EquipmentMaster;

        public int CraftingEquipmentGrade => EquipmentRecipeMaster.Grade;

        public override JobType Discriminator => JobType.CreateEquipment;

        [Traversal(TraversalTypes.Reference, typeof(EquipmentRecipeMaster))]
        [Integer(0), Gteq(1)]
        public int EquipmentRecipeMasterId { get; set; }

        /// <summary>
        /// Leaves all properties at their defaults; New uses this constructor as the registered
        /// factory.
        /// </summary>
        public JobCreateEquipment() { }

        /// <summary>
        /// Assigns each argument directly, except HelpInfo, which is passed through DeepClone when
        /// it is not null.
        /// </summary>
        public JobCreateEquipment(int originalId, DateTimeOffset startDate, DateTimeOffset finishDate,
                                  DateTimeOffset? originalFinishDate, JobCancelType? cancelTypeInternal,
                                  bool? canHelpRequest, AllianceHelpInfo helpInfo, int equipmentRecipeMasterId)
        {
            OriginalId = originalId;
            StartDate = startDate;
            FinishDate = finishDate;
            OriginalFinishDate = originalFinishDate;
            CancelTypeInternal = cancelTypeInternal;
            CanHelpRequest = canHelpRequest;
            if (helpInfo != null) HelpInfo = helpInfo.DeepClone();
            EquipmentRecipeMasterId = equipmentRecipeMasterId;
        }

        /// <summary>
        /// Forwards x's fields to the main constructor, so HelpInfo goes through the same DeepClone
        /// step.
        /// </summary>
        public JobCreateEquipment(JobCreateEquipment x)
            : this(x.OriginalId, x.StartDate, x.FinishDate, x.OriginalFinishDate, x.CancelTypeInternal,
                   x.CanHelpRequest, x.HelpInfo, x.EquipmentRecipeMasterId)
        {
        }

        /// <summary>
        /// Indices 0 to 6 are the common job fields shared by the other job classes in this
        /// document. Index 7 is the recipe id and must stay aligned with Get and Set.
        /// </summary>
        static JobCreateEquipment()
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
                new RecordFieldInfo(typeof(int), "equipment_recipe_master_id", 7),
            };
            TypeRepository.Register(typeof(JobCreateEquipment),
                new MergedChildTypeInfo(typeof(JobCreateEquipment), fields, -837188488,
                                        New, 7, (Func<object, IRecordAccessor>)null));
        }

        private static JobCreateEquipment New() => new JobCreateEquipment();

        /// <summary>
        /// Any index outside 0 to 7 returns null.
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
                case 7: return EquipmentRecipeMasterId;
                default: return null;
            }
        }

        /// <summary>
        /// Index 7 requires a boxed int because of the unboxing cast, and unknown indices are
        /// ignored.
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
                case 7: EquipmentRecipeMasterId = (int)value; break;
            }
        }

        /// <summary>
        /// Only stores the repository, since this job holds no child objects to pass it to.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }

        /// <summary>
        /// Looks the recipe up by EquipmentRecipeMasterId on each access without caching it, and
        /// needs _masters set through SetRepository first.
        /// </summary>
        public EquipmentRecipeMaster EquipmentRecipeMaster => _masters.GetEquipmentRecipe(EquipmentRecipeMasterId);
    }
}
