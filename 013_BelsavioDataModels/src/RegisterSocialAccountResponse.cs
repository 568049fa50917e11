/*
 * Holds the login token returned after social-account registration as one string field, registered
 * as "login_token" at index 0 and reached through index-based Get and Set.
 */
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public struct RegisterSocialAccountResponse : IRecordAccessor, IRecordNumberAccessor
    {
        public string LoginToken { get; set; }

        public RegisterSocialAccountResponse(string loginToken)
        {
            this.LoginToken = loginToken;
        }

        static RegisterSocialAccountResponse()
        {
            // No field is flagged true, so the number accessors below have nothing to read or
            // write: they return the default Number or do nothing.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(RegisterSocialAccountResponse), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(RegisterSocialAccountResponse), null, new GeneratedCommon.Reflection.RecordFieldInfo[] {
                new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "login_token", 0, false),
            }, -1595646903, () => default(RegisterSocialAccountResponse), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.LoginToken;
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
                // Called through the interface, this assigns on the boxed copy. A null value is
                // accepted and simply clears the token.
                case 0: this.LoginToken = (string)value; break;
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
