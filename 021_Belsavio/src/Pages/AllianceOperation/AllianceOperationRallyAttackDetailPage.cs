/*
 * Unity page showing one rally attack: its attendee rows, squad and soldier totals, and detail,
 * join and back buttons. The page model comes from DataContext. OnStart reacts to context changes
 * and property changes and also applies a context already set at start. Each time it re-runs the
 * binding, attendee and content setup. Cancel requests from attendee rows go through a
 * confirmation dialog and then reload the attendees. The navigating caller waits on AwaitReturn or
 * AwaitJoin; AwaitReturn also completes when the rally attack content model becomes null.
 */
namespace Belsavio.Pages.AllianceOperation
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading;
	using System.Threading.Tasks;
	using GeneratedCommon.Tasks;
	using WelneLio;
	using WelneLio.UI.Controls;
	using WelneLio.UI;
	using WelneLio;
	using WelneLio.ComponentModel.Inventories;
	using WelneLio.Inventories;
	using WelneLio.UI.Controls.BindingTarget;
	using UnityEngine;
	using UnityEngine.UI;
	using TaskNavigation.Behaviours;
	using Laziness;
	using System.Reactive.Linq;
	using System.Reactive.Disposables;
	using System.Reactive.Subjects;
	using UniRx.Triggers;
	using TaskInteraction;
	using Belsavio.Controls;
	using Belsavio.DataModels;
	using Belsavio.Dialog;
	using Belsavio.ResourceModel;
	using Belsavio.Controls;
	using Belsavio.Pages.Field;

    [DataContextType(typeof(AllianceOperationRallyAttackDetailPageModel))]
    public partial class AllianceOperationRallyAttackDetailPage : PageViewBase<MainScene>,
        ICommonSuppressibleDialogUser, IDataContextType, IConsumableDialogUser, IGoldConsumptionDialogUser
	{
        [SerializeField]
        private Text _titleText;

        [SerializeField]
        private Text _headerText;

        [SerializeField]
        private List<CommonButton> _headerButtons;

        [SerializeField]
        private AllianceOperationSentRallyAttackContent _rallyAttackContent;

        [SerializeField]
        private ListView _contentListView;

        [SerializeField]
        private Text _operationLabelText;

        [SerializeField]
        private Text _operationValueText;

        [SerializeField]
        private Text _soldierLabelText;

        [SerializeField]
        private Text _soldierValueText;

        [SerializeField]
        private List<CommonButton> _footerButtons;

        [SerializeField]
        private CommonButton _returnButton;

        /// <summary>
        /// A buffer of one replays the last cancel signal, so an AwaitReturn that subscribes after
        /// the content model went null still completes.
        /// </summary>
        private ReplaySubject<Null> _canceled = new ReplaySubject<Null>(1);

        #region IDataContextType overrides

        System.Type IDataContextType.DataContextType
        {
            get { return typeof(AllianceOperationRallyAttackDetailPageModel); }
        }

        #endregion

        public AllianceOperationRallyAttackDetailPageModel ViewModel
        {
            get { return (AllianceOperationRallyAttackDetailPageModel)this.DataContext; }
        }

        private void OnStart()
        {
            this.DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }

                SetBindingThis(ViewModel);
                SetAttendees(ViewModel?.Attendees);
                SetRallyAttackContentModel(ViewModel?.RallyAttackContentModel);
            });

            // Only Attendees and RallyAttackContentModel cause a redraw; the other listed names
            // are matched but do nothing.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(AllianceOperationRallyAttackDetailPageModel.Attendees):
                        SetAttendees(ViewModel?.Attendees);
                        break;
                    case nameof(AllianceOperationRallyAttackDetailPageModel.RallyAttackContentModel):
                        SetRallyAttackContentModel(ViewModel?.RallyAttackContentModel);
                        break;
                    case nameof(AllianceOperationRallyAttackDetailPageModel.RallyAttackCount):
                        break;
                    case nameof(AllianceOperationRallyAttackDetailPageModel.TotalSoldierQuantity):
                        break;
                    case nameof(AllianceOperationRallyAttackDetailPageModel.IsSelf):
                        break;
                    case nameof(AllianceOperationRallyAttackDetailPageModel.HasSelfOperation):
                        break;
                }
            });

            // Applies a context that is already present when the page starts.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetAttendees(ViewModel?.Attendees);
                SetRallyAttackContentModel(ViewModel?.RallyAttackContentModel);
            }
        }

        /// <summary>
        /// The first header button and the first footer button act as detail and join, so both
        /// lists need at least one entry.
        /// </summary>
        private CommonButton DetailButton => _headerButtons[0];

        private CommonButton JoinButton => _footerButtons[0];

        protected override void StartInternal()
        {
            // Join stays non-interactable until SetAttendees sees attendees and the page is not
            // the player's own rally.
            JoinButton.Interactable = false;
            OnStart();

            _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.RallyAttack;
            _headerText.text = I2.Loc.ScriptLocalization.TermDefinition_AllianceOperationRallyAttackDetailPage.AttackingMember;

            DetailButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.SquadDetail;
            JoinButton.Label = I2.Loc.ScriptLocalization.TermDefinition_AllianceOperationRallyAttackDetailPage.Join;
            _returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;

            _operationLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_AllianceOperationRallyAttackDetailPage.SquadCount;
            _soldierLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_AllianceOperationRallyAttackDetailPage.ArmyCount;
        }

        private void SetBindingThis(AllianceOperationRallyAttackDetailPageModel value)
        {
            SetCanJoin(value.CanJoin);

            // Registering the cancel subscriptions with the data context disposables releases them
            // together with the context.
            DataContextDisposables.Add(_onCancelDisposables);

            // The click handler captures the model bound here, not whatever ViewModel is current
            // when clicked.
            DataContextDisposables.Add(DetailButton.Click.Subscribe(_ =>
            {
                ShowSoldierDetailDialogAsync(value).FireAndForget();
            }));
        }

        private Task ShowCancelAttendeeAsync(Job job)
        {
            if (ViewModel == null)
            {
                return Task.CompletedTask;
            }

            return TaskHelper.StartCoroutine(CancelIterator(ViewModel, job));
        }

        /// <summary>
        /// A null job does nothing. Otherwise it shows the job-cancel dialog and reloads the
        /// attendees only when the cancel succeeded and the job belongs to this rally.
        /// </summary>
        private System.Collections.IEnumerator CancelIterator(AllianceOperationRallyAttackDetailPageModel value, Job job)
        {
            if (job == null)
            {
                yield break;
            }

            var tCanceled = this.GetConsumableDialogManager().ShowJobCancelAsync(job);
            yield return tCanceled;

            if (!tCanceled.Result)
            {
                yield break;
            }

            if (value.IsAttendee(job))
            {
                yield return value.UpdateAttendeesAsync();
            }
        }

        private Laziness.LazyMixin<CompositeDisposable> _onCancelDisposables;
        protected CompositeDisposable OnCancelDisposables => _onCancelDisposables.Value;

        private void SubscribeOnCancel(AllianceOperationDetailContentModelBase[] contentModels)
        {
            // Drops the subscriptions made for the previous attendee array before subscribing each
            // new row's Canceled stream.
            _onCancelDisposables.Dispose();

            foreach (var contentModel in contentModels)
            {
                OnCancelDisposables.Add(contentModel.Canceled.Subscribe(_ =>
                {
                    ShowCancelAttendeeAsync(contentModel.Job).FireAndForget();
                }));
            }
        }

        private void SetAttendees(AllianceOperationDetailContentModelBase[] value)
        {
            _contentListView.DataContext = value;

            if (value != null && ViewModel != null)
            {
                SubscribeOnCancel(value);

                JoinButton.Interactable = !ViewModel.IsSelf;
                // Counts rows that are not marshaling, e.g. 3 such rows with RallyAttackCount 4
                // shows "3 / 4"; soldiers show total over the rally's soldier capacity, both with
                // separators.
                var count = value.Where(x => !x.IsMarshaling).Count();
                _soldierValueText.text = ViewModel.TotalSoldierQuantity.ToSeparateString() + " / " + ViewModel.RallyAttackContentModel.Info.SoldierCapacity.Value.ToSeparateString();
                _operationValueText.text = count.ToSeparateString() + " / " + ViewModel.RallyAttackCount.ToSeparateString();
            }
        }

        private void SetCanJoin(bool value)
        {
            JoinButton.gameObject.SetActive(value);
        }

        private void SetRallyAttackContentModel(AllianceOperationRallyAttackContentModel value)
        {
            if (value == null)
            {
                // A null content model signals _canceled, which ends AwaitReturn; the lines below
                // still run and read ViewModel.CanJoin.
                _canceled.OnNext(null);
            }

            _rallyAttackContent.DataContext = value;
            SetCanJoin(ViewModel.CanJoin);
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            // The first of a back click or a cancel signal completes the task.
            return Observable.Merge(_canceled, _returnButton.Click.Select(x => (Null)null)).ToFirstTask(ct);
        }

        public Task<AllianceOperationRallyAttackDetailPageModel> AwaitJoin(CancellationToken ct)
        {
            // Completes on the first join click with the model current at that moment.
            return JoinButton.Click.ToFirstTask(ct).OnSuccess(x => ViewModel);
        }

        /// <summary>
        /// The troops of the attendees that have gathered.
        /// </summary>
        private Task ShowSoldierDetailDialogAsync(AllianceOperationRallyAttackDetailPageModel value)
        {
            return this.GetDialogGroup().ShowDialogAsync(new Belsavio.Common.Operation.OperationDetailDialogModel(null, value.Attendees.GetMarshaledSoldiers().ToArray(), null));
        }
	}
}
