/*
 * Notification data. An abstract base holds the record fields id, title, description and sound
 * type, plus client-side properties (IsLocal, RelatedJob, VoiceId, IsVibrate) that are not in the
 * registered record layout. The base's static constructor registers that layout with its seven
 * subclass types, and New(NotificationType) picks the subclass for a discriminator. Each class
 * reads and writes its record fields by index through IRecordAccessor. A MasterRepository handed
 * in through IDependent is kept in _masters.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using UniRx;

namespace Belsavio.DataModels
{
    /// <summary>
    /// プッシュ通知
    /// </summary>
    public abstract partial class Notification : IRecordAccessor, IIdentifiable, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;

        /// <summary>
        /// ローカル通知フラグ
        /// </summary>
        public bool IsLocal { get; set; }

        public Job RelatedJob { get; set; }

        // 通知に紐づいた音声ID
        public int VoiceId { get; set; }

        // モバイル：端末をバイブ振動させるために必要
        public bool IsVibrate { get; set; }

        /// <summary>
        /// Base defaults: not emphasised, no display image and the Information discriminator.
        /// NotificationInformation overrides the image id and the discriminator.
        /// </summary>
        public virtual bool IsEmphasized => false;

        public virtual int? GetDisplayImageIdOrDefault() => default;
        public virtual NotificationType Discriminator => NotificationType.Information;

        public int Id { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public NotificationSoundType NotificationSoundType { get; set; }
    }

    #region Notification subclasses

    public partial class NotificationInformation : Notification, IRecordAccessor
    {
        /// <summary>
        /// Always returns ImageId, so an Information notice gives 0 rather than null when no image
        /// was set.
        /// </summary>
        public override int? GetDisplayImageIdOrDefault() => ImageId;
        public override NotificationType Discriminator => NotificationType.Information;

        public int ImageId { get; set; }
    }

    #endregion

    #region Notification subclasses definition

    public abstract partial class Notification
    {
        public Notification()
        {
        }

        public Notification(int id, string title, string description, NotificationSoundType notificationSoundType)
        {
            Id = id;
            Title = title;
            Description = description;
            NotificationSoundType = notificationSoundType;
        }

        /// <summary>
        /// Copies only the four record fields. IsLocal, RelatedJob, VoiceId, IsVibrate and _masters
        /// keep their defaults.
        /// </summary>
        public Notification(Notification x) : this(x.Id, x.Title, x.Description, x.NotificationSoundType) { }

        /// <summary>
        /// Any discriminator not listed here falls back to NotificationInformation instead of
        /// failing.
        /// </summary>
        public static Notification New(NotificationType disc)
        {
            switch(disc)
            {
                case NotificationType.Information: return new NotificationInformation();
                case NotificationType.Alert: return new NotificationAlert();
                case NotificationType.MemorialTitle: return new NotificationMemorialTitle();
                case NotificationType.WorldNews: return new NotificationWorldNews();
                case NotificationType.ImportantWorldNews: return new NotificationImportantWorldNews();
                case NotificationType.Emphasis: return new NotificationEmphasis();
                case NotificationType.AllianceGift: return new NotificationAllianceGift();
            }
            return new NotificationInformation();
        }

        static Notification()
        {
            // Field indices 0 to 3 here must match the cases in Get and Set below. The array lists
            // the seven subclass types registered with this base.
            TypeRepository.Register(typeof(Notification), new MergedBaseTypeInfo(typeof(Notification), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(string), "title", 1),
                new RecordFieldInfo(typeof(string), "description", 2),
                new RecordFieldInfo(typeof(NotificationSoundType), "notification_sound_type", 3),
            }, 1514856500, new []
            {
                typeof(NotificationInformation),
                typeof(NotificationAlert),
                typeof(NotificationMemorialTitle),
                typeof(NotificationWorldNews),
                typeof(NotificationImportantWorldNews),
                typeof(NotificationEmphasis),
                typeof(NotificationAllianceGift)
            }));
        }
        private static Notification New() => null;
        /// <summary>
        /// An index outside 0 to 3 returns null, and Set ignores it. Set casts directly, so a value
        /// of the wrong type throws InvalidCastException.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0: return Id;
                case 1: return Title;
                case 2: return Description;
                case 3: return NotificationSoundType;
            }
            return null;
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                case 0: Id = (int)value; break;
                case 1: Title = (string)value; break;
                case 2: Description = (string)value; break;
                case 3: NotificationSoundType = (NotificationSoundType)value; break;
            }
        }

        /// <summary>
        /// Converts the int Id to an Identity to satisfy IIdentifiable.
        /// </summary>
        Identity IIdentifiable.Id => Id;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }
    }

    /// <summary>
    /// インフォメーション
    /// </summary>
    public partial class NotificationInformation
    {
        public NotificationInformation()
        {
        }

        /// <summary>
        /// Sets the inherited properties directly instead of chaining to the base constructor.
        /// </summary>
        public NotificationInformation(int id, string title, string description, NotificationSoundType notificationSoundType, int imageId)
        {
            Id = id;
            Title = title;
            Description = description;
            NotificationSoundType = notificationSoundType;
            ImageId = imageId;
        }

        public NotificationInformation(NotificationInformation x) : this(x.Id, x.Title, x.Description, x.NotificationSoundType, x.ImageId) { }

        static NotificationInformation()
        {
            // Repeats the base fields at the same indices 0 to 3 and adds image_id at 4; New is
            // passed as the factory.
            TypeRepository.Register(typeof(NotificationInformation), new MergedChildTypeInfo(typeof(NotificationInformation), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(string), "title", 1),
                new RecordFieldInfo(typeof(string), "description", 2),
                new RecordFieldInfo(typeof(NotificationSoundType), "notification_sound_type", 3),
                new RecordFieldInfo(typeof(int), "image_id", 4),
            }, -310155242, New, 0));
        }

        private static NotificationInformation New()
        {
            return new NotificationInformation();
        }

        /// <summary>
        /// Mirrors the base accessor and adds index 4 for ImageId; other indexes return null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0: return Id;
                case 1: return Title;
                case 2: return Description;
                case 3: return NotificationSoundType;
                case 4: return ImageId;
            }
            return null;
        }

        /// <summary>
        /// Index 4 unboxes to int, so a null value or a value of another type throws.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: Title = (string)value; break;
                case 2: Description = (string)value; break;
                case 3: NotificationSoundType = (NotificationSoundType)value; break;
                case 4: ImageId = (int)value; break;
            }
        }
    }

    #endregion
}
