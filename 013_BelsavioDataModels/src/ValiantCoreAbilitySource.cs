/*
 * An ability source for a valiant template that is gated by a friendship point level. Its
 * condition and template grade always return null, and the constructor always supplies a non-null
 * friendship level.
 */
using System.Collections.Generic;

namespace Belsavio.DataModels
{
	internal struct ValiantCoreAbilitySource : IValiantCoreAbilitySource
    {
		public string RequiredCondition => null;
		public int? RequiredTemplateGrade => null;
		public int ValiantTemplateId { get; }
		public IEnumerable<AbilityIndexedValue> Abilities { get; }
		public int? RequiredFriendshipPointLevelLevel { get; }

		internal ValiantCoreAbilitySource(int valiantTemplateId, IEnumerable<AbilityIndexedValue> abilities, int requiredFriendshipPointLevelLevel)
		{
			ValiantTemplateId = valiantTemplateId;
			Abilities = abilities;
			RequiredFriendshipPointLevelLevel = requiredFriendshipPointLevelLevel;
		}
	}
}
