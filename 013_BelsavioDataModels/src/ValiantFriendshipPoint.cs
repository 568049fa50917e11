/*
 * Holds one record of an id, a long point total and a grade, and exposes it to the GeneratedCommon
 * reflection layer both by property and by field index. The static constructor registers the field
 * layout before the type is first used. The indexed Get, GetNumber, Set and SetNumber members must
 * agree with that layout: index 0 is id, 1 is point and 2 is grade. Inventory code sees the record
 * through IIdentifiable.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
using System;

namespace Belsavio.DataModels
{
    public class ValiantFriendshipPoint : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, WelneLio.Inventories.IIdentifiable
    {
        public int Id { get; set; }
        
        public long Point { get; set; }
        
        public int Grade { get; set; }
        
        public ValiantFriendshipPoint()
        {
        }
        
        public ValiantFriendshipPoint(int id, long point, int grade)
        {
            Id = id;
            Point = point;
            Grade = grade;
        }
        
        static ValiantFriendshipPoint()
        {
            // The indexes given here are the values the accessors below switch on. Reordering or
            // adding a field means changing the registration and all four accessors together.
            TypeRepository.Register(typeof(ValiantFriendshipPoint),
                new ComplexTypeInfo(typeof(ValiantFriendshipPoint),
                    new RecordFieldInfo[]{
                        new RecordFieldInfo(typeof(int), "id", 0, true),
                        new RecordFieldInfo(typeof(long), "point", 1, true),
                        new RecordFieldInfo(typeof(int), "grade", 2, true)
                    },
                    470495344,
                    () => new ValiantFriendshipPoint()
                    , null
                )
            );
        }
        
        object GeneratedCommon.Reflection.IRecordAccessor.Get(Int32 index) => index switch
        {
            0 => Id,
            1 => Point,
            2 => Grade,
            _ => null
        };
        
        /// <summary>
        /// All three fields are numeric, so every known index has a Number view; any other index
        /// yields the default Number.
        /// </summary>
        Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(Int32 index) => index switch
        {
            0 => (Number)Id,
            1 => (Number)Point,
            2 => (Number)Grade,
            _ => default(Number)
        }
        ;
        
        /// <summary>
        /// Set unboxes, so value must be boxed as exactly the property's type: a boxed int passed
        /// for index 1 fails the cast to Int64 instead of widening. An unknown index is ignored
        /// without error.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(Int32 index, Object value)
        {
            switch(index)
            {
                case 0:
                    Id = (Int32)value;
                    break;
                case 1:
                    Point = (Int64)value;
                    break;
                case 2:
                    Grade = (Int32)value;
                    break;
                default: break;
            };
        }
        
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(Int32 index, Number value)
        {
            switch(index)
            {
                case 0:
                    Id = (Int32)value;
                    break;
                case 1:
                    Point = (Int64)value;
                    break;
                case 2:
                    Grade = (Int32)value;
                    break;
                default: break;
            };
        }
        
        /// <summary>
        /// Implemented explicitly so the int Id property keeps its name while inventory code sees
        /// an Identity built from it.
        /// </summary>
        Identity WelneLio.Inventories.IIdentifiable.Id => Id.ToIdentity();
    }

}
