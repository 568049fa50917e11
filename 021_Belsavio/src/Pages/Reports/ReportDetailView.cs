/*
 * Presents one report in detail: header texts, banner, date, map position, lock toggle, share,
 * delete and return buttons, next and previous navigation, and a nested content area whose model
 * depends on the report type. StartInternal fills the owner-only control list before OnStart binds
 * the data context. OnInitialized wires the buttons whose handlers do not depend on a particular
 * context. Rebinding happens on every data-context change, and single properties are refreshed
 * from SourcePropertyChangedEvent. Results leave the view through the base-class subjects, the
 * private return subject and the nested content's view results, and callers await these as tasks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using UnityEngine;
using UnityEngine.UI;

using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.ResourceModel;
using Belsavio.Dialog;
using Belsavio.Controls;
using I2.Loc;

namespace Belsavio.Pages.Reports
{
    [DataContextType(typeof(ReportDetailViewModel))]
    public class ReportDetailView : ReportDetailViewBase, IComposite, IDataContextType, IAssetConsumer, IDialogUser, IFieldPositionNavigatableDialogUser, IGlobalPositionUser
    {
        [SerializeField]
        private CommonButton _shareButton = null;

        [SerializeField]
        private CommonButton _deleteButton = null;

        [SerializeField]
        private ScrollRectManager _scrollRectManager = null;

        [SerializeField]
        private GameObject _contentGroup = null;

        [SerializeField]
        private Text _titleText = null;

        [SerializeField]
        private RawImage _bannerImage = null;

        [SerializeField]
        private UnityEngine.Material _grayoutMaterial = null;

        [SerializeField]
        private Text _dateText = null;

        [SerializeField]
        private Text _descriptionText = null;

        [SerializeField]
        private CommonToggle _lockToggle = null;

        [SerializeField]
        private CommonButton _positionButton = null;

        [SerializeField]
        private ContentControl _reportContent = null;

        [SerializeField]
        private CommonButton _nextButton = null;

        [SerializeField]
        private CommonButton _prevButton = null;

        [SerializeField]
        private CommonButton _returnButton = null;

        /// <summary>
        /// Holds the share, delete and lock controls, which are all hidden when the report comes
        /// from the shared box. The array is filled in StartInternal.
        /// </summary>
        private CommonView[] _ownersControls = null;

        /// <summary>
        /// Raised when the user leaves, either through the return button or when a delete leaves no
        /// reports. AwaitReturn turns its first value into a task.
        /// </summary>
        Subject<bool> _return = new Subject<bool>();

        Type IDataContextType.DataContextType => typeof(ReportDetailViewModel);

        public ReportDetailViewModel ViewModel => (ReportDetailViewModel)DataContext;

        private void OnStart()
        {
            // Each non-null context gets a full rebind of bindings, content, lock state and
            // navigation buttons. A null context leaves the previous display in place.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }
                SetBindingThis(ViewModel);
                SetContentModel(ViewModel?.ContentModel);
                SetIsProtected(ViewModel == null ? false : ViewModel.IsProtected);
                SetHasNext(ViewModel == null ? false : ViewModel.HasNext);
                SetHasPrevious(ViewModel == null ? false : ViewModel.HasPrevious);
            });

            // Only ContentModel, IsProtected, HasNext and HasPrevious are re-applied here. The
            // other listed names are matched and ignored, and unlisted names fall through.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ReportDetailViewModel.ContentModel):
                        SetContentModel(ViewModel?.ContentModel);
                        break;

                    case nameof(ReportDetailViewModel.Position):
                        break;

                    case nameof(ReportDetailViewModel.Report):
                        break;

                    case nameof(ReportDetailViewModel.IsProtected):
                        SetIsProtected(ViewModel == null ? false : ViewModel.IsProtected);
                        break;

                    case nameof(ReportDetailViewModel.HasNext):
                        SetHasNext(ViewModel == null ? false : ViewModel.HasNext);
                        break;

                    case nameof(ReportDetailViewModel.HasPrevious):
                        SetHasPrevious(ViewModel == null ? false : ViewModel.HasPrevious);
                        break;

                    case nameof(ReportDetailViewModel.IsFieldBossKilledReport):
                        break;

                    case nameof(ReportDetailViewModel.Type):
                        break;

                    case nameof(ReportDetailViewModel.CanNavigateAnotherReport):
                        break;
                }
            });

            // Applies the context that is present at start as well, without waiting for a change
            // event.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetContentModel(ViewModel?.ContentModel);
                SetIsProtected(ViewModel == null ? false : ViewModel.IsProtected);
                SetHasNext(ViewModel == null ? false : ViewModel.HasNext);
                SetHasPrevious(ViewModel == null ? false : ViewModel.HasPrevious);
            }
        }

        protected override void StartInternal()
        {
            // Built before OnStart, so a context that is already set when OnStart binds finds it.
            _ownersControls = new CommonView[] { _shareButton, _deleteButton, _lockToggle };

            OnStart();

            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
        }

        protected override void OnInitialized(CancellationToken ct)
        {
            // Next and previous do not change the report here. They only signal through the
            // base-class subjects and reset scrolling.
            Disposables.Add(_nextButton.Click.Subscribe(_ =>
            {
                _onNextButton.OnNext(null);
                ResetScrollPosition();
            }));
            Disposables.Add(_prevButton.Click.Subscribe(_ =>
            {
                _onPreviousButton.OnNext(null);
                ResetScrollPosition();
            }));

            _deleteButton.Sound = SoundEffectNames.DeleteMail;
            Disposables.Add(_deleteButton.Click.Subscribe(_ =>
            {
                // The delete task resolves to whether the group cache still has items. True raises
                // DeleteReport and resets scrolling, while false closes the view through _return.
                // The task is fired and forgotten, so nothing here waits on it.
                ViewModel.DeleteReportsAsync(this.GetNavigationToken()).OnSuccess(b =>
                {
                    if (b)
                    {
                        _deleteReport.OnNext(null);
                        ResetScrollPosition();
                    }
                    else
                    {
                        _return.OnNext(true);
                    }
                }).FireAndForget();
            }));

            _returnButton.Sound = SoundEffectNames.Cancel;
            Disposables.Add(_returnButton.Click.Subscribe(_ =>
            {
                _return.OnNext(true);
            }));

            _lockToggle.Sound = SoundEffectNames.ProtectMail;
        }

        /// <summary>
        /// Handlers capture value rather than reading ViewModel later. Their subscriptions go to
        /// DataContextDisposables, apart from the context-independent ones made in OnInitialized.
        /// </summary>
        private void SetBindingThis(ReportDetailViewModel value)
        {
            DataContextDisposables.Add(_lockToggle.IsOnChanged.Subscribe(b =>
            {
                // A toggle value equal to the model's state is ignored, so setting IsOn to the
                // model's own value from SetIsProtected sends no request. ProtectAsync flips the
                // stored state and does not use b.
                if (value.IsProtected != b)
                {
                    value.ProtectAsync(this.GetNavigationToken()).FireAndForget();
                }
            }));

            // This loop also covers the share button, but its visibility is set again just below
            // from CanShare. That later setting is the one that applies.
            foreach (var o in _ownersControls)
            {
                o.IsVisible = !value.IsShared;
            }

            _shareButton.Label = ScriptLocalization.TermDefinition_Common.Share;
            _shareButton.IsVisible = value.CanShare;
            if (value.CanShare)
            {
                DataContextDisposables.Add(_shareButton.Click.Subscribe(_ =>
                {
                    TaskHelper.StartCoroutine(ShowShareReportMenuDialogIterator(value)).FireAndForget();
                }));
            }

            var report = value.Report;
            // Date, title and subtitle are taken from the report once per bind, and property
            // change events do not refresh them.
            _dateText.text = report.Date.Format();
            _titleText.text = report.Title;
            _descriptionText.text = report.SubTitle;

            // The position button is shown only for positional reports. Its click opens the field
            // position dialog, which may then navigate.
            _positionButton.gameObject.SetActive(value.Position != null);
            if (value.Position != null)
            {
                _positionButton.Label = value.Position.Format();
                DataContextDisposables.Add(_positionButton.Click.Subscribe(_ =>
                {
                    TaskHelper.StartCoroutine(ShowFieldPositionNavigatableDialogIterator(value.Position)).FireAndForget();
                }));
            }

            // A missing banner id becomes 0. Field boss reports load from the field boss banner
            // set, and all other reports load report banner textures.
            var bannerId = report.BannerId ?? 0;
            if (value.Type == Belsavio.DataModels.ReportType.FieldBoss)
            {
                _bannerImage.SetFieldBossBannerAsync(this.GetAssetManager(), bannerId);
            }
            else
            {
                _bannerImage.SetBannerTextureAsync(this.GetAssetManager(), bannerId, WWWBannerTextureType.Report);
            }
            var isFieldBossKilledReport = value.IsFieldBossKilledReport;
            // Victorious field boss reports get the grayout material. Otherwise the material is
            // reset to null, so a banner grayed by an earlier bind does not stay gray.
            _bannerImage.material = isFieldBossKilledReport ? _grayoutMaterial : null;

            _contentGroup.SetActive(true);
        }

        private void ResetScrollPosition()
        {
            _scrollRectManager.SetVerticalNormalizedPosition(null);
        }

        private void SetHasNext(bool value)
        {
            // Visibility and interactivity always change together from one value.
            _nextButton.IsVisible = _nextButton.Interactable = value;
        }

        private void SetHasPrevious(bool value)
        {
            _prevButton.IsVisible = _prevButton.Interactable = value;
        }

        private void SetIsProtected(bool value)
        {
            _lockToggle.IsOn = value;
            if (ViewModel != null)
            {
                // Delete is shown only when the report is neither protected nor from the shared
                // box. Before a context exists, only the toggle is updated.
                _deleteButton.gameObject.SetActive(!value && !ViewModel.IsShared);
            }
        }

        private void SetContentModel(IReportDetailContentModel value)
        {
            _reportContent.DataContext = value;
        }

        private IEnumerator ShowFieldPositionNavigatableDialogIterator(DataModels.GlobalPosition value)
        {
            // A null dialog result ends the coroutine without any navigation.
            var t = this.ShowFieldPositionNavigatableDialogAsync(value.Format(), value.Position, false, value.WorldId);
            yield return t;
            if (t.Result == null)
            {
                yield break;
            }
            yield return this.NavigateToFieldPositionAsync(t.Result, this.GetNavigationToken());
        }

        internal Task AwaitReturn(CancellationToken ct)
        {
            return _return.ToFirstTask(ct);
        }

        /// <summary>
        /// This and AwaitPageGroupKey each complete on the first view result of their type from the
        /// control inside _reportContent. ReportDetailTextContent, for example, produces the string
        /// page group name.
        /// </summary>
        public Task<BattleReportDetailMode> AwaitTransitReportBattleDetail(CancellationToken ct)
        {
            return _reportContent.ViewResultAsObservable<BattleReportDetailMode>().ToFirstTask(ct);
        }

        public Task<string> AwaitPageGroupKey(CancellationToken ct)
        {
            return _reportContent.ViewResultAsObservable<string>().ToFirstTask(ct);
        }

        private IEnumerator ShowShareReportMenuDialogIterator(ReportDetailViewModel vm)
        {
            var dlg = ReportShareMenuDialogModel.Create(this, vm);
            var t = this.ShowShareReportMenuDialogAsync(dlg, this.GetNavigationToken());
            yield return t;
            // The share dialog is always shown. Alliance chat sending follows only for players in
            // an alliance and only when the dialog returned Chat.
            if (!vm.HasAlliance)
            {
                yield break;
            }
            if (t.Result != ReportShareMenuResult.Chat)
            {
                yield break;
            }
            yield return vm.SendChatMessageAsync(DataModels.ChatType.Alliance);
        }
    }
}
