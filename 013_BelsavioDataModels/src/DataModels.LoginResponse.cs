/*
 * Struct login reply holding a base URL, a resources update time and a force-logout id. Its static
 * constructor registers a three-field layout whose factory returns default(LoginResponse). A
 * serializer then fills that value field by field through IRecordAccessor. ForceLogoutId is the
 * only numeric field, and it is reachable at index 2 through both accessors.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /*- Specification -*/
    public struct LoginResponse : GeneratedCommon.IBaseUrlResponse, IRecordAccessor, IRecordNumberAccessor
    {
        /*- Accessor -*/
        public string BaseUrl { get; set; }
        public string ResourcesUpdateTime { get; set; }
        public long ForceLogoutId { get; set; }

        /*- Constructor -*/
        public LoginResponse(string baseUrl, string resourcesUpdateTime, long forceLogoutId)
        {
            BaseUrl = baseUrl;
            ResourcesUpdateTime = resourcesUpdateTime;
            ForceLogoutId = forceLogoutId;
        }

        static LoginResponse()
        {
            // The indexes must match the switch cases. Index 2 is the only value-type field and
            // the only one handled by the numeric accessors.
            TypeRepository.Register(typeof(LoginResponse), new ComplexTypeInfo(typeof(LoginResponse), new[]
            {
                new RecordFieldInfo(typeof(string), "base_url", 0, false),
                new RecordFieldInfo(typeof(string), "resources_update_time", 1, false),
                new RecordFieldInfo(typeof(long), "force_logout_id", 2, true),
            }, -1481350744, () => default(LoginResponse), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return BaseUrl;
                case 1: return ResourcesUpdateTime;
                // The long is boxed when it is returned as object.
                case 2: return ForceLogoutId;
                default: return null;
            }
        }

        /// <summary>
        /// Because this is a struct, Set called through an interface reference changes that boxed
        /// instance and not a copy held elsewhere.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: BaseUrl = (string)value; break;
                case 1: ResourcesUpdateTime = (string)value; break;
                // Unboxing requires a boxed long exactly; a boxed int throws InvalidCastException.
                case 2: ForceLogoutId = (long)value; break;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 2: return (Number)ForceLogoutId;
                default: return default;
            }
        }

        /// <summary>
        /// Only index 2 is written; any other index is ignored.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 2: ForceLogoutId = (long)value; break;
            }
        }
    }
}
