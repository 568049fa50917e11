/*
 * Pairs a valiant template master with a flag saying whether it is unlocked; both are read-only
 * after construction.
 */
namespace Belsavio.DataModels
{
    public struct VisibleValiantTemplateMaster
    {
        public ValiantTemplateMaster TemplateMaster { get; }
        public bool IsUnlocked { get; }

        public VisibleValiantTemplateMaster(ValiantTemplateMaster templateMaster, bool isUnlocked)
        {
            TemplateMaster = templateMaster;
            IsUnlocked = isUnlocked;
        }
    }
}
