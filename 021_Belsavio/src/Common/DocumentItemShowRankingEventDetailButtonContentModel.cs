/*
 * Captures the slot, event and league ids plus the label of a ranking event detail button, copying
 * all four from the document item at construction. Every setter is private, so outside code can
 * only read them.
 */
using Belsavio;
using Belsavio.DataModels;
using UniRx;

namespace Belsavio.Common
{
    public class DocumentItemShowRankingEventDetailButtonContentModel : IDocumentItemContentModel
    {
        public DocumentItemShowRankingEventDetailButtonContentModel(DocumentItemShowRankingEventDetailButton item)
        {
            SlotId = item.SlotId;
            EventId = item.EventId;
            LeagueId = item.LeagueId;
            Label = item.Label;
        }

        public int SlotId
        {
            get; private set;
        }

        public int EventId
        {
            get; private set;
        }

        public int LeagueId
        {
            get; private set;
        }

        public string Label
        {
            get; private set;
        }
    }
}
