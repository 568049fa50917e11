/*
 * Response to a social-account login, with the same three fields and layout as the
 * portable-account response: base URL, login token and a long force-logout id. The registration
 * pairs these fields with a default-struct factory. Only force_logout_id at index 2 is reachable
 * through the Number accessors.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct LoginSocialAccountResponse : IRecordAccessor, IRecordNumberAccessor
    {
        public string BaseUrl { get; set; }
        public string LoginToken { get; set; }
        public long ForceLogoutId { get; set; }

        /// <summary>
        /// Calling this() zero-initialises the struct before the property setters run.
        /// </summary>
        public LoginSocialAccountResponse(
            string baseUrl,
            string loginToken,
            long forceLogoutId
        ) : this()
        {
            BaseUrl = baseUrl;
            LoginToken = loginToken;
            ForceLogoutId = forceLogoutId;
        }

        static LoginSocialAccountResponse()
        {
            TypeRepository.Register(typeof(LoginSocialAccountResponse), new ComplexTypeInfo(typeof(LoginSocialAccountResponse), new[]
            {
                new RecordFieldInfo(typeof(string), "base_url", 0, false),
                new RecordFieldInfo(typeof(string), "login_token", 1, false),
                new RecordFieldInfo(typeof(long), "force_logout_id", 2, true),
            }, 456454203, () => default(LoginSocialAccountResponse)));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0: return BaseUrl;
                case 1: return LoginToken;
                case 2: return ForceLogoutId;
            }
            // Any index other than 0–2 yields null.
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index) {
                case 2: return ForceLogoutId;
            }
            return default(Number);
        }

        /// <summary>
        /// Through the interface the struct is boxed, so Set writes to that boxed copy.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
                case 0: BaseUrl = (string)value; break;
                case 1: LoginToken = (string)value; break;
                // This requires a boxed long, so a boxed int at index 2 throws
                // InvalidCastException.
                case 2: ForceLogoutId = (long)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index) {
                case 2: ForceLogoutId = value; break;
            }
        }
    }
}
