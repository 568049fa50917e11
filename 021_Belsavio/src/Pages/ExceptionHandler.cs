using System;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using TaskNavigation.GroupNavigation;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio.Pages
{
    /// <summary>
    /// The program's error handling: an error is written to the console and told to the player in a warning
    /// dialog of the scene; an unexpected one is written to the console and sent to the server's log.
    /// </summary>
    public class ExceptionHandler
    {
        readonly PageGroupNavigator _navigator;
        readonly Func<GameModel> _game;
        readonly string _deviceModel;
        readonly DialogGroup _dialogGroup;
        UnexpectedExceptionLog _log;

        public ExceptionHandler(PageGroupNavigator navigator, Func<GameModel> game, GameConfig config, string deviceModel, DialogGroup dialogGroup, ApplicationQuitConfirmer quitConfirmer, GameObject overlay)
        {
            _navigator = navigator;
            _game = game;
            _deviceModel = deviceModel;
            _dialogGroup = dialogGroup;
        }

        /// <summary>
        /// Completes when the player has closed the dialog.
        /// </summary>
        public Task Handle(Exception ex)
        {
            Debug.LogException(ex);
            return _dialogGroup.ShowWarningMessageAsync(ScriptLocalization.TermDefinition_ExceptionHandler.ErrorMessage);
        }

        /// <summary>
        /// Adds the error to the held log and sends it if there is a game; else the log stays held.
        /// </summary>
        public void SendUnexpectedExceptionLog(Exception ex)
        {
            Debug.LogException(ex);
            _log = _log ?? new UnexpectedExceptionLog { DeviceName = _deviceModel };
            var zone = TimeZoneInfo.Local;
            _log.TryAddException(UnexpectedExceptionLog.CreateLogItem(ex, DateTimeOffset.Now, zone.StandardName,
                zone.BaseUtcOffset.TotalMinutes, new[] { _navigator.CurrentGroupKey }, LocalizationManager.CurrentLanguageCode));
            FlushCrashReport();
        }

        /// <summary>
        /// Sends the held log, the errors raised while there was no game, once there is one.
        /// </summary>
        public void FlushCrashReport()
        {
            var game = _game();
            if (game == null || _log == null) return;
            game.LogUnexpectedException(_log).FireAndForget();
            _log = null;
        }
    }
}
