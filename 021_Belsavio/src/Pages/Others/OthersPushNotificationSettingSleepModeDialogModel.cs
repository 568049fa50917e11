/*
 * Builds its own SleepModeOption from the given one, passing StartTime and EndTime through
 * DeepClone and copying OffsetTime as is; the StartTime and EndTime properties read straight from
 * it.
 */
using Belsavio.DataModels;
using GeneratedCommon.Reflection;

namespace Belsavio.Pages.Others
{
    public class OthersPushNotificationSettingSleepModeDialogModel
    {
        public OthersPushNotificationSettingSleepModeDialogModel(SleepModeOption sleepModeOption)
        {
            // A null argument throws NullReferenceException here.
            SleepModeOption = new SleepModeOption
            {
                StartTime = sleepModeOption.StartTime.DeepClone(),
                EndTime = sleepModeOption.EndTime.DeepClone(),
                OffsetTime = sleepModeOption.OffsetTime
            };
        }

        public SleepModeOption SleepModeOption { get; private set; }

        public TimeOfDay StartTime
        {
            get { return SleepModeOption.StartTime; }
        }

        public TimeOfDay EndTime
        {
            get { return SleepModeOption.EndTime; }
        }
    }
}
