/*
 * Resynchronizes the game after a long suspension. It records the time of each pause or quit
 * notice. On return, if the gap is over five seconds or negative, it starts a game sync and a
 * field reload without awaiting either.
 */
using System;
using System.Reactive;
using GeneratedCommon.Tasks;
using Belsavio.Models;

namespace Belsavio.Pages.SuspensionManagement
{
    internal class ResumeSynchronizer
    {
        private readonly GameModel _game;
        /// <summary>
        /// Starts at construction time, so a resume that comes before any suspend is measured from
        /// creation.
        /// </summary>
        private DateTime _lastSuspendedTime = DateTime.Now;

        internal ResumeSynchronizer(ISuspend suspend, GameModel game)
        {
            _game = game;

            suspend.PausedOrQuitted.Subscribe(_ =>
            {
                OnSuspend();
            });

            suspend.ReturnFromSuspend.Subscribe(_ =>
            {
                OnResume();
            });
        }

        private static readonly TimeSpan Threshold = TimeSpan.FromSeconds(5);

        private void OnSuspend()
        {
            _lastSuspendedTime = DateTime.Now;
        }

        private void OnResume()
        {
            var realTimeSpan = DateTime.Now - _lastSuspendedTime;
            // A 4-second gap skips the sync and a 7-second gap runs it; a negative span, where the
            // clock moved back, also runs it.
            if (realTimeSpan < TimeSpan.Zero || Threshold < realTimeSpan)
            {
                _game.SynchronizeAsync(stopPolling: true).FireAndForget();
                _game.Field.ReloadPresentWorldFieldObjectAsync().FireAndForget();
            }
        }
    }
}
