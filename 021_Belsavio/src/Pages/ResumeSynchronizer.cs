/*
 * Requests a forced game synchronization when the app resumes after a long suspension. It compares
 * the time of the last pause or quit with the time of the resume.
 */
using System;
using WelneLio.UI.Controls;
using Belsavio.Models;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages
{
	internal class ResumeSynchronizer
	{
        private readonly GameModel _game; 
        private static readonly TimeSpan Threshold = TimeSpan.FromSeconds(5.0);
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

        private void OnSuspend()
        {
	        _lastSuspendedTime = DateTime.Now;
        }

        private void OnResume()
        {
	        var suspendTime = DateTime.Now - _lastSuspendedTime;
	        // A sync runs, without being awaited, when the app was away more than 5 seconds or
	        // when the span is negative, as after the clock was set back. Before any suspend, the
	        // span is measured from construction.
	        if (suspendTime < TimeSpan.Zero || suspendTime > Threshold)
	        {
		        _game.SynchronizeAsync(true).FireAndForget();
	        }
        }
    }
}
