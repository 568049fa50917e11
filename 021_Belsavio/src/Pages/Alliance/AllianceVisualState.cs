/*
 * Integer ids for the alliance page's visual states, with 0 meaning Close and 1 to 14 naming the
 * main screens.
 */
namespace Belsavio.Pages.Alliance
{
	internal class AllianceVisualState
	{
		public const int Close = 0;
		public const int Alliance = 1;
		public const int AllianceCreation = 2;
		public const int AllianceRecommendation = 3;
		public const int AllianceReinforcement = 4;
		public const int AllianceProfile = 5;
		public const int AllianceGift = 6;
		public const int AllianceFieldBossHelpRequest = 7;
		public const int AllianceRecruitment = 8;
		public const int AllianceProfileEditing = 9;
		public const int AllianceSymbolSelection = 10;
		public const int AllianceAuthorityTable = 11;
		public const int AllianceBoard = 12;
		public const int AllianceBoardCreation = 13;
		public const int AllianceMission = 14;
		/// <summary>
		/// Negative, so it stays outside the 0 to 14 block.
		/// </summary>
		public const int AllianceMissionHistory = -1; // 仮のチュートリアル処理の為の仮置き.
		/// <summary>
		/// The 101 to 103 block sits apart from the main screens; two names describe a screen
		/// reached from another.
		/// </summary>
		public const int AllianceSymbolSelectionFromAllianceCreation = 101;
		public const int AllianceProfileFromAlliance = 102;
		public const int MarchFieldBoss = 103;
	}
}
