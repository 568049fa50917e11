using System;
using System.Collections.Generic;
using System.Linq;

namespace GeneratedCommon.Reflection
{
    /// <summary>
    /// A record type as generated classes register it: its fields, schema hash and factory.
    /// accessor wraps instances that are not IRecordAccessor themselves; null means the instance is.
    /// </summary>
    public abstract class RecordTypeInfo
    {
        public Type Type { get; }
        public RecordFieldInfo[] Fields { get; }
        public int Hash { get; }
        public Func<object> Factory { get; }
        readonly Func<object, IRecordAccessor> _accessor;

        protected RecordTypeInfo(Type type, IEnumerable<RecordFieldInfo> fields, int hash, Func<object> factory, Func<object, IRecordAccessor> accessor)
        {
            Type = type;
            Fields = fields.ToArray();
            for (var i = 0; i < Fields.Length; i++)
            {
                if (Fields[i].Index < 0) { Fields[i].Index = i; }
            }
            Hash = hash;
            Factory = factory;
            _accessor = accessor;
        }

        public IRecordAccessor GetAccessor(object instance)
        {
            return _accessor != null ? _accessor(instance) : (IRecordAccessor)instance;
        }
    }

    /// <summary>
    /// Generated classes name the hash, the factory and the accessor differently; each optional
    /// parameter after the first five is another name of one of them.
    /// </summary>
    public class ComplexTypeInfo : RecordTypeInfo
    {
        public ComplexTypeInfo(Type type, IEnumerable<RecordFieldInfo> fields, int hash = 0, Func<object> factory = null, Func<object, IRecordAccessor> recordAccessor = null,
            int hashCode = 0, int queryKey = 0, int typeGuid = 0, int key = 0, int id = 0, int recordTypeId = 0, int recordTypeHash = 0, int generationId = 0,
            Func<object> creator = null, Func<object> constructor = null, Func<object> getter = null, Func<object> accessor = null, Func<object, IRecordAccessor> copy = null)
            : base(type, fields, hash | hashCode | queryKey | typeGuid | key | id | recordTypeId | recordTypeHash | generationId,
                factory ?? creator ?? constructor ?? getter ?? accessor, recordAccessor ?? copy)
        {
        }

        /// <summary>
        /// Names the hash typeHash and passes the rest by position.
        /// </summary>
        public ComplexTypeInfo(Type type, IEnumerable<RecordFieldInfo> fields, int typeHash, Func<object> factory, Func<object, IRecordAccessor> recordAccessor)
            : base(type, fields, typeHash, factory, recordAccessor)
        {
        }

        /// <summary>
        /// Passes a base type before the fields; records are read by their own fields only.
        /// </summary>
        public ComplexTypeInfo(Type type, Type baseType, IEnumerable<RecordFieldInfo> fields, int hash, Func<object> factory, Func<object, IRecordAccessor> recordAccessor)
            : this(type, fields, hash, factory, recordAccessor)
        {
        }

        public ComplexTypeInfo(Type type, IEnumerable<RecordFieldInfo> fields, ulong hash, Func<object> factory)
            : this(type, fields, unchecked((int)hash), factory)
        {
        }

        /// <summary>
        /// One or two fields passed without their array.
        /// </summary>
        public ComplexTypeInfo(Type type, RecordFieldInfo field, int hash, Func<object> factory, Func<object, IRecordAccessor> recordAccessor)
            : this(type, new[] { field }, hash, factory, recordAccessor)
        {
        }

        public ComplexTypeInfo(Type type, RecordFieldInfo field1, RecordFieldInfo field2, int hash, Func<object> factory, Func<object, IRecordAccessor> recordAccessor)
            : this(type, new[] { field1, field2 }, hash, factory, recordAccessor)
        {
        }
    }

    /// <summary>
    /// One subtype of a discriminated record; its fields include those of the base. Without a
    /// discriminator it is told by its position among the base's child types, counted from 1.
    /// The optional parameters after the first six are other names of the hash, factory,
    /// discriminator and accessor.
    /// </summary>
    public class MergedChildTypeInfo : RecordTypeInfo
    {
        public int? Discriminator { get; }

        public MergedChildTypeInfo(Type type, IEnumerable<RecordFieldInfo> fields, int hash = 0, Func<object> factory = null, int? discriminator = null, Func<object, IRecordAccessor> recordAccessor = null,
            int schemaIdSeed = 0, int generationId = 0, int discriminatorHashCode = 0, int id = 0, int recordTypeHash = 0, Func<object> func = null, Func<object> constructor = null,
            int? discriminatorValue = null, int? disc = null, int? subTypeCode = null, int? baseTypeAlign = null, int? optionalFieldStartIndex = null, int? revision = null, int? unchallengedMaxSerializeCount = null,
            Func<object, IRecordAccessor> predecessor = null, Func<object, IRecordAccessor> copy = null, Func<object, IRecordAccessor> parentAccessorFactory = null)
            : base(type, fields, hash | schemaIdSeed | generationId | discriminatorHashCode | id | recordTypeHash, factory ?? func ?? constructor,
                recordAccessor ?? predecessor ?? copy ?? parentAccessorFactory)
        {
            Discriminator = discriminator ?? discriminatorValue ?? disc ?? subTypeCode ?? baseTypeAlign ?? optionalFieldStartIndex ?? revision ?? unchallengedMaxSerializeCount;
        }

        public MergedChildTypeInfo(Type type, IEnumerable<RecordFieldInfo> fields, ulong hash, Func<object> factory, int? optionalFieldStartIndex = null)
            : this(type, fields, unchecked((int)hash), factory, optionalFieldStartIndex)
        {
        }

        public int GetDiscriminator()
        {
            if (Discriminator.HasValue) { return Discriminator.Value; }
            for (var t = Type.BaseType; t != null; t = t.BaseType)
            {
                var b = TypeRepository.Get(t) as MergedBaseTypeInfo;
                if (b != null && b.ChildTypes.Contains(Type)) { return Array.IndexOf(b.ChildTypes, Type) + 1; }
            }
            return 0;
        }
    }

    /// <summary>
    /// The abstract base of a discriminated record. A value of it is read as the child whose
    /// discriminator was written. The optional parameters after the first five are other names
    /// of the hash, child types and accessor.
    /// </summary>
    public class MergedBaseTypeInfo : RecordTypeInfo
    {
        public Type[] ChildTypes { get; }

        public MergedBaseTypeInfo(Type type, IEnumerable<RecordFieldInfo> fields, int hash = 0, IEnumerable<Type> childTypes = null, Func<object, IRecordAccessor> recordAccessor = null,
            int schemaIdSeed = 0, int generationId = 0, int id = 0, int recordTypeHash = 0, IEnumerable<Type> successors = null, IEnumerable<Type> subTypes = null, IEnumerable<Type> children = null,
            Func<object, IRecordAccessor> predecessor = null, Func<object, IRecordAccessor> copy = null)
            : base(type, fields, hash | schemaIdSeed | generationId | id | recordTypeHash, null, recordAccessor ?? predecessor ?? copy)
        {
            ChildTypes = (childTypes ?? successors ?? subTypes ?? children).ToArray();
        }

        public MergedBaseTypeInfo(Type type, IEnumerable<RecordFieldInfo> fields, ulong hash, IEnumerable<Type> childTypes)
            : this(type, fields, unchecked((int)hash), childTypes)
        {
        }

        public MergedChildTypeInfo GetChild(int discriminator)
        {
            return ChildTypes.Select(x => TypeRepository.Get(x)).OfType<MergedChildTypeInfo>().FirstOrDefault(x => x.GetDiscriminator() == discriminator);
        }
    }
}
