/*
 * Response record carrying an array of FieldDetail entries at field index 0. Generic code creates
 * it through the registered New factory and fills Details through IRecordAccessor.Set. It then
 * calls the two SetRepository methods, which store the repository and hand it to the array if one
 * is present. Constructing it from a sequence instead stores each element's DeepClone result.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public class GetFieldDetailsResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        /// <summary>
        /// Null until a constructor with a non-null sequence or Set assigns it.
        /// </summary>
        public FieldDetail[] Details { get; set; }
        public GetFieldDetailsResponse() {}
        public GetFieldDetailsResponse(IEnumerable<FieldDetail> details)
            {
            if (details != null) Details = details.Select(a => a.DeepClone()).ToArray();
        }
        public GetFieldDetailsResponse(GetFieldDetailsResponse x)
            : this(x.Details)
            {
        }
        static GetFieldDetailsResponse()
        {
            TypeRepository.Register(typeof(GetFieldDetailsResponse), new ComplexTypeInfo(typeof(GetFieldDetailsResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(FieldDetail[]), "details", 0) }, -2089838081, New, null));
        }
        private static GetFieldDetailsResponse New() {
            return new GetFieldDetailsResponse();
        }
        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0 : return Details;
            }
            // Unknown indices return null.
            return null;
        }
        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                case 0 : Details = (FieldDetail[])value; break;
            }
        }
        void IDependent<MasterRepository>.SetRepository( MasterRepository repository )
        {
            _masters = repository;
            if (Details != null) Details.SetRepository(repository);
        }
        /// <summary>
        /// Stored in _inventories independently of _masters, so either may be set without the
        /// other.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository( SyncRepository repository )
        {
            _inventories = repository;
            // Forwarded only when Details is non-null at call time.
            if (Details != null) Details.SetRepository(repository);
        }
    }
}
