/*
 * Describes the client asking to register a user: its language code, platform, tracking id and
 * device manufacturer. The static constructor registers these four fields by index, and the
 * accessors map the same indexes in both directions. ClientPlatform is the only field also served
 * as a Number, so a serializer can write the enum as its integer value and read it back through
 * SetNumber.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public struct RegisterUserRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public string LanguageCode { get; set; }
        public ClientPlatformType ClientPlatform { get; set; }
        public string TrackingId { get; set; }
        public string DeviceManufacturer { get; set; }

        public RegisterUserRequest(string languageCode, ClientPlatformType clientPlatform, string trackingId, string deviceManufacturer)
        {
            this.LanguageCode = languageCode;
            this.ClientPlatform = clientPlatform;
            this.TrackingId = trackingId;
            this.DeviceManufacturer = deviceManufacturer;
        }

        static RegisterUserRequest()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(RegisterUserRequest), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(RegisterUserRequest), null, new GeneratedCommon.Reflection.RecordFieldInfo[] {
                new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "language_code", 0, false),
                new GeneratedCommon.Reflection.RecordFieldInfo(typeof(ClientPlatformType), "client_platform", 1, true),
            new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "tracking_id", 2, false),
            new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "device_manufacturer", 3, false),
            }, -1103064124, () => default(RegisterUserRequest), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.LanguageCode;
                case 1: return this.ClientPlatform;
                case 2: return this.TrackingId;
                case 3: return this.DeviceManufacturer;
                default: return null;
            }
        }
        GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                // The enum is cast to int first, so a platform travels as its underlying integer.
                // For example, a member whose value is 2 becomes Number 2.
                case 1: return (GeneratedCommon.Serialization.Number)(int)this.ClientPlatform;
                default: return default(GeneratedCommon.Serialization.Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.LanguageCode = (string)value; break;
                case 1: this.ClientPlatform = (ClientPlatformType)value; break;
                case 2: this.TrackingId = (string)value; break;
                case 3: this.DeviceManufacturer = (string)value; break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
                // Any int is accepted here. A number with no matching enum member still becomes a
                // ClientPlatformType holding that value.
                case 1: this.ClientPlatform = (ClientPlatformType)(int)value; break;
            }
        }
    }
}
