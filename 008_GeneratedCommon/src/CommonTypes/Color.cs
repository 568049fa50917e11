/*
 * Mutable ARGB color record whose alpha channel is optional. Its static constructor registers
 * field metadata with TypeRepository, naming each channel and giving it an index, and the accessor
 * methods read and write the same channels by those indices. This lets a serializer walk the
 * record generically through either boxed objects or Number values. The indices 0 to 3 in the
 * metadata and in all four switches must stay in step.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace GeneratedCommon.CommonTypes
{
    public struct Color : IRecordAccessor, IRecordNumberAccessor
    {
        private byte? _A;
        private byte _R;
        private byte _G;
        private byte _B;
        public override string ToString()
        {
            // A null alpha prints as an empty value, as in "A=, R=255, G=0, B=0".
            return $"A={A}, R={R}, G={G}, B={B}";
        }
    #region DataMember
        public byte? A { get { return _A; } set { _A = value; } }

        public byte R { get { return _R; } set { _R = value; } }


        public byte G { get { return _G; } set { _G = value; } }


        public byte B { get { return _B; } set { _B = value; } }

    #endregion
    #region Constructor
        /// <summary>
        /// All parameters are optional, so new Color() and default(Color) both give a null alpha
        /// and zero channels.
        /// </summary>
        public Color(byte? a = null, byte r = default(byte), byte g = default(byte), byte b = default(byte))
        {
            _A = a; _R = r; _G = g; _B = b;
        }
        static Color()
        {
            // The factory delegate registered here builds default instances. The listed indices
            // must match the switch cases below.
            TypeRepository.Register(typeof(Color), new ComplexTypeInfo(
                typeof(Color),
                new[] { new RecordFieldInfo(typeof(byte?), "a", 0, true), new RecordFieldInfo(typeof(byte), "r", 1, true), new RecordFieldInfo(typeof(byte), "g", 2, true), new RecordFieldInfo(typeof(byte), "b", 3, true) },
                -1029929315, () => new Color(), null));
        }
        #endregion
        #region WelneLio.Serialization.IDataMemberAccessor
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return A;
                case 1:
                    return R;
                case 2:
                    return G;
                case 3:
                    return B;
                default:
                    return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return A;
                case 1:
                    return R;
                case 2:
                    return G;
                case 3:
                    return B;
                default:
                    return default(Number);
            }
        }

        /// <summary>
        /// Out-of-range indices are ignored silently, as in Get and the Number variants.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // This is an unboxing cast, so the value must be a boxed byte or null. A boxed
                    // int throws InvalidCastException, and null clears the alpha.
                    A = (byte?)value;
                    return;
                case 1:
                    // Unboxing needs a boxed byte exactly; null throws NullReferenceException.
                    R = (byte)value;
                    return;
                case 2:
                    G = (byte)value;
                    return;
                case 3:
                    B = (byte)value;
                    return;
                default:
                    return;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    A = (byte?)value;
                    return;
                case 1:
                    R = (byte)value;
                    return;
                case 2:
                    G = (byte)value;
                    return;
                case 3:
                    B = (byte)value;
                    return;
                default:
                    return;
            }
        }
        #endregion
    }
}
