/*
 * Wraps an int as its own ID type, so a raw int or another ID type cannot be passed in its place
 * without an explicit cast, and exposes the number through the identity and type-alias interfaces.
 * Equality and hashing use only the wrapped int, so two IDs are equal exactly when their numbers
 * match.
 */
using System;
using WelneLio.Inventories;
using GeneratedCommon;

namespace Belsavio.DataModels
{
    public struct ValiantCoreAbilityMasterId : IIdentifiable, ITypeAlias<int>, ITypeAlias, IEquatable<ValiantCoreAbilityMasterId>
    {
        /// <summary>
        /// This is the struct's only state, so default(ValiantCoreAbilityMasterId) holds 0.
        /// </summary>
        readonly int _value;

        /// <summary>
        /// The Identity is built from Value on each access, not stored.
        /// </summary>
        Identity IIdentifiable.Id
        {
            get
            {
                return Value.ToIdentity();
            }
        }

        public int Value
        {
            get
            {
                return _value;
            }
        }

        /// <summary>
        /// Returning the int as object boxes it on every call.
        /// </summary>
        object ITypeAlias.Value
        {
            get
            {
                return _value;
            }
        }

        public ValiantCoreAbilityMasterId(int value)
        {
            this._value = value;
        }

        public static explicit operator int(ValiantCoreAbilityMasterId x)
        {
            return x._value;
        }

        /// <summary>
        /// No range check is done: any int, including 0 or a negative, becomes an ID.
        /// </summary>
        public static explicit operator ValiantCoreAbilityMasterId(int x)
        {
            return new ValiantCoreAbilityMasterId(x);
        }

        public static bool operator ==(ValiantCoreAbilityMasterId x, ValiantCoreAbilityMasterId y)
        {
            return x._value == y._value;
        }

        public static bool operator !=(ValiantCoreAbilityMasterId x, ValiantCoreAbilityMasterId y)
        {
            return x._value != y._value;
        }

        public bool Equals(ValiantCoreAbilityMasterId other)
        {
            return _value.Equals(other._value);
        }

        public override bool Equals(object obj)
        {
            // A boxed plain int fails this type test, so an ID of 5 compared with (object)5 gives
            // false.
            if (obj is ValiantCoreAbilityMasterId)
            {
                var x = (ValiantCoreAbilityMasterId)obj;
                return _value.Equals(x._value);
            }

            return false;
        }

        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }
    }
}
