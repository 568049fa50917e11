/*
 * Smithy info kinds: Craft (1) or InstanceAbilityRedraw (2).
 */
namespace Belsavio.DataModels
{
    public enum SmithyInfoType
    {
        Craft               = 1,
        InstanceAbilityRedraw = 2, // 属性再抽選
    }
}
