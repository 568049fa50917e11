/*
 * Wraps one SocialType value as a request record registered with TypeRepository under the field
 * name "type" at index 0. New supplies the empty instance that the record machinery fills by
 * index.
 */
namespace Belsavio.DataModels
{
    using GeneratedCommon;
    using GeneratedCommon.Reflection;


    public class GetSocialAccountExistsRequest : IRecordAccessor
    {
        public SocialType Type
        {
            get;
            set;
        }


        public GetSocialAccountExistsRequest() { }

        public GetSocialAccountExistsRequest(SocialType type)
        {
            // Assigned directly, with no null check or cloning, so the copy constructor shares the
            // same value.
            Type = type;
        }

        public GetSocialAccountExistsRequest(GetSocialAccountExistsRequest x) : this(x.Type) { }

        static GetSocialAccountExistsRequest()
        {
            TypeRepository.Register(typeof(GetSocialAccountExistsRequest), new ComplexTypeInfo(typeof(GetSocialAccountExistsRequest), new RecordFieldInfo[] { new RecordFieldInfo(typeof(SocialType), "type", 0) }, 650914658, New, null));
        }

        private static GetSocialAccountExistsRequest New()
        {
            return new GetSocialAccountExistsRequest();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Type;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // A value of any other type makes the cast throw InvalidCastException.
                case 0: Type = (SocialType)value; break;
            }
        }
    }
}
