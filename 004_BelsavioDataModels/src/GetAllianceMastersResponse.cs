/*
 * Holds an array of AllianceMaster records as a response whose "masters" field at index 0 is
 * registered with TypeRepository and read or written by index through IRecordAccessor. As an
 * IDependent of MasterRepository it keeps the repository it is given and hands it on to the array,
 * so the repository should be attached after the array is in place.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using MessagePack;
namespace Belsavio.DataModels
{
    public class GetAllianceMastersResponse : IRecordAccessor, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;
        public AllianceMaster[] Masters { get; set; }
        public GetAllianceMastersResponse(){}
        public GetAllianceMastersResponse(IEnumerable<AllianceMaster> masters)
        {
            // Each element goes through DeepClone into a new array; a null sequence leaves Masters
            // null, while an empty one gives an empty array.
            if (masters != null) Masters = masters.Select(a => a.DeepClone()).ToArray();
        }
        // clone constructor
        public GetAllianceMastersResponse(GetAllianceMastersResponse x) : this(x.Masters){}
        static GetAllianceMastersResponse()
        {
            TypeRepository.Register(typeof(GetAllianceMastersResponse), new ComplexTypeInfo(
                typeof(GetAllianceMastersResponse),
                new []{
                    new RecordFieldInfo(typeof (global::Belsavio.DataModels.AllianceMaster[]), "masters", 0), 
                },
                queryKey: -59644299,
                factory: New 
            ));
        }
        static GetAllianceMastersResponse New()
        {
            return new GetAllianceMastersResponse();
        }
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Masters;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Masters = (global::Belsavio.DataModels.AllianceMaster[]) value;
                    break;
            }
        }
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Only the array present at this call receives the repository; an array assigned later
            // through Set or the property is not given it unless this is called again.
            if (Masters != null) Masters.SetRepository(repository);
        }
    }
}
