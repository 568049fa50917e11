/*
 * Maps watchtower grades to cumulative abilities and finds the lowest grade that grants a given
 * ability. GetFirstLearningGrade reuses GetAbility and HasFlag over grades 1 to 6.
 */
using System;
using System.Linq;

namespace Belsavio.DataModels
{
    public static class WatchtowerExtensions
    {
        /// <summary>
        /// Any shared bit counts, so a target made of several flags matches if one of them is
        /// present.
        /// </summary>
        public static bool HasFlag(this WatchtowerAbility ability, WatchtowerAbility target)
        {
            return (ability & target) != 0;
        }

        public static WatchtowerAbility GetAbility(int grade)
        {
            // Each grade keeps the lower grades' abilities: grade 2 gives ShowAlert and
            // ShowRemainderTime. Grades below 1 give none, and those above 6 equal grade 6.
            var ability = (WatchtowerAbility)0;
            if (grade >= 1) ability |= WatchtowerAbility.ShowAlert;
            if (grade >= 2) ability |= WatchtowerAbility.ShowRemainderTime;
            if (grade >= 3) ability |= WatchtowerAbility.ShowUserNameAndPosition;
            if (grade >= 4) ability |= WatchtowerAbility.ShowEnemyQuantity;
            if (grade >= 5) ability |= WatchtowerAbility.ShowValiant;
            if (grade >= 6) ability |= WatchtowerAbility.ShowEnemyDetail;
            return ability;
        }

        public static int GetFirstLearningGrade(this WatchtowerAbility ability)
        {
            // Returns the first grade from 1 to 6 whose set shares a bit with the ability:
            // ShowEnemyQuantity gives 4. An ability no grade grants, such as 0, makes First throw
            // InvalidOperationException.
            return Enumerable.Range(1, 6).First(
                grade => HasFlag(GetAbility(grade), ability)
            );
        }
    }
}
