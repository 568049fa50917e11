namespace Belsavio.DataModels
{
    public static class MainQuestExtensions
    {
        /// <summary>
        /// True while the quest belongs to the single player tutorial; a quest without main quest settings does not.
        /// </summary>
        public static bool IsSinglePlayerTutorial(this MainQuest quest) =>
            quest?.MainQuestMaster != null && quest.MainQuestMaster.TutorialType == TutorialType.SinglePlayer;
    }
}
