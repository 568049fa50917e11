/*
 * Describes one help record with an integer id, a key, a title and an array of document items, and
 * exposes these both as typed properties and by position for the serializer. A static constructor
 * registers the field layout with TypeRepository once, before the type is first used. The
 * positions listed there are the same ones the Get, Set, GetNumber and SetNumber switches use, so
 * all four must change together. SetRepository hands the shared MasterRepository to the record and
 * passes it on to its items.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class HelpMaster : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;

        /// <summary>
        /// Field positions 0 to 3 here must match the switch cases below. The boolean argument is
        /// true only for the int field, which is the one GetNumber and SetNumber handle. The lambda
        /// lets the registry build empty instances through the parameterless constructor.
        /// </summary>
        static HelpMaster()
        {
            TypeRepository.Register(typeof(HelpMaster),
                new ComplexTypeInfo(typeof(HelpMaster),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(int), "id", 0, true),
                        new RecordFieldInfo(typeof(string), "key", 1, false),
                        new RecordFieldInfo(typeof(string), "title", 2, false),
                        new RecordFieldInfo(typeof(DocumentItem[]), "items", 3, false)
                    }, -1166830061, () => new HelpMaster(), null));
        }

        public HelpMaster()
        {
        }

        public HelpMaster(int id, string key, string title, DocumentItem[] items)
        {
            Id = id;
            Key = key;
            Title = title;
            Items = items;
        }

        public int Id { get; set; }

        public string Key { get; set; }

        public string Title { get; set; }

        public DocumentItem[] Items { get; set; }

        /// <summary>
        /// An unknown index returns null rather than throwing, so an index past 3 reads as an
        /// absent value.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 1:
                    return Key;
                case 2:
                    return Title;
                case 3:
                    return Items;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only position 0 is numeric, so any other index, including 1 to 3, yields
        /// default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
            }

            return default(Number);
        }

        /// <summary>
        /// Indexes outside 0 to 3 are ignored without error. The casts throw InvalidCastException
        /// on a value of the wrong type, and unboxing null into Id at position 0 also throws.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Id = (int) value;
                    break;
                case 1:
                    Key = (string) value;
                    break;
                case 2:
                    Title = (string) value;
                    break;
                case 3:
                    Items = (DocumentItem[]) value;
                    break;
            }
        }

        /// <summary>
        /// Converts the Number back with an explicit int cast; any index other than 0 leaves the
        /// record unchanged.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    Id = (int) value;
                    break;
            }
        }

        Identity IIdentifiable.Id => Id.ToIdentity();

        private MasterRepository MasterRepository => _masters;

        /// <summary>
        /// When Items is null, only this record receives the repository; otherwise the repository
        /// is also passed down the item array.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            Items?.SetRepository(repository);
        }
    }
}
