/*
 * Maps a scout grade to its cumulative set of scout abilities and tests ability flags.
 */
using Belsavio.DataModels;

namespace Belsavio.DataModels
{
    public static class ScoutAbilityExtensions
    {
        public static bool HasFlag(this ScoutAbility ability, ScoutAbility target)
        {
            // True when any bit is shared, so a multi-flag target matches if even one of its flags
            // is present.
            return (ability & target) != 0;
        }

        public static ScoutAbility GetAbility(int grade)
        {
            // Grades add up: grade 3 gives Resource, SoldierQuantity and SoldierDetail. Grade 0 or
            // less gives no flags, and any grade above 8 equals grade 8.
            var ability = (ScoutAbility)0;
            if (grade >= 1) ability |= ScoutAbility.Resource;
            if (grade >= 2) ability |= ScoutAbility.SoldierQuantity;
            if (grade >= 3) ability |= ScoutAbility.SoldierDetail;
            if (grade >= 4) ability |= ScoutAbility.Valiant;
            if (grade >= 5) ability |= ScoutAbility.Reinforcement;
            if (grade >= 6) ability |= ScoutAbility.ReinforcementUser;
            if (grade >= 7) ability |= ScoutAbility.Building;
            if (grade >= 8) ability |= ScoutAbility.Boost;
            return ability;
        }
    }
}
