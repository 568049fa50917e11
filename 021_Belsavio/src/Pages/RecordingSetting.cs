/*
 * Gives a view of the recording-mode option, reading the game model's option on each access
 * without caching anything.
 */
using Belsavio.Models;
using System;

namespace Belsavio.Pages
{
    public class RecordingSetting
    {
        private readonly GameModel _game;

        public RecordingSetting(GameModel game)
        {
            _game = game;
        }

        public bool IsRecordingMode => _game.Option.IsRecordingMode;
        public IObservable<bool> RecordingModeChanged => _game.Option.RecordingModeChanged;
    }
}
