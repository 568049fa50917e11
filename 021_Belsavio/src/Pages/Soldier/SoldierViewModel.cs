/*
 * Supplies the soldier screen's data from a SoldierModel. The list of trainable entries is built
 * once, at construction. RelatedJob reads through the model's creation-job holder, and the soldier
 * count against capacity is recomputed from the repository. On first attach, holder changes are
 * forwarded as RelatedJob notifications and any model change recomputes the count. Both
 * subscriptions go into Disposables.
 */
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reactive.Linq;
using WelneLio.Common;
using Belsavio.DataModels;

namespace Belsavio.Pages.Soldier
{
    public class SoldierViewModel : DisposeOnDetachingBindableBase
    {
        private Fraction<long> _soldierQuantityAndCapacity;

        public Fraction<long> SoldierQuantityAndCapacity
        {
            get { return _soldierQuantityAndCapacity; }
            // SetProperty raises the change notification that SoldierView matches by the name
            // SoldierQuantityAndCapacity.
            private set { this.SetProperty(ref _soldierQuantityAndCapacity, value); }
        }

        public IEnumerable<SoldierContentModel> SoldierCreationContentModels { get; private set; }

        private readonly InventoryItemHolder<JobContentModel> _relatedJob;

        public JobContentModel RelatedJob
        {
            get
            {
                return _relatedJob.Item;
            }
        }

        private readonly SoldierModel _model;

        public SoldierViewModel(SoldierModel model)
        {
            _model = model;
            IEnumerable<SoldierCreation> soldierCreations = model.Repository.GetSoldierCreations();
            // Materialized once. Model changes do not rebuild this list and raise no notification
            // for it.
            this.SoldierCreationContentModels = (from x in soldierCreations
                                                 select new SoldierContentModel(x, model)).ToArray();
            _relatedJob = _model.CreationJob;
            // Computed here so the view has a count before the change subscriptions in
            // OnFirstAttaching exist.
            UpdateData();
        }

        protected override void OnFirstAttaching()
        {
            this.Disposables.Add(_relatedJob.Changed.Subscribe(_ =>
            {
                this.OnPropertyChanged(nameof(this.RelatedJob));
            }));

            this.Disposables.Add(_model.Changed.Subscribe(_ =>
            {
                this.UpdateData();
            }));
        }

        private void UpdateData()
        {
            // Example: quantities 30 and 20 sum to 50, and with a capacity of 100 the fraction is
            // 50/100.
            long total = _model.Repository.GetTotalSoldiers(false).Select(x => x.Quantity).Sum();
            int capacity = _model.Repository.Capacity();
            this.SoldierQuantityAndCapacity = new Fraction<long>(total, capacity);
        }

    }

}
