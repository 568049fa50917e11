/*
 * Holds an integer id, a long point total and an integer grade as a record with field indexes 0, 1
 * and 2. The id is also exposed through IIdentifiable, and the record layer builds instances with
 * New and fills them with Set.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class ValiantFriendshipPoint : IRecordAccessor, IIdentifiable
    {
        public int Id { get; set; }
        public long Point { get; set; }
        public int Grade { get; set; }

        public ValiantFriendshipPoint()
        {}

        public ValiantFriendshipPoint(int id, long point, int grade)
        {
            Id = id;
            Point = point;
            Grade = grade;
        }
        /// <summary>
        /// Every field is a value type, so copying the three values makes the new instance fully
        /// independent of x.
        /// </summary>
        public ValiantFriendshipPoint(ValiantFriendshipPoint x) : this(x.Id, x.Point, x.Grade) {}

        static ValiantFriendshipPoint()
        {
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.ValiantFriendshipPoint), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(global::Belsavio.DataModels.ValiantFriendshipPoint), new GeneratedCommon.Reflection.RecordFieldInfo[]{new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(long), "point", 1),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "grade", 2)}, 198365957, new Func<object>(New), null));
        }

        static object New() => new ValiantFriendshipPoint();

        object IRecordAccessor.Get(int index)

        {
            switch (index)

            {
                case 0: return Id;
                case 1: return Point;
                case 2: return Grade;
            }

            return null;
        }

        void IRecordAccessor.Set(int index, object value)

        {
            switch (index)

            {
                // Set unboxes, so each value must be boxed as exactly the declared type. A boxed
                // int 5 sent to index 1 throws InvalidCastException, because Point needs a boxed
                // long, and a null value throws NullReferenceException. Unknown indexes are
                // ignored.
                case 0: Id = (int)value; break;
                case 1: Point = (long)value; break;
                case 2: Grade = (int)value; break;
            }
        }

        /// <summary>
        /// Relies on an implicit conversion from int to Identity, so the IIdentifiable view always
        /// matches the public Id.
        /// </summary>
        Identity IIdentifiable.Id => Id;
    }

}
