/*
 * Pairs a skin template with a flag saying whether it is unlocked.
 */
namespace Belsavio.DataModels
{
    public struct VisibleValiantSkinTemplate
    {
        public ValiantSkinTemplate SkinTemplate { get; }
        public int? SkinTemplateId => SkinTemplate?.Id;
        public bool IsUnlocked { get; }

        public VisibleValiantSkinTemplate(ValiantSkinTemplate skinTemplate, bool isUnlocked)
        {
            SkinTemplate = skinTemplate;
            IsUnlocked = isUnlocked;
        }

        /// <summary>
        /// A null template marked as unlocked stands for the default skin, and SkinTemplateId is
        /// then null.
        /// </summary>
        public static VisibleValiantSkinTemplate DefaultSkin => new VisibleValiantSkinTemplate(null, true);
    }
}
