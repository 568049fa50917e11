using System.Linq;

namespace Belsavio.DataModels
{
	public static class WatchtowerExtensions
	{
        /// <summary>
        /// True if any of the target bits are set, not all of them.
        /// </summary>
        public static bool HasFlag(this WatchtowerAbility ability, WatchtowerAbility target)
        {
			return (ability & target) != 0;
        }

        /// <summary>
        /// Abilities build up: each grade keeps every lower grade's ability, so grade 3 shows the
        /// alert, remaining time, and name and position. Grades below 1 give no ability, and anything
        /// above 6 is the same as 6.
        /// </summary>
        public static WatchtowerAbility GetAbility(int grade)
        {
            var ability = (WatchtowerAbility)0;
            if (1 <= grade) ability |= WatchtowerAbility.ShowAlert;
            if (2 <= grade) ability |= WatchtowerAbility.ShowRemainderTime;
            if (3 <= grade) ability |= WatchtowerAbility.ShowUserNameAndPosition;
            if (4 <= grade) ability |= WatchtowerAbility.ShowEnemyQuantity;
            if (5 <= grade) ability |= WatchtowerAbility.ShowValiant;
            if (6 <= grade) ability |= WatchtowerAbility.ShowEnemyDetail;
            return ability;
        }
        public static int GetFirstLearningGrade(this WatchtowerAbility ability)
        {
            // Throws when the ability is not gained by grade 6, for example an empty ability.
            return Enumerable.Range(1, 6).First(grade => HasFlag(GetAbility(grade), ability));
        }
    }
}
