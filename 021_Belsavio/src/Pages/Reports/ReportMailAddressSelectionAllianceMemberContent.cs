/*
 * A list row and its model for one alliance member in a mail recipient picker. The model wraps a
 * UserForAlliance and reads rank, assignment icon id, name and thumbnail from the user on each
 * get; only IsSelected and Interactable are stored. The view copies every bound value onto its
 * controls in SetData and re-copies a single value when the model raises a change under that name.
 * Toggle changes flow back into the model's IsSelected, whose setter also fires Changed for
 * whoever owns the row model.
 */
using System;
using System.Reactive.Subjects;
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.ResourceModel;
using Belsavio.Common.Profile;
using Belsavio.Views.User;
using Belsavio.DataModels;
using TaskNavigation;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Reports
{
    [DataContextType(typeof(ReportMailAddressSelectionAllianceMemberContentModel))]
    public class ReportMailAddressSelectionAllianceMemberContent : CommonView, IComposite, IDataContextType, IAssetConsumer
    {
        /// <summary>
        /// Holds the row's selection state; IsSelected and Interactable both read and write this
        /// control directly.
        /// </summary>
        [SerializeField] private CommonToggle _contentToggle;
        [SerializeField] private Image _rankImage;
        [SerializeField] private Image _assignmentImage;
        [SerializeField] private Text _nameText;
        [SerializeField] private ContentControl _userThumbnailContent;
        /// <summary>
        /// Shown exactly when the row cannot be toggled, as set by Interactable.
        /// </summary>
        [SerializeField] private GameObject _lockObject;

        Type IDataContextType.DataContextType
        {
            get { return typeof(ReportMailAddressSelectionAllianceMemberContentModel); }
        }

        /// <summary>
        /// Runs after SetData has copied all values, so the initial IsSelected assignment happens
        /// before this link exists. From then on each toggle change raises IsSelected, which
        /// OnPropertyChanged writes into the model.
        /// </summary>
        void OnDataInitialized(ReportMailAddressSelectionAllianceMemberContentModel data)
        {
            // Selected
            DataContextDisposables.Add(_contentToggle.IsOnChanged.Subscribe(_ => OnPropertyChanged("IsSelected")));
        }

        #region Bindings

        [BindingProperty("Rank")]
        public int Rank
        {
            set
            {
                // The icon load is started and not awaited, so the setter returns before the icon
                // is shown.
                _rankImage.SetAllianceRankIconAsync(this.GetAssetManager(), value).FireAndForget();
            }
        }

        [BindingProperty("AssignmentImageId")]
        public int? AssignmentImageId
        {
            set
            {
                // A null id hides the image and starts no load.
                _assignmentImage.gameObject.SetActive(value != null);

                if (value != null)
                {
                    _assignmentImage.SetAllianceAssignmentIconAsync(this.GetAssetManager(), value.Value).FireAndForget();
                }
            }
        }

        [BindingProperty("UserName")]
        public string UserName
        {
            set
            {
                _nameText.text = value;
            }
        }

        [BindingProperty("UserThumbnail")]
        public UserThumbnailContentModel UserThumbnail
        {
            set
            {
                // A new thumbnail model arrives on every read of the model's UserThumbnail, so
                // each assignment hands the content control a fresh instance.
                _userThumbnailContent.DataContext = value;
            }
        }

        [BindingProperty("IsSelected")]
        public bool IsSelected
        {
            get
            {
                // Reads the toggle rather than the model, which is how OnPropertyChanged learns
                // the user's choice.
                return _contentToggle.IsOn;
            }
            set
            {
                _contentToggle.IsOn = value;
            }
        }

        [BindingProperty("Interactable")]
        public bool Interactable
        {
            get
            {
                return _contentToggle.Interactable;
            }
            set
            {
                _contentToggle.Interactable = value;
                _lockObject.SetActive(!value);
            }
        }

        #endregion Bindings

        public ReportMailAddressSelectionAllianceMemberContentModel ViewModel
        {
            get { return (ReportMailAddressSelectionAllianceMemberContentModel)DataContext; }
        }

        protected override void SetData(object source)
        {
            // Returns without any change for a null source or when the view compares equal to
            // null.
            if (source == null || this == null)
            {
                return;
            }

            var data = source as ReportMailAddressSelectionAllianceMemberContentModel;
            if (data == null)
            {
                // Thrown before base.SetData, so a wrong-typed source never becomes the
                // DataContext.
                throw new InvalidCastException(string.Format("{0} can't cast {1}", source.GetType(), "Belsavio.Pages.Reports.ReportMailAddressSelectionAllianceMemberContentModel"));
            }

            base.SetData(source);
            SetData(data);
        }

        /// <summary>
        /// Copies every bound value once; OnDataInitialized comes last so its toggle subscription
        /// sees only later changes.
        /// </summary>
        void SetData(ReportMailAddressSelectionAllianceMemberContentModel data)
        {
            Rank = data.Rank;
            AssignmentImageId = data.AssignmentImageId;
            UserName = data.UserName;
            UserThumbnail = data.UserThumbnail;
            IsSelected = data.IsSelected;
            Interactable = data.Interactable;
            OnDataInitialized(data);
        }

        /// <summary>
        /// View-to-model direction: only IsSelected and Interactable are written back, since the
        /// other model properties have no setters.
        /// </summary>
        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var data = DataContext as ReportMailAddressSelectionAllianceMemberContentModel;
            if (data == null)
            {
                return;
            }

            if (e.PropertyName == "IsSelected")
            {
                data.IsSelected = IsSelected;
            }
            if (e.PropertyName == "Interactable")
            {
                data.Interactable = Interactable;
            }
        }

        /// <summary>
        /// Model-to-view direction: for a known property name, the value is read again from the
        /// model and pushed through the matching setter.
        /// </summary>
        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var data = DataContext as ReportMailAddressSelectionAllianceMemberContentModel;
            if (data == null)
            {
                return;
            }

            if (e.PropertyName == "Rank")
            {
                Rank = data.Rank;
            }
            if (e.PropertyName == "AssignmentImageId")
            {
                AssignmentImageId = data.AssignmentImageId;
            }
            if (e.PropertyName == "UserName")
            {
                UserName = data.UserName;
            }
            if (e.PropertyName == "UserThumbnail")
            {
                UserThumbnail = data.UserThumbnail;
            }
            if (e.PropertyName == "IsSelected")
            {
                IsSelected = data.IsSelected;
            }
            if (e.PropertyName == "Interactable")
            {
                Interactable = data.Interactable;
            }
        }
    }

    /// <summary>
    /// Row model; User must be non-null, since every derived getter dereferences it.
    /// </summary>
    public class ReportMailAddressSelectionAllianceMemberContentModel : BindableBase
    {
        bool _isSelected;
        /// <summary>
        /// Rows start interactable until the owning dialog model decides otherwise.
        /// </summary>
        bool _interactable = true;

        Subject<Null> _changed = new Subject<Null>();

        public ReportMailAddressSelectionAllianceMemberContentModel(UserForAlliance user, bool isSelected)
        {
            UserForAlliance = user;
            IsSelected = isSelected;
        }

        public IUser User { get { return UserForAlliance.User; } }
        public UserForAlliance UserForAlliance { get; private set; }

        /// <summary>
        /// A user without an alliance gets rank 0.
        /// </summary>
        public int Rank { get { return User.HasAlliance ? User.AllianceMembership.Rank : 0; } }
        public int? AssignmentImageId { get { return User.AssignmentImageId; } }
        public string UserName { get { return User.Name; } }
        public UserThumbnailContentModel UserThumbnail { get { return new UserThumbnailContentModel(User, false, ProfileDialogModel.MenuMode.VisibleAllianceButton); } }
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                SetProperty(ref _isSelected, value, "IsSelected");
                // OnNext is called on every assignment, even one that leaves the value unchanged.
                // The constructor's assignment fires before anyone can subscribe, and a Subject
                // does not replay it.
                _changed.OnNext();
            }
        }
        public bool Interactable
        {
            get
            {
                return _interactable;
            }
            set
            {
                SetProperty(ref _interactable, value, "Interactable");
            }
        }


        /// <summary>
        /// Exposed only as an IObservable, so outside code can subscribe but cannot push values.
        /// </summary>
        public IObservable<Null> Changed { get { return _changed; } }
    }
}
