/*
 * Shows the valiant level-up confirm dialog and returns a result built from the key it closes
 * with. The dialog is created by the scene's dialog factory from the stored level-read record and
 * the hero ability-learning repository. It is shown in the current page's dialog group.
 */
using System.Collections;
using System.Threading.Tasks;
using WelneLio;
using Belsavio.Common;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages;
using System;
using UnityEngine;
using GeneratedCommon.Tasks;
using Belsavio.Controls;

namespace Belsavio.Dialog
{
    //レベルアップ 結果待機
    public class ValiantLevelupConfirmDialogManager
    {
        private MainScene _main;
        private readonly GameModel _game;

        public ValiantLevelupConfirmDialogManager(MainScene mainScene, GameModel game)
        {
            _main = mainScene;
            _game = game;
        }

        /// <summary>
        /// Read through the game model on each access and passed to the dialog factory.
        /// </summary>
        private AbilityLearningRepository HeroAbilityLearning => _game.Valiant.HeroAbilityLearning;

        private TaskNavigation.Navigatables.Dialogs.DialogGroup GetDialogGroup()
        {
            // Looked up at show time, so the dialog opens on the page that is current then.
            return _main.GetCurrentPageDialogGroup();
        }

        public Task<ValiantLevelupConfirmDialogResult> ShowAsync()
        {
            return TaskHelper.StartCoroutine<ValiantLevelupConfirmDialogResult>(c => ShowIterator(c));
        }

        /// <summary>
        /// The dialog shows the levels gained since the last one read; the key it closes with
        /// makes the result.
        /// </summary>
        private IEnumerator ShowIterator(System.Action<ValiantLevelupConfirmDialogResult> setResult)
        {
            var confirmDialog = _main.DialogModelFactory.CreateValiantLevelupConfirm(_game.Repository.ReadValiantLevel.Item, HeroAbilityLearning);

            var closed = GetDialogGroup().ShowDialogAsync(confirmDialog);
            yield return closed;

            // The close key is passed on as it is, including when the dialog closed without one.
            setResult(CreateNavigationResult(closed.Result));
        }

        /// <summary>
        /// Public so a result for a given key can also be built without showing the dialog.
        /// </summary>
        public ValiantLevelupConfirmDialogResult CreateNavigationResult(string key)
        {
            return new ValiantLevelupConfirmDialogResult(_game, key);
        }
    }
}
