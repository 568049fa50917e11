/*
 * Wraps one rally attack record as a list item. Marshaling state, promoter and destination pass
 * straight through from the info, while remaining time and progress are recomputed against the
 * shared server clock on every read. When built for a sent rally in Top mode, it also finds, among
 * the group's rally jobs, a live holder for a job where the player joined this rally without
 * promoting it. Detail fetches and the player's promoted job are delegated to the field and group
 * models by rally id.
 */
using System;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio.Inventories;
using Belsavio.Models;
using Belsavio.Views;
using Belsavio.Views.Thumbnail;

namespace Belsavio.Pages.AllianceOperation
{
    public class AllianceOperationRallyAttackContentModel : IIdentifiable
    {
        private readonly SyncTime _time;
        private readonly FieldModel _field;
        private readonly AllianceOperationGroupModel _groupModel;

        public AllianceOperationRallyAttackContentModel(AllianceOperationGroupModel groupModel, FieldModel field, RallyAttackInfo info, bool isSent, SyncTime time, RallyAttackContentMode mode, int rallyAttackCount)
        {
            _groupModel = groupModel;
            _field = field;
            Info = info;
            IsSent = isSent;
            _time = time;
            Mode = mode;
            RallyAttackCount = rallyAttackCount;

            // This early return leaves RelatedJob null for received rallies and for every mode
            // other than Top, so readers must null-check it.
            if (!isSent || mode != RallyAttackContentMode.Top) return;
            RelatedJob = groupModel.RallyJobs.GetItemHolder(j =>
            {
                // Status is computed relative to the current player's id. The predicate keeps only
                // jobs where the player joined someone else's rally with this id.
                var rallyStatus = j.ToRallyStatus(_groupModel.Player.Id);
                return !rallyStatus.IsPromoters && rallyStatus.Id == Info.Id;
            });
        }

        /// <summary>
        /// Identity is derived from the rally id, so two models built for the same rally count as
        /// the same item.
        /// </summary>
        Identity IIdentifiable.Id
        { get { return Info.Id.ToIdentity(); } }

        public RallyAttackInfo Info
        { get; private set; }

        public bool IsSent
        { get; private set; }

        public INotifyItemChangedItem<Job> RelatedJob
        { get; private set; }

        public RallyAttackContentMode Mode
        { get; set; }

        public int RallyAttackCount
        { get; set; }

        public bool IsMarshaling
        {
            get { return Info.IsMarshaling; }
        }

        public FieldDetail Promoter
        { get { return Info.Promoter; } }

        public FieldDetail Destination
        { get { return Info.Destination; } }

        /// <summary>
        /// This value is not cached. Bindings must re-read it to see it count down.
        /// </summary>
        public TimeSpan RemainingTime
        { get { return Info.GetRemainingTime(_time.CurrentServerTime); } }

        public float Progress
        { get { return Info.GetProgress(_time.CurrentServerTime); } }


        public Task<GetReceivedRallyAttackDetailResponse> GetReceivedRallyAttackDetailAsync()
        {
            return _field.GetReceivedRallyAttackDetailAsync(Info.Id);
        }

        public Job PlayerPromotedJob()
        {
            return _groupModel.PlayerPromotedJob(Info.Id);
        }
    }
}
