/*
 * Page model for the expedition page. The constructor turns each ability code group of the
 * expedition master into an accordion content model and stores the results as an array. Changes to
 * ContentModels go through SetProperty with cached event args, so the bound page refreshes its
 * list.
 */
namespace Belsavio.Pages.CitySummary
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using GeneratedCommon.Data;

    public class CitySummaryExpeditionPageModel : BindableBase
    {
        /// <summary>
        /// Backing storage for bindable properties, passed by reference into SetProperty.
        /// </summary>
        private NotifyRecord _value;

        public CitySummaryExpeditionPageModel(CitySummaryGroupModel groupModel)
        {
            GroupModel = groupModel;

            // ToArray runs the query once, so the group models are created here and not again on
            // each read.
            ContentModels = CreateAbilityAccordionContentModels().ToArray();
        }

        /// <summary>
        /// Shared args instance. Its name must match the "ContentModels" case the page switches on.
        /// </summary>
        private static readonly PropertyChangedEventArgs ContentModelsProperty = new PropertyChangedEventArgs("ContentModels");
        public AbilityAccordionContentModel[] ContentModels
        {
            get { return _value.ContentModels; }
            set { SetProperty(ref _value.ContentModels, value, ContentModelsProperty); }
        }

        private CitySummaryGroupModel GroupModel { get; set; }

        private IEnumerable<AbilityAccordionContentModel> CreateAbilityAccordionContentModels()
        {
            // Only the group at index 0 gets true for the third constructor argument. Every other
            // group gets false.
            return GroupModel.CityAbility.MasterRepository.SmallMasterExpedition.AbilityCodeGroups.Select((group, index) => new AbilityAccordionContentModel(group, GroupModel.CityAbility, index == 0));
        }

        private struct NotifyRecord
        {
            public AbilityAccordionContentModel[] ContentModels;
        }
    }
}
