/*
 * Carries two strings, UserName and PortableAccountId, as a response record registered with
 * TypeRepository under "user_name" at index 0 and "portable_account_id" at index 1. New creates an
 * empty instance, and the accessor methods map the same two indexes to the two properties. The
 * registration order and the switch cases must therefore stay in step.
 */
namespace Belsavio.DataModels
{
    using GeneratedCommon;
    using GeneratedCommon.Reflection;


    public class GetSocialAccountOtherAssociationResponse : IRecordAccessor
    {
        public string UserName
        {
            get;
            set;
        }


        public string PortableAccountId
        {
            get;
            set;
        }


        public GetSocialAccountOtherAssociationResponse() { }

        public GetSocialAccountOtherAssociationResponse(string userName, string portableAccountId)
        {
            // Strings are immutable in .NET, so keeping the caller's references needs no cloning,
            // and null is stored as null.
            UserName = userName;
            PortableAccountId = portableAccountId;
        }

        public GetSocialAccountOtherAssociationResponse(GetSocialAccountOtherAssociationResponse x) : this(x.UserName, x.PortableAccountId) { }

        static GetSocialAccountOtherAssociationResponse()
        {
            TypeRepository.Register(typeof(GetSocialAccountOtherAssociationResponse), new ComplexTypeInfo(typeof(GetSocialAccountOtherAssociationResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(string), "user_name", 0), new RecordFieldInfo(typeof(string), "portable_account_id", 1) }, -2066577553, New, null));
        }

        private static GetSocialAccountOtherAssociationResponse New()
        {
            return new GetSocialAccountOtherAssociationResponse();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return UserName;
                case 1: return PortableAccountId;
            }
            // Indexes other than 0 and 1 fall through to null.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: UserName = (string)value; break;
                case 1: PortableAccountId = (string)value; break;
            }
        }
    }
}
