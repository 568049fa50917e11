/*
 * Model that turns the player's VIP point total into a rank parameter for display. It computes the
 * parameter from the current total at construction and recomputes it on each point notification
 * once first attached. Each computation builds a new VipRankParameter from the master data and the
 * total, and assigns it through the notifying setter the view listens to.
 */
namespace Belsavio.Views.Hero
{
    using Belsavio.DataModels;
    using Belsavio.Pages.Consumable;
    using WelneLio.ComponentModel;
    using WelneLio.Inventories;
    using System;
    using System.ComponentModel;

    public class ConsumableUseInfoVipPointContentModel
        : DisposeOnDetachingBindableBase,
            IConsumableUseHeaderContentModel,
            INotifyPropertyChanged
    {
        private NotifyRecord _value;
        private MasterRepository _masters;
        private INotifyItemChangedItem<long> _vipPoint;
        /// <summary>
        /// The master repository is kept because every later update needs it to build the rank
        /// parameter.
        /// </summary>
        public ConsumableUseInfoVipPointContentModel(
            MasterRepository masterRepository,
            INotifyItemChangedItem<long> vipPoint)
        {
            _masters = masterRepository;
            _vipPoint = vipPoint;
            // Computed immediately, so a value exists before attaching; point changes between
            // construction and first attach are not observed.
            Update(vipPoint.Item);
        }

private static readonly PropertyChangedEventArgs VipRankParameterProperty =
            new PropertyChangedEventArgs("VipRankParameter");
        public ILevelParameter VipRankParameter
        {
            get
            {
                return _value.VipRankParameter;
            }
            set
            {
                SetProperty(ref _value.VipRankParameter, value, VipRankParameterProperty);
            }
        }
        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            // The subscription starts only at first attach and is held in Disposables.
            Disposables.Add(_vipPoint.Changed.Subscribe(x =>
            {
                Update(x.Item);
            }));
        }
/// <summary>
/// Replaces the parameter object on every call, even when the rank itself does not change.
/// </summary>
private void Update(long value)
        {
            this.VipRankParameter = new VipRankParameter(
                _masters,
                value);
        }

private struct NotifyRecord
        {
            public ILevelParameter VipRankParameter;
        }
    }
}
