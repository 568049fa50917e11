/*
 * Gives the UI expedition state, master data and server calls by reading from the parent model's
 * repository, masters, badges and API. Two job holders filter the shared job inventory by job
 * type. They are merged so a caller sees one job, chosen by remaining time. DepartAsync forwards
 * to the API and, on success, raises one-shot animation flags that the UI later clears through
 * ReadDepartureAnimation and ReadArrivalAnimation.
 */
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using WelneLio.Inventories;

namespace Belsavio.Models
{
    public class ExpeditionModel : ChildModelBase
    {
        public RequiredRepository RequiredRepository => Parent.Repository.RequiredRepository;

        public INotifyItemChangedInventory<ExpeditionCollectionStatus> ExpeditionCollectionStatuses => Parent.Repository.ExpeditionCollectionStatuses;

        public InventoryItemHolder<JobContentModel> ExpeditionJob => InventoryItemHolder
            .GetItemHolder<Job, JobContentModel>(
                Parent.Repository.JobRepository.Jobs,
                x => x.Discriminator == JobType.Expedition,
                job =>
                {
                    // Result notices are allowed only when the expedition belongs to the current
                    // user; the preparation holder below always passes false.
                    var hasResultNoticePermission = ((JobExpedition)job).UserOutline.Relationship == UserRelationship.Self;
                    return new JobContentModel(Parent.Jobs, job, hasResultNoticePermission, true);
                })
            ;

        public InventoryItemHolder<JobContentModel> ExpeditionPreparationJob => InventoryItemHolder
            .GetItemHolder<Job, JobContentModel>(
                Parent.Repository.JobRepository.Jobs,
                x => x.Discriminator == JobType.ExpeditionPreparation,
                job => new JobContentModel(Parent.Jobs, job, false, true))
            ;

        public InventoryItemHolder<JobContentModel> GetExpeditionerRelatedJobs()
        {
            // GetLater decides which of the two jobs the merged holder exposes.
            return InventoryViewExtensions.Merge(ExpeditionJob, ExpeditionPreparationJob, GetLater);
        }

        /// <summary>
        /// Handles nulls by returning the other argument, so an empty holder never hides a present
        /// job. Otherwise it keeps the job with more RemainderTime, and on a tie the second
        /// argument wins.
        /// </summary>
        private static JobContentModel GetLater(JobContentModel a, JobContentModel b)
        {
            if (a == null)
                return b;
            if (b == null)
                return a;
            return a.RemainderTime > b.RemainderTime ? a : b;
        }

        #region 派遣

        /// <summary>
        /// The cast throws if the parent's API does not implement IExpeditionApi.
        /// </summary>
        private IExpeditionApi Api => (IExpeditionApi)Parent.Api;

        public Task<DepartResponse> DepartAsync(int destinationId, int? valiantTemplateMasterId, int? valiantSkinTemplateId, bool instantly)
        {
            return Api.DepartAsync(destinationId, valiantTemplateMasterId, valiantSkinTemplateId, instantly)
                .OnSuccess(result =>
                {
                    // Instant departures never set the departure flag. A queued departure sets it
                    // only when the response contains an expedition job.
                    if (!instantly)
                    {
                        var job = result.Jobs.FirstOrDefault(x => x.Item.Discriminator == JobType.Expedition);
                        if (job != null)
                        {
                            // 予約成功直後の出発演出可否（出発したときにフラグを立てる）
                            IsUnreadDepartureAnimation = true;
                        }
                    }

                    // Re-arms the arrival animation after every successful departure, instant or
                    // not; it still needs an expedition report badge before it shows.
                    _isUnreadArrivalAnimation = true;

                    return result;
                });
        }

        public Task<GetExpeditionStatusResponse> GetExpeditionStatusAsync()
        {
            return Api.GetExpeditionStatusAsync();
        }

        public Task<GetCollectionsResponse> GetCollectionsAsync(int destinationId)
        {
            return Api.GetCollectionsAsync(destinationId);
        }

        public Task<ReceiveExpeditionRewardsResponse> ReceiveExpeditionRewardsAsync(int resultId)
        {
            return Api.ReceiveExpeditionRewardsAsync(resultId);
        }

        #endregion 派遣

        #region Master

        public SmallMasterExpedition SmallMasterExpedition => Parent.Masters.SmallMasterExpedition;

        public System.Collections.Generic.IEnumerable<ExpeditionAreaGroupMaster> AreaGroupMasters => Parent.Masters.ExpeditionAreaGroups;

        public System.Collections.Generic.IEnumerable<ExpeditionDestinationMaster> DestinationMasters => Parent.Masters.ExpeditionDestinations;

        #endregion Master

        /// <summary>
        /// Both price helpers delegate to the job repository with the expedition job type. The
        /// price takes seconds as long, while the sufficiency check takes int.
        /// </summary>
        public long GetInstantlyPrice(long requiredSeconds)
            => Parent.Repository.JobRepository.GetInstantlyPrice(requiredSeconds, JobType.Expedition);

        public bool GetInstantlyPriceSufficiency(int requiredSeconds)
            => Parent.Repository.JobRepository.InstantlyPriceSufficiency(requiredSeconds, JobType.Expedition);

        public ExpeditionDestinationInfo CreateExpeditionDestinationInfo(ExpeditionDestinationMaster master, Position layout = null)
            => ExpeditionDestinationMasterExtensions.ToExpeditionDestinationInfo(master, Parent.Repository, layout);

        public bool IsUnreadDepartureAnimation { get; private set; }

        public void ReadDepartureAnimation() => IsUnreadDepartureAnimation = false;

        /// <summary>
        /// True only while the arrival flag is unread and at least one ExpeditionReport badge is
        /// counted.
        /// </summary>
        public bool ShouldShowArrivalAnimation
        {
            get
            {
                var hasBadge = Parent.Badge.GetBadgesCount(BadgeType.ExpeditionReport) > 0;
                return _isUnreadArrivalAnimation && hasBadge;
            }
        }

        public void ReadArrivalAnimation() => _isUnreadArrivalAnimation = false;

        /// <summary>
        /// Starts true, so a report badge that exists before any departure in this session can
        /// already trigger the arrival animation.
        /// </summary>
        private bool _isUnreadArrivalAnimation = true;
    }
}
