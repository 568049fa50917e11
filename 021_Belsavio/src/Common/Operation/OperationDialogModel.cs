/*
 * Keeps the list of the user's ongoing operations for the operation dialog. On first attach it
 * merges the user's own operational jobs with sent reinforcements, wraps each in an
 * OperationContentModel and orders them newest first. It then subscribes to the add and remove
 * events of both inventories so the array follows later changes. Every change replaces the whole
 * array through the Operations setter, which raises the Operations notification. The subscriptions
 * are collected in Disposables.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using JetBrains.Annotations;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Common;

namespace Belsavio.Common.Operation
{
    using Job = Belsavio.DataModels.Job;
    public class OperationDialogModel : DisposeOnDetachingBindableBase
    {
        static readonly PropertyChangedEventArgs OperationsProperty = new PropertyChangedEventArgs("Operations");
        /// <summary>
        /// Backing storage for Operations; SetProperty receives a ref to this struct's field.
        /// </summary>
        private NotifyRecord _value;

        INotifyItemChangedInventory<Reinforcement> _reinforcements;
        INotifyItemChangedInventory<Job> _jobs;
        SoldierModel _soldierModel;
        public OperationDialogModel(INotifyItemChangedInventory<Reinforcement> reinforcements, INotifyItemChangedInventory<Job> jobs, SoldierModel model)
        {
            _reinforcements = reinforcements;
            _jobs = jobs;
            _soldierModel = model;
        }

        [PublicAPI]
        public OperationContentModel[] Operations
        {
            // The event handlers read this array, and they are subscribed only after
            // OnFirstAttaching has first filled it.
            get { return _value.Operations; }
            set { SetProperty(ref _value.Operations, value, OperationsProperty); }
        }

        /// <summary>
        /// Called when [first attaching].
        /// </summary>
        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();

            // Only jobs passing Predicate become operations, and each is wrapped via an item
            // holder looked up by its id in the job inventory.
            var job = _jobs.Items.Where(Predicate)
                .Select(j => new Belsavio.DataModels.Operation(InventoryItemHolder
                    .GetItemHolder(_jobs, j.Id)));

            var reinforcement = _reinforcements.Items
                .Where(x => x.Discriminator == ReinforcementType.Sent)
                .Select(r => new Belsavio.DataModels.Operation(r));

            var item = job.Concat(reinforcement);

            Operations = item.OrderByDescending(o => GetStartDate(o)).Select(x => new OperationContentModel(_soldierModel, x)).ToArray();

            // The snapshot is built before subscribing, so items already in the inventories are
            // not handled twice. Job additions pass the same Predicate as the snapshot.
            Disposables.Add(_jobs.ItemRemoved().Subscribe(x => OnJobRemoved(x)));
            Disposables.Add(_jobs.ItemAdded().Where(Predicate).Subscribe(j => OnJobAdded(j)));

            Disposables.Add(_reinforcements.ItemRemoved().Subscribe(x => OnReinforcementRemoved(x)));
            Disposables.Add(_reinforcements.ItemAdded().Subscribe(x => OnReinforcementAdded(x)));
        }

        /// <summary>
        /// Operations without a job, such as reinforcements, sort as MinValue and therefore come
        /// after every dated job in the descending order.
        /// </summary>
        static DateTimeOffset GetStartDate(Belsavio.DataModels.Operation o)
        {
            return ReferenceEquals(o.Job, null) ?
                DateTimeOffset.MinValue : o.Job.StartDate;
        }

        private bool Predicate(Job job)
        {
            return job is IOperationalJob && job.Relationship == UserRelationship.Self;
        }

        private void OnReinforcementRemoved(IIdentifiable identified)
        {
            // Drops only the reinforcement whose id matches, and keeps job rows whatever their id.
            Operations = Operations.Where(x =>
                x.OperationType != OperationType.Reinforcement ||
                x.ReinforcementId != identified.Id.AsInt()).ToArray();
        }

        private void OnJobRemoved(IIdentifiable identified)
        {
            // Mirrors the reinforcement case: every reinforcement row is kept, and only the job
            // with the matching id is removed.
            Operations = Operations.Where(x =>
                x.OperationType == OperationType.Reinforcement ||
                x.JobId != identified.Id.AsInt()).ToArray();
        }

        private void OnJobAdded(Job job)
        {
            var jobHolder = job.ToItemHolder();
            // Skips the job when ToItemHolder yields a holder with no item, so no operation is
            // created without its job.
            if (ReferenceEquals(jobHolder.Item, null))
            {
                return;
            }

            AddOperation(new Belsavio.DataModels.Operation(jobHolder));
        }

        private void OnReinforcementAdded(Reinforcement reinforcement)
        {
            AddOperation(new Belsavio.DataModels.Operation(reinforcement));
        }

        private void AddOperation(Belsavio.DataModels.Operation operation)
        {
            // Places the new row first and re-sorts the whole array. OrderByDescending is stable,
            // so among equal dates the new row stays ahead of older ones. For example, two
            // reinforcements both sort at MinValue, and the newer one stays first.
            var operationModel = new[] { new OperationContentModel(_soldierModel, operation) };
            Operations = operationModel
                    .Concat(Operations)
                    .OrderByDescending(o => GetStartDate(o.Operation)).ToArray();

        }

        private struct NotifyRecord
        {
            public OperationContentModel[] Operations;
        }
    }
}
