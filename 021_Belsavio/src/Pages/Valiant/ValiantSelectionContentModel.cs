/*
 * Builds the display state for one valiant in the selection list from its data model and template
 * master. The constructor does all the work. Name and image come from the master's default
 * template. Friendship level, progress and experience-to-next come from the valiant's friendship
 * level parameter for this template id. The unread mark is kept only in story mode. Each value
 * sits in one NotifyRecord and raises a change notification through SetProperty when set, while
 * TemplateId and ValiantUnlockInfoDialogModel read the stored master on demand.
 */
using System.Linq;
using I2.Loc;
using Belsavio.DataModels;
using WelneLio.Common;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Valiant
{
    public class ValiantSelectionContentModel : DisposeOnDetachingBindableBase
    {
        public ValiantSelectionContentModel(Belsavio.DataModels.Valiant valiant, ValiantTemplateMaster templateMaster, bool isUnlocked,
                                            bool hasUnread, ValiantSelectionMode mode, int unlockedCoreAbilityCount)
        {
            // Must be assigned first, because TemplateId reads _templateMaster and the friendship
            // lookups below use TemplateId.
            this._templateMaster = templateMaster;

            this.IsUnlocked = isUnlocked;
            var valiantTemplate = templateMaster.DefaultTemplate;
            this.ValiantName = valiantTemplate.DefaultName;
            // ImageId is nullable on the template, so .Value throws InvalidOperationException when
            // the default template has none.
            this.ImageId = valiantTemplate.ImageId.Value;
            // Unread is shown only in Story mode: with hasUnread true and any other mode,
            // HasUnread ends up false.
            this.HasUnread = hasUnread && mode == ValiantSelectionMode.Story;

            var levelParam = valiant.CreateFriendshipPointLevelParameter(this.TemplateId);
            // Level and cap are held together as a fraction, so level 3 of a cap of 10 is stored
            // as 3/10.
            this.FriendshipLevel = new Fraction<int>(levelParam.Level, levelParam.MaxLevel);
            // Progress and experience-to-next each come from their own level parameter built for
            // the same template id. Experience-to-next is stored as its ToString text, ready for a
            // label.
            this.FriendshipExpProgress = valiant.CreateFriendshipPointLevelParameter(this.TemplateId).GetExpProgress();
            this.FriendshipExpToNext = valiant.CreateFriendshipPointLevelParameter(this.TemplateId).GetExpToNext().ToString();
            // The friendship level is enabled exactly when the master reports CanSummon.
            this.IsFriendshipLevelEnabled = templateMaster.CanSummon;

            var point = valiant.FriendshipPoints.FirstOrDefault(point2 => point2.Id == this.TemplateId);

            // Taken as given, because the caller counts the unlocked core abilities.
            this.CoreAbilityCount = unlockedCoreAbilityCount;
        }

        /// <summary>
        /// Backing fields for every notifying property. It is kept as a field so SetProperty can
        /// take a ref to its members.
        /// </summary>
        private struct NotifyRecord
        {
            public bool IsUnlocked;
            public bool IsFriendshipLevelEnabled;
            public string ValiantName;
            public Fraction<int> FriendshipLevel;
            public float FriendshipExpProgress;
            public string FriendshipExpToNext;
            public int ImageId;
            public bool HasUnread;
            public int CoreAbilityCount;
        }

        private NotifyRecord _value;

        #region IsUnlockedに関するメンバ。
        public bool IsUnlocked
        {
            get { return _value.IsUnlocked; }
            set { SetProperty(ref _value.IsUnlocked, value, IsUnlockedProperty); }
        }
        /// <summary>
        /// Cached args, reused for each IsUnlocked notification; each property below has its own
        /// cached args object named after it.
        /// </summary>
        private static readonly System.ComponentModel.PropertyChangedEventArgs IsUnlockedProperty = new System.ComponentModel.PropertyChangedEventArgs("IsUnlocked");
        #endregion
        #region IsFriendshipLevelEnabledに関するメンバ。
        public bool IsFriendshipLevelEnabled
        {
            get { return _value.IsFriendshipLevelEnabled; }
            set { SetProperty(ref _value.IsFriendshipLevelEnabled, value, IsFriendshipLevelEnabledProperty); }
        }
        private static readonly System.ComponentModel.PropertyChangedEventArgs IsFriendshipLevelEnabledProperty = new System.ComponentModel.PropertyChangedEventArgs("IsFriendshipLevelEnabled");
        #endregion
        #region ValiantNameに関するメンバ。
        public string ValiantName
        {
            get { return _value.ValiantName; }
            set { SetProperty(ref _value.ValiantName, value, ValiantNameProperty); }
        }
        private static readonly System.ComponentModel.PropertyChangedEventArgs ValiantNameProperty = new System.ComponentModel.PropertyChangedEventArgs("ValiantName");
        #endregion
        #region FriendshipLevelに関するメンバ。
        /// <summary>
        /// Current level over max level, as built in the constructor.
        /// </summary>
        public Fraction<int> FriendshipLevel
        {
            get { return _value.FriendshipLevel; }
            set { SetProperty(ref _value.FriendshipLevel, value, FriendshipLevelProperty); }
        }
        private static readonly System.ComponentModel.PropertyChangedEventArgs FriendshipLevelProperty = new System.ComponentModel.PropertyChangedEventArgs("FriendshipLevel");
        #endregion
        #region FriendshipExpProgressに関するメンバ。
        public float FriendshipExpProgress
        {
            get { return _value.FriendshipExpProgress; }
            set { SetProperty(ref _value.FriendshipExpProgress, value, FriendshipExpProgressProperty); }
        }
        private static readonly System.ComponentModel.PropertyChangedEventArgs FriendshipExpProgressProperty = new System.ComponentModel.PropertyChangedEventArgs("FriendshipExpProgress");
        #endregion
        #region FriendshipExpToNextに関するメンバ。
        public string FriendshipExpToNext
        {
            get { return _value.FriendshipExpToNext; }
            set { SetProperty(ref _value.FriendshipExpToNext, value, FriendshipExpToNextProperty); }
        }
        private static readonly System.ComponentModel.PropertyChangedEventArgs FriendshipExpToNextProperty = new System.ComponentModel.PropertyChangedEventArgs("FriendshipExpToNext");
        #endregion
        #region ImageIdに関するメンバ。
        public int ImageId
        {
            get { return _value.ImageId; }
            set { SetProperty(ref _value.ImageId, value, ImageIdProperty); }
        }
        private static readonly System.ComponentModel.PropertyChangedEventArgs ImageIdProperty = new System.ComponentModel.PropertyChangedEventArgs("ImageId");
        #endregion
        #region HasUnreadに関するメンバ。
        public bool HasUnread
        {
            get { return _value.HasUnread; }
            set { SetProperty(ref _value.HasUnread, value, HasUnreadProperty); }
        }
        private static readonly System.ComponentModel.PropertyChangedEventArgs HasUnreadProperty = new System.ComponentModel.PropertyChangedEventArgs("HasUnread");
        #endregion
        #region CoreAbilityCountに関するメンバ。
        public int CoreAbilityCount
        {
            get { return _value.CoreAbilityCount; }
            set { SetProperty(ref _value.CoreAbilityCount, value, CoreAbilityCountProperty); }
        }
        private static readonly System.ComponentModel.PropertyChangedEventArgs CoreAbilityCountProperty = new System.ComponentModel.PropertyChangedEventArgs("CoreAbilityCount");
        #endregion

        private readonly ValiantTemplateMaster _templateMaster;

        /// <summary>
        /// Read from the master on each access rather than copied at construction.
        /// </summary>
        public int TemplateId => _templateMaster.Id;

        /// <summary>
        /// Builds a new dialog model on every read from the master's unlock condition and required
        /// item id; a caller that needs one instance should keep the result.
        /// </summary>
        public ValiantUnlockInfoDialogModel ValiantUnlockInfoDialogModel => new ValiantUnlockInfoDialogModel(this._templateMaster.RequiredCondition, this._templateMaster.RequiredItemId);
    }
}
