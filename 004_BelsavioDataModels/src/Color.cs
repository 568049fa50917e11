/*
 * Stores a color as an optional A and required R, G and B integers in a four-field record
 * registered with TypeRepository, read and written by index through IRecordAccessor.
 */
using System;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class Color : IRecordAccessor
    {
        public int? A { get; set; }
        public int R { get; set; }
        public int G { get; set; }
        public int B { get; set; }

        public Color()
        {
        }

        /// <summary>
        /// No range is checked, so channel values are stored as given. A stays null when the caller
        /// passes none.
        /// </summary>
        public Color(int? a, int r, int g, int b)
        {
            A = a;
            R = r;
            G = g;
            B = b;
        }

        public Color(Color x) : this(x.A, x.R, x.G, x.B) { }

        static Color()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(int?), "a", 0),
                new RecordFieldInfo(typeof(int), "r", 1),
                new RecordFieldInfo(typeof(int), "g", 2),
                new RecordFieldInfo(typeof(int), "b", 3),
            };
            TypeRepository.Register(typeof(Color), new ComplexTypeInfo(typeof(Color), fields, -9250146, new Func<object>(New), null));
        }

        private static Color New()
        {
            return new Color();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return A;
                case 1: return R;
                case 2: return G;
                case 3: return B;
                default: return null;
            }
        }

        /// <summary>
        /// A accepts null or a boxed int. R, G and B must be boxed ints, so null or any other type
        /// throws, while an index past 3 is ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: A = (int?)value; break;
                case 1: R = (int)value; break;
                case 2: G = (int)value; break;
                case 3: B = (int)value; break;
            }
        }
    }
}
