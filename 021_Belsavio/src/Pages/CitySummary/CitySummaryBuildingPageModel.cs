/*
 * Carries the shared group model to the building page, which reads it during initialization.
 */
namespace Belsavio.Pages.CitySummary
{
    public class CitySummaryBuildingPageModel
    {
        public CitySummaryBuildingPageModel(CitySummaryGroupModel groupModel)
        {
            GroupModel = groupModel;
        }

        internal CitySummaryGroupModel GroupModel { get; set; }
    }
}
