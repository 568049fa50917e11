/*
 * Shop top screen with five category buttons, a return button and an opening animation. Each
 * category button completes a shared TaskCompletionSource with its group. A caller reads that
 * choice through AwaitShowConsumableGroup, which swaps in a fresh source once the previous one has
 * completed. The opening animation runs on its own as a coroutine: it starts the circle menu,
 * loads an actor into the container and, after a short delay, slides the container.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;
using WelneLio.Timeline;
using WelneLio.Timeline.Unity;
using WelneLio.UI.Controls;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using TaskStateMachine;
using UniRx;
using GeneratedCommon.Tasks;
using Belsavio.Controls;

namespace Belsavio.Pages.Shop
{
    /// <summary>
    /// ショップ画面　ビュー
    /// </summary>
    public class ShopView : CommonView, IAssetConsumer, IDialogUser, IHelpDialogUser
    {
        #region Inspector

        [SerializeField] private Text _titleText;

        [SerializeField] private RectTransform _actorContainer;

        [SerializeField] private CircleMenuAnimator _circleMenuAnimator;

        [SerializeField] private List<CommonButton> _menuButton;
        [SerializeField] private CommonButton _returnButton;

        #endregion

        #region Semantic Accessor

        /// <summary>
        /// _menuButton must hold at least five buttons in this order: combat, resource, shortening,
        /// treasure, other.
        /// </summary>
        private CommonButton CombatButton => _menuButton[0];
        private CommonButton ResourceButton => _menuButton[1];
        private CommonButton ShorteningButton => _menuButton[2];
        private CommonButton TreasureButton => _menuButton[3];
        private CommonButton OtherButton => _menuButton[4];

        #endregion

        #region CommonView Methods

        /// <inheritdoc />
        protected override void OnInitialized(CancellationToken ct)
        {
            _titleText.text = ScriptLocalization.TermDefinition_Common.Shop;

            CombatButton.Label = ScriptLocalization.TermDefinition_Common.Combat;
            ResourceButton.Label = ScriptLocalization.TermDefinition_Common.Resource;
            ShorteningButton.Label = ScriptLocalization.TermDefinition_Common.Shortening;
            TreasureButton.Label = ScriptLocalization.TermDefinition_Common.TreasureChest;
            OtherButton.Label = ScriptLocalization.TermDefinition_Common.Miscellaneous;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;

            // TrySetResult keeps only the first click per source. Clicks on an already completed
            // source are ignored until a new wait replaces it.
            Disposables.Add(CombatButton.Click.Subscribe(_ =>
            {
                _showConsumableGroupTcs.TrySetResult(DataModels.ConsumableGroupType.Combat);
            }));
            Disposables.Add(ResourceButton.Click.Subscribe(_ =>
            {
                _showConsumableGroupTcs.TrySetResult(DataModels.ConsumableGroupType.Resource);
            }));
            Disposables.Add(ShorteningButton.Click.Subscribe(_ =>
            {
                _showConsumableGroupTcs.TrySetResult(DataModels.ConsumableGroupType.Shortening);
            }));
            Disposables.Add(TreasureButton.Click.Subscribe(_ =>
            {
                _showConsumableGroupTcs.TrySetResult(DataModels.ConsumableGroupType.Treasure);
            }));
            Disposables.Add(OtherButton.Click.Subscribe(_ =>
            {
                _showConsumableGroupTcs.TrySetResult(DataModels.ConsumableGroupType.Other);
            }));

            // Not awaited. The token ct lets the coroutine stop before the slide starts.
            TaskHelper.StartCoroutine(StartInitialAnimationIterator(ct), null).FireAndForget();
        }

        #endregion

        #region Coroutine

        private IEnumerator StartInitialAnimationIterator(CancellationToken ct)
        {
            // The menu animation starts before, and independently of, the actor load.
            _circleMenuAnimator.StartInitialAnimation();

            var loadTask = _actorContainer.gameObject.SetDramaActorPrefabAsync(this.GetAssetManager(), ImageExtensions.ActorName.Patty);
            yield return loadTask;
            var actor = loadTask.Result;
            // If the actor could not be loaded, no slide is played.
            if (actor == null)
            {
                yield break;
            }

            yield return TaskHelper.Delay(0.2f, this, ct);
            // Checked after the delay so a cancelled view is not tweened.
            if (ct.IsCancellationRequested)
            {
                yield break;
            }

            // Only x changes: the container slides to x = -700 over 0.6 s with a cubic ease-out,
            // keeping its current y.
            var pos = _actorContainer.anchoredPosition;
            pos.x = -700;

            var easingFunction = new CubicEase() { Mode = EasingMode.EaseOut };
            _actorContainer.TweenAnchoredPositionAsync(0.6f, pos, easingFunction).FireAndForget();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Replaced with a new source when a wait starts after the previous one has ended, so each
        /// await returns a newly chosen category.
        /// </summary>
        private TaskCompletionSource<DataModels.ConsumableGroupType> _showConsumableGroupTcs = new TaskCompletionSource<DataModels.ConsumableGroupType>();
        public Task<DataModels.ConsumableGroupType> AwaitShowConsumableGroup(CancellationToken ct)
        {
            // A pending source is reused, so repeated calls share one task. A completed source is
            // replaced, so a choice that completed it before this call is not returned by it.
            if (_showConsumableGroupTcs.Task.IsCompleted)
            {
                _showConsumableGroupTcs = new TaskCompletionSource<DataModels.ConsumableGroupType>();
            }
            // Cancelling the token is expected to end the current task; the next call starts a
            // new one.
            ct.Register(_showConsumableGroupTcs);
            return _showConsumableGroupTcs.Task;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            _returnButton.Sound = SoundEffectNames.Cancel;
            // Same pattern as the list view's return: the sound is set for each wait, and the
            // first click completes the task.
            return _returnButton.Click.ToFirstTask(ct);

        }

        #endregion
    }
}
