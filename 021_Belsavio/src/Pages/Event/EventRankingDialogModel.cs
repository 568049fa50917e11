/*
 * Builds the ranking dialog's data from raw rank records. Each record, plus the optional own rank,
 * becomes a row model, and every row shares the same isAlliance flag. The league title is stored
 * as given. All values are fixed at construction.
 */
using WelneLio;
using System.Linq;
using System.Collections.Generic;

namespace Belsavio.Pages.Event
{
    public class EventRankingDialogModel : GeneratedCommon.Data.BindableBase
    {
        public EventRankingDialogModel(IEnumerable<DataModels.RankingEventRank> ranks, DataModels.RankingEventRank myRank, string league,bool isAlliance)
        {
            // A null myRank leaves MyRank null, which the dialog shows as outside the ranking.
            if (myRank != null)
            {
                MyRank = new EventRankingContentModel(myRank, isAlliance);
            }

            // ToArray runs the lazy iterator once. Each row model is therefore created a single
            // time, and the same instances are shared with the list view.
            Rankings = ToContentModels(ranks, isAlliance).ToArray();

            League = league;
        }

        public string League { get; private set; }

        public EventRankingContentModel MyRank { get; private set; }

        public EventRankingContentModel[] Rankings { get; private set; }

        /// <summary>
        /// Deferred conversion: nothing runs until the sequence is enumerated, which the
        /// constructor does immediately through ToArray.
        /// </summary>
        IEnumerable<EventRankingContentModel> ToContentModels(IEnumerable<DataModels.RankingEventRank> ranks,bool isAlliance)
        {
            foreach (var eventRank in ranks)
            {
                yield return new EventRankingContentModel(eventRank,isAlliance);
            }
        }
    }
}
