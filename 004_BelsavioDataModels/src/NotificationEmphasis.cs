/*
 * Represents an emphasized notification with an image, using the same five-field layout as the
 * alert kind. The static constructor registers that layout with the type repository on first use,
 * giving field names, slot numbers and New as the factory. The explicit Get and Set read and write
 * those same slots by number, so a record reader can fill a fresh instance without knowing its
 * properties.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class NotificationEmphasis : Notification, IRecordAccessor
    {
        /// <summary>
        /// Fixed to true for every instance, whatever its content.
        /// </summary>
        public override bool IsEmphasized => true;
        public override int? GetDisplayImageIdOrDefault() => ImageId;
        public override NotificationType Discriminator => NotificationType.Emphasis;
        public int ImageId { get; set; }
        public NotificationEmphasis()
        {
        }
        public NotificationEmphasis(int id, string title, string description, NotificationSoundType notificationSoundType, int imageId) : base()
        {
            Id = id;
            Title = title;
            Description = description;
            NotificationSoundType = notificationSoundType;
            ImageId = imageId;
        }
        /// <summary>
        /// Copies through the main constructor, so assigning the copy's properties afterwards does
        /// not touch the source.
        /// </summary>
        public NotificationEmphasis(NotificationEmphasis x) : this(x.Id, x.Title, x.Description, x.NotificationSoundType, x.ImageId)
        {
        }
        static NotificationEmphasis()
        {
            TypeRepository.Register(typeof(NotificationEmphasis), new MergedChildTypeInfo(typeof(NotificationEmphasis), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(string), "title", 1),
                new RecordFieldInfo(typeof(string), "description", 2),
                new RecordFieldInfo(typeof(NotificationSoundType), "notification_sound_type", 3),
                new RecordFieldInfo(typeof(int), "image_id", 4)
            }, -512001031, New, 5));
        }
        static NotificationEmphasis New() => new NotificationEmphasis();
        /// <summary>
        /// Slot numbers must stay in step with the registration above, and an out-of-range slot
        /// returns null instead of throwing.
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
        /// The casts unbox directly, so a value of the wrong runtime type throws
        /// InvalidCastException, while a slot outside 0 to 4 is skipped.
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
