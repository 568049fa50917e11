/*
 * Wraps one operation for data binding. Most getters read straight through to the stored
 * operation, while five display values (the cancel and shortening flags, the remaining-time text,
 * progress and operation text) live in a private struct and raise change notifications when set.
 * The constructor computes those values once. On first attach, it refreshes the flags on each
 * Operation.Changed signal and recomputes every display value once a second.
 * GoBackReinforcementAsync forwards to the soldier model only when the operation has a
 * reinforcement id.
 */
using Belsavio.DataModels;
using Belsavio.Models;
using System;
using WelneLio;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Belsavio.Views.Hero;
using WelneLio.ComponentModel;

namespace Belsavio.Common.Operation
{
    using Job = Belsavio.DataModels.Job;
    public class OperationContentModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// These argument objects are created once and reused by every setter, so the once-a-second
        /// refresh does not allocate a new PropertyChangedEventArgs on each notification.
        /// </summary>
        private static readonly PropertyChangedEventArgs CanCancelProperty = new PropertyChangedEventArgs(nameof(CanCancel));
        private static readonly PropertyChangedEventArgs CanShorteningProperty = new PropertyChangedEventArgs(nameof(CanShortening));
        private static readonly PropertyChangedEventArgs RemainderTimeProperty = new PropertyChangedEventArgs(nameof(RemainderTime));
        private static readonly PropertyChangedEventArgs ProgressProperty = new PropertyChangedEventArgs(nameof(Progress));
        private static readonly PropertyChangedEventArgs OperationTextProperty = new PropertyChangedEventArgs(nameof(OperationText));

        public bool CanCancel
        {
            get { return _value.CanCancel; }
            // The struct's field is passed by reference so SetProperty can compare and write it in
            // place; this compiles only because _value is a field, not a property returning a
            // copy.
            set { SetProperty(ref _value.CanCancel, value, CanCancelProperty); }
        }

        public bool CanShortening
        {
            get { return _value.CanShortening; }
            set { SetProperty(ref _value.CanShortening, value, CanShorteningProperty); }
        }

        public string RemainderTime
        {
            get { return _value.RemainderTime; }
            set { SetProperty(ref _value.RemainderTime, value, RemainderTimeProperty); }
        }

        public float Progress
        {
            get { return _value.Progress; }
            set { SetProperty(ref _value.Progress, value, ProgressProperty); }
        }

        public string OperationText
        {
            get { return _value.OperationText; }
            set { SetProperty(ref _value.OperationText, value, OperationTextProperty); }
        }

        public Belsavio.DataModels.Operation Operation { get; private set; }

        public OperationType OperationType
        {
            get { return Operation.Type; }
        }

        public HeroThumbnailContentModel Valiant { get; private set; }

        public IEnumerable<Soldier> Soldiers
        {
            get { return Operation.Soldiers; }
        }

        public ValiantInfo ValiantInfo
        {
            get { return Operation.Valiant; }
        }

        public long SoldierQuantity
        {
            get { return Operation.SoldierQuantity; }
        }

        public Position Destination
        {
            get { return Operation.Destination; }
        }

        public int? JobId
        {
            get { return Operation.JobId; }
        }

        public int? ReinforcementId
        {
            get { return Operation.ReinforcementId; }
        }

        public string GoBackButtonLabel
        {
            get
            {
                // Disband is chosen only for a rally-preparation job whose IsPromoters is true;
                // any other job, including a null Job, gets Retreat.
                var job = Job as JobRallyPreparation;
                if (job != null && job.IsPromoters)
                    return I2.Loc.ScriptLocalization.TermDefinition_OperationContent.Disband;
                else
                    return I2.Loc.ScriptLocalization.TermDefinition_OperationContent.Retreat;
            }
        }

        public Job Job
        {
            get { return Operation.Job; }
        }

        /// <summary>
        /// Backing storage for all five notifying properties; each setter writes one of its fields
        /// through SetProperty.
        /// </summary>
        private NotifyRecord _value;
        private SoldierModel _soldierModel;

        public OperationContentModel(SoldierModel model, Belsavio.DataModels.Operation operation)
        {
            // With a null operation the constructor stores nothing, leaving Operation, Valiant and
            // the soldier model unset and the display values at their defaults.
            if (operation == null)
                return;

            _soldierModel = model;
            Operation = operation;
            if (Operation.Valiant != null)
            {
                Valiant = new HeroThumbnailContentModel(operation.Valiant, null, true, false);
            }
            else
            {
                Valiant = null;
            }

            // Both updates run here so bindings see correct values before the first attach starts
            // the timed refresh.
            UpdateCancelAndShortening();
            UpdateRemainder();
        }

        protected override void OnFirstAttaching()
        {
            // Changed only refreshes the two flags; the time-dependent text and progress come from
            // the interval below.
            Disposables.Add(Operation.Changed.Subscribe(_ => UpdateCancelAndShortening()));

            // UpdateRemainder also recomputes the flags, so they stay current every second even
            // without a Changed signal.
            AddIntervalUpdate(UpdateRemainder, TimeSpan.FromSeconds(1));
        }

        private void UpdateCancelAndShortening()
        {
            // With no job, cancel is allowed and shortening is not: Job null gives CanCancel true,
            // CanShortening false.
            CanCancel = Operation.Job == null || Operation.Job.CanCancel;
            CanShortening = Operation.Job != null && Operation.Job.ShorteningAbility != JobShorteningAbility.None;
        }

        private void UpdateRemainder()
        {
            RemainderTime = GetRemainderTime();
            Progress = GetProgress();
            OperationText = Operation.Format();
            UpdateCancelAndShortening();
        }

        private string GetRemainderTime()
        {
            // Expeditions and jobless operations show the localized invalid-time text instead of a
            // countdown, matching the zero progress returned below.
            if (Operation.Job == null || Operation.Type == OperationType.Expedition)
            {
                return I2.Loc.ScriptLocalization.TermDefinition.InvalidTime;
            }
            return Operation.Job.RemainderTime.Format();
        }

        private float GetProgress()
        {
            if (Operation.Job == null || Operation.Type == OperationType.Expedition)
            {
                return 0;
            }
            return Operation.Job.Progress;
        }

        public Task GoBackReinforcementAsync()
        {
            if (ReinforcementId == null)
            {
                return Task.CompletedTask;
            }
            // Past the null check the cast unwraps the nullable id; with no reinforcement the
            // method returns an already completed task instead.
            return _soldierModel.GoBackReinforcement((int)ReinforcementId);
        }

        /// <summary>
        /// Grouping the values in a struct keeps them together in one field; they are reached only
        /// through the properties above.
        /// </summary>
        struct NotifyRecord
        {
            public bool CanCancel;
            public bool CanShortening;
            public string RemainderTime;
            public float Progress;
            public string OperationText;
        }
    }
}
