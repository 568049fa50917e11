/*
 * Result of the equipment suite menu: which action was chosen and for which suite id. The nested
 * classes fix the action type, so callers pass only the id. Swap has no nested class and is built
 * with the general constructor.
 */
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Pages.Valiant
{
    public class ValiantEquipmentSuiteMenuResult
    {
        /// <summary>
        /// Symbol and Swap are the values the menu dialog sends; ChangeCommonTop is sent by the
        /// menu model.
        /// </summary>
        public enum ResultType
        {
            Symbol,
            Swap,
            ChangeName,
            ChangeCommonTop
        }

        public ValiantEquipmentSuiteMenuResult(ResultType type, int suiteId)
        {
            Type = type;
            SuiteId = suiteId;
        }

        public ResultType Type { get; private set; }

        public int SuiteId { get; private set; }

        /// <summary>
        /// The set's symbol is to be chosen.
        /// </summary>
        public class Select : ValiantEquipmentSuiteMenuResult
        {
            public Select(int suiteId) : base(ResultType.Symbol, suiteId) { }
        }

        public class ChangeName : ValiantEquipmentSuiteMenuResult
        {
            public ChangeName(int suiteId) : base(ResultType.ChangeName, suiteId) { }
        }

        public class ChangeCommonTop : ValiantEquipmentSuiteMenuResult
        {
            public ChangeCommonTop(int suiteId) : base(ResultType.ChangeCommonTop, suiteId) { }
        }
    }
}
