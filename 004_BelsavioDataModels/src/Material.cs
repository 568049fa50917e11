/*
 * Represents a stack of one material type, identified by its master id and carrying a quantity,
 * that can be held in inventories and serialized as a record. Display data such as name and grade
 * is looked up through a MasterRepository, which must be handed in through SetRepository before
 * those properties are read. The static constructor registers the two record fields and a
 * parameterless factory with TypeRepository. IRecordAccessor reads and writes the fields by those
 * same indices.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class Material : IStackable<Material>, IRecordAccessor, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;

        public long            AvailableQuantity => Quantity;
        /// <summary>
        /// Produces a new stack of the same material with the given quantity, passing this
        /// instance's repository to With.
        /// </summary>
        public Material        Create(long   quantity) => new Material(MasterId, quantity).With(_masters);
        
        /// <summary>
        /// Goes through the explicit IIdentifiable.Id, which is the master id, so two stacks of one
        /// material share an Id.
        /// </summary>
        public int Id => ((IIdentifiable)this).Id.AsInt();
        
        
        ////////////////////////////////////////////////////////////////////////
        // Extended properties
        ////////////////////////////////////////////////////////////////////////
        public string Name          => MaterialMaster.Info.Name;
        public string Description   => MaterialMaster.Info.Description;
        public int    ImageId       => MaterialMaster.Info.ImageId;
        public int    DisplayGrade  => MaterialMaster.DisplayGrade;

        public int  MasterId { get; set; }
        public long Quantity { get; set; }

        public Material()
        {
        }

        public Material(int masterId, long quantity)
        {
            MasterId = masterId;
            Quantity = quantity;
        }

        public Material(Material x) : this(x.MasterId, x.Quantity)
        {
        }

        static Material()
        {
            TypeRepository.Register(
                typeof(Material),
                new ComplexTypeInfo(
                    typeof(Material),
                    new[]
                    {
                        new RecordFieldInfo(typeof(int), "master_id", 0),
                        new RecordFieldInfo(typeof(long), "quantity", 1),
                    },
                    -1900735100,
                    New,
                    null));
        }

        private static Material New() => new Material();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return MasterId;
                case 1:
                    return Quantity;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    MasterId = (int)value;
                    break;
                case 1:
                    // Quantity must arrive as a boxed long; a boxed int would make this cast
                    // throw.
                    Quantity = (long)value;
                    break;
            }
        }

        Identity IIdentifiable.Id => (Identity)MasterId;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }

        /// <summary>
        /// Looked up on every access; with no repository set, _masters is null and this throws.
        /// </summary>
        public MaterialMaster MaterialMaster => _masters.GetMaterial(MasterId);
    }
}
