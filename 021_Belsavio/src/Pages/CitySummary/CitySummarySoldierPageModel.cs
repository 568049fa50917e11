/*
 * Carries the shared group model into the soldier detail page.
 */
namespace Belsavio.Pages.CitySummary
{
    public class CitySummarySoldierPageModel
    {
        public CitySummarySoldierPageModel(CitySummaryGroupModel groupModel)
        {
            GroupModel = groupModel;
        }

        internal CitySummaryGroupModel GroupModel { get; set; }
    }
}
