/*
 * Returns an array of FieldBossMaster records as the single field masters, registered with
 * TypeRepository for index-based access. MasterRepository is its only dependency. It is kept in
 * _masters and passed to the array when SetRepository runs after the array is in place.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public class GetFieldBossMastersResponse : IRecordAccessor, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;
        public FieldBossMaster[] Masters { get; set; }
        public GetFieldBossMastersResponse() {}
        /// <summary>
        /// Each element goes through DeepClone and the results are gathered into a fresh array;
        /// null input leaves Masters null.
        /// </summary>
        public GetFieldBossMastersResponse(IEnumerable<FieldBossMaster> masters)
            {
            if (masters != null) Masters = masters.Select(a => a.DeepClone()).ToArray();
        }
        /// <summary>
        /// The main constructor builds the new array afresh from x's elements; x must not be null.
        /// </summary>
        public GetFieldBossMastersResponse(GetFieldBossMastersResponse x)
            : this(x.Masters)
            {
        }
        static GetFieldBossMastersResponse()
        {
            TypeRepository.Register(typeof(GetFieldBossMastersResponse), new ComplexTypeInfo(typeof(GetFieldBossMastersResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(FieldBossMaster[]), "masters", 0) }, -1977925179, New, null));
        }
        private static GetFieldBossMastersResponse New() {
            return new GetFieldBossMastersResponse();
        }
        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0 : return Masters;
            }
            return null;
        }
        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                case 0 : Masters = (FieldBossMaster[])value; break;
            }
        }
        void IDependent<MasterRepository>.SetRepository( MasterRepository repository )
        {
            _masters = repository;
            // If Masters is null at this point, an array assigned later will not receive the
            // repository.
            if (Masters != null) Masters.SetRepository(repository);
        }
    }
}
