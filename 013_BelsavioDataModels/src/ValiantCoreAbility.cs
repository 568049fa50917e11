/*
 * Holds an immutable snapshot of one core ability slot of a valiant template: its ability
 * displays, whether it is unlocked, the condition text, and optional level, item or skin template
 * requirements. The constructor is internal, so only code in the same assembly can create one, and
 * every property is get-only.
 */
using System.Collections.Generic;

namespace Belsavio.DataModels
{
    public class ValiantCoreAbility
    {
        /// <summary>
        /// The last three parameters are optional and stay null when a caller omits them.
        /// </summary>
        internal ValiantCoreAbility(
            ValiantTemplateMaster templateMaster,
            IEnumerable<AbilityDisplay> abilities,
            bool isUnlocked,
            string requiredCondition,
            ProviderType abilityProviderType,
            int? requiredTemplateLevel = null,
            BuyableItemId requiredItemId = null,
            int? valiantSkinTemplateId = null)
        {
            AbilityProviderType = abilityProviderType;
            TemplateMaster = templateMaster;
            Abilities = abilities;
            IsUnlocked = isUnlocked;
            RequiredCondition = requiredCondition;
            RequiredTemplateLevel = requiredTemplateLevel;
            RequiredItemId = requiredItemId;
            ValiantSkinTemplateId = valiantSkinTemplateId;
        }

        public ProviderType AbilityProviderType { get; }

        public ValiantTemplateMaster TemplateMaster { get; }

        public int? ValiantSkinTemplateId { get; }

        /// <summary>
        /// The sequence is stored as given, so a lazy sequence is evaluated again on each
        /// enumeration.
        /// </summary>
        public IEnumerable<AbilityDisplay> Abilities { get; }

        public string RequiredCondition { get; }

        public int? RequiredTemplateLevel { get; }

        public BuyableItemId RequiredItemId { get; }

        public bool IsUnlocked { get; }

        public enum ProviderType
        {
            /// <summary>
            /// フレンドシップポイントレベルアビリティ
            /// </summary>
            FriendshipPointLevel,

            /// <summary>
            /// テンプレートレベルアビリティ
            /// </summary>
            TemplateGrade,

            /// <summary>
            /// 上記以外のアビリティ
            /// </summary>
            Core,
        }
    }
}
