/*
 * Represents one troop skin in the selection lists. It holds the skin's master record and its
 * unlock reward plan. It also holds two flags, in use and locked, which raise property-change
 * notifications when set through their properties.
 */
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using UniRx;
using System.ComponentModel;

namespace Belsavio.Pages.TroopsSkinSelection
{
    public class TroopsSkinSelectionContentModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Both flags are kept in one struct field so SetProperty can take a ref to each member.
        /// </summary>
        private NotifyRecord _value;

        /// <summary>
        /// These event args are cached, so every change notification reuses one instance instead of
        /// allocating a new one.
        /// </summary>
        private static readonly PropertyChangedEventArgs IsSelectedProperty = new PropertyChangedEventArgs("IsSelected");
        private static readonly PropertyChangedEventArgs IsLockedProperty = new PropertyChangedEventArgs("IsLocked");

        private struct NotifyRecord
        {
            public bool IsSelected;
            public bool IsLocked;
        }

        public TroopsSkinSelectionContentModel(int index, TroopsSkinMaster master, bool isSelected, bool isLocked)
        {
            // The reward plan is worked out from the master once, at construction.
            Reward     = master.ToRewardPlan();
            Master     = master;
            IsSelected = isSelected;
            IsLocked   = isLocked;
        }

        public bool IsSelected
        {
            get
            {
                return _value.IsSelected;
            }
            set
            {
                SetProperty(ref _value.IsSelected, value, IsSelectedProperty);
            }
        }

        public bool IsLocked
        {
            get
            {
                return _value.IsLocked;
            }
            set
            {
                SetProperty(ref _value.IsLocked, value, IsLockedProperty);
            }
        }

        public RewardPlanTroopsSkinUnlock Reward { get; private set; }

        public TroopsSkinMaster Master { get; private set; }
    }
}
