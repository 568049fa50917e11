/*
 * Login request for a client that already holds a login token. It carries the device name,
 * platform, OS version, the token, an optional viewer id and one-time token, device token,
 * tracking id, language code and master version. Like the account-based requests it is a struct
 * whose registered factory yields default(LoginRequest), and its Get and Set switches map each
 * registered index to one property. The number accessors cover client_platform and
 * torvatra_viewer_id, the two fields flagged true in the registration.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct LoginRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public string DeviceName { get; set; }
        public ClientPlatformType ClientPlatform { get; set; }
        public string OsVersion { get; set; }
        public string LoginToken { get; set; }
        public int? TorvatraViewerId { get; set; }
        public string TorvatraOnetimeToken { get; set; }
        public string DeviceToken { get; set; }
        public string TrackingId { get; set; }
        public string LanguageCode { get; set; }
        public MasterVersion MasterVersion { get; set; }

        /// <summary>
        /// Calling this() zero-initialises the struct so the property setters can be called in the
        /// body.
        /// </summary>
        public LoginRequest(
            string deviceName,
            ClientPlatformType clientPlatform,
            string osVersion,
            string loginToken,
            int? torvatraViewerId,
            string torvatraOnetimeToken,
            string deviceToken,
            string trackingId,
            string languageCode,
            MasterVersion masterVersion
        ) : this()
        {
            DeviceName = deviceName;
            ClientPlatform = clientPlatform;
            OsVersion = osVersion;
            LoginToken = loginToken;
            TorvatraViewerId = torvatraViewerId;
            TorvatraOnetimeToken = torvatraOnetimeToken;
            DeviceToken = deviceToken;
            TrackingId = trackingId;
            LanguageCode = languageCode;
            MasterVersion = masterVersion;
        }

        static LoginRequest()
        {
            // Field order here differs from the account-based requests: client_platform is index 1
            // and torvatra_viewer_id index 4.
            TypeRepository.Register(typeof(LoginRequest), new ComplexTypeInfo(typeof(LoginRequest), new[]
            {
                new RecordFieldInfo(typeof(string), "device_name", 0, false),
                new RecordFieldInfo(typeof(ClientPlatformType), "client_platform", 1, true),
                new RecordFieldInfo(typeof(string), "os_version", 2, false),
                new RecordFieldInfo(typeof(string), "login_token", 3, false),
                new RecordFieldInfo(typeof(int?), "torvatra_viewer_id", 4, true),
                new RecordFieldInfo(typeof(string), "torvatra_onetime_token", 5, false),
                new RecordFieldInfo(typeof(string), "device_token", 6, false),
                new RecordFieldInfo(typeof(string), "tracking_id", 7, false),
                new RecordFieldInfo(typeof(string), "language_code", 8, false),
                new RecordFieldInfo(typeof(MasterVersion), "master_version", 9, false),
            }, 1982700241, () => default(LoginRequest)));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0: return DeviceName;
                case 1: return ClientPlatform;
                case 2: return OsVersion;
                case 3: return LoginToken;
                case 4: return TorvatraViewerId;
                case 5: return TorvatraOnetimeToken;
                case 6: return DeviceToken;
                case 7: return TrackingId;
                case 8: return LanguageCode;
                case 9: return MasterVersion;
            }
            // Indexes outside 0–9 return null.
            return null;
        }

        /// <summary>
        /// The case numbers follow this type's own layout, not the account requests' layout, so
        /// copying cases between these files would read the wrong fields.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index) {
                // The enum goes out as its int value.
                case 1: return (int)ClientPlatform;
                case 4: return TorvatraViewerId;
            }
            return default(Number);
        }

        /// <summary>
        /// Through the interface the struct is boxed, so changes apply to the boxed copy, which the
        /// caller must keep and read back.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
                case 0: DeviceName = (string)value; break;
                case 1: ClientPlatform = (ClientPlatformType)value; break;
                case 2: OsVersion = (string)value; break;
                case 3: LoginToken = (string)value; break;
                // The cast accepts null or a boxed int, and any other boxed type throws
                // InvalidCastException.
                case 4: TorvatraViewerId = (int?)value; break;
                case 5: TorvatraOnetimeToken = (string)value; break;
                case 6: DeviceToken = (string)value; break;
                case 7: TrackingId = (string)value; break;
                case 8: LanguageCode = (string)value; break;
                case 9: MasterVersion = (MasterVersion)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index) {
                // The int is cast to the enum without checking that a member with that value
                // exists.
                case 1: ClientPlatform = (ClientPlatformType)(int)value; break;
                // The value is assigned through Number's implicit conversion to the nullable
                // viewer id.
                case 4: TorvatraViewerId = value; break;
            }
        }
    }
}
