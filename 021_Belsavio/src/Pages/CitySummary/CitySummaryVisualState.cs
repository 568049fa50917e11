/*
 * Integer codes for the city summary's visual states, with Close as 0 and the summary sections
 * numbered 1 to 5.
 */
namespace Belsavio.Pages.CitySummary
{
	internal class CitySummaryVisualState
	{
		public const int Close = 0;

		public const int CitySummary = 1;

		public const int CitySummarySoldier = 2;

		public const int CitySummaryResource = 3;

		public const int CitySummaryBuilding = 4;

		public const int CitySummaryExpedition = 5;
	}
}
