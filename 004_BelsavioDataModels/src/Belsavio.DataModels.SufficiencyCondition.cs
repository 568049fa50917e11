/*
 * Tests whether two SufficiencyCondition flag values share any bit; a null side is treated as
 * every bit set.
 */
namespace Belsavio.DataModels
{
    public static class SufficiencyConditionExtensions
    {
        /// <summary>
        /// 現状の条件と、必要な条件が一致しているかを確認して、一致していたらTrueを返す
        /// （現状）国力と討伐戦に勝利している（Cond1）　→　何もしなくて良い（すべてクリアしているから）　この場合、必要な条件を達成しているので「クリアしている」としてTrueを返す
        /// （現状）討伐戦に勝利している（Cond2）→　指令を行う　この場合、必要な条件を達成しているので「クリアしている」としてTrueを返す
        /// (現状）なにもしていない（Cond3）　→　指令を行う　この場合、条件を満たしていないので「クリアしていない」としてFalseを返す
        /// </summary>
        public static bool IsMatch(this SufficiencyCondition? x, SufficiencyCondition? y)
        {
            // Casting -1 sets all bits, so a null argument matches any nonzero flag value.
            return (x ?? unchecked((SufficiencyCondition)(-1))).IsMatch(y ?? unchecked((SufficiencyCondition)(-1)));
        }

        public static bool IsMatch(this SufficiencyCondition x, SufficiencyCondition y)
        {
            // For example, 1 and 3 share bit 1 and match, 1 and 2 do not, and zero never matches
            // anything.
            return (x & y) != 0;
        }

    }
}
