/*
 * Request record carrying an array of PushNotificationSetting and a SleepModeOption. The
 * constructor builds its own array from DeepClone of each element and clones the option. The
 * static constructor registers both fields with TypeRepository at indexes 0 and 1, and Get and Set
 * map those same indexes for the generic record layer.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Reflection;
using System.Collections;
using GeneratedCommon.Dependency;
using GeneratedCommon;
using GeneratedCommon.Repository;


namespace Belsavio.DataModels
{
    public class SetPushNotificationSettingRequest : IRecordAccessor
    {
        public PushNotificationSetting[] Settings { get; set; }
        public SleepModeOption SleepModeOption { get; set; }
        public SetPushNotificationSettingRequest()
        {
        }

        public SetPushNotificationSettingRequest(IEnumerable<PushNotificationSetting> settings, SleepModeOption sleepModeOption)
        {
            // ToArray runs the sequence once into a new array, so Settings is never the caller's
            // array, and an empty sequence gives an empty array, not null. A null element throws
            // NullReferenceException inside the lambda.
            if (settings != null) {Settings = settings.Select(                a => a.DeepClone()).ToArray();}
            if (sleepModeOption != null) {SleepModeOption = sleepModeOption.DeepClone();}
        }
        
        /// <summary>
        /// Passes the source array as an IEnumerable, so the copy gets a new array built from
        /// DeepClone of each element.
        /// </summary>
        public SetPushNotificationSettingRequest (SetPushNotificationSettingRequest x) : this(x.Settings, x.SleepModeOption)
        {
        }


        static SetPushNotificationSettingRequest()
        {
            TypeRepository.Register(typeof(SetPushNotificationSettingRequest), new ComplexTypeInfo(typeof(SetPushNotificationSettingRequest), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(PushNotificationSetting[]), "settings", 0),
                new RecordFieldInfo(typeof(SleepModeOption), "sleep_mode_option", 1),
            }, -1163822410, New, null));
        }
        
        static SetPushNotificationSettingRequest New()
        {
            return new SetPushNotificationSettingRequest();
        }


        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Settings;
                case 1: return SleepModeOption;
                default: break;
            }
            return null;
        }


        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Stores the given array itself, with no per-element cloning, unlike the
                // constructor.
                case 0: Settings = (PushNotificationSetting[])value; break;
                case 1: SleepModeOption = (SleepModeOption)value; break;
                default: break;
            }
        }
    }
} // Belsavio.DataModels
