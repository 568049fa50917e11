/*
 * Plain double multiplier with no fixed denominator, so 1.0 is the whole and 0.5 is half. Products
 * with doubles return doubles, and two ratios multiply into a new Ratio; for example, 0.5 * 0.4
 * gives 0.2.
 */
using System;
using System.Runtime.CompilerServices;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace GeneratedCommon.CommonTypes
{
    public struct Ratio : ITypeAlias<double>, IEquatable<Ratio>
    {
        #region Multiplication

        /// <summary>
        /// No int overload exists, so an int operand converts implicitly to double and uses this
        /// one.
        /// </summary>
        public static double operator *(double x, Ratio y)
        {
            return x * y._value;
        }

        public static double operator *(Ratio x, double y)
        {
            return y * x._value;
        }

        public static Ratio operator *(Ratio x, Ratio y)
        {
            return new Ratio(x._value * y._value);
        }
        #endregion

        #region ITypeAlias<double>

        private readonly double _value;
        public double Value { get { return _value; } }
        object ITypeAlias.Value { get { return _value; } }
        #endregion
        #region Constructor
        /// <summary>
        /// No range check: negative values and values greater than one are stored unchanged.
        /// </summary>
        public Ratio(double value)
        {
            _value = value;
        }
        #endregion

        #region Operators

        public static explicit operator double(Ratio x)
        {
            return x._value;
        }

        public static explicit operator Ratio(double x)
        {
            return new Ratio(x);
        }

        public static bool operator ==(Ratio x, Ratio y)
        {
            // Uses double ==, so NaN is unequal to itself here. Equals relies on double.Equals,
            // where NaN equals NaN, and the hash code agrees with Equals.
            return x._value == y._value;
        }

        public static bool operator !=(Ratio x, Ratio y)
        {
            return !(x._value == y._value);
        }
        #endregion

        #region Equals

        public bool Equals(Ratio other)
        {
            return _value.Equals(other._value);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is Ratio))
                return false;
            var x = (Ratio)obj;
            return _value.Equals(x._value);
        }

        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }
        #endregion

        
    }
}
