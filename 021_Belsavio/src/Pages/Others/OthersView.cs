/*
 * Waits for one of twelve menu buttons and reports which one it was as an OthersState value. Each
 * button's click stream is mapped to its state and merged with the others, so the first click
 * decides the result.
 */
using System;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using UnityEngine;
using WelneLio.UI.Controls;

namespace Belsavio.Pages.Others
{
    /// <summary>
    /// The others menu: each button names the screen it opens.
    /// </summary>
    public class OthersView : CommonView
    {
        [SerializeField] CommonButton _rankingButton;
        [SerializeField] CommonButton _logoutButton;
        [SerializeField] CommonButton _worldSelectionButton;
        [SerializeField] CommonButton _systemGiftButton;
        [SerializeField] CommonButton _blacklistButton;
        [SerializeField] CommonButton _gameOptionButton;
        [SerializeField] CommonButton _eventButton;
        [SerializeField] CommonButton _announcementButton;
        [SerializeField] CommonButton _profileButton;
        [SerializeField] CommonButton _helpButton;
        [SerializeField] CommonButton _accountButton;
        [SerializeField] CommonButton _supportButton;

        /// <summary>
        /// Completes with the state of the first button clicked.
        /// </summary>
        public Task<OthersState> AwaitButton(CancellationToken ct)
        {
            // Observable.Merge interleaves the twelve click streams, so whichever button fires
            // first determines the state. Each Select fixes the state for one button, so adding a
            // button needs a field, a Select here and an OthersState member. The streams are only
            // watched from this call onward, and the token ends the wait.
            return Observable.Merge(
                _rankingButton.Click.Select(_ => OthersState.Ranking),
                _logoutButton.Click.Select(_ => OthersState.Logout),
                _worldSelectionButton.Click.Select(_ => OthersState.WorldSelection),
                _systemGiftButton.Click.Select(_ => OthersState.SystemGift),
                _blacklistButton.Click.Select(_ => OthersState.Blacklist),
                _gameOptionButton.Click.Select(_ => OthersState.GameOption),
                _eventButton.Click.Select(_ => OthersState.Event),
                _announcementButton.Click.Select(_ => OthersState.Announcement),
                _profileButton.Click.Select(_ => OthersState.Profile),
                _helpButton.Click.Select(_ => OthersState.Help),
                _accountButton.Click.Select(_ => OthersState.Account),
                _supportButton.Click.Select(_ => OthersState.Support))
                .ToFirstTask(ct);
        }
    }
}
