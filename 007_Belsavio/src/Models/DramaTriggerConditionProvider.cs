/*
 * Looks up the drama trigger conditions stored for a condition type in a dictionary passed in at
 * construction.
 */
namespace Belsavio.Models {
    using System.Collections.Generic;
    using System.Linq;
    using Belsavio.DataModels;

    /// <summary>
    /// ドラマ用のトリガーの条件を管理します。
    /// </summary>
    public class DramaTriggerConditionProvider : IDramaTriggerConditionProvider {
        Dictionary<DramaTriggerConditionType, DramaTriggerCondition[]> _conditions;

        public DramaTriggerConditionProvider(Dictionary<DramaTriggerConditionType, DramaTriggerCondition[]> conditions) {
            _conditions = conditions;
        }

        public IEnumerable<DramaTriggerCondition> GetConditions(DramaTriggerConditionType type) {
            // A missing type makes GetValueOrDefault return null, which is passed through
            // EmptyIfNull.
            return _conditions.GetValueOrDefault(type).EmptyIfNull();
        }
    }
}
