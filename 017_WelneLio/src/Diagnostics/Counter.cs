using System.Diagnostics;

namespace WelneLio.Diagnostics
{
    /// <summary>
    /// <セクション:カウンター>
    /// DEBUG時のみカウントするカウンター
    /// </summary>
    public struct Counter
    {
        /// <summary>
        /// <プロパティ:カウント>
        /// カウントの取得
        /// </summary>
        public int Count { get; private set; }

        /// <summary>
        /// <メソッド:カウントアップ>
        /// DEBUG時のみ1カウントを増やします
        /// </summary>
        [Conditional("DEBUG")]
        public void CountUp()
        {
            // Count is a plain int with no overflow check, so past int.MaxValue it wraps to
            // negative. Being a struct, calls on a copy leave the original unchanged.
            Count += 1;
        }

        /// <summary>
        /// <:メソッド:リセット>
        /// 0カウントにします。
        /// </summary>
        [Conditional("DEBUG")]
        public void Reset()
        {
            // Calls to this method are removed entirely from non-DEBUG builds, so any arguments or
            // side effects at the call site are also skipped.
            Count = 0;
        }
    }
}
