/*
 * Records a world id, a world name and a point count as a class exposed by position to the
 * GeneratedCommon reflection and serialization layer. Get and Set cover all three positions, while
 * GetNumber and SetNumber cover only the integers at 0 and 2. The string at 1 is marked false in
 * the registration and can be reached only through the object accessors.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class ColosseumRankingEventProgress : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        public int WorldId { get; set; }

        public string WorldName { get; set; }

        public int Point { get; set; }

        /// <summary>
        /// The registered factory builds instances through this constructor, which leaves WorldName
        /// null and both integers zero until they are set.
        /// </summary>
        public ColosseumRankingEventProgress()
        {
        }

        public ColosseumRankingEventProgress(int worldId, string worldName, int point)
        {
            this.WorldId = worldId;
            this.WorldName = worldName;
            this.Point = point;
        }

        static ColosseumRankingEventProgress()
        {
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(Belsavio.DataModels.ColosseumRankingEventProgress), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(Belsavio.DataModels.ColosseumRankingEventProgress), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "world_id", 0, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "world_name", 1, false), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "point", 2, true) }, -2044136746, () => new Belsavio.DataModels.ColosseumRankingEventProgress(), null));
        }

        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0:
                    return this.WorldId;
                case 1:
                    return this.WorldName;
                case 2:
                    return this.Point;
                default:
                    return null;
            }
        }

        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch(index)
            {
                case 0:
                    return (global::GeneratedCommon.Serialization.Number)(this.WorldId);
                // Index 1, the string, has no case here, so GetNumber(1) returns the default
                // Number just as any unknown index does.
                case 2:
                    return (global::GeneratedCommon.Serialization.Number)(this.Point);
            }
            return default(global::GeneratedCommon.Serialization.Number);
        }

        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                case 0:
                    this.WorldId = (int)value;
                    break;
                case 1:
                    // A null value stores null, and a value that is not a string throws
                    // InvalidCastException.
                    this.WorldName = (string)value;
                    break;
                case 2:
                    // Casting a null boxed value to int throws NullReferenceException.
                    this.Point = (int)value;
                    break;
            }
        }

        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
        {
            switch(index)
            {
                case 0:
                    this.WorldId = (int)value;
                    break;
                // SetNumber(1) matches no case and leaves WorldName unchanged, as do all indexes
                // outside 0 to 2.
                case 2:
                    this.Point = (int)value;
                    break;
            }
        }
    }
}
