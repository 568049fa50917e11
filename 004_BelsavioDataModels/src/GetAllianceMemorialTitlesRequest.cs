/*
 * Request record with two optional integers, world id at index 0 and alliance id at index 1, which
 * the static constructor registers with TypeRepository and IRecordAccessor reads and writes by
 * those indices.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using MessagePack;
namespace Belsavio.DataModels
{
    public class GetAllianceMemorialTitlesRequest : IRecordAccessor
    {
        public int? WorldId { get; set; }
        public int? AllianceId { get; set; }
        public GetAllianceMemorialTitlesRequest(){}
        /// <summary>
        /// Either id may be null; both are nullable value types, so they are copied as given and
        /// need no cloning.
        /// </summary>
        public GetAllianceMemorialTitlesRequest(int? worldId, int? allianceId)
        {
            WorldId = worldId;
            AllianceId = allianceId;
        }
        // clone constructor
        public GetAllianceMemorialTitlesRequest(GetAllianceMemorialTitlesRequest x) : this(x.WorldId, x.AllianceId){}
        static GetAllianceMemorialTitlesRequest()
        {
            TypeRepository.Register(typeof(GetAllianceMemorialTitlesRequest), new ComplexTypeInfo(
                typeof(GetAllianceMemorialTitlesRequest),
                new []{
                    new RecordFieldInfo(typeof (int?), "world_id", 0), 
                    new RecordFieldInfo(typeof (int?), "alliance_id", 1), 
                },
                queryKey: -2106799798,
                factory: New 
            ));
        }
        static GetAllianceMemorialTitlesRequest New()
        {
            return new GetAllianceMemorialTitlesRequest();
        }
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return WorldId;
                case 1: return AllianceId;
            }
            // Indices other than 0 and 1 return null, the same result as an unset id, so Get alone
            // cannot tell a bad index from a missing value.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // A null value is accepted and clears the id; a boxed int unboxes to int? as
                    // well, while a boxed value of another type throws InvalidCastException.
                    WorldId = (int?) value;
                    break;
                case 1:
                    AllianceId = (int?) value;
                    break;
            }
        }}
}
