/*
 * Holds an ability filter choice, which is a body part and the selected ability entries, and
 * offers a validity check and a projection of those entries to their codes.
 */
using System.Linq;
using TaskNavigation;
using TaskNavigation.Navigatables.Dialogs;
using UniRx;

namespace Belsavio
{
	public struct AbilityFilterCondition
	{
		public AbilityFilterCondition(DataModels.BodyPart bodyPart, DataModels.AbilityDisplayMaster[] abilities)
		{
			SelectedBodyPart = bodyPart;
			SelectedAbilities = abilities;
		}

		public DataModels.BodyPart SelectedBodyPart { get; private set; }
		public DataModels.AbilityDisplayMaster[] SelectedAbilities { get; private set; }

		public bool IsValid => SelectedAbilities.EmptyIfNull().Any();

		/// <summary>
		/// Builds a new array on every read, in the same order as SelectedAbilities.
		/// </summary>
		public DataModels.AbilityCode[] AbilityCodes => SelectedAbilities.Select(x => x.Code).ToArray();
	}
}
