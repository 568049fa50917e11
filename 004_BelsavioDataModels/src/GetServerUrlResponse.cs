/*
 * Holds the server URL returned by a request and exposes it as BaseUrl for IBaseUrlResponse. The
 * single server_url field is registered with TypeRepository and read or written at index 0 through
 * IRecordAccessor.
 */
using System;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class GetServerUrlResponse
        : GeneratedCommon.IBaseUrlResponse, IRecordAccessor
    {
        /// <summary>
        /// BaseUrl is not stored separately; it always reads the current ServerUrl.
        /// </summary>
        public string BaseUrl { get{ return ServerUrl; } }

        public string ServerUrl { get; set; }

        public GetServerUrlResponse()
        {
        }

        public GetServerUrlResponse(string serverUrl)
        {
            this.ServerUrl = serverUrl;
        }

        public GetServerUrlResponse(GetServerUrlResponse x) :
            this(x.ServerUrl)
        {}

        static GetServerUrlResponse()
        {
            TypeRepository.Register(typeof(GetServerUrlResponse), new ComplexTypeInfo(typeof(GetServerUrlResponse), new[]
            {
                new RecordFieldInfo(typeof(string), "server_url", 0),
            }, 1577209132, New, (Func<object, IRecordAccessor>)null));
        }

        private static GetServerUrlResponse New() { return new GetServerUrlResponse(); }

        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0: return ServerUrl;
                // Any index other than 0 reads as null, and Set ignores it.
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                case 0: ServerUrl = (string)value; break;
            }
        }
    }
}
