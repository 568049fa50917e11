/*
 * Wraps one GetMastersOption as a single-field record, registered with TypeRepository as "option"
 * at index 0, which Get and Set also use.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class GetAllianceGiftMastersRequest : GeneratedCommon.Reflection.IRecordAccessor
    {
        public GetMastersOption Option { get; set; }
        public GetAllianceGiftMastersRequest() { }
        public GetAllianceGiftMastersRequest(GetMastersOption option)
        {
            // A null option leaves Option null, otherwise the request keeps a DeepClone rather
            // than the caller's object.
            if (option != null) this.Option = option.DeepClone();
        }
        /// <summary>
        /// A null x throws NullReferenceException.
        /// </summary>
        public GetAllianceGiftMastersRequest(GetAllianceGiftMastersRequest x) : this((GetMastersOption)x.Option) { }
        static GetAllianceGiftMastersRequest()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(GetAllianceGiftMastersRequest), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(GetAllianceGiftMastersRequest), new[] {
                new GeneratedCommon.Reflection.RecordFieldInfo(typeof(GetMastersOption), "option", 0),
            }, 1509611002, New));
        }
        static GetAllianceGiftMastersRequest New() => new GetAllianceGiftMastersRequest();
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Option;
                // Any index but 0 returns null.
                default: return null;
            }
        }
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index , object value)
        {
            switch (index)
            {
                // A wrong-typed value throws InvalidCastException; other indexes are ignored.
                case 0: Option = (GetMastersOption)value; break;
            }
        }
    }
}
