/*
 * Stores four integer values, A being nullable, as a reference-type record and exposes them by
 * position 0 to 3 to the GeneratedCommon reflection and serialization layer. The static
 * constructor registers the field layout with a factory built on the parameterless constructor.
 * The boxed-object accessors and the Number accessors all use the same index order, so reordering
 * fields means changing the registration and all four switches together.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class Color : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        public int? A { get; set; }

        public int R { get; set; }

        public int G { get; set; }

        public int B { get; set; }

        /// <summary>
        /// The registered factory builds instances through this constructor, so A starts as null
        /// and R, G and B start as zero until they are filled through Set or SetNumber.
        /// </summary>
        public Color()
        {
        }

        public Color(int? a, int r, int g, int b)
        {
            this.A = a;
            this.R = r;
            this.G = g;
            this.B = b;
        }

        static Color()
        {
            // Every field carries true, and each one appears in GetNumber and SetNumber, including
            // the nullable A.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(Belsavio.DataModels.Color), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(Belsavio.DataModels.Color), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int?), "a", 0, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "r", 1, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "g", 2, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "b", 3, true) }, -742398627, () => new Belsavio.DataModels.Color(), null));
        }

        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0:
                    return this.A;
                case 1:
                    return this.R;
                case 2:
                    return this.G;
                case 3:
                    return this.B;
                default:
                    return null;
            }
        }

        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
        {
            switch(index)
            {
                case 0:
                    // A goes through an explicit conversion from int? to Number, so what a null A
                    // becomes is decided by that conversion.
                    return (global::GeneratedCommon.Serialization.Number)(this.A);
                case 1:
                    return (global::GeneratedCommon.Serialization.Number)(this.R);
                case 2:
                    return (global::GeneratedCommon.Serialization.Number)(this.G);
                case 3:
                    return (global::GeneratedCommon.Serialization.Number)(this.B);
                default:
                    return default(global::GeneratedCommon.Serialization.Number);
            }
        }

        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                case 0:
                    // Unboxing a null value to int? stores null. The int casts below throw
                    // NullReferenceException on null and InvalidCastException on a boxed value of
                    // another type, such as a long.
                    this.A = (int?)value;
                    break;
                case 1:
                    this.R = (int)value;
                    break;
                case 2:
                    this.G = (int)value;
                    break;
                case 3:
                    this.B = (int)value;
                    break;
            }
        }

        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value)
        {
            switch(index)
            {
                case 0:
                    this.A = (int?)value;
                    break;
                case 1:
                    this.R = (int)value;
                    break;
                case 2:
                    this.G = (int)value;
                    break;
                case 3:
                    this.B = (int)value;
                    break;
            }
        }
    }
}
