/*
 * Holds the current and after-use amounts of the resource that a consumable adds. The current
 * amount comes from a repository, and the per-item amount comes from the consumable's value
 * master. Values are computed once when the model is built, again on each count change, and at an
 * interval once attached, so the view follows repository changes while open.
 */
using Belsavio.DataModels;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using System;
using System.ComponentModel;
using UniRx;

namespace Belsavio
{
    public class ConsumableUseMultipleResourceContentModel : ConsumableUseMultipleContentModelBase
    {
        private NotifyRecord _value;
        /// <summary>
        /// The cast requires an acquisition-type value master; otherwise construction throws
        /// InvalidCastException.
        /// </summary>
        private readonly ConsumableValueMasterAcquisition ValueMaster;

        public ConsumableUseMultipleResourceContentModel(Consumable consumable, ICurrentRepository currentRepository)
            : base(consumable)
        {
            // Read once at construction and never notified, so views pick it up only when the
            // context is applied.
            ParameterCode = consumable.ConsumableMaster.Code.ParameterCode;
            CurrentRepository = currentRepository;

            ValueMaster = (ConsumableValueMasterAcquisition)Consumable.ConsumableMaster.ValueMaster;
            // Count starts at 1 and Update runs immediately, so the first display already includes
            // one item.
            Count = 1;
            Update();
        }

        #region Properties
        private static readonly PropertyChangedEventArgs QuantityProperty = new PropertyChangedEventArgs("Quantity");
        private static readonly PropertyChangedEventArgs AddedQuantityProperty = new PropertyChangedEventArgs("AddedQuantity");
        private static readonly PropertyChangedEventArgs RequiredQuantityProperty = new PropertyChangedEventArgs("RequiredQuantity");

        public long Quantity
        {
            get => _value.Quantity;
            set => SetProperty(ref _value.Quantity, value, QuantityProperty);
        }

        public long AddedQuantity
        {
            get => _value.AddedQuantity;
            set => SetProperty(ref _value.AddedQuantity, value, AddedQuantityProperty);
        }

        public long? RequiredQuantity
        {
            get => _value.RequiredQuantity;
            set => SetProperty(ref _value.RequiredQuantity, value, RequiredQuantityProperty);
        }

        public ParameterCode ParameterCode { get; private set; }

        public ICurrentRepository CurrentRepository { get; private set; }

        struct NotifyRecord
        {
            public long Quantity;
            public long AddedQuantity;
            public long? RequiredQuantity;
        }
        #endregion

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();

            // Registers Update to run at a one-second interval.
            AddIntervalUpdate(Update, TimeSpan.FromSeconds(1));
        }

        protected override void OnCountChanged()
        {
            base.OnCountChanged();

            Update();
        }

        private void Update()
        {
            var type = Consumable.ConsumableMaster.Code.ParameterCode.ResourceType;
            long value = CurrentRepository.GetCurrentIncrement(type);
            Quantity = value;
            // Example: current 800, Quantity 200 and Count 3 give an AddedQuantity of 1400.
            AddedQuantity = value + ValueMaster.Quantity * Count;
        }
    }

}
