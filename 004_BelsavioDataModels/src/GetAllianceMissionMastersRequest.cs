/*
 * Request record carrying one GetMastersOption in field "option" at index 0; the static
 * constructor registers this layout and the New factory with TypeRepository, and IRecordAccessor
 * exposes the field by index.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using MessagePack;
namespace Belsavio.DataModels
{
    public class GetAllianceMissionMastersRequest : IRecordAccessor
    {
        public GetMastersOption Option { get; set; }
        public GetAllianceMissionMastersRequest(){}
        public GetAllianceMissionMastersRequest(GetMastersOption option)
        {
            if (option != null) Option = option.DeepClone();
        }
        // clone constructor
        public GetAllianceMissionMastersRequest(GetAllianceMissionMastersRequest x) : this(x.Option){}
        static GetAllianceMissionMastersRequest()
        {
            TypeRepository.Register(typeof(GetAllianceMissionMastersRequest), new ComplexTypeInfo(
                typeof(GetAllianceMissionMastersRequest),
                new []{
                    new RecordFieldInfo(typeof (global::Belsavio.DataModels.GetMastersOption), "option", 0), 
                },
                queryKey: -1318312860,
                factory: New 
            ));
        }
        static GetAllianceMissionMastersRequest New()
        {
            return new GetAllianceMissionMastersRequest();
        }
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Option;
            }
            // Any index other than 0 returns null, and Set ignores such indices without error.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Option = (global::Belsavio.DataModels.GetMastersOption) value;
                    break;
            }
        }}
}
