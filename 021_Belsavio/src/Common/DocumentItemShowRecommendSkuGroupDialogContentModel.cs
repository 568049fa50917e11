/*
 * Keeps the label and Sku group master id of a recommend-Sku-group dialog item in readonly fields
 * set by the constructor, so unlike its sibling models even the class itself cannot change them
 * later.
 */
using Belsavio.DataModels;

namespace Belsavio.Common
{
    public class DocumentItemShowRecommendSkuGroupDialogContentModel : IDocumentItemContentModel
    {
        private readonly string _label;
        private readonly int _skuGroupMasterId;

        public DocumentItemShowRecommendSkuGroupDialogContentModel(DocumentItemShowRecommendSkuGroupDialog item)
        {
            _label = item.Label;
            _skuGroupMasterId = item.SkuGroupMasterId;
        }

        public string Label
        {
            get { return _label; }
        }

        public int SkuGroupMasterId
        {
            get { return _skuGroupMasterId; }
        }
    }
}
