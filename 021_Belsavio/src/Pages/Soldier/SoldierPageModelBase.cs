/*
 * Serves as the base for soldier page models. It holds a soldier group, a repository and a holder
 * of the related job, and at construction it builds one SoldierContentModel per soldier creation
 * in the repository. It also exposes the summed soldier quantity over the repository capacity as a
 * fraction. UpdateData runs once in the constructor and again on each SoldierModel change, but
 * that subscription is made only in OnFirstAttaching and kept in Disposables.
 */
using System;
using WelneLio;
using WelneLio.Common;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using WelneLio.UI.Controls;
using WelneLio.Unity;
using Belsavio.Common;
using Belsavio.Models;
using TaskNavigation;
using System.Linq;
using Belsavio.DataModels;
using UniRx;

namespace Belsavio.Pages.Soldier
{
    public abstract class SoldierPageModelBase : DisposeOnDetachingBindableBase
    {
        SoldierRepositoryBase _repository;
        private readonly InventoryItemHolder<JobContentModel> _relatedJob;

        internal SoldierPageModelBase(SoldierGroupModel groupModel, SoldierRepositoryBase repository, InventoryItemHolder<JobContentModel> relatedJob)
        {
            GroupModel = groupModel;
            _repository = repository;
            _relatedJob = relatedJob;
            
            var creations = _repository.GetSoldierCreations();
            ContentModels = creations.Select(x => new SoldierContentModel(x, SoldierModel, _repository, _relatedJob)).ToArray();
            
            UpdateData();
        }

        protected SoldierGroupModel GroupModel { get; set; }
        protected Belsavio.Models.SoldierModel SoldierModel
        {
            get { return GroupModel.SoldierModel; }
        }

        public abstract string Title { get; }
        public abstract string QuantityLabelText { get; }

        public Belsavio.Models.JobContentModel RelatedJob
        {
            get { return _relatedJob.Item; }
        }
        
        public abstract ParameterCode CapacityCode { get; }
        Fraction<long> _soldierQuantityAndCapacity;
        public Fraction<long> SoldierQuantityAndCapacity
        {
            get { return _soldierQuantityAndCapacity; }
            private set { SetProperty(ref _soldierQuantityAndCapacity, value, "SoldierQuantityAndCapacity"); }
        }
        
        public SoldierContentModel[] ContentModels { get; private set; }

        protected override void OnFirstAttaching()
        {
            // Passes each change of the job holder on as a RelatedJob property change, because
            // RelatedJob reads the holder's current Item.
            Disposables.Add(_relatedJob.Changed.Subscribe(_ => OnPropertyChanged(nameof(RelatedJob))));
            Disposables.Add(SoldierModel.Changed.Subscribe(_ => UpdateData()));
        }
        
        void UpdateData()
        {
            // Sums Quantity over an array copy of the soldier items. For example, quantities 3 and
            // 5 give 8, and no soldiers give 0.
            var qty = _repository.Soldiers.Items.ToArray().Select(x => x.Quantity).Sum();
            var ca = _repository.Capacity();
            // With a capacity of 10 and the total of 8 above, the fraction is 8/10. The value is
            // stored through SetProperty so that bindings are notified.
            SoldierQuantityAndCapacity = new Fraction<long>(qty, ca);
        }
    }
}
