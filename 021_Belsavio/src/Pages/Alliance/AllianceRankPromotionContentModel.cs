/*
 * Immutable pair describing one rank option: the rank number and whether it may be chosen.
 */
namespace Belsavio.Pages.Alliance
{
	public class AllianceRankPromotionContentModel
	{
		public AllianceRankPromotionContentModel(int rank, bool enabled)
		{
			this.Rank = rank;
			this.Enabled = enabled;
		}

		public int Rank { get; private set; }

		public bool Enabled { get; private set; }
	}
}
