/*
 * Shows the player's received reinforcements and march jobs without polling. The constructor
 * projects two observable inventories into content models once, and the list and fractions are
 * rebuilt whenever either inventory reports a change. Slot and soldier counts come from
 * reinforcements only; march jobs are listed but not counted. Cancelling a march job is forwarded
 * through JobCanceled, and cancelling a reinforcement calls SoldierModel.GoBackReinforcement. The
 * page-back observable is empty, the send button is always Invisible and IsTooFarToMarch is always
 * false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Tasks;
using GraphTool;
using I2.Loc;
using Belsavio.DataModels;
using WelneLio;
using WelneLio.Collections;
using WelneLio.Common;
using Belsavio.Models;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using SystemAsync;
using Fraction = WelneLio.Common.Fraction<long>;
using Belsavio.Pages;

namespace Belsavio.Pages.AllianceOperation
{
    public class AllianceOperationDetailForPlayerViewModel : DisposeOnDetachingBindableBase, IAllianceOperationDetailViewModel
    {
        private string _contentListText = string.Empty;
        private readonly INotifyItemChangedInventory<AllianceOperationDetailContentModelBase> _contentModels;
        private readonly INotifyItemChangedInventory<AllianceOperationDetailContentModelBase> _jobContentModels;
        private readonly Subject<Job> _jobCanceled = new Subject<Job>();
        /// <summary>
        /// Observable.Empty completes without a value, so this page is never forced back.
        /// </summary>
        private readonly IObservable<AllianceOperationPageBackReason> _emptyObservable = Observable.Empty<AllianceOperationPageBackReason>();

        public AllianceOperationDetailForPlayerViewModel( int slotCapacity, int marchSoldierCapacity, int maxMarchDistance, INotifyItemChangedInventory<Reinforcement> reinforcements, INotifyItemChangedInventory<JobMarch> marchJobs, SoldierModel soldierModel)
        {
            _slotCapacity = slotCapacity;
            _marchSoldierCapacity = marchSoldierCapacity;
            MaxMarchDistance = maxMarchDistance;
            _contentModels = ToContentModels(reinforcements);
            _jobContentModels = ToContentModels(marchJobs);
            _soldierModel = soldierModel;
        }
        
        IObservable<AllianceOperationPageBackReason> IAllianceOperationDetailViewModel.ForcePageBack => _emptyObservable;
        
        public string Title => I2.Loc.ScriptLocalization.TermDefinition.Reinforcement;

        public string ContentListText
        {
            get { return _contentListText; }
            set { SetProperty(ref _contentListText, value); }
        }

        private INotifyItemChangedInventory<AllianceOperationDetailContentModelBase> ToContentModels(INotifyItemChangedInventory<JobMarch> jobs)
        {
            // Every job gets fixed flags and no JobModel. The field-detail base instead passes
            // player-specific flags and its JobModel.
            return jobs.Select(job => (AllianceOperationDetailContentModelBase)new AllianceOperationDetailJobContentModel(job, false, true, false, null));
        }

        private INotifyItemChangedInventory<AllianceOperationDetailContentModelBase> ToContentModels(INotifyItemChangedInventory<Reinforcement> reinforcements)
        {
            // The cast throws InvalidCastException for any Reinforcement that is not a
            // ReinforcementReceived. The recall action does nothing, because recall is handled in
            // SubscribeOnCancel.
            return reinforcements.Select(reinforcement => (AllianceOperationDetailContentModelBase)new AllianceOperationDetailContentModel((ReinforcementReceived)reinforcement, true, goBackReinforcementAsync: new AsyncAction<int>((_, __) => Task.CompletedTask)));
        }

        protected override void OnFirstAttaching()
        {
            // Builds the list once at attach, then again on every change from either inventory.
            Invalidate();
            Disposables.Add(_contentModels.Changed
                .Merge(_jobContentModels.Changed)
                .Subscribe(_ =>
            {
                Invalidate();
            }));
            // Disposes the per-item cancel subscriptions along with the page.
            Disposables.Add(Disposable.Create(() => { _onCancelDisposables.Dispose(); }));
        }

        private void Invalidate()
        {
            // For example, reinforcements of 300 and 700 plus one job, with 5 slots and capacity
            // 2000, give 3 list entries, 2/5 slots and 1000/2000 soldiers.
            var current = _contentModels.Items.ToArray();
            var receivingReinforcements = current.Concat(_jobContentModels.Items).ToArray();
            ReceivingReinforcements = receivingReinforcements;
            _slotCount = current.Length;
            _soldierQuantity = current.Sum(content => content.Quantity);
            OperationSlotCountFraction = new Fraction(_slotCount, _slotCapacity);
            SoldierQuantityFraction = new Fraction(_soldierQuantity, _marchSoldierCapacity);
            // Every rebuild replaces all per-item subscriptions.
            SubscribeOnCancel(receivingReinforcements);
            // Checks the combined list, so march jobs alone are enough to hide the empty-list
            // text.
            ContentListText = ReceivingReinforcements.Any() ? string.Empty : I2.Loc.ScriptLocalization.TermDefinition.NoReinforcement;
            OnPropertyChanged(nameof(ReceivingReinforcements));
        }

        protected CompositeDisposable OnCancelDisposables => _onCancelDisposables.Value;

        private void SubscribeOnCancel(AllianceOperationDetailContentModelBase[] receivingReinforcements)
        {
            _onCancelDisposables.Dispose();
            foreach (var contentModel in receivingReinforcements)
            {
                // IsMarshaling decides the route: forward the job, or recall the reinforcement by
                // its Id.
                OnCancelDisposables.Add(contentModel.IsMarshaling
                    ? contentModel.Canceled.Subscribe(_ =>
                    {
                        _jobCanceled.OnNext(contentModel.Job);
                    })
                    : contentModel.Canceled.Subscribe(_ =>
                    {
                        // The recall task is not awaited.
                        _soldierModel.GoBackReinforcement(contentModel.Id).FireAndForget();
                    }));
            }
        }

        private SoldierModel _soldierModel;
        private Laziness.LazyMixin<CompositeDisposable> _onCancelDisposables;
        private int _slotCount;
        private int _slotCapacity;
        private long _soldierQuantity;
        private long _marchSoldierCapacity;
        private Fraction _operationSlotCountFraction;

        public Fraction OperationSlotCountFraction
        {
            get { return _operationSlotCountFraction; }
            set { SetProperty(ref _operationSlotCountFraction, value); }
        }

        private Fraction _soldierQuantityFraction;

        public Fraction SoldierQuantityFraction
        {
            get { return _soldierQuantityFraction; }
            set { SetProperty(ref _soldierQuantityFraction, value); }
        }

        public SendReinforcementButtonState SendReinforcementButtonState
        {
            // Always Invisible, since this page sends no reinforcements.
            get => SendReinforcementButtonState.Invisible;
        }

        private IEnumerable<AllianceOperationDetailContentModelBase> _receivingReinforcements;

        public IEnumerable<AllianceOperationDetailContentModelBase> ReceivingReinforcements
        {
            get { return _receivingReinforcements; }
            set { SetProperty(ref _receivingReinforcements, value); }
        }

        public DestinationStatus GetSendReinforcementClickResult()
        {
            // Returns null because there is no destination field here.
            return null;
        }

        public IObservable<Job> JobCanceled => _jobCanceled;
        
        public bool IsTooFarToMarch => false;

        public int MaxMarchDistance { get; private set; }
    }
}
