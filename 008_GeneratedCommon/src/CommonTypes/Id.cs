/*
 * Strongly typed integer identifier. TAssociated only tags which kind of item the id belongs to,
 * so ids of different kinds cannot be mixed without an explicit cast. It converts to the inventory
 * Identity type, steps by integers and compares purely by the wrapped value.
 */
using System;
using System.Runtime.CompilerServices;
using WelneLio.Inventories;

namespace GeneratedCommon.CommonTypes
{
    public struct Id<TAssociated> : ITypeAlias<int>, IEquatable<Id<TAssociated>>, IIdentifiable
    {
        private readonly int _value;
        public override string ToString()
        {
            return _value.ToString();
        }

        public Identity ToIdentity()
        {
            return new Identity(_value);
        }
        /// <summary>
        /// Plain int arithmetic on the wrapped value that keeps the tag type; for example, Id 41 +
        /// 1 gives Id 42.
        /// </summary>
        public static Id<TAssociated> operator +(Id<TAssociated> id, int x)
        {
            return new Id<TAssociated>(id.Value + x);
        }

        public static Id<TAssociated> operator -(Id<TAssociated> id, int x)
        {
            return new Id<TAssociated>(id.Value - x);
        }

        /// <summary>
        /// C# assigns the returned value back to the operand variable, so id++ on Id 7 leaves 8.
        /// </summary>
        public static Id<TAssociated> operator ++(Id<TAssociated> id)
        {
            return id + 1;
        }

        public static Id<TAssociated> operator --(Id<TAssociated> id)
        {
            return id - 1;
        }
    #region ITypeAlias<int>

        public int Value { get { return _value; } }
        object ITypeAlias.Value { get { return _value; } }
        #endregion
    #region Constructor
        public Id(int value)
        {
            _value = value;
        }
        #endregion

        #region Operators

        public static explicit operator int(Id<TAssociated> x)
        {
            return x._value;
        }

        public static explicit operator Id<TAssociated>(int x)
        {
            return new Id<TAssociated>(x);
        }

        public static bool operator ==(Id<TAssociated> x, Id<TAssociated> y)
        {
            return x._value == y._value;
        }

        public static bool operator !=(Id<TAssociated> x, Id<TAssociated> y)
        {
            return !(x._value == y._value);
        }
        #endregion

        #region Equals
        /// <summary>
        /// Equality and hash depend on the int alone, consistent with IdEqualityComparer.
        /// </summary>
        public bool Equals(Id<TAssociated> other)
        {
            return _value.Equals(other._value);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is Id<TAssociated>))
                return false;
            var x = (Id<TAssociated>)obj;
            return _value.Equals(x._value);
        }

        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }
        #endregion

        /// <summary>
        /// Gives the same Identity as ToIdentity, exposed through IIdentifiable so an Id can serve
        /// as its own identity.
        /// </summary>
        Identity IIdentifiable.Id => new Identity(Value);
    }
}
