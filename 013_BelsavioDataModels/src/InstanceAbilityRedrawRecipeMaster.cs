/*
 * Defines two recipe records of the same shape, one for redrawing an instance ability and one for
 * an additional redraw, each with an id, a name, required materials and a cost. Both expose the
 * internal Cost through the explicit IInstanceAbilityRedrawRecipeMaster member, so shared code can
 * read the cost without knowing which class it has. Each class registers its own field layout
 * under a different registration number, and its index-based accessors follow that layout.
 * SetRepository stores the repository and hands it on to the material array.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels {
    public class InstanceAbilityRedrawRecipeMaster : IInstanceAbilityRedrawRecipeMaster, IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository> {
        protected MasterRepository _masters;

        /// <summary>
        /// The explicit implementation lets the interface expose Cost while the property itself
        /// stays internal.
        /// </summary>
        int IInstanceAbilityRedrawRecipeMaster.Cost => Cost;

        public int Id { get; set; }
        public string Name { get; set; }
        public Material[] RequiredMaterials { get; set; }
        internal int Cost { get; set; }

        public InstanceAbilityRedrawRecipeMaster() {
        }

        /// <summary>
        /// Arguments follow the registered indices 0 to 3.
        /// </summary>
        public InstanceAbilityRedrawRecipeMaster(int id, string name, Material[] requiredMaterials, int cost) {
            Id = id;
            Name = name;
            RequiredMaterials = requiredMaterials;
            Cost = cost;
        }

        static InstanceAbilityRedrawRecipeMaster() {
            // The indices registered here must stay in step with the four switch methods below.
            TypeRepository.Register(typeof(InstanceAbilityRedrawRecipeMaster), new ComplexTypeInfo(typeof(InstanceAbilityRedrawRecipeMaster), new[] {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(string), "name", 1, false),
                new RecordFieldInfo(typeof(Material[]), "required_materials", 2, false),
                new RecordFieldInfo(typeof(int), "cost", 3, true),
            }, 1238159798, () => new InstanceAbilityRedrawRecipeMaster(), null));
        }

        /// <summary>
        /// Unknown indices return null.
        /// </summary>
        object IRecordAccessor.Get(int index) {
            switch (index) {
                case 0: return Id;
                case 1: return Name;
                case 2: return RequiredMaterials;
                case 3: return Cost;
                default: return null;
            }
        }

        /// <summary>
        /// Only Id and Cost are numeric; Name and the material array return default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index) {
            switch (index) {
                case 0: return (Number)Id;
                case 3: return (Number)Cost;
                default: return default(Number);
            }
        }

        /// <summary>
        /// Casts need the exact registered type, and unknown indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
                case 0: Id = (int)value; break;
                case 1: Name = (string)value; break;
                case 2: RequiredMaterials = (Material[])value; break;
                case 3: Cost = (int)value; break;
            }
        }

        /// <summary>
        /// Name and the materials can be set only through Set.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            switch (index) {
                case 0: Id = (int)value; break;
                case 3: Cost = (int)value; break;
            }
        }

        Identity IIdentifiable.Id => IdentityExtensions.ToIdentity(Id);

        private MasterRepository MasterRepository => _masters;

        /// <summary>
        /// The null check lets a record with no materials be wired; otherwise the same repository
        /// reaches the material array.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            _masters = repository;
            if (RequiredMaterials != null) DependentExtensions.SetRepository<Material, MasterRepository>(RequiredMaterials, repository);
        }
    }

    /// <summary>
    /// Same layout and behaviour as InstanceAbilityRedrawRecipeMaster, but registered as a separate
    /// type with its own registration number.
    /// </summary>
    public class InstanceAbilityAdditionalRedrawRecipeMaster : IInstanceAbilityRedrawRecipeMaster, IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository> {
        protected MasterRepository _masters;

        int IInstanceAbilityRedrawRecipeMaster.Cost => Cost;

        public int Id { get; set; }
        public string Name { get; set; }
        public Material[] RequiredMaterials { get; set; }
        internal int Cost { get; set; }

        public InstanceAbilityAdditionalRedrawRecipeMaster() {
        }

        public InstanceAbilityAdditionalRedrawRecipeMaster(int id, string name, Material[] requiredMaterials, int cost) {
            Id = id;
            Name = name;
            RequiredMaterials = requiredMaterials;
            Cost = cost;
        }

        static InstanceAbilityAdditionalRedrawRecipeMaster() {
            // The field names and indices match the other redraw recipe; only the type and the
            // registration number differ.
            TypeRepository.Register(typeof(InstanceAbilityAdditionalRedrawRecipeMaster), new ComplexTypeInfo(typeof(InstanceAbilityAdditionalRedrawRecipeMaster), new[] {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(string), "name", 1, false),
                new RecordFieldInfo(typeof(Material[]), "required_materials", 2, false),
                new RecordFieldInfo(typeof(int), "cost", 3, true),
            }, 2131541885, () => new InstanceAbilityAdditionalRedrawRecipeMaster(), null));
        }

        object IRecordAccessor.Get(int index) {
            switch (index) {
                case 0: return Id;
                case 1: return Name;
                case 2: return RequiredMaterials;
                case 3: return Cost;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index) {
            switch (index) {
                case 0: return (Number)Id;
                case 3: return (Number)Cost;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
                case 0: Id = (int)value; break;
                case 1: Name = (string)value; break;
                case 2: RequiredMaterials = (Material[])value; break;
                case 3: Cost = (int)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            switch (index) {
                case 0: Id = (int)value; break;
                case 3: Cost = (int)value; break;
            }
        }

        Identity IIdentifiable.Id => IdentityExtensions.ToIdentity(Id);

        private MasterRepository MasterRepository => _masters;

        /// <summary>
        /// Wired the same way as the plain redraw recipe: the repository is stored, then passed on
        /// to any materials.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            _masters = repository;
            if (RequiredMaterials != null) DependentExtensions.SetRepository<Material, MasterRepository>(RequiredMaterials, repository);
        }
    }
}
