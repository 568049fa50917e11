/*
 * Wraps one SocialAccount as a request record registered with TypeRepository under "account" at
 * index 0. New builds the empty instance, and the accessor methods fill or read the field by
 * index.
 */
namespace Belsavio.DataModels
{
    using GeneratedCommon;
    using GeneratedCommon.Reflection;


    public class GetSocialAccountOtherAssociationRequest : IRecordAccessor
    {
        public SocialAccount Account
        {
            get;
            set;
        }


        public GetSocialAccountOtherAssociationRequest() { }

        public GetSocialAccountOtherAssociationRequest(SocialAccount account)
        {
            // A null account leaves Account null; otherwise the request keeps its own DeepClone
            // copy, and the copy constructor reuses this path.
            if (account != null) Account = account.DeepClone();
        }

        public GetSocialAccountOtherAssociationRequest(GetSocialAccountOtherAssociationRequest x) : this(x.Account) { }

        static GetSocialAccountOtherAssociationRequest()
        {
            TypeRepository.Register(typeof(GetSocialAccountOtherAssociationRequest), new ComplexTypeInfo(typeof(GetSocialAccountOtherAssociationRequest), new RecordFieldInfo[] { new RecordFieldInfo(typeof(SocialAccount), "account", 0) }, -1636908790, New, null));
        }

        private static GetSocialAccountOtherAssociationRequest New()
        {
            return new GetSocialAccountOtherAssociationRequest();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Account;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // This path stores the object as given, without cloning, and throws
                // InvalidCastException for a value of another type.
                case 0: Account = (SocialAccount)value; break;
            }
        }
    }
}
