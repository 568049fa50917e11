/*
 * Snapshot of a help button document item: the help id and label are copied from the item at
 * construction and cannot be changed from outside.
 */
using Belsavio;
using Belsavio.DataModels;
using UniRx;

namespace Belsavio.Common
{
    public class DocumentItemHelpButtonContentModel : IDocumentItemContentModel
    {
        public DocumentItemHelpButtonContentModel(DocumentItemHelpButton item)
        {
            HelpId = item.HelpId;
            Label = item.Label;
        }

        public int HelpId
        {
            get; private set;
        }
        public string Label
        {
            get; private set;
        }
    }
}
