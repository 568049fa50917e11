/*
 * Builds the point reward section model. Each point reward becomes a child model with the shared
 * record type, and the children are collected into an array when the model is constructed.
 * IsDescriptionEnabled defaults to true when omitted.
 */
using WelneLio;
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;

namespace Belsavio.Pages.Event
{
    public class EventDetailPointRewardContentModel : EventDetailContentModelBase
    {
        public EventDetailPointRewardContentModel(RankingEventPointReward[] pointRewards, RankingEventRankRecordType recordType, bool isDescriptionEnabled = true)
        {
            // ToArray runs the lazy conversion once, so Contents stays fixed. An empty
            // pointRewards gives an empty array.
            Contents = ToContentModels(pointRewards, recordType).ToArray();
            RecordType = recordType;
            IsDescriptionEnabled = isDescriptionEnabled;
        }

        #region Property
        public EventDetailPointRewardChildContentModel[] Contents { get; private set; }
        public RankingEventRankRecordType RecordType { get; private set; }
        public bool IsDescriptionEnabled { get; private set; }
        #endregion

        #region Function
        /// <summary>
        /// This is an iterator, so nothing runs until it is enumerated. Each enumeration creates
        /// new child models rather than reusing earlier ones.
        /// </summary>
        public static IEnumerable<EventDetailPointRewardChildContentModel> ToContentModels(IEnumerable<RankingEventPointReward> pointRewards, RankingEventRankRecordType recordType)
        {
            var query =
                from point in pointRewards
                select new EventDetailPointRewardChildContentModel(point, recordType)
            ;

            foreach (var model in query)
                yield return model;
        }
        #endregion
    }
}
