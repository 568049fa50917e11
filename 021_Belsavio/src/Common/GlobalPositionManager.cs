/*
 * Moves the player's field view to a global position, given as a world id plus a position in that
 * world, and exposes this as a Task driven by a coroutine. The target world is taken from the
 * repository when it is the present one. Otherwise it is looked up among the worlds fetched from
 * the field model, and an unknown id ends with a warning dialog on the current page. If the
 * current page is a field page already showing that world, it focuses or scrolls in place and
 * reports true; otherwise it starts a new navigation to the "Field" group, set up to watch the
 * position.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections;
using System.Linq;
using WelneLio.UI.Controls;
using UniRx;
using UnityEngine;
using WelneLio;
using WelneLio.Unity;
using GeneratedCommon.Tasks;
using SystemAsync = System.Threading.Tasks;
using Belsavio.Common;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Dialog;
using Belsavio.Pages;
using Belsavio.Pages.Field;
using I2.Loc;
using TaskStateMachine;
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Common
{
    public class GlobalPositionManager
    {
        private readonly MainScene _main;
        private readonly GameModel _game;

        public GlobalPositionManager(MainScene mainScene, GameModel game)
        {
            _main = mainScene;
            _game = game;
        }

        public Task<bool> NavigateToFieldPositionAsync(GlobalPosition position, CancellationToken ct, bool isFocused)
        {
            // The lambda's parameter c is the callback the iterator uses to report its bool
            // result.
            return TaskHelper.StartCoroutine<bool>(c => NavigateToFieldPositionIterator(c, position, ct, isFocused), null);
        }

        private IEnumerator NavigateToFieldPositionIterator(Action<bool> setResult, GlobalPosition position, CancellationToken ct, bool isFocused)
        {
            // 移動先ワールド取得
            World targetWorld = null;
            var presentWorld = _game.Repository.World.Item;
            // For the same world nothing needs fetching, so the repository's current world object
            // is reused.
            if (position.WorldId == presentWorld.Id)
            {
                targetWorld = presentWorld;
            }
            else
            {
                var task = _game.Field.GetWorldAsync(ct);
                // Yielding the task suspends the coroutine until the world list arrives; ct is
                // passed only to this fetch.
                yield return task;
                // FirstOrDefault gives null when no fetched world has the id, which the next check
                // handles.
                targetWorld = task.Result.FirstOrDefault(x => x.Id == position.WorldId);
                if (targetWorld == null)
                {
                    // ワールドが見つからない
                    yield return _main.GetCurrentPageDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_GlobalPositionManager.IndicatedWorldDoesNotExist, options: DialogCreationOptions.MainModal);
                    // Ends after the warning closes, without calling setResult.
                    yield break;
                }
            }

            // ナビゲート可能なら直接処理
            var fieldPage = _main.GroupNavigator.CurrentPage as FieldPage;
            // Both checks are needed, because only a field page already on the target world can
            // move its own view.
            if (fieldPage != null && fieldPage.ViewModel.World.Id == targetWorld.Id)
            {
                ((isFocused)
                    ? fieldPage.FocusAsync(position.Position)
                    : fieldPage.ScrollAsync(position.Position)).FireAndForget();
                // Reports true right after starting the focus or scroll; neither is awaited, so
                // true means only that the move was started.
                setResult(true);
                yield break;
            }

            // 改めてナビゲート
            var fieldGroup = new FieldGroupModel(_game, FieldGroupSetting.Watch(position.Position.AsVector(), targetWorld, isFocused));
            // The navigation is started and not awaited, and this path ends without calling
            // setResult.
            _main.GroupNavigator.NavigateAsync("Field", fieldGroup).FireAndForget();
        }
    }
}
