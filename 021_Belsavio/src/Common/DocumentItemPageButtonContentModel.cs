/*
 * Holds the page group name and label of a page button document item, both copied once at
 * construction and settable only inside the class.
 */
using Belsavio;
using Belsavio.DataModels;
using UniRx;

namespace Belsavio.Common
{
    public class DocumentItemPageButtonContentModel : IDocumentItemContentModel
    {
        public DocumentItemPageButtonContentModel(DocumentItemPageButton item)
        {
            PageGroupName = item.PageGroupName;
            Label = item.Label;
        }

        public string PageGroupName
        {
            get; private set;
        }

        public string Label
        {
            get; private set;
        }
    }
}
