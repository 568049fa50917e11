/*
 * Record pairing a resource version string with its URL, registered with TypeRepository and read
 * or written by index like the other records. ContentType derives a MIME type from the URL's file
 * extension on each read instead of storing one.
 */
using System;
using System.IO;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace GeneratedCommon.CommonTypes.Resources
{
    public class ResourceLink : IResourceInfo, IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>
        /// Path.GetExtension includes the leading dot and takes only the last one, so
        /// "pack.tar.png" maps to image/png, and a URL with no extension maps to null.
        /// </summary>
        public string ContentType
        {
            get
            {
                // The match is case-sensitive and exact, so ".PNG" and ".JPG" fall through to
                // null. A null Url also yields null.
                switch (Path.GetExtension(Url))
                {
                    case ".unity3d":
                        return "application/vnd.unity";
                    case ".png":
                        return "image/png";
                    case ".jpg":
                    case ".jpeg":
                        return "image/jpeg";
                    case ".gif":
                        return "image/gif";
                    case ".usm":
                    case ".acb":
                    case ".mp4":
                        return "application/octet-stream";
                    default:
                        return null;
                }
            }
        }

        private string _Version;
        private string _Url;
    #region DataMember
        public string Version { get { return _Version; } set { _Version = value; } }

        public string Url { get { return _Url; } set { _Url = value; } }
        #endregion
    #region Constructor
        /// <summary>
        /// new ResourceLink() binds to this parameterless constructor rather than the all-optional
        /// one, because C# prefers the overload that needs no default arguments.
        /// </summary>
        public ResourceLink()
        {
        }
        public ResourceLink(string version = default(string), string url = default(string))
        {
            Version = version; Url = url;
        }
        static ResourceLink()
        {
            TypeRepository.Register(typeof(ResourceLink), new ComplexTypeInfo(
                typeof(ResourceLink),
                new[] { new RecordFieldInfo(typeof(string), "version", 0, false), new RecordFieldInfo(typeof(string), "url", 1, false) },
                -914259105, () => new ResourceLink(), null));
        }
        #endregion
        #region Common.Serialization.IDataMemberAccessor
        /// <summary>
        /// Index 0 is the version and 1 is the URL, matching the registered field order; other
        /// indices return null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Version;
                case 1:
                    return Url;
            }
            return null;
        }

        /// <summary>
        /// No numeric fields, so GetNumber always returns the default Number and SetNumber ignores
        /// every call.
        /// </summary>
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
                    // A non-string value throws InvalidCastException; null is accepted and clears
                    // the field.
                    Version = (string)value;
                    return;
                case 1:
                    Url = (string)value;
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
