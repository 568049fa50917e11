/*
 * The data behind ConsumableUseDialog: title, loyalty point balance, optional header model and use
 * options, with the item list built fresh from a supplied delegate. The constructor reads the
 * current loyalty value from UseModel's holder straight away. OnFirstAttaching then subscribes to
 * later holder changes and to the header's Job and IsRemoved changes, and re-raises the latter as
 * a "HeaderInfoModel" change. The property names it raises match the names the dialog switches on.
 */
using I2.Loc;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.Pages.Consumable;
using Belsavio.ResourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using UniRx;

namespace Belsavio
{
    public class ConsumableUseDialogModel : ConsumableViewModelBase
    {
        string _title;
        long _loyaltyPoint;
        public readonly ConsumableUseModel UseModel;
        readonly object _headerInfoModel;
        /// <summary>
        /// Taken from UseModel, so useModel must not be null.
        /// </summary>
        INotifyItemChangedItem<ParameterIndexedValue> _loyaltyPointHolder;
        /// <summary>
        /// Called on every GetItems, so each call builds a new array from the current source.
        /// </summary>
        Func<IEnumerable<ConsumableContentModelBase>> _getItems;


        public ConsumableUseDialogModel(ConsumableUseModel useModel, 
            Func<IEnumerable<ConsumableContentModelBase>> getItems, string title, 
            ItemUseOption option = null, bool isOneTime = false, IConsumableUseHeaderContentModel headerInfoModel = null, bool closeIfError = false)
        {
            UseModel = useModel;
            _loyaltyPointHolder = UseModel.LoyaltyPointHolder;
            _getItems = getItems;
            _headerInfoModel = headerInfoModel;            
            Title = title;
            Option = option;
            IsOneTime = isOneTime;
            // Sets LoyaltyPoint before any subscription exists, so the first dialog fill already
            // has a value.
            UpdateLoyaltyPoint(_loyaltyPointHolder.Item);
            CloseIfError = closeIfError;
        }

        /// <summary>
        /// The item-use dialogs of ConsumableUseDialogManager: additionalInfo is the header panel
        /// shown above the list.
        /// </summary>
        public ConsumableUseDialogModel(ConsumableUseModel useModel,
            Func<IEnumerable<ConsumableContentModelBase>> getItems, string title,
            ItemUseOption options, bool isVipOnly, object additionalInfo, bool showUnUsableReasons)
            : this(useModel, getItems, title, options)
        {
            // Overwrites the header the chained constructor stored as null. This path keeps
            // IsOneTime and CloseIfError false.
            _headerInfoModel = additionalInfo;
            IsVipOnly = isVipOnly;
            ShowUnUsableReasons = showUnUsableReasons;
        }

        public bool IsVipOnly { get; }

        public bool ShowUnUsableReasons { get; }

        public string Title
        {
            get { return _title; }
            private set { SetProperty(ref _title, value, "Title"); }
        }

        public long LoyaltyPoint
        {
            get { return _loyaltyPoint; }
            private set { SetProperty(ref _loyaltyPoint, value, "LoyaltyPoint"); }
        }

        public object HeaderInfoModel
        {
            get { return _headerInfoModel; }
        }

        public bool IsOneTime
        {
            get;
            private set;
        }

        public ItemUseOption Option
        {
            get;
            private set;
        }

        public bool CloseIfError
        {
            get;
            private set;
        }

        protected override ConsumableContentModelBase[] GetItems()
        {
            return this._getItems().ToArray();
        }

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();

            // Only a header implementing IConsumableUseHeaderContentModel is watched; any other
            // object is shown but never refreshed.
            var j = _headerInfoModel as IConsumableUseHeaderContentModel;
            if (j != null)
            {
                Disposables.Add(
                    j.PropertyChangedAsObservable()
                        .Where(arg => arg.PropertyName == "Job" || arg.PropertyName == "IsRemoved")
                        .Subscribe(_ => OnPropertyChanged("HeaderInfoModel")));
            }
            Disposables.Add(_loyaltyPointHolder.Changed.Subscribe(x => UpdateLoyaltyPoint(x.Item)));
        }

        private void UpdateLoyaltyPoint(ParameterIndexedValue loyalty)
        {
            // A missing value counts as 0 points.
            LoyaltyPoint = loyalty == null ? 0 : loyalty.Value;
        }
    } 
}
