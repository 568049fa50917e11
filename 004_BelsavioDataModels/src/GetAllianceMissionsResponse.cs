/*
 * Response listing AllianceMission records in field "missions" at index 0, registered by the
 * static constructor with TypeRepository and read or written by index through IRecordAccessor.
 * SetRepository stores the MasterRepository in _masters and forwards it to the array when one is
 * present.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using MessagePack;
namespace Belsavio.DataModels
{
    public class GetAllianceMissionsResponse : IRecordAccessor, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;
        public AllianceMission[] Missions { get; set; }
        public GetAllianceMissionsResponse(){}
        public GetAllianceMissionsResponse(IEnumerable<AllianceMission> missions)
        {
            if (missions != null) Missions = missions.Select(a => a.DeepClone()).ToArray();
        }
        // clone constructor
        public GetAllianceMissionsResponse(GetAllianceMissionsResponse x) : this(x.Missions){}
        static GetAllianceMissionsResponse()
        {
            TypeRepository.Register(typeof(GetAllianceMissionsResponse), new ComplexTypeInfo(
                typeof(GetAllianceMissionsResponse),
                new []{
                    new RecordFieldInfo(typeof (global::Belsavio.DataModels.AllianceMission[]), "missions", 0), 
                },
                queryKey: -738107074,
                factory: New 
            ));
        }
        static GetAllianceMissionsResponse New()
        {
            return new GetAllianceMissionsResponse();
        }
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Missions;
            }
            // Unknown indices yield null rather than throwing.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Missions = (global::Belsavio.DataModels.AllianceMission[]) value;
                    break;
            }
        }
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // An array put in place after this call does not receive the repository unless
            // SetRepository is called again.
            if (Missions != null) Missions.SetRepository(repository);
        }
    }
}
