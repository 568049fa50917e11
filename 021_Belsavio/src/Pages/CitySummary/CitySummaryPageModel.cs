/*
 * Carries the shared group model into the summary hub page.
 */
namespace Belsavio.Pages.CitySummary
{
    public class CitySummaryPageModel
    {
        public CitySummaryPageModel(CitySummaryGroupModel groupModel)
        {
            GroupModel = groupModel;
        }

        internal CitySummaryGroupModel GroupModel { get; set; }
    }
}
