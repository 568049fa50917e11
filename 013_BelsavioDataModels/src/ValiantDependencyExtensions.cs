/*
 * Decides whether the template and optional skin that a dependency needs will be available to the
 * player. Either the ValiantRepository already reports them unlocked, or the same reward list
 * contains an unlock for them. The template is checked first and the skin second, and the first
 * missing one is returned.
 */
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public static class ValiantDependencyExtensions
    {
        /// <summary>
        /// 依存するスキン・テンプレート情報を抜き出して、プレイヤーがそれらアイテムを手に入れているかどうかを判定して返す
        /// </summary>
        public static ValiantDependencyCondition GetCondition( this IValiantDependency dependency, ValiantRepository repository, IEnumerable<RewardPlan> rewards )
        {
            // The template passes if any RewardPlanValiantUnlock in the list has a matching
            // template id, or if the repository reports it unlocked. TemplateLocked is returned
            // only when both checks fail.
            if( !rewards
                     .OfType<RewardPlanValiantUnlock>()
                     .Where( r => r.ValiantTemplateMaster.Id == dependency.TemplateMaster.Id )
                     .Any()
                && !repository.IsUnlocked( dependency.TemplateMaster.Id ) )
            {
                return ValiantDependencyCondition.TemplateLocked;
            }

            // When SkinTemplate is null, comparing an int with a null id is always false. The
            // result is then unused anyway, because the check below requires a skin.
            bool isUnlockedTemplateSkin = rewards
                                          .OfType<RewardPlanValiantSkinUnlock>()
                                          .Where( r => r.ValiantTemplateMaster.Id == dependency.TemplateMaster.Id )
                                          .Where( r => r.SkinTemplateId == dependency.SkinTemplate?.Id )
                                          .Any();

            // For example, a dependency needing skin 2 of template 10 passes if the list has a
            // skin unlock for (10, 2) or the repository reports that skin unlocked. Otherwise
            // SkinTemplateLocked is returned.
            if( dependency.SkinTemplate != null
                && !isUnlockedTemplateSkin
                && !repository.IsUnlockedSkin( dependency.TemplateMaster.Id, dependency.SkinTemplate.Id ) )
            {
                return ValiantDependencyCondition.SkinTemplateLocked;
            }

            return ValiantDependencyCondition.Enough;
        }

        public enum ValiantDependencyCondition
        {
            TemplateLocked = 0,    // 依存するテンプレートがロックされている
            SkinTemplateLocked, // 依存するテンプレートのスキンがロックされている
            Enough,             // ロックされていない
        }
    }
}
