/*
 * Carries the shared group model to the resource page, which reads it during initialization.
 */
namespace Belsavio.Pages.CitySummary
{
    public class CitySummaryResourcePageModel
    {
        public CitySummaryResourcePageModel(CitySummaryGroupModel groupModel)
        {
            GroupModel = groupModel;
        }

        internal CitySummaryGroupModel GroupModel { get; set; }
    }
}
