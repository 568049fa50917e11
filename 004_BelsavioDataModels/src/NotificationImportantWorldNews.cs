/*
 * Represents an important world-news notification that carries an image id and always reports
 * itself as emphasized. Its layout of id, title, description, sound type and image id is
 * registered with the type repository on first use, together with New as the factory. Record code
 * then builds instances by calling New and filling slots through Set, and reads them back through
 * Get. Both rely on the same slot numbers as the registration.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class NotificationImportantWorldNews : Notification, IRecordAccessor
    {
        /// <summary>
        /// Every instance reports emphasis, independent of its fields.
        /// </summary>
        public override bool IsEmphasized => true;
        /// <summary>
        /// Exposes the stored image id as the display image, so 0 is returned as 0 and never as
        /// null.
        /// </summary>
        public override int? GetDisplayImageIdOrDefault() => ImageId;
        public override NotificationType Discriminator => NotificationType.ImportantWorldNews;
        public int ImageId { get; set; }
        public NotificationImportantWorldNews()
        {
        }
        public NotificationImportantWorldNews(int id, string title, string description, NotificationSoundType notificationSoundType, int imageId) : base()
        {
            Id = id;
            Title = title;
            Description = description;
            NotificationSoundType = notificationSoundType;
            ImageId = imageId;
        }
        /// <summary>
        /// Each field is passed to the main constructor, so the new instance holds its own values,
        /// and the strings refer to the same immutable objects.
        /// </summary>
        public NotificationImportantWorldNews(NotificationImportantWorldNews x) : this(x.Id, x.Title, x.Description, x.NotificationSoundType, x.ImageId)
        {
        }
        static NotificationImportantWorldNews()
        {
            TypeRepository.Register(typeof(NotificationImportantWorldNews), new MergedChildTypeInfo(typeof(NotificationImportantWorldNews), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(string), "title", 1),
                new RecordFieldInfo(typeof(string), "description", 2),
                new RecordFieldInfo(typeof(NotificationSoundType), "notification_sound_type", 3),
                new RecordFieldInfo(typeof(int), "image_id", 4)
            }, -658287465, New, 4));
        }
        static NotificationImportantWorldNews New() => new NotificationImportantWorldNews();
        /// <summary>
        /// An index outside 0 to 4 returns null.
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
                    return ImageId;
            }
            return null;
        }
        /// <summary>
        /// Unboxing needs the exact boxed type, so a boxed long or short for an int slot throws
        /// InvalidCastException. Unknown slots change nothing.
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
                    ImageId = (int)value;
                    break;
            }
        }
    }
}
