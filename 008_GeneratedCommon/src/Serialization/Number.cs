/*
 * Keeps a kind tag and two slots: integers and booleans go in _integer, floats in _float. Implicit
 * conversions in both directions let generated code move any numeric field through this one type.
 * Reading a different kind than was stored truncates or widens the value. ToObject and FromObject
 * connect it to the boxed scalars that RecordTree works with.
 */
using System;

namespace GeneratedCommon.Serialization
{
    /// <summary>
    /// A numeric field value without boxing: an integer, a floating value, a boolean or none
    /// (default). Converting none to a nullable gives null, to a plain type gives 0.
    /// </summary>
    public struct Number
    {
        /// <summary>
        /// None is 0, so default(Number) has no value.
        /// </summary>
        enum Kind : byte { None, Integer, Float, Boolean }

        readonly Kind _kind;
        readonly long _integer;
        readonly double _float;

        Number(long value) { _kind = Kind.Integer; _integer = value; _float = 0; }
        Number(double value) { _kind = Kind.Float; _integer = 0; _float = value; }
        /// <summary>
        /// A boolean is stored as 1 or 0 in _integer, so reading it as a number gives 1 or 0, and
        /// 1.0 or 0.0 as a floating value.
        /// </summary>
        Number(bool value) { _kind = Kind.Boolean; _integer = value ? 1 : 0; _float = 0; }

        /// <summary>
        /// Made through the int conversion, so Zero has Integer kind and HasValue is true, unlike
        /// default(Number).
        /// </summary>
        public static readonly Number Zero = 0;

        public bool HasValue => _kind != Kind.None;

        /// <summary>
        /// Converting a float to long truncates toward zero: 2.9 gives 2, and -2.9 gives -2.
        /// </summary>
        long Integer => _kind == Kind.Float ? (long)_float : _integer;
        /// <summary>
        /// Integers widen: 3 gives 3.0, and true gives 1.0.
        /// </summary>
        double Float => _kind == Kind.Float ? _float : _integer;

        /// <summary>
        /// The value as the serializers handle it: null, a long, a double or a bool.
        /// </summary>
        public object ToObject()
        {
            switch (_kind)
            {
                case Kind.Integer: return _integer;
                case Kind.Float: return _float;
                // Returned as bool rather than long, so a boolean written out is read back with
                // Boolean kind.
                case Kind.Boolean: return _integer != 0;
                default: return null;
            }
        }

        public static Number FromObject(object value)
        {
            if (value == null) { return default(Number); }
            // Checked before the numeric cases so that a boolean keeps its kind. Otherwise
            // Convert.ToInt64(true) would give Integer 1.
            if (value is bool) { return (bool)value; }
            if (value is double || value is float || value is decimal) { return Convert.ToDouble(value); }
            // Every other value goes through Convert.ToInt64. The string "12" gives 12, text that
            // is not a number throws FormatException, and a ulong above long.MaxValue throws
            // OverflowException.
            return Convert.ToInt64(value);
        }

        public static implicit operator Number(long value) => new Number(value);
        /// <summary>
        /// int, short and byte widen to long; float widens to double in the line below.
        /// </summary>
        public static implicit operator Number(int value) => new Number(value);
        public static implicit operator Number(short value) => new Number(value);
        public static implicit operator Number(byte value) => new Number(value);
        public static implicit operator Number(float value) => new Number(value);
        public static implicit operator Number(double value) => new Number(value);
        public static implicit operator Number(bool value) => new Number(value);
        public static implicit operator Number(long? value) => value.HasValue ? new Number(value.Value) : default(Number);
        public static implicit operator Number(int? value) => value.HasValue ? new Number(value.Value) : default(Number);
        public static implicit operator Number(short? value) => value.HasValue ? new Number(value.Value) : default(Number);
        public static implicit operator Number(byte? value) => value.HasValue ? new Number(value.Value) : default(Number);
        public static implicit operator Number(double? value) => value.HasValue ? new Number(value.Value) : default(Number);
        public static implicit operator Number(float? value) => value.HasValue ? new Number(value.Value) : default(Number);
        public static implicit operator Number(bool? value) => value.HasValue ? new Number(value.Value) : default(Number);

        public static implicit operator long(Number x) => x.Integer;
        /// <summary>
        /// The narrowing casts keep the low bits in an unchecked context: 300 read as a byte gives
        /// 44.
        /// </summary>
        public static implicit operator int(Number x) => (int)x.Integer;
        public static implicit operator short(Number x) => (short)x.Integer;
        public static implicit operator byte(Number x) => (byte)x.Integer;
        public static implicit operator double(Number x) => x.Float;
        public static implicit operator float(Number x) => (float)x.Float;
        /// <summary>
        /// Nonzero after truncation: a Float 0.5 truncates to 0 and so reads as false.
        /// </summary>
        public static implicit operator bool(Number x) => x.Integer != 0;
        public static implicit operator long?(Number x) => x.HasValue ? x.Integer : (long?)null;
        public static implicit operator int?(Number x) => x.HasValue ? (int)x.Integer : (int?)null;
        public static implicit operator short?(Number x) => x.HasValue ? (short)x.Integer : (short?)null;
        public static implicit operator byte?(Number x) => x.HasValue ? (byte)x.Integer : (byte?)null;
        public static implicit operator double?(Number x) => x.HasValue ? x.Float : (double?)null;
        public static implicit operator float?(Number x) => x.HasValue ? (float)x.Float : (float?)null;
        public static implicit operator bool?(Number x) => x.HasValue ? x.Integer != 0 : (bool?)null;

        /// <summary>
        /// None prints as empty text. A double prints in the current culture through its own
        /// ToString.
        /// </summary>
        public override string ToString() => ToObject()?.ToString() ?? "";
    }
}
