/*
 * Holds a fixed view of one template master together with the abilities it shows, whether it is
 * unlocked, and the condition or template level it asks for. The internal constructor sets every
 * value once, and no member changes them afterwards.
 */
using System.Collections.Generic;
using Belsavio.DataModels.Internal;

namespace Belsavio.DataModels
{
    public class ValiantCoreAbility
    {
        public ValiantTemplateMaster TemplateMaster { get; }
        public IEnumerable<AbilityDisplay> Abilities { get; }
        public string RequiredCondition { get; }
        public int? RequiredTemplateLevel { get; }
        public bool IsUnlocked { get; }

        internal ValiantCoreAbility(
            ValiantTemplateMaster templateMaster,
            IEnumerable<AbilityDisplay> abilities,
            bool isUnlocked,
            string requiredCondition,
            int? requiredTemplateLevel)
        {
            TemplateMaster = templateMaster;
            Abilities = abilities;
            IsUnlocked = isUnlocked;
            RequiredCondition = requiredCondition;
            RequiredTemplateLevel = requiredTemplateLevel;
        }
    }
}
