/*
 * Describes a named, ordered series of equipment as a record that lists equipment master ids. It
 * registers its field layout with TypeRepository for index-based access, like the recipe. It must
 * receive a MasterRepository through SetRepository before its lookups can run. Those lookups
 * resolve the ids into equipment and pick out the creation recipes that produce a series member.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class EquipmentSeriesMaster
        : IRecordAccessor, IDependent<MasterRepository>, IIdentifiable
    {
        #region Implement dependent type

        protected MasterRepository _masters;

        #endregion
        /// <summary>
        /// Select runs lazily, resolving each id in array order when enumerated, but a null
        /// EquipmentMasterIds throws ArgumentNullException as soon as this property is read.
        /// </summary>
        public IEnumerable<EquipmentMaster> EquipmentMaster => this.EquipmentMasterIds.Select(x => this._masters.GetEquipment(x));

        /// <summary>
        /// As an iterator, nothing runs until enumeration. Every creation recipe is scanned in
        /// repository order and checked against the whole id list, so each recipe is yielded at
        /// most once even if its id repeats in the list.
        /// </summary>
        public IEnumerable<EquipmentRecipeMaster> GetEquipmentCreationRecipes()
        {
            foreach(var recipe in this._masters.EquipmentCreationRecipes)
                if(this.EquipmentMasterIds.Any(x => x == recipe.EquipmentMasterId))
                    yield return recipe;
        }

        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public int ImageId { get; set; }

        public int Order { get; set; }

        public int[] EquipmentMasterIds { get; set; }

        public EquipmentSeriesMaster()
        {
        }

        public EquipmentSeriesMaster(int id, string name, string description, int imageId, int order, IEnumerable<int> equipmentMasterIds)
        {
            Id = id;
            Name = name;
            Description = description;
            ImageId = imageId;
            Order = order;
            // The ids are copied into a new array; a null sequence leaves EquipmentMasterIds null.
            if (equipmentMasterIds != null)
                EquipmentMasterIds = equipmentMasterIds.ToArray();
        }

        /// <summary>
        /// Goes through the full constructor, so the copy gets its own id array but no repository.
        /// </summary>
        public EquipmentSeriesMaster(EquipmentSeriesMaster x)
            : this(x.Id, x.Name, x.Description, x.ImageId, x.Order, x.EquipmentMasterIds)
        {
        }

        static EquipmentSeriesMaster()
        {
            // Indices must match the cases in Get and Set below.
            TypeRepository.Register(typeof(EquipmentSeriesMaster), new ComplexTypeInfo(typeof(EquipmentSeriesMaster), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(string), "name", 1),
                new RecordFieldInfo(typeof(string), "description", 2),
                new RecordFieldInfo(typeof(int), "image_id", 3),
                new RecordFieldInfo(typeof(int), "order", 4),
                new RecordFieldInfo(typeof(int[]), "equipment_master_ids", 5),
            }, -96804456, New, null));
        }

        private static EquipmentSeriesMaster New() => new EquipmentSeriesMaster();

        /// <summary>
        /// An index outside 0 to 5 returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Name;
                case 2: return Description;
                case 3: return ImageId;
                case 4: return Order;
                case 5: return EquipmentMasterIds;
                default: return null;
            }
        }

        /// <summary>
        /// Unknown indices are ignored; null for an int field throws NullReferenceException on
        /// unboxing.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: Name = (string)value; break;
                case 2: Description = (string)value; break;
                case 3: ImageId = (int)value; break;
                case 4: Order = (int)value; break;
                case 5: EquipmentMasterIds = (int[])value; break;
            }
        }

        /// <summary>
        /// Unlike the recipe, there are no nested dependents to pass the repository on to.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }

        Identity IIdentifiable.Id => (Identity)Id;
    }
}
