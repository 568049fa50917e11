using Belsavio.DataModels;
using static I2.Loc.ScriptLocalization;

namespace Belsavio.Views.Ranking
{
    /// <summary>
    /// The kinds of ranking a ranking dialog can show, and their titles.
    /// </summary>
    public static class RankingDialogTypeUtility
    {
        public const string AdjustWarTrace = nameof(AdjustWarTrace);

        public const string DefeatNpcEmpire = nameof(DefeatNpcEmpire);

        /// <summary>
        /// "Ranking" with the weekly label, for both display types: 006's terms hold no title per display type
        /// (none for the battle score or the defeat count), and both types are weekly.
        /// </summary>
        public static string GetTitle(this IRanking ranking, RankingDisplayType type)
        {
            return TermDefinition_Common.Ranking + TermDefinition_RankingView.WeeklyWithBrackets;
        }
    }
}
