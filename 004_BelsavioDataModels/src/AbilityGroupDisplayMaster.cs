/*
 * Holds a two-field record, an integer id and a name, that the record layer in
 * GeneratedCommon.Reflection creates through New and reads and writes by field index. The static
 * constructor registers the field layout, and Get and Set map index 0 to Id and index 1 to Name to
 * match it.
 */
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class AbilityGroupDisplayMaster : IRecordAccessor, IIdentifiable
    {
        public int Id { get; set; }
        public string Name { get; set; }

        public AbilityGroupDisplayMaster()
        {
        }

        public AbilityGroupDisplayMaster(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public AbilityGroupDisplayMaster(AbilityGroupDisplayMaster x) : this(x.Id, x.Name)
        {
        }

        static AbilityGroupDisplayMaster()
        {
            TypeRepository.Register(typeof(AbilityGroupDisplayMaster), new ComplexTypeInfo(typeof(AbilityGroupDisplayMaster), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(string), "name", 1),
            }, -776744737, New, null));
        }

        private static AbilityGroupDisplayMaster New() => new AbilityGroupDisplayMaster();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Name;
                default: return null;
            }
        }

        /// <summary>
        /// Set unboxes the value, so a value of the wrong type, or null for Id, throws; indexes
        /// other than 0 and 1 are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: Name = (string)value; break;
            }
        }

        Identity IIdentifiable.Id => (Identity)Id;
    }
}
