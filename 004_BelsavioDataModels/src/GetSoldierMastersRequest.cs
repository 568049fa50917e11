/*
 * Wraps one GetMastersOption as a request record registered with TypeRepository under the field
 * name "option" at index 0. New gives the empty instance that the index-based accessors fill.
 */
namespace Belsavio.DataModels
{
    using GeneratedCommon;
    using GeneratedCommon.Reflection;


    public class GetSoldierMastersRequest : IRecordAccessor
    {
        public GetMastersOption Option
        {
            get;
            set;
        }


        public GetSoldierMastersRequest() { }

        public GetSoldierMastersRequest(GetMastersOption option)
        {
            // With a null option the property stays null; otherwise it holds a DeepClone copy, and
            // the copy constructor goes through here too.
            if (option != null) Option = option.DeepClone();
        }

        public GetSoldierMastersRequest(GetSoldierMastersRequest x) : this(x.Option) { }

        static GetSoldierMastersRequest()
        {
            TypeRepository.Register(typeof(GetSoldierMastersRequest), new ComplexTypeInfo(typeof(GetSoldierMastersRequest), new RecordFieldInfo[] { new RecordFieldInfo(typeof(GetMastersOption), "option", 0) }, -645255993, New, null));
        }

        private static GetSoldierMastersRequest New()
        {
            return new GetSoldierMastersRequest();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Option;
            }
            // Only index 0 exists, and any other index returns null.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Option = (GetMastersOption)value; break;
            }
        }
    }
}
