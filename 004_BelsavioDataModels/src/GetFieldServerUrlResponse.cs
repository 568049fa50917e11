/*
 * Response record holding a single string at index 0. Its TypeRepository registration lets generic
 * code create it with New and read or write the string by index.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class GetFieldServerUrlResponse : IRecordAccessor
    {
        public String ServerUrl { get; set; }
        public GetFieldServerUrlResponse() {}
        public GetFieldServerUrlResponse(String serverUrl)
            {
            // The string is stored as passed, including null or empty, with no validation.
            ServerUrl = serverUrl;
        }
        /// <summary>
        /// Strings are immutable, so sharing x.ServerUrl needs no clone; x must be non-null.
        /// </summary>
        public GetFieldServerUrlResponse(GetFieldServerUrlResponse x)
            : this(x.ServerUrl)
            {
        }
        static GetFieldServerUrlResponse()
        {
            TypeRepository.Register(typeof(GetFieldServerUrlResponse), new ComplexTypeInfo(typeof(GetFieldServerUrlResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(String), "server_url", 0) }, -1135830295, New, null));
        }
        private static GetFieldServerUrlResponse New() {
            return new GetFieldServerUrlResponse();
        }
        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0 : return ServerUrl;
            }
            return null;
        }
        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                // A non-string value throws InvalidCastException, while null is accepted.
                case 0 : ServerUrl = (String)value; break;
            }
        }
    }
}
