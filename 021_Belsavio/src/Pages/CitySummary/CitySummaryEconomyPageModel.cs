/*
 * Data context for the economy page, carrying the group model that the page asks for its view
 * model.
 */
namespace Belsavio.Pages.CitySummary
{
	public class CitySummaryEconomyPageModel
	{
		internal CitySummaryGroupModel GroupModel {get;set;}
		public CitySummaryEconomyPageModel(CitySummaryGroupModel groupModel)
		{
			GroupModel = groupModel;
		}
	}
}
