/*
 * Returns the drama trigger conditions of one given condition type.
 */
using System.Collections.Generic;

namespace Belsavio.DataModels {
	public interface IDramaTriggerConditionProvider {
		IEnumerable<DramaTriggerCondition> GetConditions(DramaTriggerConditionType type);
	}
}
