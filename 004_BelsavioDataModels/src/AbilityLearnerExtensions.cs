/*
 * Extension methods that read derived values off an ability learner. They take watchtower and
 * scout abilities and research speed from its ability repositories, remaining skill points from a
 * valiant learner, and building data or the required repository from a research learner. A learner
 * of the wrong kind gets null or 0 instead of an error.
 */
using System.Linq;

using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public static class AbilityLearnerExtensions
    {
        public static WatchtowerAbility WatchtowerAbility(this IAbilityLearner x)
        {
            // Takes the highest watchtower value across every ability repository of the learner,
            // then converts that single value with GetAbility.
            var value = x.Abilities.Max(r => r.Abilities.Get(AbilityCode.Watchtower.With(AbilityType.Value)));
            var ability = value.GetAbility();
            return ability;
        }

        public static ScoutAbility ScoutAbility(this IAbilityLearner x)
        {
            var value = x.Abilities.Max(r => r.Abilities.Get(AbilityCode.Scout.With(AbilityType.Value)));
            var ability = value.GetAbility();
            return ability;
        }

        public static int ResearchSpeed(this IAbilityLearner x) => x.Abilities.GetBoostedGain(ParameterCode.ResearchSpeed.Ability());

        /// <summary>利用可能なスキルポイントの取得</summary>
        public static INotifyItemChangedItem<ValiantAvailablePoint> GetAvailablePoint(this IAbilityLearner learner, int treeId)
        {
            // Only valiant learners have skill points, so any other learner gets null rather than
            // an empty holder.
            if (!(learner is IValiantAbilityLearner valiantLearner))
                return null;

            // Maps the observed valiant to a ValiantAvailablePoint made from its id and the points
            // it has left in this tree.
            return valiantLearner.Valiant.Select(v =>
            {
                var point = v.GetAvailableSkillPoint(treeId);
                return new ValiantAvailablePoint(v.Id, point);
            });
        }

        public static int GetBuildingMasterId(this IAbilityLearner x)
        {
            // A learner that is not a research learner and a missing building both fall through
            // the null-conditional chain, and the int? cast lets ?? turn either case into 0.
            return (int?)(x as IResearchAbilityLearner)?.GetBuilding()?.MasterId ?? 0;
        }

        public static int GetBuildingGrade(this IAbilityLearner x)
        {
            return (int?)(x as IResearchAbilityLearner)?.GetBuilding()?.Grade ?? 0;
        }

        public static RequiredRepository GetRequiredRepository(this IAbilityLearner x)
        {
            return (x as IResearchAbilityLearner)?.RequiredRepository;
        }
    }
}
