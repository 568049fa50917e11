/*
 * A flag set of sufficiency tests; Always is -1 with every bit set, so Always.HasFlag holds for
 * each other member.
 */
namespace Belsavio.DataModels
{
    [System.Flags()]
    public enum SufficiencyCondition
    {
        Always = -1,

        Lack = 1, // 不足している
        Enough = 2, // 不足していない
        DontCare = 4, // 足りているかではない時
    }
}
