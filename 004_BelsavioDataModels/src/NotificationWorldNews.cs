/*
 * Represents an emphasized world-news notification that has only the base fields and no image of
 * its own. Its four fields are registered with the type repository on first use, with New as the
 * factory. Get and Set address those same four slots by number, and the copy constructor rebuilds
 * an instance field by field through the main constructor.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class NotificationWorldNews : Notification, IRecordAccessor
    {
        /// <summary>
        /// Fixed to true, so every world-news item counts as emphasized.
        /// </summary>
        public override bool IsEmphasized => true;
        /// <summary>
        /// With no image field, GetDisplayImageIdOrDefault is left to the base class.
        /// </summary>
        public override NotificationType Discriminator => NotificationType.WorldNews;
        public NotificationWorldNews()
        {
        }
        public NotificationWorldNews(int id, string title, string description, NotificationSoundType notificationSoundType) : base()
        {
            Id = id;
            Title = title;
            Description = description;
            NotificationSoundType = notificationSoundType;
        }
        public NotificationWorldNews(NotificationWorldNews x) : this(x.Id, x.Title, x.Description, x.NotificationSoundType)
        {
        }
        static NotificationWorldNews()
        {
            TypeRepository.Register(typeof(NotificationWorldNews), new MergedChildTypeInfo(typeof(NotificationWorldNews), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(string), "title", 1),
                new RecordFieldInfo(typeof(string), "description", 2),
                new RecordFieldInfo(typeof(NotificationSoundType), "notification_sound_type", 3)
            }, -1325327375, New, 3));
        }
        static NotificationWorldNews New() => new NotificationWorldNews();
        /// <summary>
        /// Only slots 0 to 3 exist for this kind, so slot 4 and higher read as null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 1:
                    return Title;
                case 2:
                    return Description;
                case 3:
                    return NotificationSoundType;
            }
            return null;
        }
        /// <summary>
        /// The casts need the exact boxed types, or they throw InvalidCastException. A slot outside
        /// 0 to 3 is ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 1:
                    Title = (string)value;
                    break;
                case 2:
                    Description = (string)value;
                    break;
                case 3:
                    NotificationSoundType = (NotificationSoundType)value;
                    break;
            }
        }
    }
}
