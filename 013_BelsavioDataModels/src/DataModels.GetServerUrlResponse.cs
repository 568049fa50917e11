/*
 * Struct reply that carries a server URL and exposes it as BaseUrl for IBaseUrlResponse. The
 * struct registers a one-field layout whose factory returns default(GetServerUrlResponse), so
 * ServerUrl stays null until index 0 is set.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /*- Specification -*/
    public struct GetServerUrlResponse : GeneratedCommon.IBaseUrlResponse, IRecordAccessor, IRecordNumberAccessor
    {
        /*- Accessor -*/
        public string ServerUrl { get; set; }

        /*- Constructor -*/
        public GetServerUrlResponse(string serverUrl)
        {
            ServerUrl = serverUrl;
        }

        static GetServerUrlResponse()
        {
            // The only field is index 0, and it is the one that Get and Set map to ServerUrl.
            TypeRepository.Register(typeof(GetServerUrlResponse), new ComplexTypeInfo(typeof(GetServerUrlResponse), new[]
            {
                new RecordFieldInfo(typeof(string), "server_url", 0, false),
            }, -1629467652, () => default(GetServerUrlResponse), null));
        }

        /// <summary>
        /// This is a read-only alias, so it always follows ServerUrl.
        /// </summary>
        public string BaseUrl => ServerUrl;

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return ServerUrl;
                default: return null;
            }
        }

        /// <summary>
        /// Calling Set through an interface reference changes the boxed copy. A struct variable
        /// that is cast to the interface is copied first, so the original variable is left
        /// unchanged.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: ServerUrl = (string)value; break;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index) => default;

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }
    }
}
