/*
 * Holds the URL and label of a plain open-URL document item, both copied at construction; unlike
 * the collaboration variants, it needs no GameModel.
 */
using Belsavio;
using Belsavio.DataModels;
using UniRx;

namespace Belsavio.Common
{
    public class DocumentItemOpenUrlButtonContentModel : IDocumentItemContentModel
    {
        public DocumentItemOpenUrlButtonContentModel(DocumentItemOpenUrlButton item)
        {
            Url = item.Url;
            Label = item.Label;
        }

        public string Url
        {
            get; private set;
        }

        public string Label
        {
            get; private set;
        }
    }
}
