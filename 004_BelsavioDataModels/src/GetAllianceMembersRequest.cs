/*
 * Wraps one integer alliance id as a request record, field "alliance_id" at index 0, reachable by
 * property and by index through IRecordAccessor, with its layout and factory registered in
 * TypeRepository by the static constructor.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using MessagePack;
namespace Belsavio.DataModels
{
    public class GetAllianceMembersRequest : IRecordAccessor
    {
        public int AllianceId { get; set; }
        public GetAllianceMembersRequest(){}
        public GetAllianceMembersRequest(int allianceId)
        {
            AllianceId = allianceId;
        }
        // clone constructor
        public GetAllianceMembersRequest(GetAllianceMembersRequest x) : this(x.AllianceId){}
        static GetAllianceMembersRequest()
        {
            TypeRepository.Register(typeof(GetAllianceMembersRequest), new ComplexTypeInfo(
                typeof(GetAllianceMembersRequest),
                new []{
                    new RecordFieldInfo(typeof (int), "alliance_id", 0), 
                },
                queryKey: 199248658,
                factory: New 
            ));
        }
        static GetAllianceMembersRequest New()
        {
            return new GetAllianceMembersRequest();
        }
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                // The int comes back boxed; any other index yields null.
                case 0: return AllianceId;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // Unboxing needs a boxed int: a null value throws NullReferenceException, and
                    // a boxed value of another type, such as a long, throws InvalidCastException.
                    AllianceId = (int) value;
                    break;
            }
        }}
}
