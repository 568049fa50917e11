/*
 * Carries one integer id as a request record, readable and writable by field index through
 * IRecordAccessor, with its layout registered once in the static constructor under the field name
 * "id" at index 0.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class RemoveBookmarkRequest : IRecordAccessor
    {
        public int Id { get; set; }
        public RemoveBookmarkRequest()
        {
        }
        public RemoveBookmarkRequest(int id)
        {
            Id = id;
        }
        public RemoveBookmarkRequest(RemoveBookmarkRequest x) : this((int)(x.Id))
        {
        }
        static RemoveBookmarkRequest()
        {
            TypeRepository.Register(typeof(RemoveBookmarkRequest), new ComplexTypeInfo(typeof(RemoveBookmarkRequest), new RecordFieldInfo[]{new RecordFieldInfo(typeof(int), "id", 0)}, -525672156, () => (new RemoveBookmarkRequest()), null));
        }
		object IRecordAccessor.Get(int index)
		{
		    switch (index)
		    {
		        case 0: return Id;
		        default: return null;
		    }
		}
        void IRecordAccessor.Set(int index, object value)
        {
		    switch (index)
		    {
            // Unboxing needs a boxed int: null throws NullReferenceException and a boxed long
            // throws InvalidCastException; other indices are ignored.
            case 0: Id = (int)value; break;
            }
        }
    }
}
