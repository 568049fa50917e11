/*
 * Holds what the title detail dialog shows and decides on: the title master, its current holder,
 * whether the viewer may reassign it, and bindable name, icon id, description and holder content
 * model derived from them. One constructor takes the permission directly. The other derives it
 * from the list page model and keeps that page model, so DecideAsync can record the chosen title
 * on it.
 */
using GeneratedCommon.Data;
using Belsavio.DataModels;
using Belsavio.Pages.CrystalCastle;
using Belsavio.ResourceModel;

namespace Belsavio
{
    public class EffectiveTitleDetailDialogModel : BindableBase
    {
        private NotifyRecord _value;

        /// <summary>
        /// Plain fields with no change notification; the dialog reads CanChange and the master when
        /// the assign button is clicked.
        /// </summary>
        public EffectiveTitleMaster EffectiveTitleMaster;
        public UserOutlineForWorldSearch TitleHolder;
        public bool CanChange;

        public EffectiveTitleDetailDialogModel(
            EffectiveTitleMaster master,
            UserOutlineForWorldSearch titleHolder,
            bool canChange)
        {
            EffectiveTitleMaster = master;
            TitleHolder = titleHolder;
            CanChange = canChange;
            TitleName = EffectiveTitleMaster.Name;
            ImageId = EffectiveTitleMaster.ImageId;
            TitleDescription = EffectiveTitleMaster.Description;
            // With no holder, the content model is null, and the dialog then shows its "None"
            // text.
            UserContentModel = TitleHolder != null 
                ? new CrystalCastleEffectiveTitleUserSelectionContentModel(TitleHolder, true) 
                : null;
        }

        /// <summary>
        /// Set only by the page-model constructor; the other constructor leaves it null.
        /// </summary>
        private readonly CrystalCastleEffectiveTitleListPageModel _pageModel;

        /// <summary>
        /// Built from the title list page; only the ruling leader may reassign unless readOnly, and
        /// the decision is handed back through the page model.
        /// </summary>
        public EffectiveTitleDetailDialogModel(
            bool readOnly,
            CrystalCastleEffectiveTitleListPageModel pageModel,
            EffectiveTitleMaster master,
            UserOutlineForWorldSearch titleHolder)
            : this(master, titleHolder, !readOnly && pageModel.CanChangeEffectiveTitle)
        {
            _pageModel = pageModel;
        }

        /// <summary>
        /// Selects this dialog's title on the page model for the following user selection.
        /// </summary>
        public System.Threading.Tasks.Task DecideAsync()
        {
            // Needs the page-model constructor, because it calls through _pageModel.
            return _pageModel.SelectEffectiveTitleAsync(EffectiveTitleMaster);
        }

        #region property

        public string TitleName { get { return _value.TitleName; } set { SetProperty(ref _value.TitleName, value, TitleNameProperty); } }
        static readonly System.ComponentModel.PropertyChangedEventArgs TitleNameProperty = new System.ComponentModel.PropertyChangedEventArgs("TitleName");

        public int ImageId { get { return _value.ImageId; } set { SetProperty(ref _value.ImageId, value, ImageIdProperty); } }
        static readonly System.ComponentModel.PropertyChangedEventArgs ImageIdProperty = new System.ComponentModel.PropertyChangedEventArgs("ImageId");

        public string TitleDescription { get { return _value.TitleDescription; } set { SetProperty(ref _value.TitleDescription, value, TitleDescriptionProperty); } }
        static readonly System.ComponentModel.PropertyChangedEventArgs TitleDescriptionProperty = new System.ComponentModel.PropertyChangedEventArgs("TitleDescription");

        public CrystalCastleEffectiveTitleUserSelectionContentModel UserContentModel { get { return _value.UserContentModel; } set { SetProperty(ref _value.UserContentModel, value, UserContentModelProperty); } }
        static readonly System.ComponentModel.PropertyChangedEventArgs UserContentModelProperty = new System.ComponentModel.PropertyChangedEventArgs("UserContentModel");

        #endregion

        private struct NotifyRecord
        {
            public string TitleName;
            public int ImageId;
            public string TitleDescription;
            public CrystalCastleEffectiveTitleUserSelectionContentModel UserContentModel;
        }
    }
}
