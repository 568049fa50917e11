/*
 * Thin value wrapper around a T[] that exposes the array through ITypeAlias and converts
 * explicitly in both directions.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;
using GeneratedCommon.CommonTypes;

namespace GeneratedCommon.CommonTypes
{
    public struct Array<T> : ITypeAlias<T[]>, IEquatable<Array<T>>
    {
        private readonly T[] _value;

        public T[] Value => _value;
        object ITypeAlias.Value => _value;

        public Array(T[] value)
        {
            _value = value;
        }

        public static explicit operator T[](Array<T> x)
        {
            return x._value;
        }

        public static explicit operator Array<T>(T[] x)
        {
            return new Array<T>(x);
        }

        /// <summary>
        /// Compares array references, not elements: two wrappers over separate arrays with equal
        /// contents are unequal.
        /// </summary>
        public static bool operator ==(Array<T> x, Array<T> y)
        {
            return x._value == y._value;
        }

        public static bool operator !=(Array<T> x, Array<T> y)
        {
            return !(x._value == y._value);
        }

        public bool Equals(Array<T> other)
        {
            // Arrays do not override Equals, so this is reference equality too; default(Array<T>)
            // wraps null and equals only another null wrapper.
            if (_value == null) { return other._value == null; }
            return _value.Equals(other._value);
        }

        public override bool Equals(object obj)
        {
            if(!(obj is Array<T>))
            return false;
            var x = (Array<T>)obj;
            if (_value == null) { return x._value == null; }
            return _value.Equals(x._value);
        }

        public override int GetHashCode()
        {
            // Null wrappers hash to 0, consistent with Equals treating them as equal.
            return _value?.GetHashCode() ?? 0;
        }
    }
}
