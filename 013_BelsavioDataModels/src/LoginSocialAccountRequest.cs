/*
 * Login request for a social account, carrying the account plus device name, platform, OS version,
 * device token, tracking id, language code and master version. It is registered as eight indexed
 * fields with a default-struct factory. Unlike the portable-account request it has no viewer id or
 * one-time token. Client_platform at index 2 is therefore its only numeric field and the only case
 * in the Number accessors.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct LoginSocialAccountRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public SocialAccount Account { get; set; }
        public string DeviceName { get; set; }
        public ClientPlatformType ClientPlatform { get; set; }
        public string OsVersion { get; set; }
        public string DeviceToken { get; set; }
        public string TrackingId { get; set; }
        public string LanguageCode { get; set; }
        public MasterVersion MasterVersion { get; set; }

        /// <summary>
        /// Calling this() lets the body assign properties on the zero-initialised struct.
        /// </summary>
        public LoginSocialAccountRequest(
            SocialAccount account,
            string deviceName,
            ClientPlatformType clientPlatform,
            string osVersion,
            string deviceToken,
            string trackingId,
            string languageCode,
            MasterVersion masterVersion
        ) : this()
        {
            Account = account;
            DeviceName = deviceName;
            ClientPlatform = clientPlatform;
            OsVersion = osVersion;
            DeviceToken = deviceToken;
            TrackingId = trackingId;
            LanguageCode = languageCode;
            MasterVersion = masterVersion;
        }

        static LoginSocialAccountRequest()
        {
            // This index order defines the layout that the accessor switches below follow.
            TypeRepository.Register(typeof(LoginSocialAccountRequest), new ComplexTypeInfo(typeof(LoginSocialAccountRequest), new[]
            {
                new RecordFieldInfo(typeof(SocialAccount), "account", 0, false),
                new RecordFieldInfo(typeof(string), "device_name", 1, false),
                new RecordFieldInfo(typeof(ClientPlatformType), "client_platform", 2, true),
                new RecordFieldInfo(typeof(string), "os_version", 3, false),
                new RecordFieldInfo(typeof(string), "device_token", 4, false),
                new RecordFieldInfo(typeof(string), "tracking_id", 5, false),
                new RecordFieldInfo(typeof(string), "language_code", 6, false),
                new RecordFieldInfo(typeof(MasterVersion), "master_version", 7, false),
            }, 1065690461, () => default(LoginSocialAccountRequest)));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0: return Account;
                case 1: return DeviceName;
                case 2: return ClientPlatform;
                case 3: return OsVersion;
                case 4: return DeviceToken;
                case 5: return TrackingId;
                case 6: return LanguageCode;
                case 7: return MasterVersion;
            }
            // Indexes outside 0–7 return null.
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index) {
                // This field is index 2 here, whereas it is index 4 in the portable-account
                // request and index 1 in LoginRequest.
                case 2: return (int)ClientPlatform;
            }
            return default(Number);
        }

        /// <summary>
        /// The struct is boxed when called through the interface, so Set updates the boxed copy,
        /// not the caller's original variable.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
                // A value of the wrong type throws InvalidCastException on the cast.
                case 0: Account = (SocialAccount)value; break;
                case 1: DeviceName = (string)value; break;
                case 2: ClientPlatform = (ClientPlatformType)value; break;
                case 3: OsVersion = (string)value; break;
                case 4: DeviceToken = (string)value; break;
                case 5: TrackingId = (string)value; break;
                case 6: LanguageCode = (string)value; break;
                case 7: MasterVersion = (MasterVersion)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index) {
                // Nothing checks that the int names a defined ClientPlatformType member.
                case 2: ClientPlatform = (ClientPlatformType)(int)value; break;
            }
        }
    }
}
