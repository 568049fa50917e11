/*
 * Carries one integer for a cancel request and exposes it to the generic record serializer by
 * index. The static constructor registers field metadata and a factory under the type, and the
 * four accessor methods map index 0 to AllianceId.
 */
namespace Belsavio.DataModels
{
    using GeneratedCommon.Reflection;
    using GeneratedCommon.Serialization;

    public struct CancelAllianceJoinRequestRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public int AllianceId { get; set; }

        public CancelAllianceJoinRequestRequest(int allianceId)
        {
            AllianceId = allianceId;
        }

        static CancelAllianceJoinRequestRequest()
        {
            // Field index 0 in this metadata must match the case labels in every accessor below.
            // The lambda gives the registry a way to create a default instance.
            TypeRepository.Register(typeof(CancelAllianceJoinRequestRequest), new ComplexTypeInfo(typeof(CancelAllianceJoinRequestRequest), new[] {
                new RecordFieldInfo(typeof(int), "alliance_id", 0, true),
                }, -1826473925, () => new CancelAllianceJoinRequestRequest(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0: return AllianceId;
            }
            // Any index other than 0 yields null rather than an error.
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            case 0: return (Number)AllianceId;
            }
            return new Number();
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            // Unboxing needs an exact int, so a null or differently typed value throws here.
            case 0: AllianceId = (int)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            case 0: AllianceId = (int)value; break;
            }
        }
    }
}
