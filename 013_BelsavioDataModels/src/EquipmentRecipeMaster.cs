/*
 * Holds one equipment recipe row: eight fields that a generic record layer reads and writes by
 * index, plus derived views that classify the recipe and look up equipment through a
 * MasterRepository. The static constructor registers the field layout with TypeRepository, and the
 * Get, Set, GetNumber and SetNumber switches use the same indices. EquipmentMaster, Part,
 * RequiredLevel, EquipmentGradeMaster and RequiredEquipmentMaster all read _masters, so
 * SetRepository has to run before any of them is used. The extension class turns a recipe into a
 * CraftEquipmentInfo, for crafting or for evolution.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels {
    public class EquipmentRecipeMaster : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository> {
        private const int CreationJobTypeId = 7;
        private const int CraftJobTypeId = 14;

        /// <summary>
        /// Set only by SetRepository and null until then; every lookup property in this class goes
        /// through it.
        /// </summary>
        protected MasterRepository _masters;

        /// <summary>
        /// ベースの装備のレシピ作成、進化、強化、作成
        /// </summary>
        public EquipmentGradeMaster EquipmentGradeMaster => EquipmentMaster.GetGradeMaster(Grade);
        /// <summary>
        /// A null RequiredEquipmentMasterId means no equipment is required, so the recipe is
        /// Creation. A required id equal to the output id is Upgrade, and any other id is
        /// Evolution. For example, with EquipmentMasterId 50, a required id of 50 gives Upgrade and
        /// 49 gives Evolution.
        /// </summary>
        public EquipmentRecipeType RecipeType => RequiredEquipmentMasterId switch {
            null => EquipmentRecipeType.Creation,
            var masterId when EquipmentMasterId == masterId.Value => EquipmentRecipeType.Upgrade,
            _ => EquipmentRecipeType.Evolution,
        };
        public bool IsUpgrade => RecipeType == EquipmentRecipeType.Upgrade;
        public bool IsCreation => RecipeType == EquipmentRecipeType.Creation;
        public bool IsEvolution => RecipeType == EquipmentRecipeType.Evolution;
        /// <summary>
        /// Only Creation maps to job type 7; Upgrade and Evolution both map to 14.
        /// </summary>
        public JobType RelatedJobType => (JobType)(IsCreation ? CreationJobTypeId : CraftJobTypeId);
        public BodyPart Part => EquipmentMaster.Part;
        public int RequiredLevel => EquipmentMaster.RequiredLevel;

        public int Id { get; set; }
        public int? RequiredEquipmentMasterId { get; set; }
        public int? RequiredEquipmentGrade { get; set; }
        public Material[] RequiredMaterials { get; set; }
        internal int Cost { get; set; }
        internal int RequiredSeconds { get; set; }
        public int EquipmentMasterId { get; set; }
        public int Grade { get; set; }

        public EquipmentRecipeMaster() {
        }

        /// <summary>
        /// Takes its arguments in the same order as the registered field indices 0 to 7.
        /// </summary>
        public EquipmentRecipeMaster(int id, int? requiredEquipmentMasterId, int? requiredEquipmentGrade, Material[] requiredMaterials, int cost, int requiredSeconds, int equipmentMasterId, int grade) {
            Id = id;
            RequiredEquipmentMasterId = requiredEquipmentMasterId;
            RequiredEquipmentGrade = requiredEquipmentGrade;
            RequiredMaterials = requiredMaterials;
            Cost = cost;
            RequiredSeconds = requiredSeconds;
            EquipmentMasterId = equipmentMasterId;
            Grade = grade;
        }

        static EquipmentRecipeMaster() {
            // Registers each field name with its index, a flag, a registration number and a
            // factory that calls the parameterless constructor. Every index here has to match the
            // cases in Get, Set, GetNumber and SetNumber, or values land in the wrong property.
            TypeRepository.Register(typeof(EquipmentRecipeMaster), new ComplexTypeInfo(typeof(EquipmentRecipeMaster), new[] {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(int?), "required_equipment_master_id", 1, true),
                new RecordFieldInfo(typeof(int?), "required_equipment_grade", 2, true),
                new RecordFieldInfo(typeof(Material[]), "required_materials", 3, false),
                new RecordFieldInfo(typeof(int), "cost", 4, true),
                new RecordFieldInfo(typeof(int), "required_seconds", 5, true),
                new RecordFieldInfo(typeof(int), "equipment_master_id", 6, true),
                new RecordFieldInfo(typeof(int), "grade", 7, true),
            }, 1169012430, () => new EquipmentRecipeMaster(), null));
        }

        /// <summary>
        /// Boxes the field at the registered index. Unknown indices return null, and a null
        /// RequiredEquipmentMasterId or RequiredEquipmentGrade also comes back as null.
        /// </summary>
        object IRecordAccessor.Get(int index) {
            switch (index) {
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
        /// Covers only the numeric fields; index 3, the material array, and any unknown index fall
        /// to default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index) {
            switch (index) {
                case 0: return (Number)Id;
                case 1: return (Number)RequiredEquipmentMasterId;
                case 2: return (Number)RequiredEquipmentGrade;
                case 4: return (Number)Cost;
                case 5: return (Number)RequiredSeconds;
                case 6: return (Number)EquipmentMasterId;
                case 7: return (Number)Grade;
                default: return default(Number);
            }
        }

        /// <summary>
        /// Unboxing needs the exact registered type, so passing a boxed long, or null for an int
        /// field, throws. Unknown indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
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
        /// Index 3 has no number form, so the material array can be set only through Set.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            switch (index) {
                case 0: Id = (int)value; break;
                case 1: RequiredEquipmentMasterId = (int?)value; break;
                case 2: RequiredEquipmentGrade = (int?)value; break;
                case 4: Cost = (int)value; break;
                case 5: RequiredSeconds = (int)value; break;
                case 6: EquipmentMasterId = (int)value; break;
                case 7: Grade = (int)value; break;
            }
        }

        Identity IIdentifiable.Id => IdentityExtensions.ToIdentity(Id);

        private MasterRepository MasterRepository => _masters;

        /// <summary>
        /// Stores the repository, then hands it on to the RequiredMaterials array. The null check
        /// lets a recipe with no materials be wired without error.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            _masters = repository;
            if (RequiredMaterials != null) DependentExtensions.SetRepository<Material, MasterRepository>(RequiredMaterials, repository);
        }

        /// <summary>
        /// Passes the nullable id straight through, so for a Creation recipe the lookup receives
        /// null.
        /// </summary>
        public EquipmentMaster RequiredEquipmentMaster => MasterRepository.GetEquipment(RequiredEquipmentMasterId);
        public EquipmentMaster EquipmentMaster => MasterRepository.GetEquipment(EquipmentMasterId);
    }

    /// <summary>
    /// Both methods build a CraftEquipmentInfo from the same recipe and repository. They differ
    /// only in whether they supply the gallery flag or the abilities; each passes false or null for
    /// the one it does not take.
    /// </summary>
    public static class EquipmentRecipeMasterExtensions {
        /// <summary>
        /// レシピ情報から作成情報を作る
        /// </summary>
        /// <param name="requiredEquipmentId">装備を必要とするレシピで、保有している対象</param>
        /// <param name="isGalleryQuestCompleted">ギャラリーを獲得済み、SR以下を必要とするレシピで利用可能</param>
        public static CraftEquipmentInfo ToCraftInfo(this EquipmentRecipeMaster recipeMaster,
            SyncRepository repository,
            int? requiredEquipmentId = null,
            bool isGalleryQuestCompleted = false) =>
            new CraftEquipmentInfo(repository, recipeMaster, requiredEquipmentId, isGalleryQuestCompleted, null);

        /// <summary>
        /// 進化先の情報を作る
        /// </summary>
        public static CraftEquipmentInfo ToEvolutionInfo(this EquipmentRecipeMaster recipeMaster,
            SyncRepository repository,
            int? requiredEquipmentId = null,
            System.Collections.Generic.IEnumerable<AbilityDisplay> abilities = null) =>
            new CraftEquipmentInfo(repository, recipeMaster, requiredEquipmentId, false, abilities);
    }
}
