using System.Threading.Tasks;
using Belsavio.DataModels;

namespace Belsavio.Mock
{
    public partial class ApiFactory
    {
        void InitializeRankingEventPlanMock()
        {
            Api.RegisterGetRankingEventPlanMock(GetRankingEventPlan);
        }

        /// <summary>
        /// The plan of one of the mock's ranking events, from its detail: the solo or the alliance
        /// rewards as the event is held. Its events have one league each.
        /// </summary>
        Task<GetRankingEventPlanResponse> GetRankingEventPlan(GetRankingEventPlanRequest arg)
        {
            var detail = _eventManager.GetRankingEventDetail(arg.SlotId, arg.EventId)
                ?? throw new DataModels.ApplicationException(ApplicationErrorType.None, arg.EventId + "はランキングイベントが無いものです。");
            var outline = detail.Outline;
            var info = detail.IsAlliance ? detail.AllianceEvent : detail.SoloEvent;
            return WithDelay(new GetRankingEventPlanResponse(new RankingEventPlan(outline.Category, outline.EventType, outline.StartType, outline.ImageId,
                outline.Name, outline.LeagueName, outline.Description, outline.RequiredPoints, detail.Conditions, info?.PointRewards, info?.RankingRewards, null)));
        }
    }
}
