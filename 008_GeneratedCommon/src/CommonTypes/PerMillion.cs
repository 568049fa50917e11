/*
 * Fixed-point ratio stored as an int count of millionths, so 1000000 means 1 and 250000 means
 * 0.25. Multiplying by a plain number yields a double, while multiplying two ratios stays
 * fixed-point. AddRatio and SumRatio combine multipliers by adding their deviations from one.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace GeneratedCommon.CommonTypes
{
    public struct PerMillion : ITypeAlias<int>, IEquatable<PerMillion>
    {
        internal const int Denominator = 1000000;
        #region Multiplication

        /// <summary>
        /// The long product is divided as an integer before becoming a double, so 3 * 0.5 (500000)
        /// gives 1, not 1.5; the double overload below keeps the fraction.
        /// </summary>
        public static double operator *(int x, PerMillion y)
        {
            // オーバーフローしないように long で演算する。
            return ((long)x) * y._value / Denominator;
        }

        public static double operator *(double x, PerMillion y)
        {
            return x * y._value / Denominator;
        }

        public static double operator *(PerMillion x, int y)
        {
            return ((long)y) * x._value / Denominator;
        }

        public static double operator *(PerMillion x, double y)
        {
            return y * x._value / Denominator;
        }

        /// <summary>
        /// Truncates toward zero after scaling: 500000 * 500000 / 1000000 gives 250000, so 0.5 *
        /// 0.5 = 0.25.
        /// </summary>
        public static PerMillion operator *(PerMillion x, PerMillion y)
        {
            return new PerMillion((int)((long)x._value * y._value / Denominator));
        }
        #endregion

        #region Property

        /// <summary>
        /// Uses double division, unlike the int operators, so 250000 gives 0.25.
        /// </summary>
        public double Quotient => (double)Value / Denominator;
        #endregion

        #region Method
        /// <summary>
        /// Adds each operand's excess over one: 1.1 and 1.2 (1100000 and 1200000) give 1300000,
        /// which is 1.3.
        /// </summary>
        public static PerMillion AddRatio(PerMillion a, PerMillion b)
        {
            return new PerMillion(a.Value + b.Value - Denominator);
        }

        public static PerMillion SumRatio(System.Collections.Generic.IEnumerable<PerMillion> items)
        {
            // An empty sequence returns Unit. Enumerable.Sum over ints throws OverflowException if
            // the summed deviations overflow.
            return new PerMillion(items.Sum(a => a.Value - Denominator) + Denominator);
        }
        #endregion

        #region Constants

        public static readonly PerMillion Zero = new PerMillion(0);
        public static readonly PerMillion Unit = new PerMillion(Denominator);
        #endregion

        #region ITypeAlias<int>
        public int Value { get { return _value; } }
        object ITypeAlias.Value { get { return _value; } }

        private readonly int _value;
        #endregion
        #region Constructor
        public PerMillion(int value)
        {
            _value = value;
        }
        #endregion

        #region Operators

        public static explicit operator int(PerMillion x)
        {
            return x._value;
        }

        public static explicit operator PerMillion(int x)
        {
            return new PerMillion(x);
        }

        public static bool operator ==(PerMillion x, PerMillion y)
        {
            return x._value == y._value;
        }

        public static bool operator !=(PerMillion x, PerMillion y)
        {
            return !(x._value == y._value);
        }
        #endregion

        #region Equals

        public bool Equals(PerMillion other)
        {
            return _value.Equals(other._value);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is PerMillion))
                return false;
            var x = (PerMillion)obj;
            return _value.Equals(x._value);
        }

        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }
        #endregion

        
    }
}
