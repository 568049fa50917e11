/*
 * Response carrying AllianceMissionMaster records in field "masters" at index 0, registered with
 * TypeRepository and accessed by index through IRecordAccessor. When given a MasterRepository it
 * records it in _masters and passes it to the array's SetRepository, so the repository should be
 * supplied after Masters is filled, whether by constructor or by Set.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using MessagePack;
namespace Belsavio.DataModels
{
    public class GetAllianceMissionMastersResponse : IRecordAccessor, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;
        public AllianceMissionMaster[] Masters { get; set; }
        public GetAllianceMissionMastersResponse(){}
        public GetAllianceMissionMastersResponse(IEnumerable<AllianceMissionMaster> masters)
        {
            // Each element passes through DeepClone into a new array, so the response holds
            // DeepClone results rather than the caller's elements; a null argument leaves Masters
            // null.
            if (masters != null) Masters = masters.Select(a => a.DeepClone()).ToArray();
        }
        // clone constructor
        public GetAllianceMissionMastersResponse(GetAllianceMissionMastersResponse x) : this(x.Masters){}
        static GetAllianceMissionMastersResponse()
        {
            TypeRepository.Register(typeof(GetAllianceMissionMastersResponse), new ComplexTypeInfo(
                typeof(GetAllianceMissionMastersResponse),
                new []{
                    new RecordFieldInfo(typeof (global::Belsavio.DataModels.AllianceMissionMaster[]), "masters", 0), 
                },
                queryKey: 1044711515,
                factory: New 
            ));
        }
        static GetAllianceMissionMastersResponse New()
        {
            return new GetAllianceMissionMastersResponse();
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
                    Masters = (global::Belsavio.DataModels.AllianceMissionMaster[]) value;
                    break;
            }
        }
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // The field is set even when Masters is null, so a repository given before any array
            // still stays on this object.
            _masters = repository;
            if (Masters != null) Masters.SetRepository(repository);
        }
    }
}
