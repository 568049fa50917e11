/*
 * Integer IDs for the hero page's visual states, kept as constants so they can serve as switch
 * case labels.
 */
using WelneLio;

namespace Belsavio.Pages.Valiant
{
	internal class ValiantVisualState
	{
		public const int Close = 0;
		public const int Valiant = 1;
		public const int ValiantSkillTree = 2;
		public const int ValiantSelection = 3;
		public const int ValiantOthers = 4;
		public const int ValiantStatus = 5;
		public const int ValiantFriendshipPointStory = 6;
		public const int ValiantConfirmation = 7;
		public const int ValiantSummon = 8;
		public const int ValiantSealed = 9;
		public const int ValiantCaptured = 10;
		public const int ValiantSkinSelection = 11;
		public const int ValiantEquipmentSuiteSymbolSelection = 12;
		public const int ValiantEquipmentSuiteSwap = 13;
		/// <summary>
		/// The numbering jumps here: these two sit at 103 and 111, outside the run from 0 to 13.
		/// </summary>
		public const int ValiantStorySelection = 103;
		public const int ValiantSkinStorySelection = 111;
	}
}
