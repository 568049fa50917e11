/*
 * Carries one bool, IsRegisterd, as a response record registered with TypeRepository under
 * "is_registerd" at index 0, and the index-based accessor methods read and write it. New creates
 * an instance holding the default false before any field is set.
 */
namespace Belsavio.DataModels
{
    using GeneratedCommon;
    using GeneratedCommon.Reflection;


    public class GetSocialAccountExistsResponse : IRecordAccessor
    {
        public bool IsRegisterd
        {
            get;
            set;
        }


        public GetSocialAccountExistsResponse() { }

        public GetSocialAccountExistsResponse(bool isRegisterd)
        {
            IsRegisterd = isRegisterd;
        }

        public GetSocialAccountExistsResponse(GetSocialAccountExistsResponse x) : this(x.IsRegisterd) { }

        static GetSocialAccountExistsResponse()
        {
            TypeRepository.Register(typeof(GetSocialAccountExistsResponse), new ComplexTypeInfo(typeof(GetSocialAccountExistsResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(bool), "is_registerd", 0) }, -237730628, New, null));
        }

        private static GetSocialAccountExistsResponse New()
        {
            return new GetSocialAccountExistsResponse();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                // The bool is boxed on return, so callers receive an object they must unbox.
                case 0: return IsRegisterd;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Unboxing requires a boxed bool: null throws NullReferenceException, and a boxed
                // value of another type throws InvalidCastException.
                case 0: IsRegisterd = (bool)value; break;
            }
        }
    }
}
