/*
 * Describes a login-bonus master of the StampsLimited kind. It adds an entry period, optional days
 * since last access, an end time, daily rewards, a notification title and a first-time flag to the
 * base login-bonus fields. The static constructor registers a MergedChildTypeInfo with eleven
 * fields: the five base fields at indexes 0–4 and this type's six at 5–10. A serializer therefore
 * reaches both sets through one index space via Get and Set. Integer, boolean and nullable fields
 * are also exposed through GetNumber and SetNumber, and SetRepository stores the repository in
 * _masters and passes it on to the daily rewards.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class LoginBonusMasterStampsLimited : LoginBonusMaster, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// Fixed for every instance, so setting properties cannot change the kind this record
        /// reports.
        /// </summary>
        public override LoginBonusMasterType Discriminator => LoginBonusMasterType.StampsLimited;

        public Period EntryPeriod { get; set; }

        public int? DaysAfterLastAccess { get; set; }

        public DateTimeOffset EndDateTime { get; set; }

        public DailyReward[] DailyRewards { get; set; }

        public string PushNotificationTitle { get; set; }

        public bool? FirstTimeOnly { get; set; }

        public LoginBonusMasterStampsLimited()
        {
        }

        public LoginBonusMasterStampsLimited(
            int id,
            bool isEnable,
            int order,
            string name,
            int imageId,
            Period entryPeriod,
            int? daysAfterLastAccess,
            DateTimeOffset endDateTime,
            DailyReward[] dailyRewards,
            string pushNotificationTitle,
            bool? firstTimeOnly
        )
        {
            Id = id;
            IsEnable = isEnable;
            Order = order;
            Name = name;
            ImageId = imageId;
            EntryPeriod = entryPeriod;
            DaysAfterLastAccess = daysAfterLastAccess;
            EndDateTime = endDateTime;
            DailyRewards = dailyRewards;
            PushNotificationTitle = pushNotificationTitle;
            FirstTimeOnly = firstTimeOnly;
        }

        static LoginBonusMasterStampsLimited()
        {
            const int length = 8;

            // The fourth argument is true for exactly the indexes that GetNumber and SetNumber
            // handle (0, 1, 2, 4, 6, 10). Adding or moving a field means updating this list and
            // all four accessors together.
            TypeRepository.Register(typeof(LoginBonusMasterStampsLimited), new MergedChildTypeInfo(typeof(LoginBonusMasterStampsLimited), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(bool), "is_enable", 1, true),
                new RecordFieldInfo(typeof(int), "order", 2, true),
                new RecordFieldInfo(typeof(string), "name", 3, false),
                new RecordFieldInfo(typeof(int), "image_id", 4, true),
                new RecordFieldInfo(typeof(Period), "entry_period", 5, false),
                new RecordFieldInfo(typeof(int?), "days_after_last_access", 6, true),
                new RecordFieldInfo(typeof(DateTimeOffset), "end_date_time", 7, false),
                new RecordFieldInfo(typeof(DailyReward[]), "daily_rewards", 8, false),
                new RecordFieldInfo(typeof(string), "push_notification_title", 9, false),
                new RecordFieldInfo(typeof(bool?), "first_time_only", 10, true),
            }, -1333069549, () => new LoginBonusMasterStampsLimited(), length));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0: return Id;
                case 1: return IsEnable;
                case 2: return Order;
                case 3: return Name;
                case 4: return ImageId;
                case 5: return EntryPeriod;
                case 6: return DaysAfterLastAccess;
                case 7: return EndDateTime;
                case 8: return DailyRewards;
                case 9: return PushNotificationTitle;
                case 10: return FirstTimeOnly;
            }
            // Indexes outside 0–10 return null.
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            // Only fields flagged numeric have cases, so the string, period, date and array
            // indexes fall through to default(Number). The bool and nullable properties rely on
            // Number's implicit conversions.
            switch (index) {
                case 0: return Id;
                case 1: return IsEnable;
                case 2: return Order;
                case 4: return ImageId;
                case 6: return DaysAfterLastAccess;
                case 10: return FirstTimeOnly;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
                // Each cast unboxes to the exact property type, so a boxed long at index 0 throws
                // InvalidCastException. For indexes 6 and 10 a null value is accepted and clears
                // the property.
                case 0: Id = (int)value; break;
                case 1: IsEnable = (bool)value; break;
                case 2: Order = (int)value; break;
                case 3: Name = (string)value; break;
                case 4: ImageId = (int)value; break;
                case 5: EntryPeriod = (Period)value; break;
                case 6: DaysAfterLastAccess = (int?)value; break;
                case 7: EndDateTime = (DateTimeOffset)value; break;
                case 8: DailyRewards = (DailyReward[])value; break;
                case 9: PushNotificationTitle = (string)value; break;
                case 10: FirstTimeOnly = (bool?)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index) {
                // The Number is converted back through its implicit conversions to int, bool and
                // their nullable forms.
                case 0: Id = value; break;
                case 1: IsEnable = value; break;
                case 2: Order = value; break;
                case 4: ImageId = value; break;
                case 6: DaysAfterLastAccess = value; break;
                case 10: FirstTimeOnly = value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;

            // The null-conditional call means a record without daily rewards skips forwarding. An
            // array assigned to DailyRewards after this call does not receive the repository, so
            // this call should run once the record is fully populated.
            DailyRewards?.SetRepository(repository);
        }
    }
}
