/*
 * Request record with one nullable Int32 world id at index 0, registered with TypeRepository for
 * creation through New and access by index.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class GetFieldServerUrlRequest : IRecordAccessor
    {
        /// <summary>
        /// Null and 0 are separate states, kept exactly as given; Get returns null for the former.
        /// </summary>
        public Int32? WorldId { get; set; }
        public GetFieldServerUrlRequest() {}
        public GetFieldServerUrlRequest(Int32? worldId)
            {
            WorldId = worldId;
        }
        public GetFieldServerUrlRequest(GetFieldServerUrlRequest x)
            : this(x.WorldId)
            {
        }
        static GetFieldServerUrlRequest()
        {
            TypeRepository.Register(typeof(GetFieldServerUrlRequest), new ComplexTypeInfo(typeof(GetFieldServerUrlRequest), new RecordFieldInfo[] { new RecordFieldInfo(typeof(Int32?), "world_id", 0) }, -1783116148, New, null));
        }
        private static GetFieldServerUrlRequest New() {
            return new GetFieldServerUrlRequest();
        }
        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0 : return WorldId;
            }
            return null;
        }
        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                // Casting null gives a null WorldId and a boxed Int32 unboxes to the nullable.
                // Other types throw InvalidCastException.
                case 0 : WorldId = (Int32?)value; break;
            }
        }
    }
}
