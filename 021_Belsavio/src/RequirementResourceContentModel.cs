/*
 * Wraps one RequirementResource for display; the value is set at construction and never changes.
 */
using Belsavio.DataModels;

namespace Belsavio
{
    /// <summary>
    /// 必要資源の表示モデル
    /// </summary>
    public class RequirementResourceContentModel
    {
        public RequirementResourceContentModel(RequirementResource requirementResource)
        {
            RequirementResource = requirementResource;
        }

        public RequirementResource RequirementResource { get; }
    }
}
