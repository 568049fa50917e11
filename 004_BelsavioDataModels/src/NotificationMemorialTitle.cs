/*
 * Represents an emphasized notification that carries a memorial title outline instead of an image
 * id. Its constructors, the copy constructor included, deep-clone the outline, so a new
 * notification does not share it with the caller, and a null outline leaves the property null. The
 * five fields are registered with the type repository on first use and are exposed by slot number
 * through Get and Set.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class NotificationMemorialTitle : Notification, IRecordAccessor
    {
        public override bool IsEmphasized => true;
        /// <summary>
        /// There is no display image override here, so GetDisplayImageIdOrDefault comes from the
        /// base class.
        /// </summary>
        public override NotificationType Discriminator => NotificationType.MemorialTitle;
        public MemorialTitleOutline MemorialTitle { get; set; }
        public NotificationMemorialTitle()
        {
        }
        public NotificationMemorialTitle(int id, string title, string description, NotificationSoundType notificationSoundType, MemorialTitleOutline memorialTitle)
        {
            Id = id;
            Title = title;
            Description = description;
            NotificationSoundType = notificationSoundType;
            // Cloning happens only in this constructor; assigning the property directly, or
            // through slot 4 of Set, stores the given object itself.
            if (memorialTitle != null) MemorialTitle = memorialTitle.DeepClone();
        }
        /// <summary>
        /// Because it routes through the main constructor, the copy gets its own cloned outline,
        /// not the source's instance.
        /// </summary>
        public NotificationMemorialTitle(NotificationMemorialTitle x) : this(x.Id, x.Title, x.Description, x.NotificationSoundType, x.MemorialTitle)
        {
        }
        static NotificationMemorialTitle()
        {
            TypeRepository.Register(typeof(NotificationMemorialTitle), new MergedChildTypeInfo(typeof(NotificationMemorialTitle), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(string), "title", 1),
                new RecordFieldInfo(typeof(string), "description", 2),
                new RecordFieldInfo(typeof(NotificationSoundType), "notification_sound_type", 3),
                new RecordFieldInfo(typeof(MemorialTitleOutline), "memorial_title", 4)
            }, 2137213942, New, 2));
        }
        static NotificationMemorialTitle New() => new NotificationMemorialTitle();
        /// <summary>
        /// Slot 4 returns the live outline, not a copy, so changes made through it affect this
        /// notification.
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
                case 4:
                    return MemorialTitle;
            }
            return null;
        }
        /// <summary>
        /// Unknown slots are ignored, and a value of the wrong runtime type throws
        /// InvalidCastException during the cast.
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
                case 4:
                    MemorialTitle = (MemorialTitleOutline)value;
                    break;
            }
        }
    }
}
