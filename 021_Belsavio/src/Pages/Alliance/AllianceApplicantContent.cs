/*
 * A Unity view bound to a UserForAlliance that shows one alliance applicant's thumbnail, optional
 * memorial title, name, power and power rank, with refusal and permission buttons. StartInternal
 * calls OnStart, which binds the current view model and subscribes to bind again whenever the data
 * context changes. A button click stores an ApplicationResult holding the decision and the
 * applicant's id in Result, then pushes this view through _Click so listeners can read Result.
 * ApplicationResult is a fixed pair of that decision and id.
 */
namespace Belsavio.Pages.Alliance
{
    #region AllianceApplicantContent

    using System;
    using GeneratedCommon.Tasks;
    using I2.Loc;
    using Belsavio.Common.Profile;
    using Belsavio.DataModels;
    using WelneLio;
    using WelneLio.UI.Controls;
    using Belsavio.ResourceModel;
    using Belsavio.Views.User;
    using UniRx;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// The attribute names the same type that IDataContextType.DataContextType returns, so both
    /// stay in step.
    /// </summary>
    [DataContextType(typeof(UserForAlliance))]
    public class AllianceApplicantContent : CommonView, IComposite, IDataContextType, IAssetConsumer, Belsavio.Dialog.IProfileNavigatorUser, IViewResult<ApplicationResult>
    {
        #region Fields

        [SerializeField]
        private ContentControl _thumbnailContent;

        [SerializeField]
        private GameObject _memorialTitleGroup;

        [SerializeField]
        private Image _memorialTitleImage;

        [SerializeField]
        private Text _memorialTitleText;

        [SerializeField]
        private Text _nameText;

        [SerializeField]
        private Text _powerText;

        [SerializeField]
        private Text _powerRankText;

        [SerializeField]
        private CommonButton _rejectionButton;

        [SerializeField]
        private CommonButton _permissionButton;

        #endregion

        #region Properties

        Type IDataContextType.DataContextType
        {
            get { return typeof(UserForAlliance); }
        }

        public UserForAlliance ViewModel
        {
            get { return (UserForAlliance)DataContext; }
        }

        #region Auto Properties

        public ApplicationResult Result { get; private set; }

        #endregion

        #endregion

        #region Methods

        private void OnStart()
        {
            // A change to a null context is ignored, so the controls keep showing the last bound
            // applicant.
            DataContextChanged.Subscribe(
                dc =>
                    {
                        if (ViewModel == null)
                        {
                            return;
                        }

                        SetBindingThis(this.ViewModel);
                    });

            // Binds a view model that was already assigned before this ran; later assignments go
            // through the subscription above.
            if (ViewModel != null)
            {
                SetBindingThis(this.ViewModel);
            }
        }

        private void SetBindingThis(UserForAlliance value)
        {
            _rejectionButton.Label = ScriptLocalization.TermDefinition.Refusal;
            // The click handlers capture value, so each click reports the id of the model bound
            // when the handler was added; the subscriptions are kept in DataContextDisposables
            // together with this binding.
            DataContextDisposables.Add(
                _rejectionButton.Click.Subscribe(
                    _ =>
                        {
                            // Result is assigned before _Click fires so a listener reading Result
                            // inside its handler sees this decision.
                            Result = new ApplicationResult(isApproving: false, userId: value.Id.AsInt());
                            _Click.OnNext(this);
                        }));

            _permissionButton.Label = ScriptLocalization.TermDefinition.Permission;
            DataContextDisposables.Add(
                _permissionButton.Click.Subscribe(
                    _ =>
                        {
                            Result = new ApplicationResult(isApproving: true, userId: value.Id.AsInt());
                            _Click.OnNext(this);
                        }));

            var user = value.User;
            _thumbnailContent.DataContext =
                new UserThumbnailContentModel(user, true, ProfileDialogModel.MenuMode.VisibleAllianceButton);

            var memorialTitle = value.MemorialTitle;
            // The title group is hidden when the applicant has no memorial title, and its image
            // and text are then left untouched.
            _memorialTitleGroup.SetActive(memorialTitle != null);

            if (memorialTitle != null)
            {
                // The icon loads asynchronously without being awaited and is tied to
                // CancelOnUnsubscribed; the title text is set at once.
                _memorialTitleImage.SetMemorialTitleIconAsync(this.GetAssetManager(), memorialTitle, this.CancelOnUnsubscribed).FireAndForget();
                _memorialTitleText.text = memorialTitle.Name;
            }

            _nameText.text = user.Name;

            _powerText.text = value.Power.Point;

            // A missing rank, 0 or a negative rank shows Uncounted; a rank of 5 is passed through
            // ToSeparateString and placed in RankFormat.
            var rank = value.Power.GetTotalRank();
            _powerRankText.text = rank.HasValue && rank.Value > 0
                ? string.Format(ScriptLocalization.TermDefinition_Common.RankFormat, rank.Value.ToSeparateString())
                : ScriptLocalization.TermDefinition.Uncounted;
        }

        protected override void StartInternal()
        {
            // Base start-up runs first, then the binding.
            base.StartInternal();

            OnStart();
        }

        #endregion
    }

    #endregion

    #region ApplicationResult

    /// <summary>
    /// Both values are set only through the constructor; setters are private.
    /// </summary>
    public class ApplicationResult
    {
        #region Constructors

        public ApplicationResult(bool isApproving, int userId)
        {
            IsApproving = isApproving;
            UserId = userId;
        }

        #endregion

        #region Properties

        public bool IsApproving { get; private set; }

        public int UserId { get; private set; }

        #endregion
    }

    #endregion
}
