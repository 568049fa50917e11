/*
 * Holds the text of a header document item, copied once at construction and read-only to outside
 * code.
 */
using Belsavio;
using Belsavio.DataModels;
using UniRx;

namespace Belsavio.Common
{
    public class DocumentItemHeaderContentModel : IDocumentItemContentModel
    {
        public DocumentItemHeaderContentModel(DocumentItemHeader item)
        {
            Text = item.Text;
        }

        public string Text
        {
            get; private set;
        }
    }
}
