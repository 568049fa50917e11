/*
 * Exposes expedition state from an ExpeditionModel to the flying ship building view. On first
 * attach it relays each change of the expeditioner job holder as a PropertyChanged for
 * ExpeditionerRelatedJob. CityBuildingFlyingShipContent listens for that name. The two Read
 * methods forward to the expedition model once the view has played an animation.
 */
using WelneLio;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.Models;
using System;
using System.Linq.Expressions;

namespace Belsavio.Pages.City
{
	public class CityBuildingFlyingShipContentModel : CityBuildingContentModel
	{
        private ExpeditionModel _expeditionModel;

        public CityBuildingFlyingShipContentModel(CityPlace place, InventoryItemHolder<JobContentModel> relatedBuildingJob, ExpeditionModel expeditionModel) : base(place, relatedBuildingJob)
        {
            _expeditionModel = expeditionModel;
        }

        /// <summary>
        /// Fetched from the expedition model on every access; no holder is cached here.
        /// </summary>
        public InventoryItemHolder<JobContentModel> ExpeditionerRelatedJobs
        {
            get { return _expeditionModel.GetExpeditionerRelatedJobs(); }
        }

        public JobContentModel ExpeditionerRelatedJob
        {
            get { return ExpeditionerRelatedJobs.Item; }
        }

        public bool ShouldShowDepartureAnimation
        {
            get { return _expeditionModel.IsUnreadDepartureAnimation; }
        }

        public bool ShouldShowArrivalAnimation
        {
            get { return _expeditionModel.ShouldShowArrivalAnimation; }
        }

        /// <summary>
        /// False when the holder is empty. True only when the held job's Job is a JobExpedition.
        /// </summary>
        public bool HasExpeditionJob
        {
            get
            {
                if (ExpeditionerRelatedJobs.Item == null)
                {
                    return false;
                }
                return ExpeditionerRelatedJobs.Item.Job as JobExpedition != null;
            }
        }

        /// <summary>
        /// Every Changed event of the holder, whatever its action, raises the same property name.
        /// The subscription is kept in Disposables.
        /// </summary>
        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            Disposables.Add(ExpeditionerRelatedJobs.Changed.Subscribe(() =>
                OnPropertyChanged("ExpeditionerRelatedJob")));
        }

        public void ReadDepartureAnimation()
        {
            _expeditionModel.ReadDepartureAnimation();
        }

        public void ReadArrivalAnimation()
        {
            _expeditionModel.ReadArrivalAnimation();
        }
    }
}
