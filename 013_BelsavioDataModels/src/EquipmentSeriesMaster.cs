/*
 * Describes an equipment series as a set of material ids and finds the creation recipes that use
 * any of those materials. Records are filled through the index-based accessors registered in the
 * static constructor. GetEquipmentCreationRecipes and MaterialMaster both read the repository
 * handed over by SetRepository, so it has to be set before either is enumerated.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels {
    public class EquipmentSeriesMaster : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository> {
        protected MasterRepository _masters;

        /// <summary>
        /// A missing is_hide value counts as not hidden.
        /// </summary>
        public bool IsHide => IsHideInternal ?? false;
        /// <summary>
        /// 含まれる装備の作成レシピを取得します
        /// </summary>
        public IEnumerable<EquipmentRecipeMaster> GetEquipmentCreationRecipes() {
            // Runs lazily: nothing is read until the result is enumerated, and each enumeration
            // walks every creation recipe again. A recipe is yielded at its first matching
            // material, and the break stops further checks, so a recipe holding two of the series'
            // materials appears only once. For example, with MaterialMasterIds {3, 8} and recipe
            // materials with ids 8 and 3, the scan from the end matches 3 and yields the recipe a
            // single time.
            foreach (var recipe in _masters.EquipmentCreationRecipes) {
                // 素材に含まれるInstanceBundleMasterがMaterialMasterIdsの含まれていればレシピを返す
                for (int index = recipe.RequiredMaterials.Length - 1; index >= 0; index--) {
                    if (MaterialMasterIds.Any(m => m == recipe.RequiredMaterials[index].Id)) {
                        yield return recipe;
                        break;
                    }
                }
            }
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int ImageId { get; set; }
        public int Order { get; set; }
        /// <summary>
        /// A null array here makes MaterialMaster, and the recipe search once it reaches a recipe
        /// with materials, throw when enumerated.
        /// </summary>
        public int[] MaterialMasterIds { get; set; }
        internal bool? IsHideInternal { get; set; }

        public EquipmentSeriesMaster() {
        }

        public EquipmentSeriesMaster(int id, string name, string description, int imageId, int order, int[] materialMasterIds, bool? isHideInternal) {
            Id = id;
            Name = name;
            Description = description;
            ImageId = imageId;
            Order = order;
            MaterialMasterIds = materialMasterIds;
            IsHideInternal = isHideInternal;
        }

        static EquipmentSeriesMaster() {
            TypeRepository.Register(typeof(EquipmentSeriesMaster), new ComplexTypeInfo(typeof(EquipmentSeriesMaster), new[] {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(string), "name", 1, false),
                new RecordFieldInfo(typeof(string), "description", 2, false),
                new RecordFieldInfo(typeof(int), "image_id", 3, true),
                new RecordFieldInfo(typeof(int), "order", 4, true),
                new RecordFieldInfo(typeof(int[]), "material_master_ids", 5, false),
                new RecordFieldInfo(typeof(bool?), "is_hide", 6, true),
            }, -1923195896, () => new EquipmentSeriesMaster(), null));
        }

        object IRecordAccessor.Get(int index) {
            switch (index) {
                case 0: return Id;
                case 1: return Name;
                case 2: return Description;
                case 3: return ImageId;
                case 4: return Order;
                case 5: return MaterialMasterIds;
                case 6: return IsHideInternal;
                default: return null;
            }
        }

        /// <summary>
        /// Only the integer and nullable-boolean fields have a number form; the name, the
        /// description and the id array fall to default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index) {
            switch (index) {
                case 0: return (Number)Id;
                case 3: return (Number)ImageId;
                case 4: return (Number)Order;
                case 6: return (Number)IsHideInternal;
                default: return default(Number);
            }
        }

        /// <summary>
        /// Unknown indices are ignored, and a value of any other type makes the cast throw.
        /// </summary>
        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
                case 0: Id = (int)value; break;
                case 1: Name = (string)value; break;
                case 2: Description = (string)value; break;
                case 3: ImageId = (int)value; break;
                case 4: Order = (int)value; break;
                case 5: MaterialMasterIds = (int[])value; break;
                case 6: IsHideInternal = (bool?)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            switch (index) {
                case 0: Id = (int)value; break;
                case 3: ImageId = (int)value; break;
                case 4: Order = (int)value; break;
                case 6: IsHideInternal = (bool?)value; break;
            }
        }

        Identity IIdentifiable.Id => IdentityExtensions.ToIdentity(Id);

        private MasterRepository MasterRepository => _masters;

        /// <summary>
        /// Unlike the recipe masters, there are no child records to pass the repository on to,
        /// since MaterialMasterIds holds plain ints.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            _masters = repository;
        }

        /// <summary>
        /// Deferred like the recipe search: each enumeration calls GetMaterial once per id, in
        /// array order.
        /// </summary>
        public IEnumerable<MaterialMaster> MaterialMaster => MaterialMasterIds.Select(x => MasterRepository.GetMaterial(x));
    }
}
