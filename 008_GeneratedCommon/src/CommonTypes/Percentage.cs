/*
 * Percentage stored as a double where 100 means the whole, so fractional values such as 12.5 are
 * allowed. Unlike the integer-based ratio types, every product here uses double arithmetic, and
 * Quotient converts the value to a fraction of one.
 */
using System;
using System.Runtime.CompilerServices;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace GeneratedCommon.CommonTypes
{
    public struct Percentage : ITypeAlias<double>, IEquatable<Percentage>
    {
        internal const int Denominator = 100;
        #region Multiplication

        public static double operator *(int x, Percentage y)
        {
            // x * y._value is already a double, so nothing is truncated: 3 * 50% gives 1.5.
            return x * y._value / Percentage.Denominator;
        }

        public static double operator *(double x, Percentage y)
        {
            return x * y._value / Percentage.Denominator;
        }

        public static double operator *(Percentage x, int y)
        {
            return y * x._value / Percentage.Denominator;
        }

        public static double operator *(Percentage x, double y)
        {
            return y * x._value / Percentage.Denominator;
        }

        public static Percentage operator *(Percentage x, Percentage y)
        {
            // Rescales after multiplying: 50 * 50 / 100 = 25, so half of half is a quarter.
            return new Percentage(x._value * y._value / Percentage.Denominator);
        }
        #endregion

        #region Property

        /// <summary>
        /// Value is a double, so the division is floating-point: 37.5 gives 0.375.
        /// </summary>
        public double Quotient => Value / Percentage.Denominator;
        #endregion

        #region Constants

        public static readonly Percentage Zero = new Percentage(0);
        public static readonly Percentage Unit = new Percentage(Denominator);
        #endregion

        #region ITypeAlias<double>

        private readonly double _value;
        public double Value { get { return _value; } }
        object ITypeAlias.Value { get { return _value; } }
        #endregion
        #region Constructor
        /// <summary>
        /// No range check: negative values and values over 100 are stored as given.
        /// </summary>
        public Percentage(double value)
        {
            _value = value;
        }
        #endregion

        #region Operators

        public static explicit operator double(Percentage x)
        {
            return x._value;
        }

        public static explicit operator Percentage(double x)
        {
            return new Percentage(x);
        }

        public static bool operator ==(Percentage x, Percentage y)
        {
            // The == operator follows double rules, so NaN never equals NaN here. Equals uses
            // double.Equals, which treats NaN as equal to itself.
            return x._value == y._value;
        }

        public static bool operator !=(Percentage x, Percentage y)
        {
            return !(x._value == y._value);
        }
        #endregion

        #region Equals

        public bool Equals(Percentage other)
        {
            return _value.Equals(other._value);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is Percentage))
                return false;
            var x = (Percentage)obj;
            return _value.Equals(x._value);
        }

        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }
        #endregion

        
    }
}
