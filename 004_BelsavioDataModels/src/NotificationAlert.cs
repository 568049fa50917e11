/*
 * Represents an alert notification that adds an image id to the base notification fields. Its five
 * fields are registered in order with the type repository when the class is first used, with New
 * as the factory. A generic record reader can therefore create an instance, fill it through the
 * positional Set and read it back through Get. The copy constructor passes every field through the
 * main constructor, so later changes to the copy's properties leave the source unchanged.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class NotificationAlert : Notification, IRecordAccessor
    {
        /// <summary>
        /// Returns the stored ImageId unconditionally, so a zero id comes back as 0 rather than
        /// null.
        /// </summary>
        public override int? GetDisplayImageIdOrDefault() => ImageId;
        /// <summary>
        /// Unlike the emphasis and world-news kinds, this class leaves IsEmphasized to the base
        /// class.
        /// </summary>
        public override NotificationType Discriminator => NotificationType.Alert;
        public int ImageId { get; set; }
        public NotificationAlert()
        {
        }
        public NotificationAlert(int id, string title, string description, NotificationSoundType notificationSoundType, int imageId)
        {
            Id = id;
            Title = title;
            Description = description;
            NotificationSoundType = notificationSoundType;
            ImageId = imageId;
        }
        public NotificationAlert(NotificationAlert x) : this(x.Id, x.Title, x.Description, x.NotificationSoundType, x.ImageId)
        {
        }
        static NotificationAlert()
        {
            TypeRepository.Register(typeof(NotificationAlert), new MergedChildTypeInfo(typeof(NotificationAlert), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(string), "title", 1),
                new RecordFieldInfo(typeof(string), "description", 2),
                new RecordFieldInfo(typeof(NotificationSoundType), "notification_sound_type", 3),
                new RecordFieldInfo(typeof(int), "image_id", 4)
            }, 1951469140, New, 1));
        }
        static NotificationAlert New() => new NotificationAlert();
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
        /// Each value must be boxed as exactly the property's type; for example, a boxed long for
        /// slot 4 throws InvalidCastException. Unknown slots are ignored.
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
