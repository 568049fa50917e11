/*
 * Holds what an emphasis notification dialog displays. Each of the three public constructors takes
 * one notification kind and feeds a private constructor that copies the type, title, description,
 * image id and the option's sound setting. The memorial title variant passes no image and also
 * sets SocialId, the title outline and IsMemorialTitle. For the other two kinds those stay at
 * their defaults.
 */
using WelneLio;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Platforms;

namespace Belsavio.Views.Notifications {
    public class NotificationEmphasisDialogModel : DisposeOnDetachingBindableBase {
        private NotificationEmphasisDialogModel(NotificationType type, string title, string description, int? imageId, bool playsNotificationSound) {
            this.NotificationType = type;
            this.Title = title;
            this.Description = description;
            this.ImageId = imageId;
            // The sound flag is read from OptionModel once here, so later changes to the option do
            // not reach an existing model.
            this.PlaysNotificationSound = playsNotificationSound;
        }

        public NotificationEmphasisDialogModel(NotificationImportantWorldNews notification, OptionModel optionModel)
            : this(notification.Discriminator, notification.Title, notification.Description, notification.ImageId, optionModel.PlaysNotificationSound) {
        }

        public NotificationEmphasisDialogModel(NotificationMemorialTitle notification, OptionModel optionModel)
            : this(notification.Discriminator, notification.Title, notification.Description, null, optionModel.PlaysNotificationSound) {
            // SocialId is built from the memorial title's two achievement ids.
            this.SocialId = new SocialId(notification.MemorialTitle.GameCenterAchivementId, notification.MemorialTitle.GooglePlayGamesAchivementId);
            this.MemorialTitleOutline = notification.MemorialTitle;
            this.IsMemorialTitle = true;
        }

        public NotificationEmphasisDialogModel(NotificationEmphasis notification, OptionModel optionModel)
            : this(notification.Discriminator, notification.Title, notification.Description, notification.ImageId, optionModel.PlaysNotificationSound) {
        }

        #region Common

        public string Title {
            get; private set;
        }

        public string Description {
            get; private set;
        }

        /// <summary>
        /// IsMemorialTitle is true only for memorial title notifications.
        /// </summary>
        public bool IsMemorialTitle {
            get; private set;
        }

        /// <summary>
        /// Null for memorial titles; the other two kinds pass their notification's ImageId.
        /// </summary>
        public int? ImageId {
            get; private set;
        }

        public MemorialTitleOutline MemorialTitleOutline {
            get; private set;
        }

        public NotificationType NotificationType {
            get; private set;
        }

        public SocialId SocialId {
            get; private set;
        }

        public bool PlaysNotificationSound {
            get; private set;
        }

        #endregion Common
    }
}
