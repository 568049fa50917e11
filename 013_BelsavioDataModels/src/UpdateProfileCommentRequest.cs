/*
 * Carries a new profile comment as a request body with one string field, which the serializer
 * reads and writes through index 0. The number accessors have no cases because the field is text.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct UpdateProfileCommentRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public string Comment { get; set; }

        public UpdateProfileCommentRequest(string comment)
        {
            this.Comment = comment;
        }

        static UpdateProfileCommentRequest()
        {
            // The last flag is false here, as for the other non-numeric fields in these files; the
            // int Id and the int? MemorialTitleId fields pass true.
            TypeRepository.Register(typeof(UpdateProfileCommentRequest), new ComplexTypeInfo(typeof(UpdateProfileCommentRequest), new[]
            {
                new RecordFieldInfo(typeof(string), "comment", 0, false),

            }, 877726516, () => new UpdateProfileCommentRequest(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Comment;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // A value that is not a string throws InvalidCastException, while a null value
                // passes the cast and leaves Comment null.
                case 0: this.Comment = (string)value; return;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }
    }
}
