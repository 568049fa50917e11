/*
 * Loads the detail of one ranking event and turns it into the ordered sections of the event detail
 * page. InitializeIterator must run before any member that reads Detail. It runs
 * GetRankingEventDetailIterator as a coroutine task, which fetches either an instance event or a
 * planned event, depending on what the shared group model has selected. It then builds Contents
 * from the result, and the page model itself is the first section.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;
using WelneLio;
using Belsavio.DataModels;

namespace Belsavio.Pages.Event
{
    public class EventDetailPageModel : EventDetailContentModelBase
    {
        public IRankingEventDetail Detail { get; private set; }
        private EventGroupModel GroupModel { get; set; }

        public int ImageId
        {
            get
            {
                return Detail.Outline.ImageId;
            }
        }

        public Period Period
        {
            get
            {
                return new Period(Detail.Outline.StartDate, Detail.Outline.EndDate);
            }
        }

        public EventDetailContentModelBase[] Contents { get; private set; }

        public IRanking MyRank
        {
            get
            {
                return Detail.MyRank;
            }
        }

        public IEnumerable<IRanking> TopRanks
        {
            get
            {
                return Detail.TopRanks;
            }
        }

        private Models.EventModel EventModel
        {
            get
            {
                return GroupModel.EventModel;
            }
        }
        /// <summary>
        /// True when a planned event is selected in the group model; the summary section receives
        /// this flag.
        /// </summary>
        public bool IsAnnouncementMode
        {
            get
            {
                return GroupModel.SelectedRankingEventPlanInfo != null;
            }
        }

        public EventDetailPageModel(EventGroupModel groupModel)
        {
            this.GroupModel = groupModel;
        }

        public IEnumerator InitializeIterator(CancellationToken ct)
        {
            {
                // Wraps the coroutine in a task whose result is whatever the iterator passes to
                // its callback.
                Task<IRankingEventDetail> task = TaskHelper.StartCoroutine<IRankingEventDetail>((Func<Action<IRankingEventDetail>, IEnumerator>) (c => this.GetRankingEventDetailIterator(c, ct)));
                yield return task;
                if (task.IsCompleted)
                {
                    this.Detail = task.Result;
                    // Detail is assigned first because ToContents reads the record type from
                    // this.Detail. ToArray runs the lazy sequence here, while Detail and the
                    // parameter are the same object.
                    this.Contents = this.ToContents(this.Detail).ToArray();
                }
            }
        }

        private IEnumerator GetRankingEventDetailIterator(Action<IRankingEventDetail> setResult, CancellationToken ct)
        {
            // The instance event id is checked first, so it takes precedence when both it and a
            // plan are selected.
            if (GroupModel.SelectedInstanceEventId.HasValue)
            {
                int instanceEventId = GroupModel.SelectedInstanceEventId.Value;
                yield return EventModel.GetRankingEventDetailAsync(instanceEventId, ct).OnSuccess<GetRankingEventDetailResponse>((r => setResult(r.Detail)));
            }
            else if (GroupModel.SelectedRankingEventPlanInfo != null)
            {
                {
                    RankingEventPlanInfo planInfo = GroupModel.SelectedRankingEventPlanInfo;
                    // A planned event is looked up by its slot, event and league ids, and the
                    // returned plan itself is passed on as the detail.
                    yield return EventModel.GetRankingEventPlanAsync(planInfo.SlotId, planInfo.EventId, planInfo.LeagueId, ct).OnSuccess<RankingEventPlan>((detail => setResult(detail)));
                }
            }
        }

        private IEnumerable<EventDetailContentModelBase> ToContents(IRankingEventDetail detail)
        {
            // The page model comes first, so the image, period and ranks it exposes form the first
            // section.
            yield return this;
            RankingEventRankRecordType recordType = this.Detail.Outline.RecordType;
            yield return new EventDetailSummaryContentModel(detail, this.IsAnnouncementMode);
            // TimeAttack events show no description block.
            if (recordType != RankingEventRankRecordType.TimeAttack)
                yield return new EventDetailDescriptionContentModel(detail);
            // Both reward sections read the detail's available event info; the point rewards also
            // get the record type.
            yield return new EventDetailPointRewardContentModel(detail.GetAvailableEventInfo().PointRewards, recordType, true);
            yield return new EventDetailRankingRewardContentModel(detail.GetAvailableEventInfo().RankingRewards, true);
        }
    }
}
