/*
 * Wraps one SocialAccount as the request for social-account registration and lets a generic
 * serializer read and write it by index. Index 0 is registered as "account" in the static
 * constructor.
 */
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public struct RegisterSocialAccountRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public SocialAccount Account { get; set; }

        public RegisterSocialAccountRequest(SocialAccount account)
        {
            this.Account = account;
        }

        static RegisterSocialAccountRequest()
        {
            // The factory yields default(RegisterSocialAccountRequest), so a freshly created
            // instance has a null Account until Set(0, ...) fills it.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(RegisterSocialAccountRequest), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(RegisterSocialAccountRequest), null, new GeneratedCommon.Reflection.RecordFieldInfo[] {
                new GeneratedCommon.Reflection.RecordFieldInfo(typeof(SocialAccount), "account", 0, false),
            }, 2146364733, () => default(RegisterSocialAccountRequest), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Account;
                default: return null;
            }
        }
        GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default: return default(GeneratedCommon.Serialization.Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Any index other than 0 is silently ignored, and a value that is not a
                // SocialAccount makes the cast throw InvalidCastException.
                case 0: this.Account = (SocialAccount)value; break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
            }
        }
    }
}
