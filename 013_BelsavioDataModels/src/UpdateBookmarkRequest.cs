/*
 * Carries a bookmark edit as a serializable request: an integer id, a name and a BookmarkType,
 * registered with TypeRepository at indexes 0 to 2. The id and the enum are numeric, so they also
 * travel as Number values, with the enum going by way of int in both directions. The name is read
 * and written only through Get and Set.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct UpdateBookmarkRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public BookmarkType Type { get; set; }

        public UpdateBookmarkRequest(int id, string name, BookmarkType type)
        {
            Id = id;
            Name = name;
            Type = type;
        }

        static UpdateBookmarkRequest()
        {
            TypeRepository.Register(typeof(UpdateBookmarkRequest), new ComplexTypeInfo(
                typeof(UpdateBookmarkRequest),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(int), "id", 0, true),
                    new RecordFieldInfo(typeof(string), "name", 1, false),
                    new RecordFieldInfo(typeof(BookmarkType), "type", 2, true),
                },
                1229832461,
                () => new UpdateBookmarkRequest(),
                null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Name;
                case 2: return Type;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)Id;
                // The enum is turned into int first, so the Number holds the enum's integer value
                // rather than its name.
                case 2: return (Number)(int)Type;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: Name = (string)value; break;
                // Set expects a boxed BookmarkType; null throws while unboxing.
                case 2: Type = (BookmarkType)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                // The reverse path converts the Number to int and then to the enum. An int that
                // matches no named BookmarkType member is still stored, because C# enum casts do
                // not check range.
                case 2: Type = (BookmarkType)(int)value; break;
            }
        }
    }
}
