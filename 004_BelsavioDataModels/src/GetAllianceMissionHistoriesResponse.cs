/*
 * Response carrying AllianceMission records in field "missions" at index 0, with the type's layout
 * and parameterless factory registered in TypeRepository when the static constructor runs before
 * first use. Index access through IRecordAccessor reads and writes that array, and the
 * MasterRepository given to SetRepository is kept in _masters and handed on to the array.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using MessagePack;
namespace Belsavio.DataModels
{
    public class GetAllianceMissionHistoriesResponse : IRecordAccessor, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;
        public AllianceMission[] Missions { get; set; }
        public GetAllianceMissionHistoriesResponse(){}
        public GetAllianceMissionHistoriesResponse(IEnumerable<AllianceMission> missions)
        {
            // Null input leaves Missions null; an empty sequence gives an empty array, and each
            // element passes through DeepClone.
            if (missions != null) Missions = missions.Select(a => a.DeepClone()).ToArray();
        }
        // clone constructor
        public GetAllianceMissionHistoriesResponse(GetAllianceMissionHistoriesResponse x) : this(x.Missions){}
        static GetAllianceMissionHistoriesResponse()
        {
            TypeRepository.Register(typeof(GetAllianceMissionHistoriesResponse), new ComplexTypeInfo(
                typeof(GetAllianceMissionHistoriesResponse),
                new []{
                    new RecordFieldInfo(typeof (global::Belsavio.DataModels.AllianceMission[]), "missions", 0), 
                },
                queryKey: 148431908,
                factory: New 
            ));
        }
        static GetAllianceMissionHistoriesResponse New()
        {
            return new GetAllianceMissionHistoriesResponse();
        }
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Missions;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // An array of another element type fails the cast with InvalidCastException;
                    // null is accepted and clears Missions.
                    Missions = (global::Belsavio.DataModels.AllianceMission[]) value;
                    break;
            }
        }
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // The repository reaches only the array present now, so Missions should be filled
            // before this call.
            if (Missions != null) Missions.SetRepository(repository);
        }
    }
}
