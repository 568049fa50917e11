/*
 * Maps a scout grade to a cumulative set of ScoutAbility flags and tests flags with a bitwise AND.
 */
namespace Belsavio.DataModels
{
    public static class ScoutAbilityExtensions
    {
        /// <summary>
        /// True when any bit of target is set, so a multi-flag target needs only one of its flags
        /// to match.
        /// </summary>
        public static bool HasFlag(this ScoutAbility ability, ScoutAbility target) => (ability & target) != 0;
        /// <summary>
        /// Each grade adds one flag to all lower ones: grade 3 gives Resource, SoldierQuantity and
        /// SoldierDetail. Grade 0 or below gives no flags, and any grade above 8 gives the same set
        /// as 8.
        /// </summary>
        public static ScoutAbility GetAbility(int grade)
        {
            var ret = (ScoutAbility)0;
            if (grade >= 1) ret |= ScoutAbility.Resource;
            if (grade >= 2) ret |= ScoutAbility.SoldierQuantity;
            if (grade >= 3) ret |= ScoutAbility.SoldierDetail;
            if (grade >= 4) ret |= ScoutAbility.Valiant;
            if (grade >= 5) ret |= ScoutAbility.Reinforcement;
            if (grade >= 6) ret |= ScoutAbility.ReinforcementUser;
            if (grade >= 7) ret |= ScoutAbility.Building;
            if (grade >= 8) ret |= ScoutAbility.Boost;
            return ret;
        }
    }
}
