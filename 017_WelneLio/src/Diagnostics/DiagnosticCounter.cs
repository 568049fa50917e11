/*
 * Counter whose Count always reads zero; CountUp and Reset are empty and DEBUG-only.
 */
using System.Diagnostics;

namespace WelneLio.Diagnostics {
    public struct DiagnosticCounter {
        public int Count { get { return 0; } }

        [Conditional("DEBUG")]
        public void CountUp() { }

        [Conditional("DEBUG")]
        public void Reset() { }
    }

}
