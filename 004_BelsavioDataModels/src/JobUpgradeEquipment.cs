/*
 * Describes an equipment upgrade job that keeps two ids: a recipe master id and the id of an item
 * in the sync repository's Equipments inventory. The recipe is resolved through the master
 * repository and the equipment through the sync repository, each on every access. Both
 * SetRepository methods must therefore run before those properties are used. The crafted equipment
 * and grade come from the recipe, as in the create job. Fields 0 to 8 are registered with
 * TypeRepository in the order the Get and Set switches use.
 */
using System;
using WelneLio.Inventories;
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class JobUpgradeEquipment : Job, IJobCraftEquipment, IRecordAccessor,
                                       IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        /// <summary>
        /// CraftingEquipmentMaster and CraftingEquipmentGrade each perform a fresh recipe lookup
        /// when read.
        /// </summary>
        public EquipmentMaster CraftingEquipmentMaster => EquipmentRecipeMaster.EquipmentMaster;

        public int CraftingEquipmentGrade => EquipmentRecipeMaster.Grade;

        public override JobType Discriminator => JobType.UpgradeEquipment;

        /// <summary>
        /// 素材武具のID
        /// UpgradeEquipmentJob用
        /// </summary>
        [Integer(0), Gteq(1)]
        public int EquipmentId { get; set; }

        [Traversal(TraversalTypes.Reference, typeof(EquipmentRecipeMaster))]
        [Integer(0), Gteq(1)]
        public int EquipmentRecipeMasterId { get; set; }

        /// <summary>
        /// Leaves all properties at their defaults; New uses this constructor as the registered
        /// factory.
        /// </summary>
        public JobUpgradeEquipment() { }

        /// <summary>
        /// Stores both ids as given. HelpInfo is the only argument passed through DeepClone, and
        /// only when it is not null.
        /// </summary>
        public JobUpgradeEquipment(int originalId, DateTimeOffset startDate, DateTimeOffset finishDate,
                                   DateTimeOffset? originalFinishDate, JobCancelType? cancelTypeInternal,
                                   bool? canHelpRequest, AllianceHelpInfo helpInfo, int equipmentId,
                                   int equipmentRecipeMasterId)
        {
            OriginalId = originalId;
            StartDate = startDate;
            FinishDate = finishDate;
            OriginalFinishDate = originalFinishDate;
            CancelTypeInternal = cancelTypeInternal;
            CanHelpRequest = canHelpRequest;
            if (helpInfo != null) HelpInfo = helpInfo.DeepClone();
            EquipmentId = equipmentId;
            EquipmentRecipeMasterId = equipmentRecipeMasterId;
        }

        /// <summary>
        /// Forwards x's fields, including both ids, to the main constructor.
        /// </summary>
        public JobUpgradeEquipment(JobUpgradeEquipment x)
            : this(x.OriginalId, x.StartDate, x.FinishDate, x.OriginalFinishDate, x.CancelTypeInternal,
                   x.CanHelpRequest, x.HelpInfo, x.EquipmentId, x.EquipmentRecipeMasterId)
        {
        }

        /// <summary>
        /// Index 7 is equipment_id and index 8 is equipment_recipe_master_id. Both are int, so a
        /// mismatch with Get or Set would mix up the ids silently rather than fail a cast.
        /// </summary>
        static JobUpgradeEquipment()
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
                new RecordFieldInfo(typeof(int), "equipment_id", 7),
                new RecordFieldInfo(typeof(int), "equipment_recipe_master_id", 8),
            };
            TypeRepository.Register(typeof(JobUpgradeEquipment),
                new MergedChildTypeInfo(typeof(JobUpgradeEquipment), fields, -1252385663,
                                        New, 14, (Func<object, IRecordAccessor>)null));
        }

        private static JobUpgradeEquipment New() => new JobUpgradeEquipment();

        /// <summary>
        /// Any index outside 0 to 8 returns null.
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
                case 7: return EquipmentId;
                case 8: return EquipmentRecipeMasterId;
                default: return null;
            }
        }

        /// <summary>
        /// Indices 7 and 8 both take a boxed int, and unknown indices are ignored.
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
                case 7: EquipmentId = (int)value; break;
                case 8: EquipmentRecipeMasterId = (int)value; break;
            }
        }

        /// <summary>
        /// Stores the master repository that EquipmentRecipeMaster reads.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }

        /// <summary>
        /// Looks the recipe up by EquipmentRecipeMasterId on each access, which requires the master
        /// repository to be set first.
        /// </summary>
        public EquipmentRecipeMaster EquipmentRecipeMaster => _masters.GetEquipmentRecipe(EquipmentRecipeMasterId);

        /// <summary>
        /// Stores the sync repository that the Equipment property reads.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
        }

        /// <summary>
        /// Fetches the holder for EquipmentId from the Equipments inventory on every access, which
        /// requires the sync repository to be set first.
        /// </summary>
        public InventoryItemHolder<Equipment> Equipment
            => _inventories.Equipments.GetItemHolder(EquipmentId);
    }
}
