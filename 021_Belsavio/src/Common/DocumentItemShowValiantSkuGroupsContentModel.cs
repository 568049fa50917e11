/*
 * Holds only the label of a show-valiant-Sku-groups document item, copied once when the model is
 * built.
 */
using Belsavio.DataModels;

namespace Belsavio.Common
{
    public class DocumentItemShowValiantSkuGroupsContentModel : IDocumentItemContentModel
    {
        public DocumentItemShowValiantSkuGroupsContentModel(DocumentItemShowValiantSkuGroups item)
        {
            Label = item.Label;
        }

        public string Label { get; private set; }
    }
}
