/*
 * Outcome of a node click, Detail or Upgrade, together with the clicked node's model.
 */
namespace Belsavio
{
    public class AbilityTreeNodeContentResult
    {
        public ResultType Type;

        public AbilityTreeNodeContentModel ViewModel;

        public enum ResultType
        {
            Detail,
            Upgrade,
        }
    }
}
