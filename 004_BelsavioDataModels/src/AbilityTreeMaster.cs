/*
 * Describes an ability tree, with its id, name, image id and an array of AbilityNodeMaster nodes,
 * for the record layer, which fills fields 0 to 3 as registered in the static constructor. After
 * loading, SetRepository hands the MasterRepository to the tree and, through it, to each node
 * already in Nodes.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public class AbilityTreeMaster : IRecordAccessor, IDependent<MasterRepository>, IIdentifiable
    {
        /// <summary>
        /// Null until SetRepository is called on this tree.
        /// </summary>
        protected MasterRepository _masters;

        public int Id { get; set; }
        public string Name { get; set; }
        public int ImageId { get; set; }
        public AbilityNodeMaster[] Nodes { get; set; }

        public AbilityTreeMaster()
        {
        }

        public AbilityTreeMaster(int id, string name, int imageId, IEnumerable<AbilityNodeMaster> nodes) : this()
        {
            Id = id;
            Name = name;
            ImageId = imageId;
            // Builds a new array from each node's DeepClone result, so the copy does not share the
            // source array; a null nodes argument leaves Nodes null.
            if (nodes != null) this.Nodes = nodes.Select(a => a.DeepClone()).ToArray();
        }

        public AbilityTreeMaster(AbilityTreeMaster x) : this(x.Id, x.Name, x.ImageId, x.Nodes)
        {
        }

        static AbilityTreeMaster()
        {
            TypeRepository.Register(typeof(AbilityTreeMaster), new ComplexTypeInfo(typeof(AbilityTreeMaster), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(string), "name", 1),
                new RecordFieldInfo(typeof(int), "image_id", 2),
                new RecordFieldInfo(typeof(AbilityNodeMaster[]), "nodes", 3),
            }, 1419521411, New, null));
        }

        private static AbilityTreeMaster New() => new AbilityTreeMaster();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Name;
                case 2: return ImageId;
                case 3: return Nodes;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: Name = (string)value; break;
                case 2: ImageId = (int)value; break;
                // Unlike the constructor, this stores the given array itself without cloning.
                case 3: Nodes = (AbilityNodeMaster[])value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Nodes assigned after this call do not receive the repository unless SetRepository is
            // called again.
            if (Nodes != null) DependentExtensions.SetRepository<AbilityNodeMaster, MasterRepository>(Nodes, repository);
        }

        Identity IIdentifiable.Id => (Identity)Id;
    }
}
