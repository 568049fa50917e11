/*
 * Holds the data for one reward tier. It takes the required point and rewards from a point reward
 * and pairs them with the record type the caller supplies.
 */
using Belsavio.DataModels;

namespace Belsavio.Pages.Event
{
    public class EventDetailPointRewardChildContentModel
    {
        public EventDetailPointRewardChildContentModel(RankingEventPointReward pointReward, RankingEventRankRecordType recordType)
        {
            RequiredPoint = pointReward.RequiredPoint;
            RecordType = recordType;
            // Rewards is the same array reference as the source point reward's.
            Rewards = pointReward.Rewards;
        }

        #region Property
        public long RequiredPoint { get; private set; }
        public RankingEventRankRecordType RecordType { get; private set; }
        public RewardPlan[] Rewards { get; private set; }
        #endregion     
    }
}
