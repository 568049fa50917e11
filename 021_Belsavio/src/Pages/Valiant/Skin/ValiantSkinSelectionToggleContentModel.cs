/*
 * Holds the state of one skin cell shown by ValiantSkinSelectionToggleContent. IsSelected,
 * IsCurrent and IsStoryUnread are settable and go through SetProperty with cached event args. The
 * id, skin template, template and lock state are fixed at construction, and ThumbnailImageId is
 * read through Template each time it is asked for.
 */
using Belsavio.DataModels;
using WelneLio.ComponentModel;



namespace Belsavio.Pages.Valiant.Skin
{
    public class ValiantSkinSelectionToggleContentModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Groups the notifying backing fields. _value must stay a field, not a property, so that
        /// SetProperty can take a ref to its members.
        /// </summary>
        private struct NotifyRecord
        {
            public bool IsSelected;
            public bool IsCurrent;
            public bool IsStoryUnread;
        }

        private NotifyRecord _value;
        #region IsSelectedに関するメンバ。
        public bool IsSelected
        {
            get { return _value.IsSelected; }
            set { SetProperty(ref _value.IsSelected, value, IsSelectedProperty); }
        }
        /// <summary>
        /// Cached args object, reused for every IsSelected notification instead of a new one per
        /// raise.
        /// </summary>
        private static readonly System.ComponentModel.PropertyChangedEventArgs IsSelectedProperty = new System.ComponentModel.PropertyChangedEventArgs("IsSelected");
        #endregion

        #region IsCurrentに関するメンバ。
        public bool IsCurrent
        {
            get { return _value.IsCurrent; }
            set { SetProperty(ref _value.IsCurrent, value, IsCurrentProperty); }
        }
        private static readonly System.ComponentModel.PropertyChangedEventArgs IsCurrentProperty = new System.ComponentModel.PropertyChangedEventArgs("IsCurrent");
        #endregion

        #region IsStoryUnreadに関するメンバ。
        public bool IsStoryUnread
        {
            get { return _value.IsStoryUnread; }
            set { SetProperty(ref _value.IsStoryUnread, value, IsStoryUnreadProperty); }
        }
        private static readonly System.ComponentModel.PropertyChangedEventArgs IsStoryUnreadProperty = new System.ComponentModel.PropertyChangedEventArgs("IsStoryUnread");
        #endregion


        private readonly int? _id;
        private readonly ValiantSkinTemplate _skinTemplate;
        private readonly IValiantTemplate _template;
        private readonly bool _isLocked;

        public ValiantSkinSelectionToggleContentModel(int? id, ValiantSkinTemplate skinTemplate, IValiantTemplate template, bool isLocked, bool isStoryUnread)
        {
            this._id = id;
            this._skinTemplate = skinTemplate;
            this._template = template;
            this._isLocked = isLocked;
            // Set through the property, so it passes through SetProperty the same way a later
            // change would; the other arguments go straight into readonly fields.
            this.IsStoryUnread = isStoryUnread;
        }

        #region プロパティ
        public int? Id
        {
            get { return this._id; }
        }

        public ValiantSkinTemplate SkinTemplate
        {
            get { return this._skinTemplate; }
        }

        public IValiantTemplate Template
        {
            get { return this._template; }
        }

        public bool IsLocked
        {
            get { return this._isLocked; }
        }

        /// <summary>
        /// Computed on each read from Template.ImageId, so it follows the template passed to the
        /// constructor; no notification is raised for it.
        /// </summary>
        public int ThumbnailImageId => this.Template.ImageId;
        #endregion
    }
}
