/*
 * Carries an edit of an alliance board item as a serializable request: an item id, a subject, a
 * body and an importance flag, registered with TypeRepository at indexes 0 to 3. The id and the
 * bool flag are marked numeric, so they can also pass through GetNumber and SetNumber. Subject and
 * body are strings reached only through Get and Set.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>
    /// This is a struct, so calling Set through the interface on a local variable boxes a copy and
    /// leaves the variable unchanged.
    /// </summary>
    public struct UpdateAllianceBoardItemRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public int Id { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public bool IsImportant { get; set; }

        public UpdateAllianceBoardItemRequest(int id, string subject, string body, bool isImportant)
        {
            Id = id;
            Subject = subject;
            Body = body;
            IsImportant = isImportant;
        }

        static UpdateAllianceBoardItemRequest()
        {
            TypeRepository.Register(typeof(UpdateAllianceBoardItemRequest), new ComplexTypeInfo(
                typeof(UpdateAllianceBoardItemRequest),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(int), "id", 0, true),
                    new RecordFieldInfo(typeof(string), "subject", 1, false),
                    new RecordFieldInfo(typeof(string), "body", 2, false),
                    new RecordFieldInfo(typeof(bool), "is_important", 3, true),
                },
                1260359793,
                () => new UpdateAllianceBoardItemRequest(),
                null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Subject;
                case 2: return Body;
                case 3: return IsImportant;
                // Any index outside 0 to 3 reads as null.
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)Id;
                // The bool goes through a conversion from bool to Number, and SetNumber converts
                // it back the same way.
                case 3: return (Number)IsImportant;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: Subject = (string)value; break;
                case 2: Body = (string)value; break;
                // The value must be a boxed bool, so a boxed 0 or 1 throws InvalidCastException,
                // and so does null.
                case 3: IsImportant = (bool)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                // Indexes 1 and 2 are strings and are ignored here, as is any unknown index.
                case 3: IsImportant = (bool)value; break;
            }
        }
    }
}
