/*
 * Record for a force-login reply that carries a base URL and a resources update time. The static
 * constructor registers the field layout with TypeRepository, along with a factory that uses the
 * parameterless constructor. A serializer can then build the object and read or write each field
 * by index through IRecordAccessor. Neither field is numeric, so the IRecordNumberAccessor members
 * do nothing.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /*- Specification -*/
    public class ForceLoginResponse : GeneratedCommon.IBaseUrlResponse, IRecordAccessor, IRecordNumberAccessor
    {
        /*- Accessor -*/
        public string BaseUrl { get; set; }
        public string ResourcesUpdateTime { get; set; }

        /*- Constructor -*/
        public ForceLoginResponse()
        {
        }

        public ForceLoginResponse(string baseUrl, string resourcesUpdateTime)
        {
            BaseUrl = baseUrl;
            ResourcesUpdateTime = resourcesUpdateTime;
        }

        static ForceLoginResponse()
        {
            // Each field index here must match the case numbers in Get and Set, and the quoted
            // strings are the field names used by the registered layout.
            TypeRepository.Register(typeof(ForceLoginResponse), new ComplexTypeInfo(typeof(ForceLoginResponse), new[]
            {
                new RecordFieldInfo(typeof(string), "base_url", 0, false),
                new RecordFieldInfo(typeof(string), "resources_update_time", 1, false),
            }, 1819604916, () => new ForceLoginResponse(), null));
        }

        /// <summary>
        /// An unknown index returns null instead of throwing.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return BaseUrl;
                case 1: return ResourcesUpdateTime;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // The direct cast throws InvalidCastException if the value is not a string; a null
                // value is stored as null.
                case 0: BaseUrl = (string)value; break;
                case 1: ResourcesUpdateTime = (string)value; break;
            }
        }

        /// <summary>
        /// There are no numeric fields, so every index gives default.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index) => default;

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }
    }
}
