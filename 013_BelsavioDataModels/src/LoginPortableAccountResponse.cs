/*
 * Response to a portable-account login, carrying a base URL, a login token and a force-logout id.
 * It is registered as a three-field record whose factory returns a default struct. Only
 * force_logout_id, a long at index 2, is flagged numeric, so it alone appears in the Number
 * accessors.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct LoginPortableAccountResponse : IRecordAccessor, IRecordNumberAccessor
    {
        public string BaseUrl { get; set; }
        public string LoginToken { get; set; }
        public long ForceLogoutId { get; set; }

        /// <summary>
        /// Calling this() zero-initialises the struct so its property setters may run in the body.
        /// </summary>
        public LoginPortableAccountResponse(
            string baseUrl,
            string loginToken,
            long forceLogoutId
        ) : this()
        {
            BaseUrl = baseUrl;
            LoginToken = loginToken;
            ForceLogoutId = forceLogoutId;
        }

        static LoginPortableAccountResponse()
        {
            TypeRepository.Register(typeof(LoginPortableAccountResponse), new ComplexTypeInfo(typeof(LoginPortableAccountResponse), new[]
            {
                new RecordFieldInfo(typeof(string), "base_url", 0, false),
                new RecordFieldInfo(typeof(string), "login_token", 1, false),
                new RecordFieldInfo(typeof(long), "force_logout_id", 2, true),
            }, -103231333, () => default(LoginPortableAccountResponse)));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0: return BaseUrl;
                case 1: return LoginToken;
                case 2: return ForceLogoutId;
            }
            // Indexes other than 0–2 return null.
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index) {
                case 2: return ForceLogoutId;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
                case 0: BaseUrl = (string)value; break;
                case 1: LoginToken = (string)value; break;
                // Unboxing demands an exact boxed long, so a boxed int throws
                // InvalidCastException.
                case 2: ForceLogoutId = (long)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index) {
                // The value is converted from Number through its implicit conversion to long.
                case 2: ForceLogoutId = value; break;
            }
        }
    }
}
