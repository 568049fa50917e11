/*
 * Sends an array of push notification settings together with a sleep mode option and a
 * send-threshold option as a three-field record. The static constructor registers indices 0 to 2
 * in the same order the accessors use, all flagged non-numeric. Reads and writes therefore go
 * through Get and Set, and the number accessors do nothing. Any index outside 0 to 2 reads as null
 * and is ignored on write.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using Serialization = GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct SetPushNotificationSettingRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public PushNotificationSetting[] Settings { get; set; }

        public SleepModeOption SleepModeOption { get; set; }

        public ThresholdToSendPushNotificationOption ThresholdToSendPushNotificationOption { get; set; }

        public SetPushNotificationSettingRequest(PushNotificationSetting[] settings, SleepModeOption sleepModeOption, ThresholdToSendPushNotificationOption thresholdToSendPushNotificationOption)
        {
            Settings = settings;
            this.SleepModeOption = sleepModeOption;
            this.ThresholdToSendPushNotificationOption = thresholdToSendPushNotificationOption;
        }

        static SetPushNotificationSettingRequest()
        {
            // Field names and indices here must stay aligned with the switch cases below;
            // reordering one without the other would read or write the wrong property.
            TypeRepository.Register(typeof(SetPushNotificationSettingRequest), new ComplexTypeInfo(typeof(SetPushNotificationSettingRequest), new RecordFieldInfo[]{
                new RecordFieldInfo(typeof(PushNotificationSetting[]), "settings", 0, false),
                new RecordFieldInfo(typeof(SleepModeOption), "sleep_mode_option", 1, false),
                new RecordFieldInfo(typeof(ThresholdToSendPushNotificationOption), "threshold_to_send_push_notification_option", 2, false)
            }, 917093214, () => new SetPushNotificationSettingRequest(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Settings;
                case 1: return SleepModeOption;
                case 2: return ThresholdToSendPushNotificationOption;
            }
            return null;
        }

        Serialization.Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            }
            return new Serialization.Number();
        }

        /// <summary>
        /// Each value is cast to its property's declared type, so a mismatched object throws
        /// InvalidCastException. The Settings array is stored as passed, not copied.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Settings = (PushNotificationSetting[])value; break;
                case 1: SleepModeOption = (SleepModeOption)value; break;
                case 2: ThresholdToSendPushNotificationOption = (ThresholdToSendPushNotificationOption)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
        {
            switch (index)
            {
            }
        }
    }
}
