using Belsavio.DataModels;

namespace Belsavio.Pages.Smithy
{
	/// <summary>
	/// One awakened ability offered by a redraw: the current one has no candidate id, the redrawn
	/// ones have theirs.
	/// </summary>
	public class SmithyRedrawInstanceAbilityCandidateContentModel
	{
		public SmithyRedrawInstanceAbilityCandidateContentModel(int? candidateId, AbilityDisplay abilityDisplay)
		{
			CandidateId = candidateId;
			AbilityDisplay = abilityDisplay;
		}

		public int? CandidateId { get; private set; }

		public AbilityDisplay AbilityDisplay { get; private set; }
	}
}
