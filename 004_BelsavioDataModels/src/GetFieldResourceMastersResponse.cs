/*
 * Returns FieldResourceMaster entries as one array field, at index 0 in its TypeRepository
 * registration. Its only dependency is MasterRepository, kept in _masters and passed to the array
 * when SetRepository is called. An array assigned after that call is not given the repository.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public class GetFieldResourceMastersResponse : IRecordAccessor, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;
        public FieldResourceMaster[] Masters { get; set; }
        public GetFieldResourceMastersResponse() {}
        public GetFieldResourceMastersResponse(IEnumerable<FieldResourceMaster> masters)
            {
            // For three input elements, three DeepClone calls run and Masters becomes a new array
            // of length 3. Null input skips this entirely.
            if (masters != null) Masters = masters.Select(a => a.DeepClone()).ToArray();
        }
        public GetFieldResourceMastersResponse(GetFieldResourceMastersResponse x)
            : this(x.Masters)
            {
        }
        static GetFieldResourceMastersResponse()
        {
            TypeRepository.Register(typeof(GetFieldResourceMastersResponse), new ComplexTypeInfo(typeof(GetFieldResourceMastersResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(FieldResourceMaster[]), "masters", 0) }, 1084712259, New, null));
        }
        private static GetFieldResourceMastersResponse New() {
            return new GetFieldResourceMastersResponse();
        }
        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0 : return Masters;
            }
            // Indices other than 0 yield null rather than an exception.
            return null;
        }
        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                case 0 : Masters = (FieldResourceMaster[])value; break;
            }
        }
        void IDependent<MasterRepository>.SetRepository( MasterRepository repository )
        {
            _masters = repository;
            // Nothing is passed on while Masters is null.
            if (Masters != null) Masters.SetRepository(repository);
        }
    }
}
