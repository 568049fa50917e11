/*
 * Holds the body text of a text document item, copied at construction and read-only to callers
 * afterwards.
 */
using Belsavio;
using Belsavio.DataModels;
using UniRx;

namespace Belsavio.Common
{
    public class DocumentItemTextContentModel : IDocumentItemContentModel
    {
        public DocumentItemTextContentModel(DocumentItemText item)
        {
            Text = item.Text;
        }

        public string Text
        {
            get; private set;
        }
    }
}
