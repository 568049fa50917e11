/*
 * Carries one flag that tells a valiant group whether to open on the skill tree, and instances
 * come only from its two factories.
 */
namespace Belsavio.Pages.Valiant
{
    public class ValiantGroupSetting
    {
        private ValiantGroupSetting()
        {
        }

        public bool RequiredSkillTree { get; private set; }

        public static ValiantGroupSetting ToMyValiant()
        {
            return new ValiantGroupSetting();
        }

        public static ValiantGroupSetting ToSkillTree()
        {
            // ToMyValiant leaves RequiredSkillTree at its default of false, while this factory
            // sets it to true.
            return new ValiantGroupSetting()
            {
                RequiredSkillTree = true
            };
        }
    }
}
