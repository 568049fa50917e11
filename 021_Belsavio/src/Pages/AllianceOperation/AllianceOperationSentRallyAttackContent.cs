/*
 * Shows a rally attack that the alliance has sent. It binds an
 * AllianceOperationRallyAttackContentModel to the remaining-time and progress sliders, the
 * promoter and destination member panels, three footer buttons, and an optional related march job.
 * Binding runs at start if a view model is already set, and again on each data context change that
 * brings a non-null model. Subscriptions and interval updates are tied to the current data context
 * through DataContextDisposables and AddIntervalUpdateForDataContext. Cancel and shortening are
 * wired only when the promoter is the player, and both look up the player's promoted job before
 * opening a consumable dialog. In Detail mode the detail button and related job display are not
 * set up.
 */
using System;
using System.Collections;

using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;

using GeneratedCommon.Tasks;
using WelneLio.Inventories;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

namespace Belsavio.Pages.AllianceOperation
{
    [DataContextType(typeof(AllianceOperationRallyAttackContentModel))]
    public class AllianceOperationSentRallyAttackContent : AllianceOperationRallyAttackContentBase, IComposite, ICommonSuppressibleDialogUser, IDataContextType, IAssetConsumer, IAudioConsumer, IConsumableDialogUser, IDialogUser, IGoldConsumptionDialogUser, IViewResult<RallyAttackInfo>
    {
        [SerializeField]
        private List<CommonButton> _footerButtons;
        [SerializeField]
        private GameObject _jobGroup;
        [SerializeField]
        private Text _jobLabelText;
        [SerializeField]
        private Slider _jobSlider;
        [SerializeField]
        private Text _jobSliderText;

        public AllianceOperationSentRallyAttackContent()
            : base()
        {
        }

        #region IDataContextType
        Type IDataContextType.DataContextType => typeof(AllianceOperationRallyAttackContentModel);
        #endregion

        public AllianceOperationRallyAttackContentModel ViewModel => (AllianceOperationRallyAttackContentModel)DataContext;

        /// <summary>
        /// The subscription covers later data context swaps, and the immediate block covers a view
        /// model assigned before Start. Both paths call the same four setters in the same order,
        /// with SetBindingThis first.
        /// </summary>
        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                    return;
                SetBindingThis(ViewModel);
                SetIsMarshaling(ViewModel == null ? false : ViewModel.IsMarshaling);
                SetPromoter(ViewModel == null ? null : ViewModel.Promoter);
                SetDestination(ViewModel == null ? null : ViewModel.Destination);
            });
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetIsMarshaling(ViewModel == null ? false : ViewModel.IsMarshaling);
                SetPromoter(ViewModel == null ? null : ViewModel.Promoter);
                SetDestination(ViewModel == null ? null : ViewModel.Destination);
            }
        }

        /// <summary>
        /// These buttons are picked by position, so the serialized _footerButtons list must hold at
        /// least three entries, in the order cancel, shortening, detail.
        /// </summary>
        CommonButton CancelButton => _footerButtons[0];
        CommonButton ShorteningButton => _footerButtons[1];
        CommonButton DetailButton => _footerButtons[2];

        /// <summary>
        /// Reads through ViewModel, so a data context must be set before Result is read.
        /// </summary>
        public RallyAttackInfo Result => ViewModel.Info;

        protected override void StartInternal()
        {
            // Base setup runs before OnStart, so the bindings are made on a fully started base.
            base.StartInternal();
            OnStart();
        }

        void SetBindingThis(AllianceOperationRallyAttackContentModel value)
        {
            // Once a second, for the life of this data context, this refreshes the remaining-time
            // text and the progress slider from the model.
            AddIntervalUpdateForDataContext(() =>
            {
                var remainingTime = value.RemainingTime;
                _progressSliderText.text = TermExtensions.Format(remainingTime);
                _progressSlider.value = value.Progress;
            }, TimeSpan.FromSeconds(1), true);

            // Only the promoter gets cancel and shortening. Shortening is activated only while the
            // rally is not marshaling, but cancel is activated either way.
            if (value.Promoter.User.Relationship == UserRelationship.Self)
            {
                if (!value.IsMarshaling)
                    ShorteningButton.gameObject.SetActive(true);
                CancelButton.gameObject.SetActive(true);
                // Click handlers go into DataContextDisposables, the holder of per-data-context
                // subscriptions. Each handler captures this value rather than reading ViewModel
                // when clicked.
                DataContextDisposables.Add(ShorteningButton.Click.Subscribe(_ => ShowShorteningDialog(value)));
                DataContextDisposables.Add(CancelButton.Click.Subscribe(_ => ShowCancelDialogAsync(value).FireAndForget()));
            }


            // In Detail mode the method stops here, so the detail button keeps no handler and no
            // related job is tracked.
            if (value.Mode == RallyAttackContentMode.Detail)
                return;

            DetailButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Details;
            // A detail click emits this content through _Click, which lets whoever listens open
            // the detail.
            DataContextDisposables.Add(DetailButton.Click.Subscribe(_ => { _Click.OnNext(this); }));
            // 関連する移動ジョブの表示
            SetRelatedJob(value.RelatedJob);
        }

        void SetIsMarshaling(bool value)
        {
            SetIsMarshalingInternal(value);
        }

        /// <summary>
        /// A null value sets nothing up and leaves _jobGroup as it is. Otherwise item-changed
        /// notifications keep the latest job and hide the group when it becomes null. Once a
        /// second, arrival progress and remaining time are shown only for a march of type
        /// RallyAttack; any other case hides the slider and shows the rally-complete label.
        /// </summary>
        void SetRelatedJob(INotifyItemChangedItem<Job> value)
        {
            if (value != null)
            {
                // Both closures capture this local, so the per-second update always reads the job
                // from the latest change notification.
                Job job = null;
                DataContextDisposables.Add(value.SubscribeItemChanged(j =>
                {
                    job = j;
                    _jobGroup.SetActive(job != null);
                }));
                AddIntervalUpdateForDataContext(() =>
                {
                    // 到着予定時刻
                    var include = job != null && job.Discriminator == JobType.March && ((JobMarch)job).MarchType == MarchType.RallyAttack;
                    if (include)
                    {
                        _jobSlider.value = job.Progress;
                        _jobSliderText.text = TermExtensions.Format(job.RemainderTime);
                    }
                    _jobSlider.gameObject.SetActive(include);
                    _jobLabelText.text = include ? I2.Loc.ScriptLocalization.TermDefinition_Common.EstimatedTimeOfArrival : I2.Loc.ScriptLocalization.TermDefinition_AllianceOperationSentRallyAttackContent.RallyComplete;
                }, TimeSpan.FromSeconds(1), true);
            }
        }

        void SetPromoter(FieldDetail value)
        {
            // A new member model is built even when value is null, unlike SetDestination.
            _attackUserContent.DataContext = new AllianceMemberContentModel(value);
        }

        void SetDestination(FieldDetail value)
        {
            // When the destination is null, the defense panel keeps its previous data context.
            if (value != null)
            {
                _defenseUserContent.DataContext = new AllianceMemberContentModel(value);
            }
        }

        System.Threading.Tasks.Task ShowCancelDialogAsync(AllianceOperationRallyAttackContentModel value)
        {
            // Runs the coroutine as a Task so the cancel click handler can start it with
            // FireAndForget.
            return TaskHelper.StartCoroutine(ShowCancelDialogIterator(value), null);
        }

        IEnumerator ShowCancelDialogIterator(AllianceOperationRallyAttackContentModel value)
        {
            // The dialog opens only when the model finds a job promoted by the player; otherwise
            // the coroutine ends at once.
            var job = value.PlayerPromotedJob();
            if (job != null)
            {
                yield return this.GetConsumableDialogManager().ShowJobCancelAsync(job);
            }
        }

        void ShowShorteningDialog(AllianceOperationRallyAttackContentModel value)
        {
            var job = value.PlayerPromotedJob();
            if (job != null)
            {
                // Unlike cancel, the shortening dialog is started directly, with no coroutine
                // around it.
                this.GetConsumableDialogManager().ShowShorteningAsync(job).FireAndForget();
            }
        }
    }
}
