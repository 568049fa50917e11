/*
 * Model for the rally attack dialog, built from a destination, promoter info, the current
 * repository and an optional preferred duration id. Most properties read through to PromoterInfo
 * or Destination at get time. HasEnoughCost asks the repository on every read. After the first
 * attach it raises a HasEnoughCost change every second and on every resource change, so the dialog
 * re-checks affordability even though the cost itself stays fixed.
 */
using System;
using System.Linq;
using GeneratedCommon.Data;
using Belsavio.DataModels;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI;
using UniRx;

namespace Belsavio.Pages.Field
{
    public class FieldRallyAttackPromotionDialogModel : WelneLio.ComponentModel.DisposeOnDetachingBindableBase
    {
        private ICurrentRepository _current;
        public FieldRallyAttackPromotionDialogModel(FieldDetail destination, RallyAttackPromoterInfo promoterInfo,
            ICurrentRepository current, int? durationMasterId)
        {
            _current = current;
            Destination = destination;
            // Power is set only for empire destinations. For any other type it stays null, which
            // makes the dialog hide its power row.
            if (Destination.Discriminator == FieldDetailType.Empire)
                Power = ((FieldDetailEmpire) Destination).Power;
            PromoterInfo = promoterInfo;              
            Durations = new SelectableCollection<RallyAttackPromotionDurationInfo>(PromoterInfo.Durations, true);
            // When an id is given and matches an entry, that entry becomes selected. With no id or
            // no match, the collection keeps its own initial selection. For example, with duration
            // ids 1, 2 and 3 and durationMasterId 2, SelectedIndex becomes 1.
            if(durationMasterId.HasValue)
            {
                var defaultDurationInfo =  Durations.FirstOrDefault(x=> x.Id == durationMasterId && durationMasterId.HasValue);
                if(defaultDurationInfo!=null)
                    Durations.SelectedIndex =  Durations.IndexOf(defaultDurationInfo);
            }
        }

        #region Properties

        #region Destination

        public FieldDetail Destination
        {
            get;
            private set;
        }

        #endregion
        
        #region PromoterInfo

        public RallyAttackPromoterInfo PromoterInfo
        {
            get;
            private set;
        }

        #endregion

        /// <summary>
        /// Runs on the first attach only. The interval update and the resource subscription both
        /// call UpdateInterval, and the subscription is kept in Disposables.
        /// </summary>
        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching(); 
            this.AddIntervalUpdate(this.UpdateInterval, TimeSpan.FromSeconds(1)); 
            Disposables.Add(_current.ResourceChanged
                .Subscribe(_ =>
                {
                    UpdateInterval();
                }));
        }

        void UpdateInterval()
        {
            // Raises a change without storing anything. The dialog's handler then reads
            // HasEnoughCost again, which queries the repository afresh.
            OnPropertyChanged("HasEnoughCost");
        }

        public IUser User
        {
            get { return Destination.User; }
        }

        public long? Power { get; private set; }

        public int TroopsCount
        {
            get { return PromoterInfo.TroopsCount; }
        }

        public int SoldierCapacity
        {
            get { return PromoterInfo.SoldierCapacity; }
        }

        public long RallyAttackCost
        {
            get { return PromoterInfo.RallyAttackCost.Value; }
        }

        /// <summary>
        /// The full RallyAttackCost is passed to the repository rather than only its numeric Value
        /// shown by RallyAttackCost.
        /// </summary>
        public bool HasEnoughCost
        {
            get { return _current.HasEnough(PromoterInfo.RallyAttackCost); }
        }

        public SelectableCollection<RallyAttackPromotionDurationInfo> Durations { get; private set; }

        #endregion
    }
}
