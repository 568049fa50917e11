/*
 * Holds the state behind the alliance help dialog: the help request list, the support count with
 * its reset time, and whether the player can support anyone. LoadAsync and
 * SupportAllianceHelpAsync both pass server results to Invalidate, which rebuilds all three
 * change-notifying properties together. Level, reward image and reward level are read live from
 * the player's alliance instead of being stored.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.Common;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables.Dialogs;
namespace Belsavio.Pages.Alliance
{
    public class AllianceJobSupportDialogModel : BindableBase
    {
        private readonly AllianceModel _model;
        public AllianceJobSupportDialogModel(AllianceModel model)
        {
            _model = model;
        }

        private AllianceJobSupportContentModel[] _helpRequests;
        public AllianceJobSupportContentModel[] HelpRequests
        {
            get { return _helpRequests; }
            private set { SetProperty(ref _helpRequests, value); }
        }

        private LoyaltyViewModel _loyalty;
        public LoyaltyViewModel Loyalty
        {
            get { return _loyalty; }
            private set { SetProperty(ref _loyalty, value); }
        }
        
        private bool _canSupport;
        public bool CanSupport
        {
            get { return _canSupport; }
            private set { SetProperty(ref _canSupport, value); }
        }

        public Fraction<int> AllianceLevel
        {
            get
            {
                var alliance = _model.GetPlayer().Alliance;
                // Null when the player has no alliance.
                return alliance == null ? null : new Fraction<int>(alliance.Level, alliance.MaxLevel);
            }
        }
        public int RewardLevel
        {
            // Falls back to 0 when the player has no alliance.
            get { return _model.GetPlayer().Alliance != null ? _model.GetPlayer().Alliance.Level : 0; }
        }

        public int? HelpRewardImageId
        {
            get
            {
                var alliance = _model.GetPlayer().Alliance;
                return alliance == null ? null : (int?)alliance.HelpRewardImageId;
            }
        }

        public Task LoadAsync(CancellationToken ct)
        {
            return _model.GetAllianceHelpRequestsAsync(ct).OnSuccess(r =>
            {
                Invalidate(r.HelpRequests, r.SupportedCount);
            });
        }

        private void Invalidate(IEnumerable<AllianceHelpRequest> requests,int count)
        {
            // ToArray runs the lazy ordering query once, so later reads of HelpRequests reuse the
            // same array.
            HelpRequests = ToContentModel(requests).ToArray();

            var player = _model.GetPlayer();
            var alliance = _model.UniversalAllianceMaster;
            var maxValue = alliance.MaxSupportCount; //応援できる最大回数はここからとってきている
            var currentTime = _model.SyncTime.CurrentServerTime;
            // Takes the first configured reset time of day after the current server time and turns
            // it into an absolute date and time.
            var resetTime =
                alliance.ResetTimes.GetNextTimeOfDay(currentTime)
                    .GetNextDateTime(currentTime);

            Loyalty = new LoyaltyViewModel(count, maxValue, resetTime, _model.SyncTime);
            // True only if at least one request belongs to another user. A list holding only the
            // player's own requests disables the support-all button.
            CanSupport = HelpRequests.Where(x => x.UserId != player.Id).Any();
        }

        public IEnumerable<AllianceJobSupportContentModel> ToContentModel(IEnumerable<AllianceHelpRequest> helpRequests)
        {
            var playerUserId = _model.GetPlayer().Id;
            // A null input gives an empty result. Grouping on the boolean and ordering it
            // descending puts the player's own requests first. For example, requests from self A,
            // other B and self C come out as A, C, B.
            return helpRequests.EmptyIfNull()
                    .GroupBy(x => x.UserOutline.Id == playerUserId)
                    .OrderByDescending(x => x.Key)
                    .SelectMany(group => group.EmptyIfNull())
                .Select(item => new AllianceJobSupportContentModel(item));
        }

		public Task<RewardPlan> SupportAllianceHelpAsync(CancellationToken ct)
        {
            return _model.ReceiveAllianceHelpAsync(ct)
                .OnSuccess(r =>
                {
                    // The list and count are refreshed before the reward is handed back to the
                    // caller.
                    Invalidate(r.HelpRequests, r.SupportedCount);
                    return r.Reward;
                });
        }

        public override string ToString()
        {
            // Appends the descriptions of all requests, joined by commas.
            return base.ToString() + string.Join(",", HelpRequests.Select(x => x.Description.ToString()).ToArray());
        }
    }

    /// <summary>
    /// Each Invalidate call creates a new instance, so the values shown are fixed at the time of
    /// that load.
    /// </summary>
    public class LoyaltyViewModel
    {
        private System.DateTimeOffset _resetTime;
        private DataModels.SyncTime _time;
        public LoyaltyViewModel(int value, int maxValue, System.DateTimeOffset resetTime, DataModels.SyncTime time)
        {
            Value = value;
            MaxValue = maxValue;
            _resetTime = resetTime;
            _time = time;
        }

        public int Value { get; private set; }
        public int MaxValue { get; private set; }
        
        public System.TimeSpan RemainderToReset
        {
            // Recomputed from the server clock on every read. It turns negative once the reset
            // time has passed.
            get { return _resetTime - _time.CurrentServerTime; }
        }
    }
}
