/*
 * Turns a HelpMaster into a bindable help model holding its title and an array of typed content
 * models. Each DocumentItem is mapped by its Discriminator to the matching content model class.
 * The result is built once in the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using GeneratedCommon.Data;
using Belsavio.DataModels;

namespace Belsavio.Common.Help
{
    public class HelpDialogModel :
        BindableBase
    {
        /// <summary>
        /// Calls ToArray so the lazy iterator runs exactly once here, and later reads of
        /// ContentModels reuse the array.
        /// </summary>
        public HelpDialogModel(HelpMaster master)
        {
            Title = master.Title;
            ContentModels =
                ToContentModels(master.Items).ToArray();
        }

        public string Title { get; private set; }
        public IHelpDocumentContentModel[] ContentModels { get; private set; }

        /// <summary>
        /// Keeps the order of the source items, yielding one model per recognized item.
        /// </summary>
        private IEnumerable<IHelpDocumentContentModel> ToContentModels(IEnumerable<DocumentItem> contents)
        {
            foreach (var c in contents)
            {
                // Each case casts the item to the class that matches its discriminator. Items
                // whose discriminator has no case are skipped, so ContentModels can be shorter
                // than Items.
                switch (c.Discriminator)
                {
                    case DocumentItemType.Header:
                        yield return new HelpDocumentHeaderContentModel(
                            (DocumentItemHeader)c);
                        break;
                    case DocumentItemType.Text:
                        yield return new HelpDocumentTextContentModel(
                            (DocumentItemText)c);
                        break;
                    case DocumentItemType.Banner:
                        yield return new HelpDocumentImageContentModel(
                            (DocumentItemBanner)c);
                        break;
                    case DocumentItemType.HelpButton:
                        yield return new HelpDocumentHelpButtonContentModel(
                            (DocumentItemHelpButton)c);
                        break;
                    case DocumentItemType.PageButton:
                        yield return new HelpDocumentPageButtonContentModel(
                            (DocumentItemPageButton)c);
                        break;
                    case DocumentItemType.OpenUrlButton:
                        yield return new HelpDocumentOpenUrlButtonContentModel(
                            (DocumentItemOpenUrlButton)c);
                        break;
                }
            }
        }
    }
}
