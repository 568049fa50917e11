/*
 * Backs the main alliance page. It holds the alliance detail, the player, loaded achievements and
 * three badge counters, and it derives leader, applicant-approval and crystal castle flags. Detail
 * updates and badge changes are subscribed only on first attach and are disposed with the view
 * model, so until then the constructor values are shown. It also performs leaving the alliance,
 * builds the leaving warnings and creates the management menu model.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Alliance
{
    public class AllianceViewModel : DisposeOnDetachingBindableBase
    {
        private readonly AllianceGroupModel _groupModel;

        /// <summary>
        /// Subscribed only in OnFirstAttaching; each value it pushes replaces Detail.
        /// </summary>
        private readonly IObservable<AllianceDetail> _detailUpdated;

        private AllianceDetail _detail;

        private GetAllianceAchievementsForAlliancePageResponse _achievements;

        private int _helpRequestCount;

        private int _fieldBossHelpRequestCount;

        private int _giftCount;

        /// <summary>
        /// This is a field set once in the constructor, with no change notification, and IsLeader
        /// and CanApproveApplicants read it.
        /// </summary>
        public User _player;

        public AllianceViewModel(
            AllianceGroupModel model,
            AllianceDetail detail,
            IObservable<AllianceDetail> detailUpdated,
            User player,
            int helpRequestCount,
            int fieldBossHelpRequestCount,
            int allianceGiftCount)
        {
            _groupModel = model;
            _detailUpdated = detailUpdated;
            Detail = detail;
            _player = player;
            HelpRequestCount = helpRequestCount;
            FieldBossHelpRequestCount = fieldBossHelpRequestCount;
            GiftCount = allianceGiftCount;
        }

        /// <summary>
        /// Read from the group model on every access.
        /// </summary>
        public string LobiUrl => _groupModel.LobiUrl;


        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();

            // Each pushed detail goes through the Detail setter, which also raises Outline and
            // CanApproveApplicants.
            Disposables.Add(_detailUpdated.Subscribe(b => Detail = b));
            Disposables.Add(_groupModel.BadgeChanged.Subscribe(r => UpdateBadge(r)));
        }

        public Task GetAllianceAchievementsAsync()
        {
            return
                _groupModel.GetAllianceAchievementsForAlliancePageAsync()
                    .OnSuccess(r => Achievements = r);
        }

        /// <summary>
        /// Badge types other than these three are ignored.
        /// </summary>
        private void UpdateBadge(Badge badge)
        {
            switch (badge.Type)
            {
                case BadgeType.HelpRequest:
                    HelpRequestCount = badge.Count;
                    break;
                case BadgeType.FieldBossHelpRequests:
                    FieldBossHelpRequestCount = badge.Count;
                    break;
                case BadgeType.AllianceGift:
                    GiftCount = badge.Count;
                    break;
            }
        }

        public AllianceDetail Detail
        {
            get { return _detail; }
            private set
            {
                // Dependent properties are notified only when SetProperty reports that the value
                // changed.
                if (SetProperty(ref _detail, value))
                {
                    OnPropertyChanged(nameof(Outline));
                    OnPropertyChanged(nameof(CanApproveApplicants));
                }
            }
        }

        public GetAllianceAchievementsForAlliancePageResponse Achievements
        {
            get { return _achievements; }
            private set { SetProperty(ref _achievements, value); }
        }

        public AllianceOutline Outline => Detail.Outline;

        public bool IsLeader => Detail.LeaderUserId == _player.Id;

        public bool CanApproveApplicants
        {
            get
            {
                // Needs both the ApproveApplicants authority and at least one applicant; for
                // example, with the flag set, a count of 0 gives false and a count of 2 gives
                // true.
                if (!AllianceAuthorityTypeExtensions.HasFlag(_player.AllianceAuthorityType, AllianceAuthorityType.ApproveApplicants))
                    return false;

                // A null applicant count counts as no applicants.
                if (!Detail.ApplicantsCount.HasValue || Detail.ApplicantsCount.Value == 0)
                    return false;

                return true;
            }
        }

        public int HelpRequestCount
        {
            get { return _helpRequestCount; }
            private set { SetProperty(ref _helpRequestCount, value); }
        }

        public int FieldBossHelpRequestCount
        {
            get { return _fieldBossHelpRequestCount; }
            private set { SetProperty(ref _fieldBossHelpRequestCount, value); }
        }

        public int GiftCount
        {
            get { return _giftCount; }
            private set { SetProperty(ref _giftCount, value); }
        }

        public bool CanShowCrystalCastle
        {
            get
            {
                // True only when the player belongs to this very alliance and its outline marks
                // the crystal castle as dominated; a null value counts as false.
                return
                    _player.HasAlliance &&
                    _player.Alliance.Id == Outline.Id &&
                    (Outline.CrystalCastleDominated ?? false);
            }
        }

        public Task LeaveAllianceAsync()
        {
            // Leaves the alliance identified by the current Detail.Id.
            return _groupModel.LeaveAllianceAsync(Detail.Id);
        }

        /// <summary>
        /// Runs lazily, so validation happens only when the result is enumerated; it yields at most
        /// one message, which warns that unreceived gifts can no longer be opened after leaving.
        /// </summary>
        public IEnumerable<string> GetValidationAllianceLeavingMessage()
        {
            var validate = _groupModel.ValidateAllianceLeaving();

            if (LeaveAllianceValidationTypeExtensions.HasFlag(validate, LeaveAllianceValidationResultType.NotReceivedAllianceGift))
                yield return "未受け取りの贈り物があります\n同盟を脱退すると、未受け取りの贈り物は開ける事ができなくなりますがよろしいですか？";
        }

        internal AllianceManagementMenuDialogModel CreateAllianceManagementMenuDialogModel()
        {
            // A new dialog model is created on each call, sharing this page's group model.
            return new AllianceManagementMenuDialogModel(_groupModel);
        }
    }
}
