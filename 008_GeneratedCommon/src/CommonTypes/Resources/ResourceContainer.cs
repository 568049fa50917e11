/*
 * Mutable record describing a set of resources: an update time, a root URL and an array of
 * ResourceLink entries. Its static constructor registers the three fields by name and index with
 * TypeRepository. The Get and Set switches address the same indices 0 to 2, so a serializer can
 * fill and read the record generically. None of the fields is numeric, so the Number accessors do
 * nothing.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace GeneratedCommon.CommonTypes.Resources
{
    public class ResourceContainer : IRecordAccessor, IRecordNumberAccessor
    {
        private DateTimeOffset _UpdateTime;
        private string _RootUrl;
        private ResourceLink[] _ResourceLinks;
    #region DataMember
        public DateTimeOffset UpdateTime { get { return _UpdateTime; } set { _UpdateTime = value; } }

        public string RootUrl { get { return _RootUrl; } set { _RootUrl = value; } }

        public ResourceLink[] ResourceLinks { get { return _ResourceLinks; } set { _ResourceLinks = value; } }
        #endregion
    #region Constructor
        /// <summary>
        /// With both constructors present, new ResourceContainer() binds to this parameterless one,
        /// since C# prefers an overload that needs no default arguments.
        /// </summary>
        public ResourceContainer()
        {
        }
        public ResourceContainer(DateTimeOffset updateTime = default(DateTimeOffset), string rootUrl = default(string), ResourceLink[] resourceLinks = default(ResourceLink[]))
        {
            UpdateTime = updateTime; RootUrl = rootUrl; ResourceLinks = resourceLinks;
        }
        static ResourceContainer()
        {
            TypeRepository.Register(typeof(ResourceContainer), new ComplexTypeInfo(
                typeof(ResourceContainer),
                new[] { new RecordFieldInfo(typeof(DateTimeOffset), "update_time", 0, false), new RecordFieldInfo(typeof(string), "root_url", 1, false), new RecordFieldInfo(typeof(ResourceLink[]), "resource_links", 2, false) },
                1019284264, () => new ResourceContainer(), null));
        }
        #endregion
        #region Common.Serialization.IDataMemberAccessor
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return UpdateTime;
                case 1:
                    return RootUrl;
                case 2:
                    return ResourceLinks;
            }
            // Indices outside 0 to 2 return null.
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // Unboxing: the value must be a boxed DateTimeOffset. Null throws
                    // NullReferenceException and other types throw InvalidCastException.
                    UpdateTime = (DateTimeOffset)value;
                    return;
                case 1:
                    RootUrl = (string)value;
                    return;
                case 2:
                    // The array is stored as passed, not copied, so later changes to it show
                    // through this record.
                    ResourceLinks = (ResourceLink[])value;
                    return;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }
        #endregion
    }
}
