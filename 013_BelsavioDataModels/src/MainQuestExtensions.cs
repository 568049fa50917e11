namespace Belsavio.DataModels
{
	public static class MainQuestExtensions
	{
		/// <summary>
		/// The main quest is in the single player part of the tutorial; false once there is no main quest.
		/// </summary>
		public static bool IsSinglePlayerTutorial(this MainQuest quest) => quest?.MainQuestMaster?.TutorialType == TutorialType.SinglePlayer;
	}
}
