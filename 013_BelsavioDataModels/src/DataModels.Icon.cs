/*
 * Icon record holding an id, an image id, a name and an optional "new" flag. The record registers
 * its layout for the serializer, and the three value fields can also be reached at the same
 * indexes through IRecordNumberAccessor. It also acts as IIdentifiable, with the identity and the
 * sort order both taken from Id.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    /*- Specification -*/
    public class Icon : IRecordAccessor, IRecordNumberAccessor, IIdentifiable
    {
        /*- Accessor -*/
        public int Id { get; set; }
        public int ImageId { get; set; }
        public string Name { get; set; }
        public bool? IsNew { get; set; }

        /*- Constructor -*/
        public Icon()
        {
        }

        public Icon(int id, int imageId, string name, bool? isNew)
        {
            Id = id;
            ImageId = imageId;
            Name = name;
            IsNew = isNew;
        }

        static Icon()
        {
            // Index 2 (name) is the only string field, and it is the only index the numeric
            // accessors leave out.
            TypeRepository.Register(typeof(Icon), new ComplexTypeInfo(typeof(Icon), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(int), "image_id", 1, true),
                new RecordFieldInfo(typeof(string), "name", 2, false),
                new RecordFieldInfo(typeof(bool?), "is_new", 3, true),
            }, 1601606218, () => new Icon(), null));
        }

        /// <summary>
        /// Because Order returns Id, sorting by Order sorts icons by id.
        /// </summary>
        public int Order => Id;
        /// <summary>
        /// The explicit interface member hides the int Id and converts it with ToIdentity whenever
        /// it is read.
        /// </summary>
        Identity IIdentifiable.Id => Id.ToIdentity();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return ImageId;
                case 2: return Name;
                case 3: return IsNew;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: ImageId = (int)value; break;
                case 2: Name = (string)value; break;
                // IsNew is nullable, so a null value stores null and does not throw.
                case 3: IsNew = (bool?)value; break;
            }
        }

        /// <summary>
        /// Indexes 0, 1 and 3 match the Get and Set numbering; index 2 and any unknown index give
        /// default.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)Id;
                case 1: return (Number)ImageId;
                case 3: return (Number)IsNew;
                default: return default;
            }
        }

        /// <summary>
        /// Index 2 and any unknown index are ignored.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: ImageId = (int)value; break;
                case 3: IsNew = (bool?)value; break;
            }
        }
    }
}
