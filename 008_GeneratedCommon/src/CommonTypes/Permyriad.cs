/*
 * Fixed-point ratio in ten-thousandths stored as an int, so 10000 means 1 and 2500 means 25%. It
 * follows the same arithmetic as PerMillion. The Division overloads build a ratio from a numerator
 * and denominator, scaling by 10000 before dividing and truncating the result to int.
 */
using System;
using System.Runtime.CompilerServices;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace GeneratedCommon.CommonTypes
{
    public struct Permyriad : ITypeAlias<int>, IEquatable<Permyriad>
    {
        internal const int Denominator = 10000;
        #region Multiplication

        /// <summary>
        /// Integer division before the double conversion truncates: 3 * Permyriad 5000 gives 1,
        /// while the double overload gives 1.5.
        /// </summary>
        public static double operator *(int x, Permyriad y)
        {
            // オーバーフローしないように long で演算する。
            return ((long)x) * y._value / Denominator;
        }

        public static double operator *(double x, Permyriad y)
        {
            return x * y._value / Denominator;
        }

        public static double operator *(Permyriad x, int y)
        {
            return ((long)y) * x._value / Denominator;
        }

        public static double operator *(Permyriad x, double y)
        {
            return y * x._value / Denominator;
        }

        public static Permyriad operator *(Permyriad x, Permyriad y)
        {
            // 5000 * 5000 = 25000000, and dividing by 10000 gives 2500, so 0.5 * 0.5 = 0.25.
            return new Permyriad((int)((long)x._value * y._value / Denominator));
        }
        #endregion

        #region Method
        /// <summary>
        /// Scales first so the fraction survives: Division(1, 3) gives 10000 / 3 = 3333. The int
        /// and long overloads throw DivideByZeroException for a zero denominator.
        /// </summary>
        public static Permyriad Division(int numerator, int denominator)
        {
            return new Permyriad((int)((long)numerator * Denominator / denominator));
        }


        public static Permyriad Division(long numerator, long denominator)
        {
            return new Permyriad((int)(numerator * Denominator / denominator));
        }


        public static Permyriad Division(float numerator, float denominator)
        {
            // Computed in float and cast to int, which truncates toward zero: Division(2f, 3f)
            // gives 20000 / 3 = 6666.
            return new Permyriad((int)(numerator * Denominator / denominator));
        }


        public static Permyriad Division(double numerator, double denominator)
        {
            // Double version of the same scaling; Division(0.5, 2.0) gives 2500.
            return new Permyriad((int)(numerator * Denominator / denominator));
        }
        #endregion

        #region Property

        /// <summary>
        /// Double division, so 2500 gives 0.25.
        /// </summary>
        public double Quotient => (double)Value / Denominator;
        #endregion

        #region Constants

        public static readonly Permyriad Zero = new Permyriad(0);
        public static readonly Permyriad Unit = new Permyriad(Denominator);
        #endregion

        #region ITypeAlias<int>
        public int Value { get { return _value; } }
        object ITypeAlias.Value { get { return _value; } }

        private readonly int _value;
        #endregion
        #region Constructor
        /// <summary>
        /// No range check: values above 10000 or below 0 are kept, and RandomExtensions treats them
        /// as always or never hitting.
        /// </summary>
        public Permyriad(int value)
        {
            _value = value;
        }
        #endregion

        #region Operators

        public static explicit operator int(Permyriad x)
        {
            return x._value;
        }

        public static explicit operator Permyriad(int x)
        {
            return new Permyriad(x);
        }

        public static bool operator ==(Permyriad x, Permyriad y)
        {
            return x._value == y._value;
        }

        public static bool operator !=(Permyriad x, Permyriad y)
        {
            return !(x._value == y._value);
        }
        #endregion

        #region Equals

        public bool Equals(Permyriad other)
        {
            return _value.Equals(other._value);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is Permyriad))
                return false;
            var x = (Permyriad)obj;
            return _value.Equals(x._value);
        }

        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }
        #endregion

        
    }
}
