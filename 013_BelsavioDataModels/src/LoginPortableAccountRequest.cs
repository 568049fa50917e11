/*
 * Holds what a client sends to log in with a portable account: the account, an optional viewer id
 * and one-time token, device name, platform, OS version, device token, tracking id, language code
 * and master version. Because it is a struct, its registered factory returns
 * default(LoginPortableAccountRequest). Fields absent from the input therefore stay null, zero or
 * the enum's zero value. Only torvatra_viewer_id and client_platform are flagged numeric and
 * reachable through the Number accessors.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct LoginPortableAccountRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public PortableAccount Account { get; set; }
        public int? TorvatraViewerId { get; set; }
        public string TorvatraOnetimeToken { get; set; }
        public string DeviceName { get; set; }
        public ClientPlatformType ClientPlatform { get; set; }
        public string OsVersion { get; set; }
        public string DeviceToken { get; set; }
        public string TrackingId { get; set; }
        public string LanguageCode { get; set; }
        public MasterVersion MasterVersion { get; set; }

        /// <summary>
        /// Calling this() zero-initialises every field first, which lets the body call the property
        /// setters on a struct.
        /// </summary>
        public LoginPortableAccountRequest(
            PortableAccount account,
            int? torvatraViewerId,
            string torvatraOnetimeToken,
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
            TorvatraViewerId = torvatraViewerId;
            TorvatraOnetimeToken = torvatraOnetimeToken;
            DeviceName = deviceName;
            ClientPlatform = clientPlatform;
            OsVersion = osVersion;
            DeviceToken = deviceToken;
            TrackingId = trackingId;
            LanguageCode = languageCode;
            MasterVersion = masterVersion;
        }

        /// <summary>
        /// The index order here defines the serialized layout, and the switch cases below must
        /// match it.
        /// </summary>
        static LoginPortableAccountRequest()
        {
            TypeRepository.Register(typeof(LoginPortableAccountRequest), new ComplexTypeInfo(typeof(LoginPortableAccountRequest), new[]
            {
                new RecordFieldInfo(typeof(PortableAccount), "account", 0, false),
                new RecordFieldInfo(typeof(int?), "torvatra_viewer_id", 1, true),
                new RecordFieldInfo(typeof(string), "torvatra_onetime_token", 2, false),
                new RecordFieldInfo(typeof(string), "device_name", 3, false),
                new RecordFieldInfo(typeof(ClientPlatformType), "client_platform", 4, true),
                new RecordFieldInfo(typeof(string), "os_version", 5, false),
                new RecordFieldInfo(typeof(string), "device_token", 6, false),
                new RecordFieldInfo(typeof(string), "tracking_id", 7, false),
                new RecordFieldInfo(typeof(string), "language_code", 8, false),
                new RecordFieldInfo(typeof(MasterVersion), "master_version", 9, false),
            }, 708503417, () => default(LoginPortableAccountRequest)));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0: return Account;
                case 1: return TorvatraViewerId;
                case 2: return TorvatraOnetimeToken;
                case 3: return DeviceName;
                case 4: return ClientPlatform;
                case 5: return OsVersion;
                case 6: return DeviceToken;
                case 7: return TrackingId;
                case 8: return LanguageCode;
                case 9: return MasterVersion;
            }
            // Unknown indexes return null.
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index) {
                case 1: return TorvatraViewerId;
                // The enum is cast to int before becoming a Number, and SetNumber reverses this
                // cast.
                case 4: return (int)ClientPlatform;
            }
            return default(Number);
        }

        /// <summary>
        /// When called through the interface, the struct is boxed, so assignments land in the boxed
        /// copy. The caller must read results back from that same box, not from the original
        /// variable.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
                case 0: Account = (PortableAccount)value; break;
                // The cast accepts null or a boxed int, and a boxed value of any other type throws
                // InvalidCastException.
                case 1: TorvatraViewerId = (int?)value; break;
                case 2: TorvatraOnetimeToken = (string)value; break;
                case 3: DeviceName = (string)value; break;
                case 4: ClientPlatform = (ClientPlatformType)value; break;
                case 5: OsVersion = (string)value; break;
                case 6: DeviceToken = (string)value; break;
                case 7: TrackingId = (string)value; break;
                case 8: LanguageCode = (string)value; break;
                case 9: MasterVersion = (MasterVersion)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index) {
                case 1: TorvatraViewerId = value; break;
                // There is no range check: a Number holding, say, 99 becomes ClientPlatformType 99
                // even if no member has that value.
                case 4: ClientPlatform = (ClientPlatformType)(int)value; break;
            }
        }
    }
}
