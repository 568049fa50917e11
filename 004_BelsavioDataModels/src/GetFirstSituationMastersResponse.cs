/*
 * Response record carrying FirstSituationMaster entries in one array field at index 0. An instance
 * is either built from a sequence, which stores DeepClone results in a fresh array, or made empty
 * through New and filled by Set. On both paths, SetRepository with a MasterRepository must come
 * after the array is assigned for the elements to receive it.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public class GetFirstSituationMastersResponse : IRecordAccessor, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;
        public FirstSituationMaster[] Masters { get; set; }
        public GetFirstSituationMastersResponse() {}
        public GetFirstSituationMastersResponse(IEnumerable<FirstSituationMaster> masters)
            {
            // Null input leaves Masters null, and empty input gives a zero-length array.
            if (masters != null) Masters = masters.Select(a => a.DeepClone()).ToArray();
        }
        public GetFirstSituationMastersResponse(GetFirstSituationMastersResponse x)
            : this(x.Masters)
            {
        }
        static GetFirstSituationMastersResponse()
        {
            TypeRepository.Register(typeof(GetFirstSituationMastersResponse), new ComplexTypeInfo(typeof(GetFirstSituationMastersResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(FirstSituationMaster[]), "masters", 0) }, 704700731, New, null));
        }
        private static GetFirstSituationMastersResponse New() {
            return new GetFirstSituationMastersResponse();
        }
        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0 : return Masters;
            }
            // Any index but 0 returns null.
            return null;
        }
        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                case 0 : Masters = (FirstSituationMaster[])value; break;
            }
        }
        void IDependent<MasterRepository>.SetRepository( MasterRepository repository )
        {
            // The repository is kept in _masters whether or not Masters exists.
            _masters = repository;
            if (Masters != null) Masters.SetRepository(repository);
        }
    }
}
