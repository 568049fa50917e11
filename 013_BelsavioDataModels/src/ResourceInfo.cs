/*
 * Holds a version string and a URL for a resource, and derives a MIME content type from the URL's
 * file extension. A static constructor registers the two string fields with TypeRepository under
 * indices 0 and 1, together with a factory that makes an empty instance. The serialization layer
 * can then create a ResourceInfo and read or write its fields by index through IRecordAccessor.
 * The number accessors have no cases because neither field is numeric.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class ResourceInfo : IResourceInfo, IRecordAccessor, IRecordNumberAccessor
    {
        public string ContentType
        {
            get
            {
                // Path.GetExtension keeps the leading dot, and the switch compares
                // case-sensitively, so "x/y.PNG" yields ".PNG", matches no case and returns null.
                // A URL without an extension gives an empty string and also returns null, as does
                // a null Url.
                switch( System.IO.Path.GetExtension( Url ) )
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
                    // These three extensions share the generic binary type rather than a specific
                    // media type.
                    case ".usm":
                    case ".acb":
                    case ".mp4":
                        return "application/octet-stream";
                }

                return null;
            }
        }
        public string Version{ get; set; } // v

        public string Url{ get; set; } // u

        public ResourceInfo(){}
        public ResourceInfo( string version, string url )
        {
            Version = version;
            Url = url;
        }

        static ResourceInfo()
        {
            // The registered indices must stay in step with the cases in Get and Set. The lambda
            // lets a deserializer create an empty instance before filling it field by field.
            TypeRepository.Register( typeof(ResourceInfo), new ComplexTypeInfo(
                typeof(ResourceInfo),
                new[]
                {
                    new RecordFieldInfo( type: typeof(string), name: "v", index: 0, isDefinitelyAssigned: false ), 
                    new RecordFieldInfo( type: typeof(string), name: "u", index: 1, isDefinitelyAssigned: false ), 
                },
                -1963539851,
                () => new ResourceInfo() ) );
        }

        object IRecordAccessor.Get( int index )
        {
            switch( index )
            {
                case 0:
                    return Version;
                case 1:
                    return Url;
            }

            return null;
        }
        Number IRecordNumberAccessor.GetNumber( int index )
        {
            switch( index )
            {
            }

            return default(Number);
        }

        void IRecordAccessor.Set( int index, object value )
        {
            switch( index )
            {
                case 0:
                    // The cast throws InvalidCastException for a non-string value, while null is
                    // accepted. Indices other than 0 and 1 are ignored without error.
                    Version = (string)value;
                    break;
                case 1:
                    Url = (string)value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber( int index, Number value )
        {
            switch( index )
            {
            }
        }
    }
}
