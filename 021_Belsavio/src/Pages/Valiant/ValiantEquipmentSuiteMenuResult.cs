using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Pages.Valiant
{
    /// <summary>
    /// Which follow-up screen was picked, and for which set; both values are fixed at construction.
    /// </summary>
    public class ValiantEquipmentSuiteMenuResult
    {
        public enum ResultType
        {
            Symbol,
            Swap
        }

        public ValiantEquipmentSuiteMenuResult(ResultType type, int suiteId)
        {
            Type = type;
            SuiteId = suiteId;
        }

        public ResultType Type { get; private set; }

        public int SuiteId { get; private set; }
    }
}
