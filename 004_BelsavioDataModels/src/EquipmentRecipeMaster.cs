/*
 * Holds one equipment crafting recipe as a record: the result equipment id and grade, an optional
 * required equipment id and grade, materials, cost and time. A static constructor registers the
 * field layout with TypeRepository, so generic code can create instances through New and read or
 * write fields by index through IRecordAccessor. After loading, SetRepository must be called to
 * give the recipe and its materials the MasterRepository that the derived properties use to
 * resolve ids. Whether a recipe creates or upgrades equipment depends only on whether a required
 * equipment id is present.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public partial class EquipmentRecipeMaster
        : IRecordAccessor, IDependent<MasterRepository>, IIdentifiable
    {
        /// <summary>
        /// Null until SetRepository runs; every property that resolves a master reads through it.
        /// </summary>
        protected MasterRepository _masters;

        /// <summary>
        /// Resolves the result equipment first, then asks it for the grade master matching Grade,
        /// so this needs the repository as well.
        /// </summary>
        public EquipmentGradeMaster EquipmentGradeMaster
            => this.EquipmentMaster.GetGradeMaster(Grade);

        /// <summary>
        /// Any RequiredEquipmentMasterId, even 0, makes this an upgrade, and only null means
        /// creation; RequiredEquipmentGrade plays no part in this choice.
        /// </summary>
        public EquipmentRecipeType RecipeType 
            => this.RequiredEquipmentMasterId.HasValue
                ? EquipmentRecipeType.Upgrade
                : EquipmentRecipeType.Creation;

        public bool IsUpgrade => this.RecipeType == EquipmentRecipeType.Upgrade;

        public bool IsCreation => this.RecipeType == EquipmentRecipeType.Creation;

        public JobType RelatedJobType => this.IsUpgrade ? JobType.CraftUpgradeEquipment : JobType.CraftEquipment;

        public BodyPart Part => this.EquipmentMaster.Part;

        public int RequiredLevel => this.EquipmentMaster.RequiredLevel;

        public int Id { get; set; }

        public int? RequiredEquipmentMasterId { get; set; }

        public int? RequiredEquipmentGrade { get; set; }

        public Material[] RequiredMaterials { get; set; }

        internal int Cost { get; set; }

        internal int RequiredSeconds { get; set; }

        public int EquipmentMasterId { get; set; }

        public int Grade { get; set; }

        public EquipmentRecipeMaster()
        {
        }

        /// <summary>
        /// Each material goes through DeepClone into a new array; a null sequence leaves
        /// RequiredMaterials null rather than empty.
        /// </summary>
        public EquipmentRecipeMaster(int id, int? requiredEquipmentMasterId, int? requiredEquipmentGrade, IEnumerable<Material> requiredMaterials, int cost, int requiredSeconds, int equipmentMasterId, int grade)
        {
            Id = id;
            RequiredEquipmentMasterId = requiredEquipmentMasterId;
            RequiredEquipmentGrade = requiredEquipmentGrade;
            if (requiredMaterials != null)
                RequiredMaterials = requiredMaterials.Select(x => x.DeepClone()).ToArray();
            Cost = cost;
            RequiredSeconds = requiredSeconds;
            EquipmentMasterId = equipmentMasterId;
            Grade = grade;
        }

        /// <summary>
        /// Copies through the full constructor, so materials are cloned the same way; _masters is
        /// not copied, so the copy needs its own SetRepository call.
        /// </summary>
        public EquipmentRecipeMaster(EquipmentRecipeMaster x)
            : this(x.Id, x.RequiredEquipmentMasterId, x.RequiredEquipmentGrade, x.RequiredMaterials, x.Cost, x.RequiredSeconds, x.EquipmentMasterId, x.Grade)
        {
        }

        static EquipmentRecipeMaster()
        {
            // The indices here must stay in step with the switch cases in Get and Set, and the
            // names are the record's field names.
            TypeRepository.Register(typeof(EquipmentRecipeMaster), new ComplexTypeInfo(typeof(EquipmentRecipeMaster), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(int?), "required_equipment_master_id", 1),
                new RecordFieldInfo(typeof(int?), "required_equipment_grade", 2),
                new RecordFieldInfo(typeof(Material[]), "required_materials", 3),
                new RecordFieldInfo(typeof(int), "cost", 4),
                new RecordFieldInfo(typeof(int), "required_seconds", 5),
                new RecordFieldInfo(typeof(int), "equipment_master_id", 6),
                new RecordFieldInfo(typeof(int), "grade", 7),
            }, 503961323, New, null));
        }

        private static EquipmentRecipeMaster New() => new EquipmentRecipeMaster();

        /// <summary>
        /// Returns each field boxed by its registered index; an index outside 0 to 7 gives null
        /// instead of throwing.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return RequiredEquipmentMasterId;
                case 2: return RequiredEquipmentGrade;
                case 3: return RequiredMaterials;
                case 4: return Cost;
                case 5: return RequiredSeconds;
                case 6: return EquipmentMasterId;
                case 7: return Grade;
                default: return null;
            }
        }

        /// <summary>
        /// A value of the wrong type throws InvalidCastException, and null for a non-nullable int
        /// field throws NullReferenceException on unboxing; unknown indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: RequiredEquipmentMasterId = (int?)value; break;
                case 2: RequiredEquipmentGrade = (int?)value; break;
                case 3: RequiredMaterials = (Material[])value; break;
                case 4: Cost = (int)value; break;
                case 5: RequiredSeconds = (int)value; break;
                case 6: EquipmentMasterId = (int)value; break;
                case 7: Grade = (int)value; break;
            }
        }

        /// <summary>
        /// Also forwards the repository to the material array so that the materials can resolve
        /// their own references; a null array is skipped.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (RequiredMaterials != null)
                RequiredMaterials.SetRepository(repository);
        }

        Identity IIdentifiable.Id => (Identity)Id;
    }
}
