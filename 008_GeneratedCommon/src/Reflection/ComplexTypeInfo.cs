using System;
using System.Collections.Generic;
using System.Linq;

namespace GeneratedCommon.Reflection
{
    /// <summary>
    /// A record type as generated classes register it: its fields, schema hash and factory.
    /// accessor wraps instances that are not IRecordAccessor themselves; null means the instance is.
    /// </summary>
    public class ComplexTypeInfo
    {
        public Type Type { get; }
        public RecordFieldInfo[] Fields { get; }
        public int Hash { get; }
        public Func<object> Factory { get; }
        readonly Func<object, IRecordAccessor> _accessor;

        public ComplexTypeInfo(Type type, IEnumerable<RecordFieldInfo> fields, int hash, Func<object> factory, Func<object, IRecordAccessor> accessor = null)
        {
            Type = type;
            Fields = fields.ToArray();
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
    /// One subtype of a discriminated record; its fields include those of the base.
    /// </summary>
    public class MergedChildTypeInfo : ComplexTypeInfo
    {
        public int Discriminator { get; }

        public MergedChildTypeInfo(Type type, IEnumerable<RecordFieldInfo> fields, int hash, Func<object> factory, int discriminator, Func<object, IRecordAccessor> accessor = null)
            : base(type, fields, hash, factory, accessor)
        {
            Discriminator = discriminator;
        }
    }

    /// <summary>
    /// The abstract base of a discriminated record. A value of it is read as the child whose
    /// discriminator was written.
    /// </summary>
    public class MergedBaseTypeInfo : ComplexTypeInfo
    {
        public Type[] ChildTypes { get; }

        public MergedBaseTypeInfo(Type type, IEnumerable<RecordFieldInfo> fields, int hash, Type[] childTypes, Func<object, IRecordAccessor> accessor = null)
            : base(type, fields, hash, null, accessor)
        {
            ChildTypes = childTypes;
        }

        public MergedChildTypeInfo GetChild(int discriminator)
        {
            return ChildTypes.Select(x => TypeRepository.Get(x)).OfType<MergedChildTypeInfo>().FirstOrDefault(x => x.Discriminator == discriminator);
        }
    }
}
