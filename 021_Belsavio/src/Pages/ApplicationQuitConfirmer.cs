/*
 * Catches a request to quit the application and asks the user to confirm it in a dialog before the
 * process ends. A three-value state keeps further quit requests from opening a second dialog while
 * one is already showing.
 */
using GeneratedCommon.Tasks;
using TaskNavigation.Navigatables.Dialogs;
using WelneLio;
using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

namespace Belsavio.Pages {

	public class ApplicationQuitConfirmer {

		readonly DialogManager _dialogManager;

		readonly Canvas _canvas;
		QuitState _quitState;

		enum QuitState {
			Initial,
			Confirm,
			Quit,
		}

		public ApplicationQuitConfirmer(IObservable<Null> applicationQuitted, DialogManager dialogManager, Canvas canvas) {
			_dialogManager = dialogManager;
			_canvas = canvas;
		}

		public void ForceQuit() {
			// Setting Quit first means OnApplicationQuit no longer cancels the quit; the process
			// is then killed outright.
			_quitState = QuitState.Quit;
			Application.Quit();
			Process.GetCurrentProcess().Kill();
		}

		void OnApplicationQuit() {
			if (_quitState == QuitState.Initial) {
				_quitState = QuitState.Confirm;
				Application.CancelQuit();
				var dialogGroup = _dialogManager.Create(_canvas.gameObject, _canvas.gameObject, CancellationToken.None, 100);
				dialogGroup.ShowConfirmationMessageAsync(I2.Loc.ScriptLocalization.TermDefinition_MainScene.ClosingApplicationAreYouOk)
					.Then(t => {
						if (t.Status == System.Threading.Tasks.TaskStatus.RanToCompletion && t.Result) {
							ForceQuit();
							return;
						}
						// Any other outcome (a faulted or cancelled dialog task, or a negative
						// answer) goes back to Initial, so the next quit request asks again.
						_quitState = QuitState.Initial;
					});
			} else if (_quitState == QuitState.Confirm) {
				Application.CancelQuit();
			}
		}
	}
}
