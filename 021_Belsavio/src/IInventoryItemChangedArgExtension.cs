/*
 * Tells whether a change to the job inventory involves an operational job, checking the single
 * changed item first and then the new and old item lists.
 */
using WelneLio.Inventories;
using Belsavio.DataModels;
using System.Linq;

namespace Belsavio {
    /// インベントリ変更イベントの拡張メソッドを記述した静的クラス。
    public static class IInventoryItemChangedArgExtension {
        //運用体に関わるジョブかどうかを判定する
        public static bool IsOperationalJob(this IInventoryItemChangedArg<Job> arg) {
            if (arg.Item is IOperationalJob) {
                return true;
            }

            // A null NewItems or OldItems list is skipped. An IOperationalJob in either list gives
            // true; otherwise the result is false.
            if (arg.NewItems != null) {
                if (arg.NewItems.Any(x => x is IOperationalJob)) {
                    return true;
                }
            }

            if (arg.OldItems != null) {
                if (arg.OldItems.Any(x => x is IOperationalJob)) {
                    return true;
                }
            }

            return false;
        }
    }

}
