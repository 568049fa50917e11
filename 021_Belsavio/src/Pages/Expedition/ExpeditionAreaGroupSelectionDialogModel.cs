using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using WelneLio.ComponentModel;
using Belsavio.Models;

namespace Belsavio.Pages.Expedition
{
    public class ExpeditionAreaGroupSelectionDialogModel : DisposeOnDetachingBindableBase
    {
        public ExpeditionAreaGroupSelectionDialogModel(ExpeditionModel expeditionModel)
        {
            this._expeditionModel = expeditionModel;
        }

        public ExpeditionAreaGroupSelectionDialogContentModel[] ContentModels
        {
            get { return this._value.ContentModels; }
            set
            {
                this.SetProperty(ref this._value.ContentModels, value, ContentModelsProperty);
            }
        }
        private static readonly PropertyChangedEventArgs ContentModelsProperty = new PropertyChangedEventArgs("ContentModels");

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();

            // Built once on first attach and materialised to an array, so later changes to the
            // collection statuses are not reflected until a new model is created.
            this.ContentModels = this.CreateContentModels().ToArray();
        }

        /// <summary>
        /// Yields one content model per area group, in the order of AreaGroupMasters.
        /// </summary>
        private IEnumerable<ExpeditionAreaGroupSelectionDialogContentModel> CreateContentModels()
        {
            foreach (var areaGroupMaster in this._expeditionModel.AreaGroupMasters)
            {
                var destinations = areaGroupMaster.Areas.SelectMany(x => x.Nodes.Select(y => y.ExpeditionDestinationMaster));
                // A status counts toward a group when its destination Id matches any node
                // destination in the group's areas; the result is how many of those statuses have
                // a completed ability. destinations is re-enumerated for every status.
                var collectionStatus = this._expeditionModel.ExpeditionCollectionStatuses.Items.Where(x => destinations.Any(d => d.Id == x.ExpeditionDestinationMaster.Id)).Count(x => x.IsExpeditionAbilityCompleted());
                yield return new ExpeditionAreaGroupSelectionDialogContentModel(areaGroupMaster, collectionStatus);
            }
        }

        /// <summary>
        /// Backing storage for the notifying properties; SetProperty writes through the struct
        /// field by reference.
        /// </summary>
        private struct NotifyRecord
        {
            public ExpeditionAreaGroupSelectionDialogContentModel[] ContentModels;
        }
        private NotifyRecord _value;

        private ExpeditionModel _expeditionModel;
    }
}
