/*
 * ToTree tries cases in a fixed order: null, strings and booleans first, then numbers, then dates,
 * then unwrapping ITypeAlias, then records found by TypeRepository, and finally any other
 * enumerable as a list. FromTree follows the target type instead of the node, so one tree reads
 * back as whatever type the caller names. FromMap builds records through the registered factory
 * and accessor. Numeric fields go through Number when the accessor offers IRecordNumberAccessor;
 * otherwise they take the recursive path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GeneratedCommon.Reflection;

namespace GeneratedCommon.Serialization
{
    /// <summary>
    /// Turns values into the plain tree both formats write (null, bool, long, double, string,
    /// lists, and name-keyed maps for records), and back into values of a given type. Records
    /// are walked through their registered fields and accessors; a discriminated subtype adds
    /// its discriminator under TypeKey.
    /// </summary>
    public static class RecordTree
    {
        public const string TypeKey = "$type";

        public static object ToTree(object value)
        {
            // Strings must be caught before the enumerable fallback below, or a string would
            // become a list of character codes.
            if (value == null || value is string || value is bool) { return value; }
            var type = value.GetType();
            if (type.IsEnum) { return Convert.ToInt64(value); }
            // Float and double are primitive types, so this line must come before the IsPrimitive
            // case, which would round them to integers. A decimal becomes a double here.
            if (value is float || value is double || value is decimal) { return Convert.ToDouble(value); }
            // The other primitives become long: the char 'A' gives 65, and a ulong above
            // long.MaxValue makes Convert.ToInt64 throw.
            if (type.IsPrimitive) { return Convert.ToInt64(value); }
            // The "o" format keeps the offset and full precision, and FromTree parses it back with
            // RoundtripKind. TimeSpan uses the invariant constant form, such as 1.02:03:04.
            if (value is DateTimeOffset) { return ((DateTimeOffset)value).ToString("o", CultureInfo.InvariantCulture); }
            if (value is DateTime) { return ((DateTime)value).ToString("o", CultureInfo.InvariantCulture); }
            if (value is TimeSpan) { return ((TimeSpan)value).ToString("c", CultureInfo.InvariantCulture); }
            var alias = value as ITypeAlias;
            // The unwrapped value goes through ToTree again, so nested aliases are unwrapped
            // completely.
            if (alias != null) { return ToTree(alias.Value); }
            var info = TypeRepository.Get(type);
            if (info == null)
            {
                var items = value as IEnumerable;
                if (items == null) { throw new NotSupportedException("Not a serializable type: " + type.FullName); }
                return items.Cast<object>().Select(ToTree).ToList();
            }
            var map = new Dictionary<string, object>();
            var child = info as MergedChildTypeInfo;
            // The discriminator goes in as long so it stays one of the tree's scalar kinds;
            // FromMap reads it back under the same key.
            if (child != null) { map[TypeKey] = (long)child.GetDiscriminator(); }
            var accessor = info.GetAccessor(value);
            var numbers = accessor as IRecordNumberAccessor;
            foreach (var f in info.Fields)
            {
                // A field takes the Number path only when it is marked IsNumber and the accessor
                // offers numbers. A Number without a value falls back to accessor.Get, so an empty
                // nullable field still becomes null.
                var number = f.IsNumber && numbers != null ? numbers.GetNumber(f.Index) : default(Number);
                map[f.Name] = number.HasValue ? number.ToObject() : ToTree(accessor.Get(f.Index));
            }
            return map;
        }

        public static object FromTree(object node, Type type)
        {
            var underlying = Nullable.GetUnderlyingType(type);
            // A null node gives 0, false or a default struct for a non-nullable value type, and
            // null for everything else. For example, null read as int gives 0, and null read as
            // int? gives null.
            if (node == null) { return type.IsValueType && underlying == null ? Activator.CreateInstance(type) : null; }
            // From here on a nullable target is handled as its underlying type, so int? reads like
            // int.
            type = underlying ?? type;
            if (type == typeof(object)) { return node; }
            // Any scalar becomes invariant text; for example, 1.5 gives "1.5".
            if (type == typeof(string)) { return Convert.ToString(node, CultureInfo.InvariantCulture); }
            if (type.IsEnum) { return Enum.ToObject(type, Convert.ToInt64(node)); }
            // Convert.ChangeType rounds half to even, so 2.5 read as int gives 2 and 3.5 gives 4.
            // A long too large for the target throws OverflowException.
            if (type.IsPrimitive || type == typeof(decimal)) { return Convert.ChangeType(node, type, CultureInfo.InvariantCulture); }
            // The dates and TimeSpan expect string nodes; a number node throws
            // InvalidCastException at the cast.
            if (type == typeof(DateTimeOffset)) { return DateTimeOffset.Parse((string)node, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind); }
            if (type == typeof(DateTime)) { return DateTime.Parse((string)node, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind); }
            if (type == typeof(TimeSpan)) { return TimeSpan.Parse((string)node, CultureInfo.InvariantCulture); }
            if (type.IsArray)
            {
                var list = (IList)node;
                var array = Array.CreateInstance(type.GetElementType(), list.Count);
                // Each element is rebuilt with the array's element type. Both readers give lists,
                // which implement IList.
                for (var i = 0; i < list.Count; i++) { array.SetValue(FromTree(list[i], type.GetElementType()), i); }
                return array;
            }
            // Only the exact List<T> is handled here. Other collection types go on to the alias
            // and record cases.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var result = (IList)Activator.CreateInstance(type);
                foreach (var x in (IList)node) { result.Add(FromTree(x, type.GetGenericArguments()[0])); }
                return result;
            }
            var alias = type.GetInterfaces().FirstOrDefault(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(ITypeAlias<>));
            // Needs a public constructor on the alias type that takes the wrapped value; otherwise
            // Activator throws.
            if (alias != null) { return Activator.CreateInstance(type, FromTree(node, alias.GetGenericArguments()[0])); }
            // Anything left must be a record stored as a map; a node of any other shape throws
            // InvalidCastException here.
            return FromMap((IDictionary<string, object>)node, type);
        }

        static object FromMap(IDictionary<string, object> map, Type type)
        {
            var info = TypeRepository.Get(type);
            if (info == null) { throw new NotSupportedException("Not a serializable type: " + type.FullName); }
            var baseInfo = info as MergedBaseTypeInfo;
            object discriminator;
            // The subtype is chosen only when the declared type's info is a merged base and the
            // map carries the discriminator. Otherwise the declared type itself is built.
            if (baseInfo != null && map.TryGetValue(TypeKey, out discriminator))
            {
                info = baseInfo.GetChild(Convert.ToInt32(discriminator));
                if (info == null) { throw new NotSupportedException("Unknown subtype " + discriminator + " of " + type.FullName); }
            }
            // The instance is created before any field is set. A field missing from the map keeps
            // whatever Factory gave it, and keys that match no field, including the type key, are
            // ignored.
            var instance = info.Factory();
            var accessor = info.GetAccessor(instance);
            var numbers = accessor as IRecordNumberAccessor;
            foreach (var f in info.Fields)
            {
                object value;
                if (!map.TryGetValue(f.Name, out value)) { continue; }
                // FromObject converts the boxed value, so the string "12" in a numeric field
                // becomes Integer 12.
                if (f.IsNumber && numbers != null) { numbers.SetNumber(f.Index, Number.FromObject(value)); }
                else { accessor.Set(f.Index, FromTree(value, f.Type)); }
            }
            return instance;
        }
    }
}
